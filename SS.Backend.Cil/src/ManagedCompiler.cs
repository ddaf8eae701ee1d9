/*
 * Turns a checked program into C# source text and validates the inputs that go with a managed
 * build. The four public build overloads all forward to `Build`; they differ only in the library
 * flag and whether the caller passes options, with default `ManagedBuildOptions` used when none
 * are given. Static helpers escape XML text, look for a locally built native runtime by climbing
 * up from the application directory, and check package references. The nested `Emitter` writes one
 * `SsModule` class into a single `StringBuilder`. It names every function before writing any code,
 * then emits the runtime, types, fields, derived helpers and function bodies, and adds `Main` only
 * for executables.
 */
using System.Diagnostics;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Cil;

/// <summary>
/// Compiles SS to managed IL.
/// </summary>
public sealed partial class ManagedCompiler
{
    /// <summary>
    /// Compiles a bound SS executable into a .NET application assembly.
    /// </summary>
    /// <param name="program">Checked dependency-closed program.</param>
    /// <param name="outputDirectory">Destination build directory.</param>
    /// <param name="assemblyName">Output assembly name.</param>
    /// <param name="sourcePath">Optional SS source path for diagnostics.</param>
    public ManagedBuildResult BuildExecutable(
        BoundProgram program,
        string outputDirectory,
        string assemblyName,
        string? sourcePath = null)
    {
        // Builds an executable with default build options, so it behaves the same as the overload
        // that takes options.
        return Build(
            program,
            outputDirectory,
            assemblyName,
            library: false,
            new ManagedBuildOptions(),
            sourcePath);
    }

    /// <summary>
    /// Compiles an executable with managed build policy options.
    /// </summary>
    /// <param name="program">Checked dependency-closed program.</param>
    /// <param name="outputDirectory">Destination build directory.</param>
    /// <param name="assemblyName">Output assembly name.</param>
    /// <param name="options">Managed build policy.</param>
    /// <param name="sourcePath">Optional SS source path for diagnostics.</param>
    public ManagedBuildResult BuildExecutable(
        BoundProgram program,
        string outputDirectory,
        string assemblyName,
        ManagedBuildOptions options,
        string? sourcePath = null) =>
        Build(program, outputDirectory, assemblyName, library: false, options, sourcePath);

    /// <summary>
    /// Compiles a bound SS module or executable program as a reusable .NET
    /// library without emitting an SS entry point.
    /// </summary>
    public ManagedBuildResult BuildLibrary(
        BoundProgram program,
        string outputDirectory,
        string assemblyName,
        string? sourcePath = null)
    {
        // Same as the executable path, except `library: true` makes the emitter skip the entry
        // point.
        return Build(
            program,
            outputDirectory,
            assemblyName,
            library: true,
            new ManagedBuildOptions(),
            sourcePath);
    }

    /// <summary>
    /// Compiles a reusable library with managed build policy options.
    /// </summary>
    public ManagedBuildResult BuildLibrary(
        BoundProgram program,
        string outputDirectory,
        string assemblyName,
        ManagedBuildOptions options,
        string? sourcePath = null) =>
        Build(program, outputDirectory, assemblyName, library: true, options, sourcePath);

    /// <summary>
    /// Makes text safe to place inside XML; for example "a&amp;b" becomes "a&amp;amp;b".
    /// </summary>
    private static string EscapeXml(string value) => SecurityElement.Escape(value) ?? value;

    private static string? FindNativeRuntime()
    {
        DirectoryInfo? current = new(AppContext.BaseDirectory);
        // Climbs one parent at a time from the application base directory until it finds a folder
        // holding SS.slnx, or runs out of parents.
        while (current is not null && !File.Exists(Path.Combine(current.FullName, "SS.slnx")))
        {
            current = current.Parent;
        }
        if (current is null)
        {
            // No ancestor holds the solution file, so no local runtime exists and callers must
            // handle null.
            return null;
        }
        // The configuration comes from a case-insensitive search for "Release" anywhere in the
        // base path, so ".../bin/release/..." picks Release and any other path falls back to
        // Debug.
        string configuration = AppContext.BaseDirectory.Contains("Release", StringComparison.OrdinalIgnoreCase)
            ? "Release"
            : "Debug";
        // Linux and macOS build the runtime to out/runtime/Release/<rid>/, the folder the
        // interpreter's NativeAcceleratorExecutor loads it from.
        string path = OperatingSystem.IsWindows()
            ? Path.Combine(current.FullName, "out", "runtime", configuration, "ss_runtime.dll")
            : Path.Combine(current.FullName, "out", "runtime", "Release",
                OperatingSystem.IsMacOS() ? "osx-arm64" : "linux-x64",
                OperatingSystem.IsMacOS() ? "libss_runtime.dylib" : "libss_runtime.so");
        // Gives back the path only if the library was actually built there.
        return File.Exists(path) ? path : null;
    }

    private static IReadOnlyList<ManagedPackageReference> ValidatePackages(
        IReadOnlyList<ManagedPackageReference> packages)
    {
        // A null list is treated as empty, so the result is an empty read-only list.
        packages ??= [];
        var validated = new List<ManagedPackageReference>();
        var ids = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (ManagedPackageReference package in packages)
        {
            // IDs must be non-blank and contain only letters, digits, '-', '.' or '_'. "Foo.Bar_2"
            // passes, while "Foo Bar" fails on the space. `char.IsLetterOrDigit` also accepts
            // non-ASCII letters.
            if (string.IsNullOrWhiteSpace(package.Id) ||
                package.Id.Any(
                    c => !char.IsLetterOrDigit(c) && c is not '-' and not '.' and not '_'))
            {
                throw new ArgumentException(
                    "A managed package ID must contain only letters, digits, '.', '-', or '_'.",
                    nameof(packages));
            }
            // Only checks that a version is present; its format is not checked here.
            if (string.IsNullOrWhiteSpace(package.Version))
            {
                throw new ArgumentException(
                    $"NuGet package '{package.Id}' requires a version.",
                    nameof(packages));
            }
            // Duplicates are found case-insensitively, so "Foo.Json" and "foo.json" clash. The
            // first bad entry throws, so no partial list is ever returned.
            if (!ids.Add(package.Id))
            {
                throw new ArgumentException(
                    $"NuGet package '{package.Id}' is declared more than once.",
                    nameof(packages));
            }
            validated.Add(package);
        }
        // Returns a read-only view of a new list, in the same order as the input.
        return validated.AsReadOnly();
    }

    private sealed partial class Emitter
    {
        private readonly BoundProgram program;
        private readonly bool library;
        private readonly bool obfuscateInternalMetadata;
        private readonly string sourcePath;
        /// <summary>
        /// Maps symbols and bound calls to the C# names chosen for them in the generated source.
        /// </summary>
        private readonly Dictionary<VariableSymbol, string> variables = [];
        private readonly Dictionary<FunctionSymbol, string> functions = [];
        private readonly Dictionary<FunctionSymbol, string> differentiatedFunctions = [];
        private readonly Dictionary<BoundJacobianCall, string> jacobians = [];
        private readonly Dictionary<BoundNonlinearSolveCall, string> nonlinearSolves = [];
        private readonly Dictionary<BoundConditionalReceiver, string> conditionalReceivers = [];
        private readonly StringBuilder text = new();
        /// <summary>
        /// Counters used to build unique generated names.
        /// </summary>
        private int nextVariable;
        private int nextFunction;
        private int nextLoop;
        private int nextConditional;
        private bool differentiating;
        private BoundGpuBlock? executionBlock;

        internal List<ManagedDiagnostic> Diagnostics { get; } = [];

        internal List<string> References { get; } = [];

        internal Emitter(
            BoundProgram program,
            bool library,
            bool obfuscateInternalMetadata,
            string? sourcePath)
        {
            this.program = program;
            this.library = library;
            this.obfuscateInternalMetadata = obfuscateInternalMetadata;
            // "<ss>" stands in when no source path is given. Otherwise the full path is used, and
            // it is written into the generated `__sourceFile` field.
            this.sourcePath = sourcePath is null ? "<ss>" : Path.GetFullPath(sourcePath);
        }

        /// <summary>
        /// The private setter means only `Emitter` can change this value.
        /// </summary>
        internal bool RequiresNativeRuntime { get; private set; }

        /// <summary>
        /// Every function gets a name before any code is written, so any body can refer to any
        /// function no matter where it is declared.
        /// </summary>
        internal string Emit()
        {
            foreach (BoundFunctionDeclaration function in
                     program.Statements.OfType<BoundFunctionDeclaration>())
            {
                if (function.Function.IsExternal)
                {
                    // An external function must bind to a managed method. If it fails, `continue`
                    // leaves it out of `functions`.
                    if (!TryBindManagedExternal(
                            function.Function,
                            out string? managedMethod))
                    {
                        Unsupported(
                            function,
                            "A managed external target must use " +
                            "'assembly.dll::Namespace.Type.Method'.");
                        continue;
                    }
                    // After a successful bind, the out value is the method name, hence the
                    // null-forgiving operator.
                    functions[function.Function] = managedMethod!;
                }
                else
                {
                    // Exported functions keep their sanitized name as public API. With the
                    // internal-metadata flag set, other functions become "m0", "m1" and so on.
                    // Otherwise `SafeIdentifier` builds a name using the shared counter and the
                    // "fn" prefix.
                    functions[function.Function] = function.Function.IsExported
                        ? Sanitize(function.Function.Name)
                        : obfuscateInternalMetadata
                            ? $"m{nextFunction++}"
                            : SafeIdentifier(
                                function.Function.Name,
                                ref nextFunction,
                                "fn");
                }
            }

            text.AppendLine("using System;");
            text.AppendLine("using System.Collections.Generic;");
            text.AppendLine("using System.Globalization;");
            text.AppendLine("using System.IO;");
            text.AppendLine("using System.IO.MemoryMappedFiles;");
            text.AppendLine("using System.Linq;");
            text.AppendLine("using System.Net;");
            text.AppendLine("using System.Net.Sockets;");
            text.AppendLine("using System.Numerics;");
            text.AppendLine("using System.Text;");
            text.AppendLine("using System.Text.Json;");
            text.AppendLine("using System.Threading.Tasks;");
            text.AppendLine("namespace SS.Generated;");
            text.AppendLine("public static class SsModule");
            text.AppendLine("{");
            // JSON serialization quotes and escapes the path, so backslashes and quotes form a
            // valid C# string literal.
            text.Append("  private static string __sourceFile = ")
                .Append(JsonSerializer.Serialize(sourcePath))
                .AppendLine(";");
            text.AppendLine("  private static int __line = 1;");
            text.AppendLine("  private static int __column = 1;");

            EmitRuntime();
            // Classes are emitted before all other kinds of user type. `Distinct` keeps a type
            // declared more than once from being emitted twice.
            foreach (UserTypeSymbol type in program.Statements
                         .OfType<BoundUserTypeDeclaration>()
                         .Select(item => item.Type)
                         .Distinct()
                         .Where(item => item.Kind == UserTypeKind.Class))
            {
                EmitUserType(type);
            }
            foreach (UserTypeSymbol type in program.Statements
                         .OfType<BoundUserTypeDeclaration>()
                         .Select(item => item.Type)
                         .Distinct()
                         .Where(item => item.Kind != UserTypeKind.Class))
            {
                EmitUserType(type);
            }

            PrepareDifferentiation();
            // Every top-level variable, including each name from a destructuring, becomes a static
            // field. Exported variables are public and the rest private. The "default!"
            // initializer is only a placeholder value.
            foreach (BoundVariableDeclaration variable in TopLevelVariables())
            {
                string field = Name(variable.Variable);
                text.Append("  ");
                text.Append(variable.Variable.IsExported ? "public" : "private");
                text.Append(" static ")
                    .Append(Type(variable.Variable.ResolvedType))
                    .Append(' ')
                    .Append(field)
                    .AppendLine(" = default!;");
            }

            // Runs after `PrepareDifferentiation`, emitting a variant only for functions that have
            // an entry in `differentiatedFunctions`, in declaration order.
            foreach (BoundFunctionDeclaration function in program.Statements
                         .OfType<BoundFunctionDeclaration>()
                         .Where(item => differentiatedFunctions.ContainsKey(item.Function)))
            {
                EmitDifferentiatedFunction(function);
            }
            foreach (KeyValuePair<BoundJacobianCall, string> entry in jacobians)
            {
                EmitJacobian(entry.Key, entry.Value);
            }
            foreach (KeyValuePair<BoundNonlinearSolveCall, string> entry in nonlinearSolves)
            {
                EmitNonlinearSolve(entry.Key, entry.Value);
            }

            // Constructors and abstract functions get no standalone method here.
            foreach (BoundFunctionDeclaration function in program.Statements
                         .OfType<BoundFunctionDeclaration>()
                         .Where(item => !item.Function.IsConstructor && !item.Function.IsAbstract))
            {
                EmitFunction(function);
            }

            // Libraries get no entry point, as `BuildLibrary` promises.
            if (!library)
            {
                EmitMain();
            }
            text.AppendLine("}");
            return text.ToString();
        }

        /// <summary>
        /// Flattens destructuring declarations into their parts so each variable is treated like a
        /// plain declaration; all other statements add nothing.
        /// </summary>
        private IEnumerable<BoundVariableDeclaration> TopLevelVariables() =>
            program.Statements.SelectMany(
                statement => statement switch
                {
                    BoundVariableDeclaration declaration =>
                        new[] { declaration },
                    BoundDestructuringDeclaration destructuring =>
                        destructuring.Declarations,
                    _ =>
                        Array.Empty<BoundVariableDeclaration>()
                });
    }
}
