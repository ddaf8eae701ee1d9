/*
 * Locates the build tools and libraries the native backend calls and packs their paths into one
 * immutable NativeToolchain, alongside small result types for diagnostics and build output.
 * Discover walks up from a start directory to the folder holding SS.slnx and then branches on the
 * platform. Off Windows it needs clang++ and strip from PATH, and takes the MLIR tools when
 * present. On Windows it gathers the SDK libraries, the Visual Studio installations, the built
 * runtime, clang-cl and its builtins library, the cross-compiler and optional CUDA files. Each missing required piece throws an
 * InvalidOperationException, so the first gap found is the one reported.
 */
using System.Runtime.CompilerServices;
using SS.Compiler;

namespace SS.Backend.Native;

public enum NativeTarget
{
    WindowsX64,
    LinuxX64,
    MacOsArm64
}

/// <summary>
/// Carries one backend problem as a code, a message and the source span it refers to; it is
/// read-only after construction.
/// </summary>
public sealed class NativeDiagnostic
{
    internal NativeDiagnostic(string code, string message, SourceSpan span)
    {
        Code = code;
        Message = message;
        Span = span;
    }

    public string Code { get; }
    public string Message { get; }
    public SourceSpan Span { get; }
}

/// <summary>
/// Holds the emitted MLIR text, any diagnostics and optional paths to debug information and a GPU
/// manifest; either path stays null when the caller does not pass it.
/// </summary>
public sealed class NativeBuildResult
{
    internal NativeBuildResult(
        string mlir,
        IReadOnlyList<NativeDiagnostic> diagnostics,
        string? debugInformationPath = null,
        string? gpuManifestPath = null)
    {
        Mlir = mlir;
        Diagnostics = diagnostics;
        DebugInformationPath = debugInformationPath;
        GpuManifestPath = gpuManifestPath;
    }

    public string Mlir { get; }
    public IReadOnlyList<NativeDiagnostic> Diagnostics { get; }
    public string? DebugInformationPath { get; }
    internal string? GpuManifestPath { get; }
    /// <summary>
    /// Success depends only on the diagnostic count, so a result with MLIR text and one diagnostic
    /// still counts as failed.
    /// </summary>
    public bool IsSuccessful => Diagnostics.Count == 0;
}

public sealed class NativeToolchain
{
    private NativeToolchain(
        string repositoryRoot,
        string root,
        string sdkLib,
        string legacyStdioLib,
        string runtimeLibrary,
        string runtimeBinary,
        string cppCompilerPath,
        string compilerRuntimePath,
        string crossCompilerPath,
        IReadOnlyList<string> cudaRuntimeAssets)
    {
        RepositoryRoot = repositoryRoot;
        Root = root;
        MlirOptPath = Path.Combine(root, "bin", "mlir-opt.exe");
        MlirTranslatePath = Path.Combine(root, "bin", "mlir-translate.exe");
        LlcPath = Path.Combine(root, "bin", "llc.exe");
        LinkerPath = Path.Combine(root, "bin", "lld-link.exe");
        StripPath = Path.Combine(root, "bin", "llvm-strip.exe");
        KernelLibraryPath = Path.Combine(sdkLib, "um", "x64", "kernel32.lib");
        UcrtLibraryPath = Path.Combine(sdkLib, "ucrt", "x64", "ucrt.lib");
        LegacyStdioLibraryPath = legacyStdioLib;
        RuntimeLibraryPath = runtimeLibrary;
        RuntimeBinaryPath = runtimeBinary;
        CppCompilerPath = cppCompilerPath;
        CompilerRuntimePath = compilerRuntimePath;
        CrossCompilerPath = crossCompilerPath;
        CudaRuntimeAssets = cudaRuntimeAssets;
    }

    /// <summary>
    /// Host form used off Windows: the repository, the C++ compiler, the strip tool and, for
    /// native libraries, the host's MLIR and llc tools of the pinned major version (empty when they
    /// are not installed). Every other path is an empty string and CudaRuntimeAssets is empty.
    /// </summary>
    private NativeToolchain(string repositoryRoot, string cppCompilerPath, string stripPath,
        string mlirOptPath, string mlirTranslatePath, string llcPath)
    {
        RepositoryRoot = repositoryRoot;
        Root = string.Empty;
        MlirOptPath = mlirOptPath;
        MlirTranslatePath = mlirTranslatePath;
        LlcPath = llcPath;
        LinkerPath = string.Empty;
        StripPath = stripPath;
        KernelLibraryPath = string.Empty;
        UcrtLibraryPath = string.Empty;
        LegacyStdioLibraryPath = string.Empty;
        RuntimeLibraryPath = string.Empty;
        RuntimeBinaryPath = string.Empty;
        CppCompilerPath = cppCompilerPath;
        CompilerRuntimePath = string.Empty;
        CrossCompilerPath = string.Empty;
        CudaRuntimeAssets = [];
    }

    public string Root { get; }
    public string MlirOptPath { get; }
    public string MlirTranslatePath { get; }
    public string LlcPath { get; }
    public string LinkerPath { get; }
    public string StripPath { get; }
    internal string KernelLibraryPath { get; }
    internal string UcrtLibraryPath { get; }
    internal string LegacyStdioLibraryPath { get; }
    internal string RuntimeLibraryPath { get; }
    internal string RuntimeBinaryPath { get; }
    internal string CppCompilerPath { get; }
    internal string CompilerRuntimePath { get; }
    internal string CrossCompilerPath { get; }
    internal IReadOnlyList<string> CudaRuntimeAssets { get; }
    internal string RepositoryRoot { get; }

    /// <summary>
    /// The whole search runs on every call and nothing is cached. Paths are built first and checked
    /// for existence afterwards, in a fixed order.
    /// </summary>
    public static NativeToolchain Discover(string startDirectory)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(startDirectory);
        // The start directory is tried first, then the application's own directory, so a tool run
        // from its build output still finds the repository.
        string? repository = FindRepository(startDirectory)
            ?? FindRepository(AppContext.BaseDirectory);
        if (repository is null)
        {
            throw new InvalidOperationException(
                "Cannot locate the SS repository-local native toolchain.");
        }

        // Off Windows, tools come only from PATH, and the Windows-only pieces below are never
        // looked up or checked.
        if (!OperatingSystem.IsWindows())
        {
            string? hostCompiler = FindExecutable("clang++");
            string? stripTool = FindExecutable("strip");
            if (hostCompiler is null)
            {
                throw new InvalidOperationException(
                    "The host-native clang++ C++20 compiler is unavailable on PATH.");
            }

            if (stripTool is null)
            {
                throw new InvalidOperationException(
                    "The host-native symbol stripping tool is unavailable on PATH.");
            }

            // Debian's mlir-22-tools and llvm-22 carry the pinned LLVM/MLIR 22 under versioned
            // names; only native libraries need them.
            return new NativeToolchain(repository, hostCompiler, stripTool,
                FindExecutable("mlir-opt-22") ?? string.Empty,
                FindExecutable("mlir-translate-22") ?? string.Empty,
                FindExecutable("llc-22") ?? string.Empty);
        }

        string root = Path.Combine(
            repository,
            ".toolchains",
            "llvm-mlir-22.1.8");
        string sdkRoot = @"C:\Program Files (x86)\Windows Kits\10\Lib";
        // GetDirectories returns full paths, so sdkVersion is a full directory and not a bare
        // version string. Names are compared ordinally and the greatest one that has both
        // kernel32.lib and ucrt.lib wins; a version folder missing either file is skipped in
        // favour of the next one down.
        string? sdkVersion = Directory.Exists(sdkRoot)
            ? Directory.GetDirectories(sdkRoot)
                .OrderByDescending(static path => path, StringComparer.Ordinal)
                .FirstOrDefault(path =>
                    File.Exists(Path.Combine(path, "um", "x64", "kernel32.lib"))
                    && File.Exists(Path.Combine(path, "ucrt", "x64", "ucrt.lib")))
            : null;
        // The VSINSTALLDIR installation comes first, followed by those found under both Program
        // Files roots, so it also takes priority in the compiler and library searches below.
        IReadOnlyList<string> visualStudioInstallations =
            DiscoverVisualStudioInstallations(
                Environment.GetEnvironmentVariable("VSINSTALLDIR"),
                Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.ProgramFiles),
                    "Microsoft Visual Studio"),
                Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.ProgramFilesX86),
                    "Microsoft Visual Studio"));
        string? legacyStdioLibrary =
            FindLegacyStdioLibrary(visualStudioInstallations);
        if (sdkVersion is null || legacyStdioLibrary is null)
        {
            throw new InvalidOperationException(
                "The Windows SDK x64 libraries or Visual C++ legacy stdio import library are unavailable.");
        }

        // The runtime configuration follows the application's directory name. "Release" is tested
        // first, so ".../bin/Release/..." gives Release even if "Debug" also appears. When neither
        // word appears, Release is used only if its ss_runtime.lib already exists; otherwise Debug
        // is used.
        string configuration = AppContext.BaseDirectory.Contains(
                "Release",
                StringComparison.OrdinalIgnoreCase)
            ? "Release"
            : AppContext.BaseDirectory.Contains(
                "Debug",
                StringComparison.OrdinalIgnoreCase)
            ? "Debug"
            : File.Exists(Path.Combine(
                repository,
                "out",
                "runtime",
                "Release",
                "ss_runtime.lib"))
                ? "Release"
                : "Debug";
        string runtimeDirectory = Path.Combine(
            repository,
            "out",
            "runtime",
            configuration);
        string runtimeLibrary = Path.Combine(runtimeDirectory, "ss_runtime.lib");
        string runtimeBinary = Path.Combine(runtimeDirectory, "ss_runtime.dll");
        // clang-cl from a Visual Studio installation is preferred. FindExecutable matches the
        // exact file name, so the ".exe" suffix is part of the PATH lookup.
        string? cppCompiler = FindVisualStudioCppCompiler(visualStudioInstallations)
            ?? FindExecutable("clang-cl.exe");
        if (cppCompiler is null)
        {
            throw new InvalidOperationException(
                "The LLVM C++ compiler is unavailable from Visual Studio or PATH.");
        }

        // Goes one level up from the compiler's bin directory, e.g.
        // "...\Llvm\x64\bin\clang-cl.exe" gives "...\Llvm\x64\lib\clang". Every version folder
        // below it is then searched, and the ordinally greatest full path wins.
        string compilerRuntimeRoot = Path.GetFullPath(
            Path.Combine(Path.GetDirectoryName(cppCompiler)!, "..", "lib", "clang"));
        string? compilerRuntime = Directory.Exists(compilerRuntimeRoot)
            ? Directory
                .GetFiles(
                    compilerRuntimeRoot,
                    "clang_rt.builtins-x86_64.lib",
                    SearchOption.AllDirectories)
                .OrderByDescending(static path => path, StringComparer.Ordinal)
                .FirstOrDefault()
            : null;
        if (compilerRuntime is null)
        {
            throw new InvalidOperationException(
                "The LLVM compiler runtime for checked decimal arithmetic is unavailable.");
        }

        string crossCompiler = Path.Combine(
            repository,
            ".toolchains",
            "zig-0.14.1",
            "zig.exe");
        // Besides CUDA_PATH, every environment variable whose name starts with CUDA_PATH_V
        // (case-insensitively) becomes an extra root. Blank values are dropped, and repeated roots
        // are removed inside DiscoverCudaRuntimeAssets.
        IReadOnlyList<string> cudaRuntimeAssets = DiscoverCudaRuntimeAssets(
                repository,
                Environment.GetEnvironmentVariable("CUDA_PATH"),
                [.. Environment.GetEnvironmentVariables()
                    .Cast<System.Collections.DictionaryEntry>()
                    .Where(item =>
                        item.Key is string key
                        && key.StartsWith(
                            "CUDA_PATH_V",
                            StringComparison.OrdinalIgnoreCase))
                    .Select(item => item.Value?.ToString())
                    .Where(value => !string.IsNullOrWhiteSpace(value))
                    .Cast<string>()]);
        var toolchain = new NativeToolchain(
            repository,
            root,
            sdkVersion,
            legacyStdioLibrary,
            runtimeLibrary,
            runtimeBinary,
            cppCompiler,
            compilerRuntime,
            crossCompiler,
            cudaRuntimeAssets);
        // The check runs after construction so it tests the exact paths the properties expose. Any
        // one missing tool fails the whole toolchain.
        if (new[]
        {
            toolchain.MlirOptPath,
            toolchain.MlirTranslatePath,
            toolchain.LlcPath,
            toolchain.LinkerPath,
            toolchain.StripPath
        }.Any(static path => !File.Exists(path)))
        {
            throw new InvalidOperationException(
                $"Pinned LLVM/MLIR 22.1.8 is incomplete under '{root}'.");
        }

        // The library and the DLL are required together, because both come from the same
        // configuration directory chosen above.
        if (!File.Exists(runtimeLibrary) || !File.Exists(runtimeBinary))
        {
            throw new InvalidOperationException(
                $"The {configuration} native runtime has not been built by build.rb.");
        }

        if (!File.Exists(crossCompiler))
        {
            throw new InvalidOperationException(
                "The repository-local Zig/LLVM cross-toolchain is unavailable; run 'ruby build.rb Toolchain'.");
        }

        return toolchain;
    }

    /// <summary>
    /// Each directory under an edition root is either an installation itself (it has a VC folder)
    /// or a grouping folder whose children are installations. This covers both
    /// "&lt;root&gt;\&lt;edition&gt;" and "&lt;root&gt;\&lt;group&gt;\&lt;edition&gt;" layouts. At
    /// each level, names are taken in descending case-insensitive order.
    /// </summary>
    internal static IReadOnlyList<string> DiscoverVisualStudioInstallations(
        string? explicitInstallation,
        params string[] editionRoots)
    {
        var installations = new List<string>();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        void AddInstallation(string? installation)
        {
            if (string.IsNullOrWhiteSpace(installation)
                || !Directory.Exists(installation))
            {
                return;
            }

            // Trailing separators are trimmed before normalising, so "X\" and "X" count as one
            // installation. The set ignores case, matching Windows path rules.
            string normalized = Path.GetFullPath(
                installation.TrimEnd(
                    Path.DirectorySeparatorChar,
                    Path.AltDirectorySeparatorChar));
            if (seen.Add(normalized))
            {
                installations.Add(normalized);
            }
        }

        AddInstallation(explicitInstallation);
        foreach (string editionRoot in editionRoots.Where(
            root => !string.IsNullOrWhiteSpace(root) && Directory.Exists(root)))
        {
            foreach (string versionOrInstallation in Directory
                .GetDirectories(editionRoot)
                .OrderByDescending(static path => path, StringComparer.OrdinalIgnoreCase))
            {
                if (Directory.Exists(Path.Combine(versionOrInstallation, "VC")))
                {
                    AddInstallation(versionOrInstallation);
                    continue;
                }

                foreach (string installation in Directory
                    .GetDirectories(versionOrInstallation)
                    .OrderByDescending(static path => path, StringComparer.OrdinalIgnoreCase))
                {
                    AddInstallation(installation);
                }
            }
        }

        return installations;
    }

    /// <summary>
    /// Installations are tried in the order given, and the first one with any match wins even if a
    /// later one holds a greater version. Within one installation, only x64 lib folders outside
    /// store and uwp subtrees count, and the greatest path in descending case-insensitive order is
    /// chosen.
    /// </summary>
    internal static string? FindLegacyStdioLibrary(IEnumerable<string> installations)
    {
        foreach (string installation in installations)
        {
            string msvcRoot = Path.Combine(installation, "VC", "Tools", "MSVC");
            if (!Directory.Exists(msvcRoot))
            {
                continue;
            }

            string? library = Directory
                .GetFiles(
                    msvcRoot,
                    "legacy_stdio_definitions.lib",
                    SearchOption.AllDirectories)
                .Where(path =>
                    path.Contains(
                        $"{Path.DirectorySeparatorChar}lib{Path.DirectorySeparatorChar}x64{Path.DirectorySeparatorChar}",
                        StringComparison.OrdinalIgnoreCase)
                    && !path.Contains(
                        $"{Path.DirectorySeparatorChar}store{Path.DirectorySeparatorChar}",
                        StringComparison.OrdinalIgnoreCase)
                    && !path.Contains(
                        $"{Path.DirectorySeparatorChar}uwp{Path.DirectorySeparatorChar}",
                        StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(static path => path, StringComparer.OrdinalIgnoreCase)
                .FirstOrDefault();
            if (library is not null)
            {
                return library;
            }
        }

        return null;
    }

    internal static string? FindVisualStudioCppCompiler(
        IEnumerable<string> installations)
    {
        // Only the LLVM bundled with Visual Studio, at a fixed relative path, is considered. The
        // first installation in list order that has clang-cl.exe wins.
        return installations
            .Select(installation => Path.Combine(
                installation,
                "VC",
                "Tools",
                "Llvm",
                "x64",
                "bin",
                "clang-cl.exe"))
            .FirstOrDefault(File.Exists);
    }

    /// <summary>
    /// A complete vendored pair under the repository always wins. Otherwise each distinct existing
    /// "&lt;root&gt;\bin" is scanned, and the pair whose compiler DLL name sorts highest wins, e.g.
    /// "nvrtc64_120_0.dll" before "nvrtc64_112_0.dll". The result is empty when no directory holds
    /// both files.
    /// </summary>
    internal static IReadOnlyList<string> DiscoverCudaRuntimeAssets(
        string repository,
        string? preferredCudaRoot,
        params string[] additionalCudaRoots)
    {
        // Pair returns either both files or nothing, so a directory holding only one of the two
        // DLLs counts as having no assets at all.
        IReadOnlyList<string> vendored = Pair(
            Path.Combine(repository, "runtime-assets", "cuda", "windows-x64"));
        if (vendored.Count != 0)
        {
            return vendored;
        }

        var cudaBins = new List<string>();
        if (!string.IsNullOrWhiteSpace(preferredCudaRoot))
        {
            cudaBins.Add(Path.Combine(preferredCudaRoot, "bin"));
        }

        cudaBins.AddRange(
            additionalCudaRoots
                .Where(root => !string.IsNullOrWhiteSpace(root))
                .Select(root => Path.Combine(root, "bin")));

        return cudaBins
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Where(Directory.Exists)
            .Select(Pair)
            .Where(static pair => pair.Count != 0)
            .OrderByDescending(
                static pair => Path.GetFileName(pair[0]),
                StringComparer.OrdinalIgnoreCase)
            .FirstOrDefault() ?? [];

        IReadOnlyList<string> Pair(string root)
        {
            if (!Directory.Exists(root))
            {
                return [];
            }

            // Names containing ".alt." are excluded from the compiler DLL match. Only the top
            // directory is searched, not subfolders.
            string? compiler = Directory
                .GetFiles(root, "nvrtc64_*_0.dll", SearchOption.TopDirectoryOnly)
                .Where(static path => !Path.GetFileName(path).Contains(
                    ".alt.",
                    StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(static path => path, StringComparer.OrdinalIgnoreCase)
                .FirstOrDefault();
            string? builtins = Directory
                .GetFiles(root, "nvrtc-builtins64_*.dll", SearchOption.TopDirectoryOnly)
                .OrderByDescending(static path => path, StringComparer.OrdinalIgnoreCase)
                .FirstOrDefault();
            return compiler is not null && builtins is not null
                ? [compiler, builtins]
                : [];
        }
    }

    /// <summary>
    /// Returns the first PATH entry, in PATH order, that contains the exact file name; no extension
    /// is added. Blank entries are skipped, and a relative entry is resolved against the current
    /// directory.
    /// </summary>
    private static string? FindExecutable(string name)
    {
        string? path = Environment.GetEnvironmentVariable("PATH");
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }

        foreach (string directory in path.Split(
            Path.PathSeparator,
            StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
        {
            string candidate = Path.Combine(directory, name);
            if (File.Exists(candidate))
            {
                return Path.GetFullPath(candidate);
            }
        }

        return null;
    }

    /// <summary>
    /// Walks from the full form of start up to the drive root. The nearest ancestor holding SS.slnx
    /// wins, and null is returned when none does.
    /// </summary>
    private static string? FindRepository(string start)
    {
        for (DirectoryInfo? directory = new(Path.GetFullPath(start));
            directory is not null;
            directory = directory.Parent)
        {
            if (File.Exists(Path.Combine(directory.FullName, "SS.slnx")))
            {
                return directory.FullName;
            }
        }

        return null;
    }
}
