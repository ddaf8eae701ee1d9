/*
 * Turns a bound program into a native executable, shared library or object file by writing an
 * intermediate text form into a throwaway folder beside the output and running external tools on
 * it. Executables on Windows first try a small direct MLIR lowering; another host, an unsupported
 * construct or a tracking option sends the build to a C++ lowering that a C++ compiler builds
 * instead. Libraries go through a separate MLIR lowering that only accepts exported scalar functions. Every tool runs
 * through Run, whose failure becomes an SS5002 diagnostic in the returned result, and the
 * temporary folder is deleted in a finally block. Targets that differ from the host use the cross
 * compiler.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Native;

/// <summary>
/// Holds no state besides the toolchain. Each call creates its own lowerer and its own temporary
/// folder, so builds share nothing but the tool paths.
/// </summary>
public sealed class NativeCompiler
{
    /// <summary>
    /// Supplies every tool, runtime and repository path used below. The constructor rejects null,
    /// so later code reads it without checks.
    /// </summary>
    private readonly NativeToolchain toolchain;

    public NativeCompiler(NativeToolchain toolchain)
    {
        this.toolchain = toolchain ?? throw new ArgumentNullException(nameof(toolchain));
    }

    /// <summary>
    /// Builds with default NativeBuildOptions, so no tracking, stripping or separate debug
    /// information is requested.
    /// </summary>
    public NativeBuildResult Build(
        BoundProgram program,
        string executablePath,
        string? sourcePath = null)
    {
        return Build(program, executablePath, sourcePath, new NativeBuildOptions());
    }

    /// <summary>
    /// On Windows, tries the direct MLIR lowering first and keeps it only when that lowering reports
    /// no diagnostics and neither allocation nor lifetime tracking is requested. Otherwise the program
    /// is lowered again to C++ and compiled by BuildExtended. The MLIR path runs mlir-opt,
    /// mlir-translate, llc with an MSVC triple and the MSVC-style linker. Tool failures come back
    /// as one SS5002 diagnostic rather than an exception, while null or blank arguments still
    /// throw.
    /// </summary>
    public NativeBuildResult Build(
        BoundProgram program,
        string executablePath,
        string? sourcePath,
        NativeBuildOptions options)
    {
        ArgumentNullException.ThrowIfNull(program);
        ArgumentNullException.ThrowIfNull(options);
        ArgumentException.ThrowIfNullOrWhiteSpace(executablePath);

        var lowerer = new NativeLowerer();
        var mlir = lowerer.Lower(program);

        // Diagnostics from the direct lowerer never reach the caller. They only signal that the
        // program is outside the MLIR subset, and the C++ lowering then decides whether the
        // program is really rejected. The direct path calls the Windows console API and links
        // with lld-link, so other hosts always take the C++ lowering.
        if (!OperatingSystem.IsWindows() ||
            lowerer.Diagnostics.Count > 0 ||
            options.TrackAllocations ||
            options.TrackLifetimes)
        {
            var extendedLowerer = new ExtendedNativeLowerer(
                sourcePath,
                options.TrackAllocations,
                options.TrackLifetimes);
            var extendedSource = extendedLowerer.Lower(program);

            if (extendedLowerer.Diagnostics.Count > 0)
            {
                // Returns the C++ text together with the diagnostics, and no tool runs.
                return new NativeBuildResult(extendedSource, extendedLowerer.Diagnostics.AsReadOnly());
            }

            return BuildExtended(
                program,
                executablePath,
                extendedSource,
                extendedLowerer.NativeLibraries,
                extendedLowerer.GpuKernels,
                sourcePath,
                options);
        }

        // A relative path is resolved against the current working directory. The output's folder
        // is created up front because the temporary folder is made inside it.
        var output = Path.GetFullPath(executablePath);
        Directory.CreateDirectory(Path.GetDirectoryName(output)!);

        // A fresh GUID in the N format (32 hex digits, no hyphens) keeps concurrent builds into
        // the same folder from sharing scratch files.
        var temporaryDirectory = Path.Combine(
            Path.GetDirectoryName(output)!,
            $".ss-native-{Guid.NewGuid():N}");
        Directory.CreateDirectory(temporaryDirectory);

        try
        {
            var mlirPath = Path.Combine(temporaryDirectory, "input.mlir");
            var verifiedPath = Path.Combine(temporaryDirectory, "verified.mlir");
            var llPath = Path.Combine(temporaryDirectory, "program.ll");
            var objectPath = Path.Combine(temporaryDirectory, "program.obj");

            // Written as UTF-8 without a byte-order mark, so mlir-opt reads the module text from
            // the first byte.
            File.WriteAllText(mlirPath, mlir, new UTF8Encoding(false));

            // Each stage reads the file the previous stage wrote, so the order mlir-opt,
            // mlir-translate, llc is fixed. The first non-zero exit throws, skips the remaining
            // steps and lands in the catch below. mlir-opt gets no pass switches here, so it only
            // parses, verifies and re-prints the module.
            Run(toolchain.MlirOptPath, [mlirPath, "-o", verifiedPath], program.Span);
            Run(toolchain.MlirTranslatePath, ["--mlir-to-llvmir", verifiedPath, "-o", llPath], program.Span);
            Run(
                toolchain.LlcPath,
                [
                    "-filetype=obj",
                    "-mtriple=x86_64-pc-windows-msvc",
                    llPath,
                    "-o",
                    objectPath
                ],
                program.Span);

            // main from the lowered module is named as the entry point through /entry. The object
            // is linked against the three toolchain library paths.
            var linkArguments = new List<string>
            {
                "/subsystem:console",
                "/entry:main",
                "/out:" + output,
                objectPath,
                toolchain.LegacyStdioLibraryPath,
                toolchain.UcrtLibraryPath,
                toolchain.KernelLibraryPath
            };
            // Must run before the link so that the debug and optimisation switches are in the
            // argument list. It returns the PDB path or null, and that value ends up in the
            // result.
            var debugPath = ConfigureWindowsProtection(linkArguments, output, options);
            // External libraries collected by the lowerer come last. Each one is an absolute path
            // taken from a declaration's NativeLibrary.
            linkArguments.AddRange(lowerer.NativeLibraries);

            Run(toolchain.LinkerPath, linkArguments, program.Span);
            // Runs strip on the linked file when StripSymbols is set. A strip failure also becomes
            // SS5002, even though the link itself succeeded.
            StripIfRequested(output, options, program.Span);

            return new NativeBuildResult(mlir, [], debugPath);
        }
        catch (NativeToolException exception)
        {
            // Only NativeToolException is turned into a diagnostic. I/O errors and argument
            // exceptions propagate after the finally block has removed the temporary folder.
            return new NativeBuildResult(
                mlir,
                [new NativeDiagnostic("SS5002", exception.Message, exception.Span)]);
        }
        finally
        {
            // The recursive delete removes the intermediate .mlir, .ll and object files whether
            // the build succeeded or failed.
            if (Directory.Exists(temporaryDirectory))
                Directory.Delete(temporaryDirectory, true);
        }
    }

    /// <summary>
    /// Compiles the C++ produced by ExtendedNativeLowerer in a single compiler call that both
    /// compiles and links, with warnings treated as errors. On Windows it uses MSVC-style switches
    /// and the prebuilt runtime library, then copies the runtime binary next to the output, plus
    /// the CUDA runtime assets when there are GPU kernels. On other hosts it compiles the runtime
    /// source together with the program. A manifest is written only when kernels exist.
    /// </summary>
    private NativeBuildResult BuildExtended(
        BoundProgram program,
        string executablePath,
        string source,
        IReadOnlyList<string> nativeLibraries,
        IReadOnlyCollection<NativeGpuKernelPayload> gpuKernels,
        string? sourcePath,
        NativeBuildOptions options)
    {
        var output = Path.GetFullPath(executablePath);
        Directory.CreateDirectory(Path.GetDirectoryName(output)!);

        var temporaryDirectory = Path.Combine(
            Path.GetDirectoryName(output)!,
            $".ss-native-{Guid.NewGuid():N}");
        Directory.CreateDirectory(temporaryDirectory);

        try
        {
            // Checked before anything is written, so a Windows GPU build with no CUDA runtime
            // assets returns SS5004 without running the compiler. Other hosts skip this check.
            if (OperatingSystem.IsWindows() && gpuKernels.Count > 0 &&
                toolchain.CudaRuntimeAssets.Count == 0)
            {
                return new NativeBuildResult(source, [
                    new NativeDiagnostic(
                        "SS5004",
                        "GPU-capable Windows native output requires the redistributable NVRTC runtime assets in the SS distribution or CUDA build environment.",
                        program.Span)
                ]);
            }

            var cppPath = Path.Combine(temporaryDirectory, "program.cpp");
            File.WriteAllText(cppPath, source, new UTF8Encoding(false));

            string? debugPath = null;
            List<string> arguments;
            if (OperatingSystem.IsWindows())
            {
                // The /clang: switches pass options through to a clang-based driver, and /WX with
                // /W4 makes every level-4 warning fatal. The runtime include folder, runtime
                // library and compiler runtime come from the toolchain.
                arguments =
                [
                    "/nologo",
                    "/std:c++20",
                    "/EHsc",
                    "/W4",
                    "/WX",
                    "/O2",
                    "/clang:-O3",
                    "/clang:-Wno-unused-function",
                    "/D_ALLOW_COMPILER_AND_STL_VERSION_MISMATCH",
                    "/I" + Path.Combine(toolchain.RepositoryRoot, "SS.Runtime"),
                    cppPath,
                    toolchain.CompilerRuntimePath,
                    toolchain.RuntimeLibraryPath,
                    "/Fe:" + output
                ];
                // Native libraries are added before the optional /link block, because everything
                // after /link goes to the linker as options.
                arguments.AddRange(nativeLibraries);

                // Appends the same PDB switches as ConfigureWindowsProtection, placed after /link
                // so that they reach the linker. /Zi makes the compiler emit the debug information
                // that the PDB collects.
                if (options.SeparateDebugInformation)
                {
                    debugPath = ResolveDebugPath(output, options);
                    arguments.Add("/Zi");
                    arguments.Add("/link");
                    arguments.Add("/DEBUG:FULL");
                    arguments.Add("/PDB:" + debugPath);
                    arguments.Add("/PDBALTPATH:%_PDB%");
                    arguments.Add("/OPT:REF");
                    arguments.Add("/OPT:ICF");
                }
            }
            else
            {
                // Separate debug files are produced only by the Windows branch. On other hosts the
                // request is refused before compiling.
                if (options.SeparateDebugInformation)
                {
                    return new NativeBuildResult(source, [
                        new NativeDiagnostic("SS5003", "Separate native debug information is currently supported for windows-x64; disable it for this host.", program.Span)
                    ]);
                }

                // The runtime source is compiled alongside the program with SS_RUNTIME_STATIC
                // defined, so no separate runtime binary is copied on these hosts.
                arguments =
                [
                    "-std=c++20",
                    "-O3",
                    "-Wall",
                    "-Wextra",
                    "-Werror",
                    "-Wno-unused-function",
                    "-pthread",
                    "-DSS_RUNTIME_STATIC",
                    "-I" + Path.Combine(toolchain.RepositoryRoot, "SS.Runtime"),
                    cppPath,
                    Path.Combine(toolchain.RepositoryRoot, "SS.Runtime", "SS.Runtime.cpp")
                ];
                arguments.AddRange(nativeLibraries);
                // -ldl is added only on Linux, after the native libraries and before the output
                // switch.
                if (OperatingSystem.IsLinux()) arguments.Add("-ldl");
                arguments.Add("-o");
                arguments.Add(output);
            }

            // TEMP and TMP point into the scratch folder for this run, so temporary files the
            // compiler creates there are removed with it.
            Run(toolchain.CppCompilerPath, arguments, program.Span, temporaryDirectory);
            if (OperatingSystem.IsWindows())
            {
                // The runtime binary must sit beside the output. The copy is skipped when the
                // output folder already holds that very file, and the paths are compared
                // case-insensitively.
                var localRuntime = Path.Combine(
                    Path.GetDirectoryName(output)!,
                    Path.GetFileName(toolchain.RuntimeBinaryPath));
                if (!string.Equals(
                    localRuntime,
                    toolchain.RuntimeBinaryPath,
                    StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(toolchain.RuntimeBinaryPath, localRuntime, true);
                }

                // CUDA runtime assets are copied only when the program has GPU kernels. On Windows
                // the earlier SS5004 check guarantees the list is not empty here.
                if (gpuKernels.Count > 0)
                {
                    foreach (var asset in toolchain.CudaRuntimeAssets)
                    {
                        File.Copy(
                            asset,
                            Path.Combine(
                                Path.GetDirectoryName(output)!,
                                Path.GetFileName(asset)),
                            true);
                    }
                }
            }
            // Stripping happens before the manifest is written, so the executable hash in the
            // manifest matches the final stripped file.
            StripIfRequested(output, options, program.Span);
            // manifestPath stays null for programs without GPU kernels. The result carries it
            // along with the optional debug path.
            var manifestPath = gpuKernels.Count == 0 ? null : WriteGpuManifest(
                output,
                sourcePath,
                gpuKernels);
            return new NativeBuildResult(source, [], debugPath, manifestPath);
        }
        catch (NativeToolException exception)
        {
            return new NativeBuildResult(source, [
                new NativeDiagnostic("SS5002", exception.Message, exception.Span)
            ]);
        }
        finally
        {
            if (Directory.Exists(temporaryDirectory))
                Directory.Delete(temporaryDirectory, true);
        }
    }

    /// <summary>
    /// Writes a JSON description of the executable and its GPU kernels beside it and returns that
    /// path; for example, app.exe gives app.exe.gpu-manifest.json. Runtime assets are hashed at
    /// their copied location in the output folder, so this must run after BuildExtended has copied
    /// them. Kernels are sorted by identity with ordinal comparison, so the same kernels always
    /// serialise in the same order. Each kernel carries its CUDA and OpenCL source text together
    /// with a SHA-256 of that text.
    /// </summary>
    private string WriteGpuManifest(
        string executable,
        string? sourcePath,
        IReadOnlyCollection<NativeGpuKernelPayload> kernels)
    {
        const string schema = "ss-native-gpu-payload-manifest-v1";
        var directory = Path.GetDirectoryName(executable)!;
        // Assets are listed only on Windows, which is the only host where BuildExtended copies
        // them.
        var runtimeAssets = OperatingSystem.IsWindows() ? toolchain.CudaRuntimeAssets : Array.Empty<string>();
        // Each asset is hashed from its copy in the output folder, not from its toolchain
        // location; a missing copy makes HashFile throw.
        var assets = runtimeAssets.Select<string, object>(path => new
        {
            file = Path.GetFileName(path),
            sha256 = HashFile(Path.Combine(directory, Path.GetFileName(path)))
        }).ToArray();
        // System.Text.Json serialises this anonymous object with property names exactly as
        // written, so kind and precision appear as Kind and Precision, and spans appear as Start
        // and Length. sourceSha256 is null when no source path was given or when the file no
        // longer exists; in the second case source still holds the file name. cudaRuntime and the
        // recipient flags are fixed text chosen only by the host OS.
        var manifest = new
        {
            schema,
            executable = Path.GetFileName(executable),
            executableSha256 = HashFile(executable),
            source = sourcePath is null ? null : Path.GetFileName(sourcePath),
            sourceSha256 = sourcePath is not null && File.Exists(sourcePath) ? HashFile(sourcePath) : null,
            cpuImplementation = "compiled",
            cudaRuntime = OperatingSystem.IsWindows() ? "app-local-nvrtc-redistributable" : "system-loader",
            cudaToolkitRequiredOnRecipient = false,
            ssCompilerRequiredOnRecipient = false,
            runtimeAssets = assets,
            kernels = kernels.OrderBy(kernel => kernel.Identity, StringComparer.Ordinal).Select(kernel => new
            {
                identity = kernel.Identity,
                kernel.Kind,
                kernel.Precision,
                sourceSpan = new { kernel.Span.Start, kernel.Span.Length },
                cuda = new { sha256 = HashText(kernel.CudaSource), payload = kernel.CudaSource },
                opencl = new { sha256 = HashText(kernel.OpenClSource), payload = kernel.OpenClSource }
            })
        };

        var path = executable + ".gpu-manifest.json";
        // The JSON is indented and ends with a newline. It is written as UTF-8 without a BOM and
        // overwrites any earlier manifest at that path.
        File.WriteAllText(
            path,
            JsonSerializer.Serialize(manifest, new JsonSerializerOptions { WriteIndented = true }) + Environment.NewLine,
            new UTF8Encoding(false));
        return path;
    }

    /// <summary>
    /// Reads the whole file into memory and returns its SHA-256 as lowercase hex. A missing file
    /// throws an I/O exception, which the callers' NativeToolException handlers do not catch.
    /// </summary>
    private static string HashFile(string path) =>
        Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(File.ReadAllBytes(path))).ToLowerInvariant();

    /// <summary>
    /// Hashes the UTF-8 bytes of the text, so a kernel's hash matches a hash of its payload string
    /// once that string is read back from the JSON.
    /// </summary>
    private static string HashText(string value) =>
        Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();

    /// <summary>
    /// Cross or host build with default options.
    /// </summary>
    public NativeBuildResult BuildForTarget(
        BoundProgram program,
        NativeTarget target,
        string outputPath,
        string? sourcePath = null)
    {
        return BuildForTarget(
            program,
            target,
            outputPath,
            new NativeBuildOptions(),
            sourcePath);
    }

    /// <summary>
    /// When the target matches the running OS, the normal Build path is used, so host builds keep
    /// the MLIR pipeline, the tracking options and the GPU manifest. Otherwise the program is
    /// lowered straight to C++ with no tracking and cross-compiled. Only StripSymbols and
    /// SeparateDebugInformation from the options matter on the cross path. For example, asking for
    /// LinuxX64 on Linux calls Build, while asking for it on Windows cross-compiles.
    /// </summary>
    public NativeBuildResult BuildForTarget(
        BoundProgram program,
        NativeTarget target,
        string outputPath,
        NativeBuildOptions options,
        string? sourcePath = null)
    {
        ArgumentNullException.ThrowIfNull(options);

        if ((target == NativeTarget.WindowsX64 && OperatingSystem.IsWindows()) ||
            (target == NativeTarget.LinuxX64 && OperatingSystem.IsLinux()) ||
            (target == NativeTarget.MacOsArm64 && OperatingSystem.IsMacOS()))
        {
            return Build(program, outputPath, sourcePath, options);
        }

        // These checks run only on the cross path, because Build already validates the same
        // arguments.
        ArgumentNullException.ThrowIfNull(program);
        ArgumentException.ThrowIfNullOrWhiteSpace(outputPath);

        var lowerer = new ExtendedNativeLowerer(sourcePath);
        var source = lowerer.Lower(program);
        if (lowerer.Diagnostics.Count > 0)
        {
            // Lowering diagnostics return before the debug-information check, so they take
            // precedence over SS5003.
            return new NativeBuildResult(source, lowerer.Diagnostics.AsReadOnly());
        }

        if (options.SeparateDebugInformation)
        {
            return new NativeBuildResult(source, [
                new NativeDiagnostic("SS5003", "Separate native debug information is currently supported for windows-x64; disable it for this target.", program.Span)
            ]);
        }

        // Cross builds return no debug path and no manifest.
        return CompileStructuredTarget(
            program,
            target,
            outputPath,
            source,
            lowerer.NativeLibraries,
            emitObject: false,
            stripSymbols: options.StripSymbols);
    }

    /// <summary>
    /// Compiles the C++ lowering to an object file with the cross compiler, or with the host
    /// clang++ when the target is the Linux or macOS host. The runtime source is not included, so whatever links the object must
    /// supply the runtime.
    /// </summary>
    public NativeBuildResult EmitObject(
        BoundProgram program,
        NativeTarget target,
        string objectPath,
        string? sourcePath = null)
    {
        ArgumentNullException.ThrowIfNull(program);
        ArgumentException.ThrowIfNullOrWhiteSpace(objectPath);

        var lowerer = new ExtendedNativeLowerer(sourcePath);
        var source = lowerer.Lower(program);
        if (lowerer.Diagnostics.Count > 0)
        {
            return new NativeBuildResult(source, lowerer.Diagnostics.AsReadOnly());
        }

        return CompileStructuredTarget(
            program,
            target,
            objectPath,
            source,
            lowerer.NativeLibraries,
            emitObject: true,
            stripSymbols: false);
    }

    /// <summary>
    /// Runs the cross compiler's c++ driver once on the C++ text. The result is either an
    /// executable that includes the runtime source or, with emitObject, a single object file. Only
    /// LinuxX64 and MacOsArm64 have a target name. WindowsX64 throws ArgumentOutOfRangeException,
    /// which is not turned into a diagnostic and propagates after the temporary folder is deleted.
    /// </summary>
    private NativeBuildResult CompileStructuredTarget(
        BoundProgram program,
        NativeTarget target,
        string outputPath,
        string source,
        IReadOnlyList<string> nativeLibraries,
        bool emitObject,
        bool stripSymbols)
    {
        var output = Path.GetFullPath(outputPath);
        Directory.CreateDirectory(Path.GetDirectoryName(output)!);

        var temporaryDirectory = Path.Combine(
            Path.GetDirectoryName(output)!,
            $".ss-cross-{Guid.NewGuid():N}");
        Directory.CreateDirectory(temporaryDirectory);

        try
        {
            var cppPath = Path.Combine(temporaryDirectory, "program.cpp");
            File.WriteAllText(cppPath, source, new UTF8Encoding(false));

            var targetName = target switch
            {
                NativeTarget.LinuxX64 => "x86_64-linux-musl",
                NativeTarget.MacOsArm64 => "aarch64-macos",
                _ => throw new ArgumentOutOfRangeException(nameof(target))
            };

            // The first argument selects the driver's c++ mode, and the Linux triple names musl.
            var arguments = new List<string>
            {
                "c++",
                "-target",
                targetName,
                "-std=c++20",
                "-O3",
                "-Wall",
                "-Wextra",
                "-Werror",
                "-Wno-unused-function",
                "-DSS_RUNTIME_STATIC",
                "-I" + Path.Combine(toolchain.RepositoryRoot, "SS.Runtime")
            };

            // -c stops after compiling, and on that path the runtime source below is left out. -s
            // asks for symbols to be stripped at link time.
            if (emitObject) arguments.Add("-c");
            if (stripSymbols) arguments.Add("-s");

            arguments.Add(cppPath);
            if (!emitObject)
            {
                arguments.Add(Path.Combine(
                    toolchain.RepositoryRoot,
                    "SS.Runtime",
                    "SS.Runtime.cpp"));
            }

            arguments.AddRange(nativeLibraries);
            arguments.Add("-o");
            arguments.Add(output);

            Run(CompilerFor(target, arguments), arguments, program.Span, temporaryDirectory);
            return new NativeBuildResult(source, []);
        }
        catch (NativeToolException exception)
        {
            return new NativeBuildResult(source, [
                new NativeDiagnostic("SS5002", exception.Message, exception.Span)
            ]);
        }
        finally
        {
            if (Directory.Exists(temporaryDirectory))
                Directory.Delete(temporaryDirectory, true);
        }
    }

    /// <summary>
    /// Library build with default options.
    /// </summary>
    public NativeBuildResult BuildLibrary(BoundProgram program, string libraryPath)
    {
        return BuildLibrary(program, libraryPath, new NativeBuildOptions());
    }

    /// <summary>
    /// Builds a Windows DLL from the library lowering through the same mlir-opt, mlir-translate and
    /// llc steps as Build. It then links with /dll and /noentry, exporting every function the
    /// lowerer accepted and writing an import library beside the output. Lowering diagnostics stop
    /// the build before any tool runs, which also keeps the unfinished text of rejected functions
    /// away from the tools. Afterwards the runtime binary is copied next to the DLL.
    /// </summary>
    public NativeBuildResult BuildLibrary(
        BoundProgram program,
        string libraryPath,
        NativeBuildOptions options)
    {
        ArgumentNullException.ThrowIfNull(program);
        ArgumentNullException.ThrowIfNull(options);
        ArgumentException.ThrowIfNullOrWhiteSpace(libraryPath);
        // The DLL link below is Windows-only; a Linux or macOS host builds its own target.
        if (!OperatingSystem.IsWindows())
            return BuildLibraryForTarget(program, OperatingSystem.IsMacOS() ? NativeTarget.MacOsArm64 : NativeTarget.LinuxX64, libraryPath, options);

        var lowerer = new NativeLibraryLowerer();
        var mlir = lowerer.Lower(program);
        if (lowerer.Diagnostics.Count > 0)
        {
            return new NativeBuildResult(mlir, lowerer.Diagnostics.AsReadOnly());
        }

        var output = Path.GetFullPath(libraryPath);
        Directory.CreateDirectory(Path.GetDirectoryName(output)!);

        var temporaryDirectory = Path.Combine(
            Path.GetDirectoryName(output)!,
            $".ss-library-{Guid.NewGuid():N}");
        Directory.CreateDirectory(temporaryDirectory);

        try
        {
            var mlirPath = Path.Combine(temporaryDirectory, "input.mlir");
            var verifiedPath = Path.Combine(temporaryDirectory, "verified.mlir");
            var llPath = Path.Combine(temporaryDirectory, "library.ll");
            var objectPath = Path.Combine(temporaryDirectory, "library.obj");
            // The import library shares the DLL's base name; for example, C:\out\math.dll gives
            // C:\out\math.lib.
            var importLibrary = Path.ChangeExtension(output, ".lib");

            File.WriteAllText(mlirPath, mlir, new UTF8Encoding(false));
            Run(toolchain.MlirOptPath, [mlirPath, "-o", verifiedPath], program.Span);
            Run(toolchain.MlirTranslatePath, ["--mlir-to-llvmir", verifiedPath, "-o", llPath], program.Span);
            Run(
                toolchain.LlcPath,
                [
                    "-filetype=obj",
                    "-mtriple=x86_64-pc-windows-msvc",
                    llPath,
                    "-o",
                    objectPath
                ],
                program.Span);

            var linkArguments = new List<string>
            {
                "/dll",
                "/noentry",
                "/out:" + output,
                "/implib:" + importLibrary,
                objectPath,
                toolchain.RuntimeLibraryPath
            };
            // Adds one /export switch for each function the lowerer defined, in declaration order.
            linkArguments.AddRange(lowerer.Exports.Select(name => "/export:" + name));
            // Called after the exports are added, so the debug and optimisation switches come
            // last. The returned PDB path, or null, goes into the result.
            var debugPath = ConfigureWindowsProtection(linkArguments, output, options);

            Run(toolchain.LinkerPath, linkArguments, program.Span);
            StripIfRequested(output, options, program.Span);
            var localRuntime = Path.Combine(
                Path.GetDirectoryName(output)!,
                Path.GetFileName(toolchain.RuntimeBinaryPath));
            if (!string.Equals(
                localRuntime,
                toolchain.RuntimeBinaryPath,
                StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(toolchain.RuntimeBinaryPath, localRuntime, true);
            }

            return new NativeBuildResult(mlir, [], debugPath);
        }
        catch (NativeToolException exception)
        {
            return new NativeBuildResult(mlir, [
                new NativeDiagnostic("SS5002", exception.Message, exception.Span)
            ]);
        }
        finally
        {
            if (Directory.Exists(temporaryDirectory))
                Directory.Delete(temporaryDirectory, true);
        }
    }

    /// <summary>
    /// Adds linker switches to the list in place, and returns the PDB path when separate debug
    /// information is requested. Without that request, StripSymbols alone adds /OPT:REF and
    /// /OPT:ICF and the method returns null. With the request, a full PDB is written to the
    /// resolved path, and the same two switches are added whatever StripSymbols says.
    /// /PDBALTPATH:%_PDB% makes the path recorded in the binary just the PDB file name.
    /// </summary>
    private string? ConfigureWindowsProtection(
        List<string> linkArguments,
        string output,
        NativeBuildOptions options)
    {
        if (!options.SeparateDebugInformation)
        {
            if (options.StripSymbols)
            {
                linkArguments.Add("/OPT:REF");
                linkArguments.Add("/OPT:ICF");
            }

            return null;
        }

        var debugPath = ResolveDebugPath(output, options);
        linkArguments.Add("/DEBUG:FULL");
        linkArguments.Add("/PDB:" + debugPath);
        linkArguments.Add("/PDBALTPATH:%_PDB%");
        linkArguments.Add("/OPT:REF");
        linkArguments.Add("/OPT:ICF");
        return debugPath;
    }

    /// <summary>
    /// Uses DebugInformationPath when it holds non-blank text, made absolute against the working
    /// directory. Otherwise it takes the output path with its extension replaced; for example,
    /// C:\out\app.exe gives C:\out\app.pdb. The folder is created so the linker can write the file
    /// there.
    /// </summary>
    private static string ResolveDebugPath(string output, NativeBuildOptions options)
    {
        var path = string.IsNullOrWhiteSpace(options.DebugInformationPath)
            ? Path.ChangeExtension(output, ".pdb")
            : Path.GetFullPath(options.DebugInformationPath);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        return path;
    }

    /// <summary>
    /// Runs the toolchain's strip on the finished file with --strip-all, but only when StripSymbols
    /// is set. A failure throws NativeToolException, like any other tool step.
    /// </summary>
    private void StripIfRequested(
        string output,
        NativeBuildOptions options,
        SourceSpan span)
    {
        if (options.StripSymbols)
        {
            Run(toolchain.StripPath, ["--strip-all", output], span);
        }
    }

    /// <summary>
    /// Library target build with default options.
    /// </summary>
    public NativeBuildResult BuildLibraryForTarget(
        BoundProgram program,
        NativeTarget target,
        string libraryPath)
    {
        return BuildLibraryForTarget(
            program,
            target,
            libraryPath,
            new NativeBuildOptions());
    }

    /// <summary>
    /// A Windows target on Windows reuses BuildLibrary. Other targets, the Linux or macOS host
    /// included, are lowered to MLIR the same way and produce a shared library. Linux IR is compiled by llc with a GNU triple, and
    /// macOS IR is patched and then compiled by the cross compiler's cc driver. The resulting
    /// object is linked with the runtime source into a -fPIC shared library. A Windows target on
    /// another host throws ArgumentOutOfRangeException, which propagates like a cross build's.
    /// </summary>
    public NativeBuildResult BuildLibraryForTarget(
        BoundProgram program,
        NativeTarget target,
        string libraryPath,
        NativeBuildOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);

        if (target == NativeTarget.WindowsX64 && OperatingSystem.IsWindows())
        {
            return BuildLibrary(program, libraryPath, options);
        }

        ArgumentNullException.ThrowIfNull(program);
        ArgumentException.ThrowIfNullOrWhiteSpace(libraryPath);

        var lowerer = new NativeLibraryLowerer();
        var mlir = lowerer.Lower(program);
        if (lowerer.Diagnostics.Count > 0)
        {
            return new NativeBuildResult(mlir, lowerer.Diagnostics.AsReadOnly());
        }

        // Refused only after lowering, so lowering diagnostics are reported first.
        if (options.SeparateDebugInformation)
        {
            return new NativeBuildResult(mlir, [
                new NativeDiagnostic("SS5003", "Separate native debug information is currently supported for windows-x64; disable it for this target.", program.Span)
            ]);
        }

        var output = Path.GetFullPath(libraryPath);
        Directory.CreateDirectory(Path.GetDirectoryName(output)!);

        var temporaryDirectory = Path.Combine(
            Path.GetDirectoryName(output)!,
            $".ss-library-{Guid.NewGuid():N}");
        Directory.CreateDirectory(temporaryDirectory);

        try
        {
            var mlirPath = Path.Combine(temporaryDirectory, "input.mlir");
            var verifiedPath = Path.Combine(temporaryDirectory, "verified.mlir");
            var llPath = Path.Combine(temporaryDirectory, "library.ll");
            // The object file lives only in the scratch folder; its name depends on the target.
            var objectPath = Path.Combine(
                temporaryDirectory,
                target == NativeTarget.LinuxX64 ? "library.o" : "library-macos.o");

            File.WriteAllText(mlirPath, mlir, new UTF8Encoding(false));
            Run(toolchain.MlirOptPath, [mlirPath, "-o", verifiedPath], program.Span);
            Run(
                toolchain.MlirTranslatePath,
                ["--mlir-to-llvmir", verifiedPath, "-o", llPath],
                program.Span);

            // Only LinuxX64 gets the Linux triple and -shared, and MacOsArm64 the macOS triple and
            // -dynamiclib. WindowsX64 off Windows throws ArgumentOutOfRangeException, as in
            // CompileStructuredTarget.
            var targetName = target switch
            {
                NativeTarget.LinuxX64 => "x86_64-linux-musl",
                NativeTarget.MacOsArm64 => "aarch64-macos",
                _ => throw new ArgumentOutOfRangeException(nameof(target))
            };
            var sharedFlag = target == NativeTarget.LinuxX64 ? "-shared" : "-dynamiclib";

            if (target == NativeTarget.LinuxX64)
            {
                Run(
                    toolchain.LlcPath,
                    [
                        "-filetype=obj",
                        "-mtriple=x86_64-pc-linux-gnu",
                        llPath,
                        "-o",
                        objectPath
                    ],
                    program.Span);
            }
            else
            {
                // The IR file is edited in place before the cross compiler reads it.
                MakeCrossCompilerCompatible(llPath);
                List<string> compile = ["cc", "-target", targetName, "-c", llPath, "-o", objectPath];
                Run(CompilerFor(target, compile), compile, program.Span, temporaryDirectory);
            }
            // The runtime source is compiled into every shared library built on this path.
            var runtimePath = Path.Combine(
                toolchain.RepositoryRoot,
                "SS.Runtime",
                "SS.Runtime.cpp");

            // Uses -O2 rather than the -O3 used for executables, and warnings are errors. -fPIC is
            // required for the shared output.
            var arguments = new List<string>
            {
                "c++",
                "-target",
                targetName,
                "-std=c++20",
                "-O2",
                "-Wall",
                "-Wextra",
                "-Werror",
                "-fPIC",
                sharedFlag,
                "-DSS_RUNTIME_STATIC",
                objectPath,
                runtimePath
            };

            // The embedded library name is just the output file name. libmath.so gets the soname
            // libmath.so, and on macOS libmath.dylib gets the install name @rpath/libmath.dylib,
            // so loaders look it up through the runpath.
            if (target == NativeTarget.LinuxX64)
            {
                arguments.Add("-Wl,-soname," + Path.GetFileName(output));
            }
            else if (target == NativeTarget.MacOsArm64)
            {
                arguments.Add("-Wl,-install_name,@rpath/" + Path.GetFileName(output));
            }

            // -s strips at link time here; StripIfRequested is not used on this path.
            if (options.StripSymbols)
            {
                arguments.Add("-s");
            }

            arguments.Add("-o");
            arguments.Add(output);

            Run(CompilerFor(target, arguments), arguments, program.Span, temporaryDirectory);
            return new NativeBuildResult(mlir, []);
        }
        catch (NativeToolException exception)
        {
            return new NativeBuildResult(mlir, [
                new NativeDiagnostic("SS5002", exception.Message, exception.Span)
            ]);
        }
        finally
        {
            if (Directory.Exists(temporaryDirectory))
                Directory.Delete(temporaryDirectory, true);
        }
    }

    /// <summary>
    /// Produces an object file from the library lowering without linking. Windows and Linux IR goes
    /// through llc with the triple chosen below and is written straight to the output path. macOS
    /// IR is patched and compiled by the cross compiler. Nothing is copied beside the object, so
    /// the runtime and the ss_runtime_abi_version it calls must be supplied when the object is
    /// linked.
    /// </summary>
    public NativeBuildResult EmitLibraryObject(
        BoundProgram program,
        NativeTarget target,
        string objectPath)
    {
        ArgumentNullException.ThrowIfNull(program);
        ArgumentException.ThrowIfNullOrWhiteSpace(objectPath);

        var lowerer = new NativeLibraryLowerer();
        var mlir = lowerer.Lower(program);
        if (lowerer.Diagnostics.Count > 0)
        {
            return new NativeBuildResult(mlir, lowerer.Diagnostics.AsReadOnly());
        }

        var output = Path.GetFullPath(objectPath);
        Directory.CreateDirectory(Path.GetDirectoryName(output)!);

        var temporaryDirectory = Path.Combine(
            Path.GetDirectoryName(output)!,
            $".ss-object-{Guid.NewGuid():N}");
        Directory.CreateDirectory(temporaryDirectory);

        try
        {
            var mlirPath = Path.Combine(temporaryDirectory, "input.mlir");
            var verifiedPath = Path.Combine(temporaryDirectory, "verified.mlir");
            var llPath = Path.Combine(temporaryDirectory, "library.ll");

            File.WriteAllText(mlirPath, mlir, new UTF8Encoding(false));
            Run(toolchain.MlirOptPath, [mlirPath, "-o", verifiedPath], program.Span);
            Run(
                toolchain.MlirTranslatePath,
                ["--mlir-to-llvmir", verifiedPath, "-o", llPath],
                program.Span);

            // The switch throws for an unknown target before any object is written. The macOS
            // triple is never used, because that target returns early through the cross compiler.
            var triple = target switch
            {
                NativeTarget.WindowsX64 => "x86_64-pc-windows-msvc",
                NativeTarget.LinuxX64 => "x86_64-pc-linux-gnu",
                NativeTarget.MacOsArm64 => "aarch64-apple-macosx",
                _ => throw new ArgumentOutOfRangeException(nameof(target))
            };

            // macOS goes through the cross compiler's cc driver on the patched IR, and the object
            // is written straight to the requested path.
            if (target == NativeTarget.MacOsArm64)
            {
                MakeCrossCompilerCompatible(llPath);
                List<string> compile = ["cc", "-target", "aarch64-macos", "-c", llPath, "-o", output];
                Run(CompilerFor(target, compile), compile, program.Span, temporaryDirectory);
                return new NativeBuildResult(mlir, []);
            }

            // llc writes the Windows or Linux object directly to the requested path, outside the
            // scratch folder.
            Run(
                toolchain.LlcPath,
                [
                    "-filetype=obj",
                    "-mtriple=" + triple,
                    llPath,
                    "-o",
                    output
                ],
                program.Span);

            return new NativeBuildResult(mlir, []);
        }
        catch (NativeToolException exception)
        {
            return new NativeBuildResult(mlir, [
                new NativeDiagnostic("SS5002", exception.Message, exception.Span)
            ]);
        }
        finally
        {
            if (Directory.Exists(temporaryDirectory))
                Directory.Delete(temporaryDirectory, true);
        }
    }

    /// <summary>
    /// The cross compiler's driver for other targets. Output for the Linux or macOS host itself is
    /// built by the host clang++ that Discover found (the cross compiler is Windows-only), so the
    /// driver's leading mode word and -target pair are dropped from the arguments.
    /// </summary>
    private string CompilerFor(NativeTarget target, List<string> arguments)
    {
        if ((target == NativeTarget.LinuxX64 && OperatingSystem.IsLinux()) ||
            (target == NativeTarget.MacOsArm64 && OperatingSystem.IsMacOS()))
        {
            arguments.RemoveRange(0, 3);
            return toolchain.CppCompilerPath;
        }

        return toolchain.CrossCompilerPath;
    }

    /// <summary>
    /// Rewrites the IR file in place. Every occurrence of the nocreateundeforpoison token is
    /// removed together with its trailing space, and the rest of the text is left as is. A file
    /// without the token is written back unchanged.
    /// </summary>
    private static void MakeCrossCompilerCompatible(string llvmIr)
    {
        var text = File.ReadAllText(llvmIr);
        text = text.Replace("nocreateundeforpoison ", string.Empty, StringComparison.Ordinal);
        File.WriteAllText(llvmIr, text, new UTF8Encoding(false));
    }

    /// <summary>
    /// Starts a tool without a shell, passing each argument through ArgumentList so that paths with
    /// spaces need no quoting. Both output streams are read asynchronously before waiting, so a
    /// tool that fills one pipe cannot stall while this method waits for it to exit. A non-zero
    /// exit becomes a NativeToolException that carries the tool's file name, its exit code and
    /// whatever non-blank output it wrote, tied to the given span.
    /// </summary>
    private static void Run(
        string executable,
        IReadOnlyList<string> arguments,
        SourceSpan span,
        string? temporaryDirectory = null)
    {
        var startInfo = new ProcessStartInfo(executable)
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        };

        // Set only when a scratch folder is given, so the tool's own temporary files are created
        // there and removed with it.
        if (temporaryDirectory is not null)
        {
            startInfo.Environment["TEMP"] = temporaryDirectory;
            startInfo.Environment["TMP"] = temporaryDirectory;
        }

        foreach (var argument in arguments)
            startInfo.ArgumentList.Add(argument);

        // A null return from Process.Start is reported the same way as a failed tool. A missing
        // executable instead throws from Process.Start and is not converted.
        using var process = Process.Start(startInfo)
            ?? throw new NativeToolException("Native tool did not start: " + executable, span);

        var outputTask = process.StandardOutput.ReadToEndAsync();
        var errorTask = process.StandardError.ReadToEndAsync();
        process.WaitForExit();
        var output = outputTask.GetAwaiter().GetResult();
        var error = errorTask.GetAwaiter().GetResult();

        if (process.ExitCode != 0)
        {
            // Joins the non-blank streams with a newline, stdout first. For example, exit code 1
            // with only stderr text gives "Native tool 'x' failed with exit 1:" followed by the
            // trimmed stderr.
            var message = string.Join(
                Environment.NewLine,
                new[] { output, error }
                    .Where(value => !string.IsNullOrWhiteSpace(value)));
            throw new NativeToolException(
                $"Native tool '{Path.GetFileName(executable)}' failed with exit {process.ExitCode}: {message.Trim()}",
                span);
        }
    }

    /// <summary>
    /// A private carrier for a tool failure and the program span it is reported at. Every build
    /// method catches it and turns it into an SS5002 diagnostic.
    /// </summary>
    private sealed class NativeToolException : Exception
    {
        internal NativeToolException(string message, SourceSpan span)
            : base(message)
        {
            Span = span;
        }

        internal SourceSpan Span { get; }
    }

    private sealed class NativeLowerer
    {
        private readonly StringBuilder body = new();
        private readonly List<string> globals = [];
        /// <summary>
        /// Maps each variable to its current SSA value. An assignment replaces the entry, so later
        /// reads see the new value without any load or store.
        /// </summary>
        private readonly Dictionary<VariableSymbol, Value> variables = [];
        /// <summary>
        /// Counters for SSA names (%v0, %v1, ...), string globals (string0, ...) and guard block
        /// labels. Each one only grows, which keeps the names unique within the module.
        /// </summary>
        private int valueId;
        private int globalId;
        private int blockId;

        internal List<NativeDiagnostic> Diagnostics { get; } = [];
        internal List<string> NativeLibraries { get; } = [];

        /// <summary>
        /// Emits all statements first and builds the module text afterwards, because the globals
        /// are known only once the body is done. External functions get an llvm.func declaration
        /// built from their parameter and return types, and each one's library path is resolved and
        /// recorded for the linker.
        /// </summary>
        internal string Lower(BoundProgram program)
        {
            foreach (var statement in program.Statements)
                EmitStatement(statement);

            // Appended after all statements, so this final return of 0 is reached only when no
            // guard branched away.
            body.AppendLine("    %exit_code = llvm.mlir.constant(0 : i32) : i32");
            body.AppendLine("    llvm.return %exit_code : i32");

            var text = new StringBuilder();
            text.AppendLine("module {");
            text.AppendLine("  llvm.mlir.global @_fltused(0 : i32) : i32");
            foreach (var global in globals) text.AppendLine(global);
            text.AppendLine("  llvm.func @printf(!llvm.ptr, ...) -> i32");
            text.AppendLine("  llvm.func @GetStdHandle(i32) -> !llvm.ptr");
            text.AppendLine("  llvm.func @WriteFile(!llvm.ptr, !llvm.ptr, i32, !llvm.ptr, !llvm.ptr) -> i32");
            // Declarations are taken from the top-level statements only.
            foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>()
                .Where(item => item.Function.IsExternal))
            {
                var parameters = string.Join(", ",
                    declaration.Function.Parameters.Select(
                        item => MlirType(item.ResolvedType.Kind)));
                text.AppendLine($"  llvm.func @{declaration.Function.Name}({parameters}) -> {MlirType(declaration.Function.ReturnType.Kind)}");
                // GetFullPath resolves a relative library path against the current working
                // directory.
                NativeLibraries.Add(Path.GetFullPath(declaration.Function.NativeLibrary!));
            }
            // The body already contains the guard blocks, so main's text can hold several labelled
            // blocks, each ending in a return.
            text.AppendLine("  llvm.func @main() -> i32 {");
            text.Append(body);
            text.AppendLine("  }");
            text.AppendLine("}");
            return text.ToString();
        }

        /// <summary>
        /// Declarations and assignments both bind the variable to the value of the expression.
        /// External function declarations emit nothing here because Lower declares them, while any
        /// other function declaration or statement kind is reported as unsupported.
        /// </summary>
        private void EmitStatement(BoundStatement statement)
        {
            switch (statement)
            {
                case BoundVariableDeclaration declaration:
                    variables[declaration.Variable] = EmitExpression(declaration.Initializer);
                    break;
                case BoundAssignment assignment:
                    variables[assignment.Variable] = EmitExpression(assignment.Expression);
                    break;
                case BoundExpressionStatement expression:
                    EmitExpression(expression.Expression);
                    break;
                case BoundBlock block:
                    foreach (var nested in block.Statements) EmitStatement(nested);
                    break;
                case BoundFunctionDeclaration { Function.IsExternal: true }:
                    break;
                case BoundFunctionDeclaration:
                    Unsupported(statement, "User-defined SS functions are not in the current native executable subset.");
                    break;
                default:
                    Unsupported(statement, $"'{statement.GetType().Name}' is not in the SS01-08 native subset.");
                    break;
            }
        }

        /// <summary>
        /// Rejects expressions typed Never, Function or Tuple before dispatching. A variable is
        /// read from the map, and a variable with no recorded value falls through to the
        /// unsupported case. BoundError yields Value.Error without adding a diagnostic.
        /// </summary>
        private Value EmitExpression(BoundExpression expression)
        {
            if (expression.ResolvedType.Kind is SemanticType.Unknown or SemanticType.Callable or SemanticType.Tuple)
            {
                Unsupported(expression, $"Type '{expression.ResolvedType}' is not in the SS01-08 native subset.");
                return Value.Error;
            }

            return expression switch
            {
                BoundLiteral literal => EmitLiteral(literal),
                BoundVariable variable when variables.TryGetValue(variable.Variable, out var value) => value,
                BoundConversion conversion => EmitConversion(conversion),
                BoundUnary unary => EmitUnary(unary),
                BoundBinary binary => EmitBinary(binary),
                BoundPrintCall print => EmitPrint(print),
                BoundFunctionCall { Function.IsExternal: true } call => EmitExternalCall(call),
                BoundError => Value.Error,
                _ => UnsupportedExpression(expression)
            };
        }

        /// <summary>
        /// Arguments are emitted left to right before the call. Their MLIR types come from the
        /// argument values, not from the declaration.
        /// </summary>
        private Value EmitExternalCall(BoundFunctionCall call)
        {
            var arguments = call.Arguments.Select(EmitExpression).ToList();
            var result = NextValue();
            var argumentText = string.Join(", ", arguments.Select(item => item.Name));
            var argumentTypes = string.Join(", ", arguments.Select(item => MlirType(item.Type.Kind)));
            body.AppendLine($"    {result} = llvm.call @{call.Function.Name}({argumentText}) : ({argumentTypes}) -> {MlirType(call.Type)}");
            return new Value(result, call.ResolvedType);
        }

        /// <summary>
        /// Strings become a global plus an addressof pointer. Other literals become
        /// llvm.mlir.constant, with booleans written as 1 or 0 and floating values as decimal text;
        /// for example, a Double 2 is written as 2.0 : f64.
        /// </summary>
        private Value EmitLiteral(BoundLiteral literal)
        {
            if (literal.Type == SemanticType.String)
                return new Value(AddressOfString((string)literal.Value), literal.ResolvedType);

            var name = NextValue();
            var type = MlirType(literal.Type);
            var text = literal.Type switch
            {
                SemanticType.Float => FloatingLiteral((float)literal.Value),
                SemanticType.Double => FloatingLiteral((double)literal.Value),
                SemanticType.Bool => (bool)literal.Value ? "1" : "0",
                _ => Convert.ToString(literal.Value, System.Globalization.CultureInfo.InvariantCulture)!
            };
            body.AppendLine($"    {name} = llvm.mlir.constant({text} : {type}) : {type}");
            return new Value(name, literal.ResolvedType);
        }

        /// <summary>
        /// Only three widening conversions are lowered: Int32 to Int64 by sign extension, Int32 to
        /// Double by signed conversion, and Single to Double by extension. Every other pair,
        /// including narrowing conversions, records a diagnostic.
        /// </summary>
        private Value EmitConversion(BoundConversion conversion)
        {
            var source = EmitExpression(conversion.Expression);
            var name = NextValue();
            var operation = (source.Type.Kind, conversion.Type) switch
            {
                (SemanticType.Int, SemanticType.Long) => "llvm.sext",
                (SemanticType.Int, SemanticType.Double) => "llvm.sitofp",
                (SemanticType.Float, SemanticType.Double) => "llvm.fpext",
                _ => string.Empty
            };
            if (operation.Length == 0)
            {
                Unsupported(conversion, $"Conversion from {source.Type} to {conversion.ResolvedType} is not in the SS01-08 native subset.");
                return Value.Error;
            }

            body.AppendLine($"    {name} = {operation} {source.Name} : {MlirType(source.Type.Kind)} to {MlirType(conversion.Type)}");
            return new Value(name, conversion.ResolvedType);
        }

        /// <summary>
        /// Plus returns the operand unchanged. ! is an xor with the i1 value 1, and ~ is an xor
        /// with -1, which flips every bit. Integer negation is computed as 0 minus the operand
        /// through the checked path, so negating the minimum traps: 0 - (-2147483648) overflows i32
        /// and prints SS4002. Floating negation is 0 - x followed by the finite guard.
        /// </summary>
        private Value EmitUnary(BoundUnary unary)
        {
            var operand = EmitExpression(unary.Operand);
            if (unary.OperatorKind == TokenKind.Plus) return operand;
            var name = NextValue();
            if (unary.OperatorKind == TokenKind.Bang)
            {
                var one = EmitIntegerConstant(1, SemanticType.Bool);
                body.AppendLine($"    {name} = llvm.xor {operand.Name}, {one} : i1");
                return new Value(name, unary.ResolvedType);
            }

            if (unary.OperatorKind == TokenKind.Tilde)
            {
                var mask = EmitIntegerConstant(-1, unary.Type);
                body.AppendLine($"    {name} = llvm.xor {operand.Name}, {mask} : {MlirType(unary.Type)}");
                return new Value(name, unary.ResolvedType);
            }

            var zero = EmitNumericZero(unary.Type);
            if (unary.Type is SemanticType.Int or SemanticType.Long)
                return EmitCheckedIntegerOperation(TokenKind.Minus, unary.ResolvedType, zero, operand.Name);

            body.AppendLine($"    {name} = llvm.fsub {zero}, {operand.Name} : {MlirType(unary.Type)}");
            EmitFiniteGuard(name, unary.Type);
            return new Value(name, unary.ResolvedType);
        }

        /// <summary>
        /// Both operands are emitted before any operator check, so &amp;&amp; and || evaluate both
        /// sides and combine them with i1 and/or. The type comes from the left operand. Comparisons
        /// go to EmitComparison, and &amp; and | become bitwise and/or. Integer +, - and * use
        /// overflow-checked intrinsics. / and % first guard against a zero divisor and, for
        /// integers, against the minimum divided by -1. Floating results then pass the finite
        /// guard.
        /// </summary>
        private Value EmitBinary(BoundBinary binary)
        {
            var left = EmitExpression(binary.Left);
            var right = EmitExpression(binary.Right);
            var type = binary.Left.Type;
            if (type == SemanticType.String)
            {
                Unsupported(binary, "String concatenation is not in the SS01-08 native subset.");
                return Value.Error;
            }
            if (binary.OperatorKind == TokenKind.Caret)
            {
                Unsupported(binary, "Exponentiation is not in the SS01-08 native subset.");
                return Value.Error;
            }

            if (binary.OperatorKind is TokenKind.EqualsEquals or TokenKind.BangEquals or
                TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals)
            {
                return EmitComparison(binary, left, right, type);
            }

            if (binary.OperatorKind is TokenKind.AmpersandAmpersand or TokenKind.PipePipe)
            {
                var logical = NextValue();
                body.AppendLine($"    {logical} = {(binary.OperatorKind == TokenKind.AmpersandAmpersand ? "llvm.and" : "llvm.or")} {left.Name}, {right.Name} : i1");
                return new Value(logical, binary.ResolvedType);
            }

            if (binary.OperatorKind is TokenKind.Ampersand or TokenKind.Pipe)
            {
                var bitwise = NextValue();
                body.AppendLine($"    {bitwise} = {(binary.OperatorKind == TokenKind.Ampersand ? "llvm.and" : "llvm.or")} {left.Name}, {right.Name} : {MlirType(type)}");
                return new Value(bitwise, binary.ResolvedType);
            }

            if (type is SemanticType.Int or SemanticType.Long &&
                binary.OperatorKind is TokenKind.Plus or TokenKind.Minus or TokenKind.Star)
                return EmitCheckedInteger(binary, left, right);

            // The zero guard also runs for floating types, so 1.0 / 0.0 stops with SS4001 before
            // it reaches the non-finite check.
            if (binary.OperatorKind is TokenKind.Slash or TokenKind.Percent)
            {
                EmitZeroGuard(right, type, binary.OperatorSpan);
                if (type is SemanticType.Int or SemanticType.Long)
                    EmitDivisionOverflowGuard(left, right, type);
            }

            var result = NextValue();
            var fp = type is SemanticType.Float or SemanticType.Double;
            var operation = binary.OperatorKind switch
            {
                TokenKind.Plus => fp ? "llvm.fadd" : "llvm.add",
                TokenKind.Minus => fp ? "llvm.fsub" : "llvm.sub",
                TokenKind.Star => fp ? "llvm.fmul" : "llvm.mul",
                TokenKind.Slash => fp ? "llvm.fdiv" : "llvm.sdiv",
                TokenKind.Percent => fp ? "llvm.frem" : "llvm.srem",
                _ => string.Empty
            };
            if (operation.Length == 0)
                return UnsupportedExpression(binary);
            body.AppendLine($"    {result} = {operation} {left.Name}, {right.Name} : {MlirType(type)}");
            if (fp) EmitFiniteGuard(result, type);
            return new Value(result, binary.ResolvedType);
        }

        /// <summary>
        /// Passes the operator and the operands' SSA names to the shared checked helper, which
        /// unary minus also uses.
        /// </summary>
        private Value EmitCheckedInteger(BoundBinary binary, Value left, Value right)
        {
            return EmitCheckedIntegerOperation(
                binary.OperatorKind,
                binary.ResolvedType,
                left.Name,
                right.Name);
        }

        /// <summary>
        /// Calls the signed with.overflow intrinsic, which returns a struct holding the wrapped
        /// result and an i1 overflow flag. Both parts are extracted, and the code branches to the
        /// failure block when the flag is set. For example, 2147483647 + 1 on i32 sets the flag, so
        /// SS4002 is printed and main returns 1. Any operator other than Plus or Minus is treated
        /// as multiplication.
        /// </summary>
        private Value EmitCheckedIntegerOperation(
            TokenKind operatorKind,
            TypeSymbol resultType,
            string left,
            string right)
        {
            var overflow = NextValue();
            var value = NextValue();
            var failed = NextValue();
            var type = MlirType(resultType.Kind);
            var intrinsic = operatorKind switch
            {
                TokenKind.Plus => "sadd",
                TokenKind.Minus => "ssub",
                _ => "smul"
            };

            body.AppendLine($"    {overflow} = \"llvm.intr.{intrinsic}.with.overflow\"({left}, {right}) : ({type}, {type}) -> !llvm.struct<({type}, i1)>");
            body.AppendLine($"    {value} = llvm.extractvalue {overflow}[0] : !llvm.struct<({type}, i1)>");
            body.AppendLine($"    {failed} = llvm.extractvalue {overflow}[1] : !llvm.struct<({type}, i1)>");
            EmitFailureGuard(failed, "SS4002: Integer arithmetic overflow.\n");
            return new Value(value, resultType);
        }

        /// <summary>
        /// Floats use ordered predicates, which are false whenever either side is NaN, so NaN ==
        /// NaN and NaN != NaN both come out false. Integers use signed predicates. Any operator not
        /// listed falls to greater-or-equal, which EmitBinary only reaches with GreaterEqual.
        /// </summary>
        private Value EmitComparison(BoundBinary binary, Value left, Value right, SemanticType type)
        {
            var name = NextValue();
            var fp = type is SemanticType.Float or SemanticType.Double;
            var predicate = binary.OperatorKind switch
            {
                TokenKind.EqualsEquals => fp ? "oeq" : "eq",
                TokenKind.BangEquals => fp ? "one" : "ne",
                TokenKind.Less => fp ? "olt" : "slt",
                TokenKind.LessEquals => fp ? "ole" : "sle",
                TokenKind.Greater => fp ? "ogt" : "sgt",
                _ => fp ? "oge" : "sge"
            };
            body.AppendLine($"    {name} = {(fp ? "llvm.fcmp" : "llvm.icmp")} \"{predicate}\" {left.Name}, {right.Name} : {MlirType(type)}");
            return new Value(name, binary.ResolvedType);
        }

        /// <summary>
        /// Compares the divisor with a zero of its own type. On failure the message names the
        /// operator's line and column, for example "SS4001: Division by zero at 3:14."
        /// </summary>
        private void EmitZeroGuard(Value divisor, SemanticType type, SourceSpan span)
        {
            var zero = EmitNumericZero(type);
            var condition = NextValue();
            body.AppendLine($"    {condition} = {(type is SemanticType.Float or SemanticType.Double ? "llvm.fcmp \"oeq\"" : "llvm.icmp \"eq\"")} {divisor.Name}, {zero} : {MlirType(type)}");
            EmitFailureGuard(condition, $"SS4001: Division by zero at {span.Start.Line}:{span.Start.Column}.\n");
        }

        /// <summary>
        /// Traps the one integer quotient that cannot be represented: the minimum value divided by
        /// -1. For example, -2147483648 / -1 would be 2147483648, which is beyond i32, so both
        /// comparisons are true and SS4002 is reported. The same check guards %, because srem is
        /// undefined for that pair as well.
        /// </summary>
        private void EmitDivisionOverflowGuard(Value dividend, Value divisor, SemanticType type)
        {
            var minimum = type == SemanticType.Int ? int.MinValue : long.MinValue;
            var minimumValue = EmitIntegerConstant(minimum, type);
            var minusOne = EmitIntegerConstant(-1, type);
            var dividendIsMinimum = NextValue();
            var divisorIsMinusOne = NextValue();
            var overflow = NextValue();
            var text = MlirType(type);
            body.AppendLine($"    {dividendIsMinimum} = llvm.icmp \"eq\" {dividend.Name}, {minimumValue} : {text}");
            body.AppendLine($"    {divisorIsMinusOne} = llvm.icmp \"eq\" {divisor.Name}, {minusOne} : {text}");
            body.AppendLine($"    {overflow} = llvm.and {dividendIsMinimum}, {divisorIsMinusOne} : i1");
            EmitFailureGuard(overflow, "SS4002: Integer arithmetic overflow.\n");
        }

        /// <summary>
        /// Fails when the value is above the type's largest finite value, below its negation, or
        /// unordered with itself, which is true only for NaN. For example, 1e308 * 10 in f64 gives
        /// infinity, which is greater than double.MaxValue, so SS4003 is printed.
        /// </summary>
        private void EmitFiniteGuard(string value, SemanticType type)
        {
            var maximum = type == SemanticType.Float ? float.MaxValue : double.MaxValue;
            var maximumValue = EmitFloatingConstant(maximum, type);
            var minimumValue = EmitFloatingConstant(-maximum, type);
            var positive = NextValue();
            var negative = NextValue();
            var notANumber = NextValue();
            var beyondPositive = NextValue();
            var failed = NextValue();
            var text = MlirType(type);
            body.AppendLine($"    {positive} = llvm.fcmp \"ogt\" {value}, {maximumValue} : {text}");
            body.AppendLine($"    {negative} = llvm.fcmp \"olt\" {value}, {minimumValue} : {text}");
            body.AppendLine($"    {notANumber} = llvm.fcmp \"uno\" {value}, {value} : {text}");
            body.AppendLine($"    {beyondPositive} = llvm.or {positive}, {negative} : i1");
            body.AppendLine($"    {failed} = llvm.or {beyondPositive}, {notANumber} : i1");
            EmitFailureGuard(failed,
                "SS4003: Floating-point operation produced a non-finite result.\n");
        }

        /// <summary>
        /// Splits the current block. The condition branches either to a new error block, which
        /// writes the message to the handle from GetStdHandle and returns 1 from main, or to a
        /// continue block where all later instructions are appended. Each guard uses two block ids.
        /// The length passed to WriteFile is the UTF-8 byte count, which excludes the NUL
        /// terminator that AddressOfString adds.
        /// </summary>
        private void EmitFailureGuard(string condition, string message)
        {
            var failureBlock = $"error{blockId++}";
            var continueBlock = $"continue{blockId++}";
            body.AppendLine($"    llvm.cond_br {condition}, ^{failureBlock}, ^{continueBlock}");
            body.AppendLine($"  ^{failureBlock}:");
            // The string global and its address are created inside the error block, so the pointer
            // is computed only when the guard fires.
            var address = AddressOfString(message);
            var handle = EmitIntegerConstant(-12, SemanticType.Int);
            var standardError = NextValue();
            var length = EmitIntegerConstant(Encoding.UTF8.GetByteCount(message), SemanticType.Int);
            var nullPointer = NextValue();
            body.AppendLine($"    {standardError} = llvm.call @GetStdHandle({handle}) : (i32) -> !llvm.ptr");
            body.AppendLine($"    {nullPointer} = llvm.mlir.zero : !llvm.ptr");
            var written = NextValue();
            body.AppendLine($"    {written} = llvm.call @WriteFile({standardError}, {address}, {length}, {nullPointer}, {nullPointer}) : (!llvm.ptr, !llvm.ptr, i32, !llvm.ptr, !llvm.ptr) -> i32");
            var exitCode = EmitIntegerConstant(1, SemanticType.Int);
            body.AppendLine($"    llvm.return {exitCode} : i32");
            body.AppendLine($"  ^{continueBlock}:");
        }

        /// <summary>
        /// Prints each argument with its own printf call. Booleans select between the addresses of
        /// "true" and "false". Single is widened to f64 because C variadic calls receive float as
        /// double. Floats print with 9 significant digits and doubles with 17, enough to round-trip
        /// each type. The returned Unit value has an empty name, so it carries no SSA value.
        /// </summary>
        private Value EmitPrint(BoundPrintCall print)
        {
            for (var index = 0; index < print.Arguments.Count; index++)
            {
                // The separator is printed before every argument except the first, so printing 1
                // and 2 writes "1 2".
                if (index > 0) EmitPrintf(AddressOfString(" "));
                var value = EmitExpression(print.Arguments[index]);
                switch (value.Type.Kind)
                {
                    case SemanticType.String:
                        EmitPrintf(AddressOfString("%s"), value);
                        break;
                    case SemanticType.Bool:
                        var trueText = AddressOfString("true");
                        var falseText = AddressOfString("false");
                        var text = NextValue();
                        body.AppendLine($"    {text} = llvm.select {value.Name}, {trueText}, {falseText} : i1, !llvm.ptr");
                        EmitPrintf(AddressOfString("%s"), new Value(text, TypeSymbol.String));
                        break;
                    case SemanticType.Int:
                        EmitPrintf(AddressOfString("%d"), value);
                        break;
                    case SemanticType.Long:
                        EmitPrintf(AddressOfString("%lld"), value);
                        break;
                    case SemanticType.Float:
                        var converted = NextValue();
                        body.AppendLine($"    {converted} = llvm.fpext {value.Name} : f32 to f64");
                        EmitPrintf(AddressOfString("%.9G"), new Value(converted, TypeSymbol.Double));
                        break;
                    case SemanticType.Double:
                        EmitPrintf(AddressOfString("%.17G"), value);
                        break;
                    default:
                        Unsupported(print, $"Printing {value.Type} is not in the SS01-08 native subset.");
                        break;
                }
            }

            if (print.AppendNewLine) EmitPrintf(AddressOfString("\n"));
            return new Value(string.Empty, TypeSymbol.Unit);
        }

        /// <summary>
        /// The vararg clause gives printf's full variadic signature, while the trailing type lists
        /// only the operands actually passed. The i32 result gets a name and is then ignored.
        /// </summary>
        private void EmitPrintf(string format, Value? value = null)
        {
            var result = NextValue();
            if (value is null)
            {
                body.AppendLine($"    {result} = llvm.call @printf({format}) vararg(!llvm.func<i32 (ptr, ...)>) : (!llvm.ptr) -> i32");
                return;
            }
            body.AppendLine($"    {result} = llvm.call @printf({format}, {value.Value.Name}) vararg(!llvm.func<i32 (ptr, ...)>) : (!llvm.ptr, {MlirType(value.Value.Type.Kind)}) -> i32");
        }

        /// <summary>
        /// Adds a NUL-terminated constant global for the text and returns an SSA pointer to it.
        /// Bytes in the printable ASCII range 32 to 126 are copied as they are, except 34 and 92
        /// (double quote and backslash). Every other byte, including UTF-8 multi-byte sequences,
        /// becomes a backslash followed by two hex digits. For example, hi followed by a newline
        /// becomes hi\0A\00 in an array of 4 x i8. Each call creates a new global, even when the
        /// text repeats.
        /// </summary>
        private string AddressOfString(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            var symbol = $"string{globalId++}";
            var escaped = new StringBuilder();
            foreach (var value in bytes)
            {
                if (value is >= 32 and <= 126 && value is not 34 and not 92)
                    escaped.Append((char)value);
                else
                    escaped.Append('\\').Append(value.ToString("X2",
                        System.Globalization.CultureInfo.InvariantCulture));
            }
            escaped.Append("\\00");
            globals.Add($"  llvm.mlir.global internal constant @{symbol}(\"{escaped}\") : !llvm.array<{bytes.Length + 1} x i8>");

            var pointer = NextValue();
            body.AppendLine($"    {pointer} = llvm.mlir.addressof @{symbol} : !llvm.ptr");
            return pointer;
        }

        /// <summary>
        /// Emits a zero constant of the given type, written 0.0 for floats, so that guards and
        /// negation compare or subtract at matching width.
        /// </summary>
        private string EmitNumericZero(SemanticType type) =>
            type is SemanticType.Float or SemanticType.Double
                ? EmitFloatingConstant(0, type)
                : EmitIntegerConstant(0, type);

        /// <summary>
        /// Writes the long in invariant culture at the requested width. Callers pass values that
        /// fit that width, such as -1 or int.MinValue for i32.
        /// </summary>
        private string EmitIntegerConstant(long value, SemanticType type)
        {
            var name = NextValue();
            body.AppendLine($"    {name} = llvm.mlir.constant({value.ToString(System.Globalization.CultureInfo.InvariantCulture)} : {MlirType(type)}) : {MlirType(type)}");
            return name;
        }

        /// <summary>
        /// A Single value is narrowed to float before formatting, so the literal text has f32
        /// precision; for example, float.MaxValue prints as 3.4028235E+38.
        /// </summary>
        private string EmitFloatingConstant(double value, SemanticType type)
        {
            var name = NextValue();
            var text = MlirType(type);
            var literal = type == SemanticType.Float
                ? FloatingLiteral((float)value)
                : FloatingLiteral(value);
            body.AppendLine($"    {name} = llvm.mlir.constant({literal} : {text}) : {text}");
            return name;
        }

        /// <summary>
        /// Round-trip formatting can produce integral text such as 5. .0 is appended unless the
        /// text already has a decimal point or an exponent, so 5 becomes 5.0 and 1E+20 stays as it
        /// is.
        /// </summary>
        private static string FloatingLiteral(double value)
        {
            var text = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return text.Contains('.', StringComparison.Ordinal) ||
                   text.Contains('E', StringComparison.OrdinalIgnoreCase)
                ? text
                : text + ".0";
        }

        /// <summary>
        /// Applies the same rule as the double overload to the float's own round-trip text.
        /// </summary>
        private static string FloatingLiteral(float value)
        {
            var text = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return text.Contains('.', StringComparison.Ordinal) ||
                   text.Contains('E', StringComparison.OrdinalIgnoreCase)
                ? text
                : text + ".0";
        }

        /// <summary>
        /// Records SS5001 naming the node's runtime type, and returns Value.Error for the caller to
        /// pass on.
        /// </summary>
        private Value UnsupportedExpression(BoundExpression expression)
        {
            Unsupported(expression, $"'{expression.GetType().Name}' is not in the SS01-08 native subset.");
            return Value.Error;
        }

        private void Unsupported(BoundNode node, string message) =>
            Diagnostics.Add(new NativeDiagnostic("SS5001", message, node.Span));
        /// <summary>
        /// Each call yields a new SSA name, so every instruction result is assigned exactly once.
        /// </summary>
        private string NextValue() => $"%v{valueId++}";

        /// <summary>
        /// Strings map to an opaque pointer. Any kind without a scalar mapping, such as Unit,
        /// becomes !llvm.void.
        /// </summary>
        private static string MlirType(SemanticType type) => type switch
        {
            SemanticType.Int => "i32",
            SemanticType.Long => "i64",
            SemanticType.Float => "f32",
            SemanticType.Double => "f64",
            SemanticType.Bool => "i1",
            SemanticType.String => "!llvm.ptr",
            _ => "!llvm.void"
        };

        /// <summary>
        /// Pairs an emitted SSA name with its semantic type. Error has an empty name and the error
        /// type.
        /// </summary>
        private readonly record struct Value(string Name, TypeSymbol Type)
        {
            internal static Value Error { get; } = new(string.Empty, TypeSymbol.Error);
        }
    }

    /// <summary>
    /// Lowers exported functions to C ABI entry points in one MLIR module. Each exported function
    /// returns an i32 status and writes its value through a trailing %result pointer. The status is
    /// 0 after the store, 1 when the runtime's ABI version differs from the expected constant, and
    /// 5 when checked integer arithmetic overflows. Non-function statements are rejected,
    /// non-exported functions are skipped without a diagnostic, and a module with no exports is
    /// rejected.
    /// </summary>
    private sealed class NativeLibraryLowerer
    {
        private readonly StringBuilder module = new();
        /// <summary>
        /// Maps the current function's parameters to %argN names, and is cleared for each function.
        /// </summary>
        private readonly Dictionary<VariableSymbol, string> parameters = [];
        /// <summary>
        /// valueId is reset for each function, while blockId keeps counting across functions.
        /// </summary>
        private int valueId;
        private int blockId;

        internal List<NativeDiagnostic> Diagnostics { get; } = [];
        internal List<string> Exports { get; } = [];

        /// <summary>
        /// The module head declares ss_runtime_abi_version, which every exported function calls
        /// before doing any other work.
        /// </summary>
        internal string Lower(BoundProgram program)
        {
            module.AppendLine("module {");
            module.AppendLine("  llvm.mlir.global @_fltused(0 : i32) : i32");
            module.AppendLine("  llvm.func @ss_runtime_abi_version() -> i32");

            foreach (var statement in program.Statements)
            {
                if (statement is BoundFunctionDeclaration { Function.IsExported: true } declaration)
                    EmitFunction(declaration);
                else if (statement is not BoundFunctionDeclaration)
                    Unsupported(statement, "Native libraries may contain exported functions only in the current C ABI subset.");
            }

            module.AppendLine("}");
            // Checked after the loop, so a library whose functions were all rejected also gets
            // this diagnostic.
            if (Exports.Count == 0) Unsupported(program, "A native library requires at least one exported function.");
            return module.ToString();
        }

        private void EmitFunction(BoundFunctionDeclaration declaration)
        {
            var function = declaration.Function;
            if (!IsScalar(function.ReturnType) || function.ReturnType.Kind is SemanticType.Unit or SemanticType.String)
            {
                Unsupported(declaration, $"Exported result type '{function.ReturnType}' has no current C ABI mapping.");
                return;
            }

            if (function.Parameters.Any(parameter => !IsScalar(parameter.ResolvedType) || parameter.ResolvedType.Kind is SemanticType.Unit or SemanticType.String))
            {
                Unsupported(declaration, "Exported parameters must currently be numeric or bool scalar values.");
                return;
            }

            if (declaration.Body.Statements.Count != 1 || declaration.Body.Statements[0] is not BoundReturn { Values.Count: 1 } result)
            {
                Unsupported(declaration, "An exported C ABI function currently requires one expression return statement.");
                return;
            }

            // Resets per function, so parameter names and SSA numbering start over for each
            // exported function.
            parameters.Clear();
            valueId = 0;
            var arguments = string.Join(", ", function.Parameters.Select((parameter, index) =>
            {
                var name = $"%arg{index}";
                parameters[parameter] = name;
                return name + ": " + MlirScalarType(parameter.ResolvedType.Kind);
            }));
            // The result pointer always comes last, after a separating comma when the function has
            // parameters.
            if (arguments.Length > 0) arguments += ", ";
            arguments += "%result: !llvm.ptr";

            module.AppendLine($"  llvm.func @{function.Name}({arguments}) -> i32 {{");
            var actual = NextValue();
            // The runtime's reported version must equal this constant exactly. Any other value
            // makes the function return 1 without evaluating the expression or touching %result.
            var expected = Constant(0x00010003);
            var mismatch = NextValue();
            module.AppendLine($"    {actual} = llvm.call @ss_runtime_abi_version() : () -> i32");
            module.AppendLine($"    {mismatch} = llvm.icmp \"ne\" {actual}, {expected} : i32");
            var mismatchBlock = $"abi_mismatch{blockId++}";
            var compatibleBlock = $"abi_compatible{blockId++}";
            module.AppendLine($"    llvm.cond_br {mismatch}, ^{mismatchBlock}, ^{compatibleBlock}");
            module.AppendLine($"  ^{mismatchBlock}:");
            var incompatible = Constant(1);
            module.AppendLine($"    llvm.return {incompatible} : i32");
            module.AppendLine($"  ^{compatibleBlock}:");
            var value = EmitExpression(result.Values[0], function);
            // An empty name means the expression was rejected. In that case no store or return is
            // written, and the body's diagnostic keeps it from being compiled.
            if (value.Length > 0)
            {
                module.AppendLine($"    llvm.store {value}, %result : {MlirScalarType(function.ReturnType.Kind)}, !llvm.ptr");
                var success = Constant(0);
                module.AppendLine($"    llvm.return {success} : i32");
            }
            module.AppendLine("  }");
            Exports.Add(function.Name);
        }

        /// <summary>
        /// Supports parameters, literals, the three widening conversions, unary plus and +, - and *
        /// arithmetic. Any other expression, including a variable that is not a parameter, records
        /// a diagnostic and returns an empty name, which callers treat as failure.
        /// </summary>
        private string EmitExpression(BoundExpression expression, FunctionSymbol function)
        {
            switch (expression)
            {
                case BoundVariable variable when parameters.TryGetValue(variable.Variable, out var value):
                    return value;
                case BoundLiteral literal:
                    return EmitLiteral(literal);
                case BoundConversion conversion:
                    return EmitConversion(conversion, function);
                case BoundUnary { OperatorKind: TokenKind.Plus } unary:
                    return EmitExpression(unary.Operand, function);
                case BoundBinary binary:
                    return EmitBinary(binary, function);
                default:
                    Unsupported(expression, $"'{expression.GetType().Name}' is not supported in an exported C ABI function.");
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same literal text rules as the executable lowering. Booleans are written as 1
        /// or 0, and floats in round-trip form with .0 appended when there is neither a point nor
        /// an exponent; for example, a Single 2 becomes 2.0 : f32.
        /// </summary>
        private string EmitLiteral(BoundLiteral literal)
        {
            var name = NextValue();
            var value = literal.Type switch
            {
                SemanticType.Float => ((float)literal.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture),
                SemanticType.Double => ((double)literal.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture),
                SemanticType.Bool => (bool)literal.Value ? "1" : "0",
                _ => Convert.ToString(literal.Value, System.Globalization.CultureInfo.InvariantCulture)!
            };
            if (literal.Type is SemanticType.Float or SemanticType.Double &&
                !value.Contains('.', StringComparison.Ordinal) &&
                !value.Contains('E', StringComparison.OrdinalIgnoreCase))
            {
                value += ".0";
            }
            var type = MlirScalarType(literal.Type);
            module.AppendLine($"    {name} = llvm.mlir.constant({value} : {type}) : {type}");
            return name;
        }

        /// <summary>
        /// Reads the source type from the inner expression rather than from the emitted value. Only
        /// Int32 to Int64, Int32 to Double and Single to Double are allowed.
        /// </summary>
        private string EmitConversion(BoundConversion conversion, FunctionSymbol function)
        {
            var source = EmitExpression(conversion.Expression, function);
            var name = NextValue();
            var operation = (conversion.Expression.Type, conversion.Type) switch
            {
                (SemanticType.Int, SemanticType.Long) => "llvm.sext",
                (SemanticType.Int, SemanticType.Double) => "llvm.sitofp",
                (SemanticType.Float, SemanticType.Double) => "llvm.fpext",
                _ => string.Empty
            };
            if (operation.Length == 0)
            {
                Unsupported(conversion, "The exported conversion has no C ABI lowering.");
                return string.Empty;
            }
            module.AppendLine($"    {name} = {operation} {source} : {MlirScalarType(conversion.Expression.Type)} to {MlirScalarType(conversion.Type)}");
            return name;
        }

        /// <summary>
        /// If either operand fails, the whole expression fails. Integer +, - and * use the
        /// with.overflow intrinsics as the executable lowering does, but an overflow returns status
        /// 5 from the function instead of printing; for example, 2147483647 + 1 on i32 returns 5
        /// and leaves the result slot unwritten. Floating +, - and * get no finite check. Division,
        /// remainder, comparisons and logical operators are rejected.
        /// </summary>
        private string EmitBinary(BoundBinary binary, FunctionSymbol function)
        {
            var left = EmitExpression(binary.Left, function);
            var right = EmitExpression(binary.Right, function);
            if (left.Length == 0 || right.Length == 0) return string.Empty;

            var type = binary.Left.Type;
            if (type is SemanticType.Int or SemanticType.Long &&
                binary.OperatorKind is TokenKind.Plus or TokenKind.Minus or TokenKind.Star)
            {
                var overflow = NextValue();
                var value = NextValue();
                var failed = NextValue();
                var text = MlirScalarType(type);
                var intrinsic = binary.OperatorKind switch
                {
                    TokenKind.Plus => "sadd",
                    TokenKind.Minus => "ssub",
                    _ => "smul"
                };
                module.AppendLine($"    {overflow} = \"llvm.intr.{intrinsic}.with.overflow\"({left}, {right}) : ({text}, {text}) -> !llvm.struct<({text}, i1)>");
                module.AppendLine($"    {value} = llvm.extractvalue {overflow}[0] : !llvm.struct<({text}, i1)>");
                module.AppendLine($"    {failed} = llvm.extractvalue {overflow}[1] : !llvm.struct<({text}, i1)>");
                var overflowBlock = $"overflow{blockId++}";
                var continueBlock = $"continue{blockId++}";
                module.AppendLine($"    llvm.cond_br {failed}, ^{overflowBlock}, ^{continueBlock}");
                module.AppendLine($"  ^{overflowBlock}:");
                var failure = Constant(5);
                module.AppendLine($"    llvm.return {failure} : i32");
                module.AppendLine($"  ^{continueBlock}:");
                return value;
            }

            var fp = type is SemanticType.Float or SemanticType.Double;
            var operation = binary.OperatorKind switch
            {
                TokenKind.Plus => fp ? "llvm.fadd" : "llvm.add",
                TokenKind.Minus => fp ? "llvm.fsub" : "llvm.sub",
                TokenKind.Star => fp ? "llvm.fmul" : "llvm.mul",
                _ => string.Empty
            };
            if (operation.Length == 0)
            {
                Unsupported(binary, "The exported operator has no current C ABI lowering.");
                return string.Empty;
            }
            var result = NextValue();
            module.AppendLine($"    {result} = {operation} {left}, {right} : {MlirScalarType(type)}");
            return result;
        }

        /// <summary>
        /// Emits an i32 constant, used here for the status codes and the ABI version.
        /// </summary>
        private string Constant(int value)
        {
            var name = NextValue();
            module.AppendLine($"    {name} = llvm.mlir.constant({value} : i32) : i32");
            return name;
        }

        private void Unsupported(BoundNode node, string message) =>
            Diagnostics.Add(new NativeDiagnostic("SS5001", message, node.Span));
        private string NextValue() => $"%v{valueId++}";

        /// <summary>
        /// Unit counts as scalar here, so EmitFunction excludes Unit separately for parameters and
        /// results.
        /// </summary>
        private static bool IsScalar(TypeSymbol type) => type.Kind is
            SemanticType.Int or SemanticType.Long or SemanticType.Float or
            SemanticType.Double or SemanticType.Bool or SemanticType.Unit;

        /// <summary>
        /// Kinds without a C ABI mapping fall back to !llvm.void. EmitFunction's checks keep such
        /// kinds out of signatures.
        /// </summary>
        private static string MlirScalarType(SemanticType type) => type switch
        {
            SemanticType.Int => "i32",
            SemanticType.Long => "i64",
            SemanticType.Float => "f32",
            SemanticType.Double => "f64",
            SemanticType.Bool => "i1",
            _ => "!llvm.void"
        };
    }
}
