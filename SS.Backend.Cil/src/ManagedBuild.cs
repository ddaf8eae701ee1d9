/*
 * The managed publish step behind the four public build overloads of ManagedCompiler, and the
 * records that go in and out of it. Build emits the C# module, writes it with a throw-away project
 * file next to the output, runs the .NET SDK on it and turns the compiler's error lines into
 * ManagedDiagnostics. The `#line` directives in the emitted code name the SS source, so those
 * errors point into the SS program.
 */
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using SS.Compiler;

namespace SS.Backend.Cil;

/// <summary>
/// Init-only build policy for the managed back end.
/// </summary>
public sealed record ManagedBuildOptions
{
    /// <summary>NuGet packages the generated project references.</summary>
    public IReadOnlyList<ManagedPackageReference> Packages { get; init; } = [];

    /// <summary>Names internal functions and variables m0, v0 and so on in the assembly.</summary>
    public bool ObfuscateInternalMetadata { get; init; }
}

/// <summary>A NuGet package id and version for the generated project.</summary>
public sealed record ManagedPackageReference(string Id, string Version);

/// <summary>
/// Holds the generated C#, any diagnostics and, after a successful build, the assembly path.
/// </summary>
public sealed class ManagedBuildResult
{
    internal ManagedBuildResult(
        string generatedSource,
        IReadOnlyList<ManagedDiagnostic> diagnostics,
        string? assemblyPath = null)
    {
        GeneratedSource = generatedSource;
        Diagnostics = diagnostics;
        AssemblyPath = assemblyPath;
    }

    public string GeneratedSource { get; }
    public IReadOnlyList<ManagedDiagnostic> Diagnostics { get; }
    public string? AssemblyPath { get; }
    /// <summary>
    /// Success depends only on the diagnostic count, as for the native build result.
    /// </summary>
    public bool IsSuccessful => Diagnostics.Count == 0;
}

public sealed partial class ManagedCompiler
{
    /// <summary>
    /// Matches one MSBuild error line such as "/x/<ss>(12,5): error CS0103: text [/x/p.csproj]",
    /// or one without a location such as "CSC : error CS5001: text".
    /// </summary>
    private static readonly Regex CompilerError = new(
        @"^(?:(?<file>.*?)\((?<line>\d+),(?<column>\d+)\)|[^:\r\n]*?) ?: error (?<code>[A-Z]+\d+): (?<message>.*?)(?: \[[^\]]*\])?\r?$",
        RegexOptions.Multiline);

    private ManagedBuildResult Build(
        BoundProgram program,
        string outputDirectory,
        string assemblyName,
        bool library,
        ManagedBuildOptions options,
        string? sourcePath)
    {
        ArgumentNullException.ThrowIfNull(program);
        ArgumentNullException.ThrowIfNull(options);
        ArgumentException.ThrowIfNullOrWhiteSpace(outputDirectory);
        ArgumentException.ThrowIfNullOrWhiteSpace(assemblyName);
        // The name becomes a file name and an MSBuild property, so it takes the package ID rule.
        if (assemblyName.Any(c => !char.IsLetterOrDigit(c) && c is not '-' and not '.' and not '_'))
            throw new ArgumentException(
                "A managed assembly name must contain only letters, digits, '.', '-', or '_'.",
                nameof(assemblyName));
        var packages = ValidatePackages(options.Packages);

        var emitter = new Emitter(program, library, options.ObfuscateInternalMetadata, sourcePath);
        string csharp = emitter.Emit();
        // A program outside the managed subset is returned with its SS6001 diagnostics, and the
        // SDK is not run.
        if (emitter.Diagnostics.Count > 0)
            return new ManagedBuildResult(csharp, emitter.Diagnostics.AsReadOnly());

        var diagnostics = new List<ManagedDiagnostic>();
        // GPU dispatch loads ss_runtime beside the assembly when there is one; without it the
        // emitted launch reports the load failure and takes its CPU route.
        string? runtime = emitter.RequiresNativeRuntime ? FindNativeRuntime() : null;

        var output = Path.GetFullPath(outputDirectory);
        Directory.CreateDirectory(output);
        // A fresh folder per build keeps concurrent builds into one output apart.
        var project = Path.Combine(output, $".ss-managed-{Guid.NewGuid():N}");
        Directory.CreateDirectory(project);
        try
        {
            File.WriteAllText(Path.Combine(project, "SsModule.cs"), csharp, new UTF8Encoding(false));
            // An empty Directory.Build.props stops MSBuild from importing the settings of any
            // folder the output happens to sit in.
            File.WriteAllText(Path.Combine(project, "Directory.Build.props"), "<Project />");
            var projectFile = Path.Combine(project, assemblyName + ".csproj");
            File.WriteAllText(projectFile, ProjectFile(assemblyName, library, packages, emitter.References));

            var (exitCode, log) = RunDotnet(
                ["publish", projectFile, "-c", "Release", "-o", output, "--nologo"]);
            foreach (Match match in CompilerError.Matches(log))
            {
                // An error without a location is reported at the program.
                var span = program.Span;
                if (match.Groups["line"].Success)
                {
                    var position = new SourcePosition(
                        0,
                        Math.Max(1, int.Parse(match.Groups["line"].Value)),
                        Math.Max(1, int.Parse(match.Groups["column"].Value)));
                    span = new SourceSpan(position, position);
                }
                var diagnostic = new ManagedDiagnostic(
                    match.Groups["code"].Value, match.Groups["message"].Value.Trim(), span);
                // MSBuild repeats each error in its summary, so duplicates are dropped.
                if (!diagnostics.Contains(diagnostic)) diagnostics.Add(diagnostic);
            }
            if (exitCode != 0 && diagnostics.Count == 0)
                diagnostics.Add(new ManagedDiagnostic(
                    "SS6002",
                    $"The .NET SDK failed with exit {exitCode}: {log.Trim()}",
                    program.Span));
            if (diagnostics.Count > 0)
                return new ManagedBuildResult(csharp, diagnostics.AsReadOnly());

            if (runtime is not null)
                File.Copy(runtime, Path.Combine(output, Path.GetFileName(runtime)), true);
            return new ManagedBuildResult(
                csharp, diagnostics.AsReadOnly(), Path.Combine(output, assemblyName + ".dll"));
        }
        finally
        {
            Directory.Delete(project, true);
        }
    }

    /// <summary>
    /// Implicit usings are on because the emitted runtime uses System.Threading without importing
    /// it. Local .NET assemblies named by externals become hint-path references.
    /// </summary>
    private static string ProjectFile(
        string assemblyName,
        bool library,
        IReadOnlyList<ManagedPackageReference> packages,
        IReadOnlyList<string> references)
    {
        var text = new StringBuilder();
        text.AppendLine("<Project Sdk=\"Microsoft.NET.Sdk\">");
        text.AppendLine("  <PropertyGroup>");
        text.Append("    <OutputType>").Append(library ? "Library" : "Exe").AppendLine("</OutputType>");
        text.AppendLine("    <TargetFramework>net10.0</TargetFramework>");
        text.Append("    <AssemblyName>").Append(EscapeXml(assemblyName)).AppendLine("</AssemblyName>");
        text.AppendLine("    <RootNamespace>SS.Generated</RootNamespace>");
        text.AppendLine("    <ImplicitUsings>enable</ImplicitUsings>");
        text.AppendLine("    <Nullable>disable</Nullable>");
        // The project sits inside the publish folder, which the default globs leave out.
        text.AppendLine("    <EnableDefaultCompileItems>false</EnableDefaultCompileItems>");
        text.AppendLine("  </PropertyGroup>");
        text.AppendLine("  <ItemGroup>");
        text.AppendLine("    <Compile Include=\"SsModule.cs\" />");
        foreach (var package in packages)
            text.Append("    <PackageReference Include=\"").Append(EscapeXml(package.Id))
                .Append("\" Version=\"").Append(EscapeXml(package.Version)).AppendLine("\" />");
        foreach (var reference in references)
            text.Append("    <Reference Include=\"").Append(EscapeXml(Path.GetFileNameWithoutExtension(reference)))
                .Append("\"><HintPath>").Append(EscapeXml(reference)).AppendLine("</HintPath></Reference>");
        text.AppendLine("  </ItemGroup>");
        text.AppendLine("</Project>");
        return text.ToString();
    }

    /// <summary>
    /// Runs the dotnet host and returns its exit code with both output streams, which are read
    /// before waiting so a full pipe cannot stall the tool.
    /// </summary>
    private static (int ExitCode, string Log) RunDotnet(IReadOnlyList<string> arguments)
    {
        var startInfo = new ProcessStartInfo("dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        };
        foreach (var argument in arguments) startInfo.ArgumentList.Add(argument);
        using var process = Process.Start(startInfo)
            ?? throw new InvalidOperationException("The .NET SDK did not start.");
        var outputTask = process.StandardOutput.ReadToEndAsync();
        var errorTask = process.StandardError.ReadToEndAsync();
        process.WaitForExit();
        return (process.ExitCode, outputTask.GetAwaiter().GetResult() + errorTask.GetAwaiter().GetResult());
    }
}
