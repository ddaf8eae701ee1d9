/*
 * The `ss` command line. Main reads the command and its files, binds them with the compiler front
 * end (SemanticAnalyzer for one file, ProjectCompilation for several) and hands the bound program
 * to the interpreter (`run`), to nothing (`check`), or to the CIL or native back end (`build`).
 * `package` reads a manifest through PackageContract and fills or checks its integrity map, and
 * verifies a sealed commercial package against the publisher key in a trust-store folder.
 * Diagnostics go to standard error as `name(line,column): severity CODE: message`.
 */
using System.Text;
using SS.Backend.Cil;
using SS.Backend.Native;
using SS.Compiler;
using SS.Execution;
using SS.Licensing;

namespace SS.Cli;

public static class Program
{
    private const string Usage = "usage: ss run|check <entry.ss> [more.ss ...] | ss build <entry.ss> [more.ss ...] --backend cil|native [--library] [--object] [--target NAME] [-o DIR] | ss package pack|verify <manifest.json> [--trust DIR]";

    public static int Main(string[] args)
    {
        try
        {
            return args switch
            {
                ["run" or "check", _, ..] => RunOrCheck(args[0] == "run", args[1..]),
                ["build", _, ..] => Build(args[1..]),
                ["package", "pack" or "verify", var manifest, .. var rest] => Package(args[1] == "pack", manifest, rest),
                _ => UsageError(),
            };
        }
        catch (Exception exception) when (exception is IOException or InvalidDataException or UnauthorizedAccessException or System.Text.Json.JsonException or InvalidOperationException or ArgumentException)
        {
            Console.Error.WriteLine("ss: error: " + exception.Message);
            return 1;
        }
    }

    private static int UsageError()
    {
        Console.Error.WriteLine(Usage);
        return 2;
    }

    private static void Report(string name, SourceSpan span, string severity, string code, string message) =>
        Console.Error.WriteLine($"{name}({span.Start.Line},{span.Start.Column}): {severity} {code}: {message}");

    /// <summary>
    /// Binds the files; the first one is the entry. Returns null, after printing the diagnostics,
    /// when any of them is an error.
    /// </summary>
    private static BoundProgram? Bind(IReadOnlyList<string> files)
    {
        var documents = files.Select(file => new SourceDocument(file, File.ReadAllText(file))).ToArray();
        var result = documents.Length == 1
            ? new SemanticAnalyzer(new Parser(new Lexer(documents[0].Text).Lex()).Parse()).Analyze()
            : new ProjectCompilation(documents, documents[0].Name).Analyze();
        foreach (var diagnostic in result.Diagnostics)
            Report(diagnostic.SourceName ?? files[0], diagnostic.Span, diagnostic.Severity.ToString().ToLowerInvariant(), diagnostic.Code, diagnostic.Message);
        return result.IsSuccessful ? result.Program : null;
    }

    private static int RunOrCheck(bool run, string[] files)
    {
        if (files.Any(file => file.StartsWith('-')))
            return UsageError();
        var program = Bind(files);
        if (program is null)
            return 1;
        if (!run)
            return 0;
        var result = new Interpreter(program, Console.Out, Console.In).Execute();
        Console.Out.Flush();
        foreach (var diagnostic in result.Diagnostics)
            Report(diagnostic.StackTrace.FirstOrDefault()?.SourceName ?? files[0], diagnostic.Span, "error", diagnostic.Code, diagnostic.Message);
        return result.IsSuccessful ? result.ExitCode : 1;
    }

    private static int Build(string[] args)
    {
        var files = new List<string>();
        string? backend = null, target = null, output = null;
        bool library = false, objectFile = false;
        for (var index = 0; index < args.Length; index++)
        {
            switch (args[index])
            {
                case "--backend" when index + 1 < args.Length: backend = args[++index]; break;
                case "--target" when index + 1 < args.Length: target = args[++index]; break;
                case "-o" when index + 1 < args.Length: output = args[++index]; break;
                case "--library": library = true; break;
                case "--object": objectFile = true; break;
                case var file when !file.StartsWith('-'): files.Add(file); break;
                default: return UsageError();
            }
        }
        NativeTarget? nativeTarget = target switch
        {
            null => null,
            "windows-x64" => NativeTarget.WindowsX64,
            "linux-x64" => NativeTarget.LinuxX64,
            "macos-arm64" => NativeTarget.MacOsArm64,
            _ => (NativeTarget)(-1),
        };
        if (files.Count == 0 || backend is not ("cil" or "native") || (int?)nativeTarget == -1 || (backend == "cil" && (objectFile || target is not null)) || (library && objectFile))
            return UsageError();

        var program = Bind(files);
        if (program is null)
            return 1;
        var name = Path.GetFileNameWithoutExtension(files[0]);
        var directory = Path.GetFullPath(output ?? "build");
        if (backend == "cil")
        {
            var compiler = new ManagedCompiler();
            var result = library
                ? compiler.BuildLibrary(program, directory, name, files[0])
                : compiler.BuildExecutable(program, directory, name, files[0]);
            foreach (var diagnostic in result.Diagnostics)
                Report(files[0], diagnostic.Span, "error", diagnostic.Code, diagnostic.Message);
            if (!result.IsSuccessful)
                return 1;
            Console.WriteLine(result.AssemblyPath);
            return 0;
        }

        var host = OperatingSystem.IsWindows() ? NativeTarget.WindowsX64 : OperatingSystem.IsMacOS() ? NativeTarget.MacOsArm64 : NativeTarget.LinuxX64;
        var targetKind = nativeTarget ?? host;
        var path = Path.Combine(directory, objectFile
            ? name + (targetKind == NativeTarget.WindowsX64 ? ".obj" : ".o")
            : library
                ? targetKind switch { NativeTarget.WindowsX64 => name + ".dll", NativeTarget.MacOsArm64 => "lib" + name + ".dylib", _ => "lib" + name + ".so" }
                : name + (targetKind == NativeTarget.WindowsX64 ? ".exe" : string.Empty));
        Directory.CreateDirectory(directory);
        var native = new NativeCompiler(NativeToolchain.Discover(Environment.CurrentDirectory));
        var built = objectFile ? native.EmitObject(program, targetKind, path, files[0])
            : library ? (nativeTarget is { } libraryTarget ? native.BuildLibraryForTarget(program, libraryTarget, path) : native.BuildLibrary(program, path))
            : nativeTarget is { } executableTarget ? native.BuildForTarget(program, executableTarget, path, files[0])
            : native.Build(program, path, files[0]);
        foreach (var diagnostic in built.Diagnostics)
            Report(files[0], diagnostic.Span, "error", diagnostic.Code, diagnostic.Message);
        if (built.Diagnostics.Count > 0)
            return 1;
        Console.WriteLine(path);
        return 0;
    }

    private static int Package(bool pack, string manifestPath, string[] rest)
    {
        string? trustDirectory = rest switch
        {
            [] => null,
            ["--trust", var folder] => folder,
            _ => "",
        };
        if (trustDirectory == "")
            return UsageError();
        var contract = new PackageContract();
        var manifest = contract.Read(manifestPath, Encoding.UTF8);
        var root = Path.GetDirectoryName(Path.GetFullPath(manifestPath))!;
        var integrity = new SortedDictionary<string, string>(StringComparer.Ordinal);
        foreach (var payload in contract.PayloadPaths(manifest))
            integrity[payload] = contract.HashFile(Path.Combine(root, payload));
        if (pack)
        {
            manifest.Integrity = integrity;
            File.WriteAllText(manifestPath, contract.Serialize(manifest), new UTF8Encoding(false));
            Console.WriteLine($"packed {manifest.Name} {manifest.Version}: {integrity.Count} payload file(s)");
            return 0;
        }

        var recorded = manifest.Integrity ?? [];
        var changed = integrity.Keys.Union(recorded.Keys)
            .Where(key => !recorded.TryGetValue(key, out var hash) || !integrity.TryGetValue(key, out var actual) || !string.Equals(hash, actual, StringComparison.OrdinalIgnoreCase))
            .ToArray();
        foreach (var file in changed)
            Console.Error.WriteLine($"{manifestPath}: error: payload '{file}' does not match the integrity map");
        if (changed.Length > 0)
            return 1;
        if (manifest.Licensing?.Model == "commercial" && manifest.PublisherSeal is { } seal)
        {
            if (trustDirectory is null)
            {
                Console.Error.WriteLine($"{manifestPath}: error: a sealed package is verified against a trust store: pass --trust DIR");
                return 2;
            }
            var trust = new TrustStore().Load(trustDirectory, manifest.Licensing.Authority!);
            var decision = new LicenseVerifier().VerifyPackageSeal(seal, trust, manifest.Name!, manifest.Version!, integrity);
            Console.WriteLine($"{decision.Code}: {decision.Message}");
            if (!decision.Allowed)
                return 1;
        }
        Console.WriteLine($"verified {manifest.Name} {manifest.Version}: {integrity.Count} payload file(s)");
        return 0;
    }
}
