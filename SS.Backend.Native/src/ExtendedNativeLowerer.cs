/*
 * Turns a checked program into one C++ translation unit, built up in a single string builder and
 * returned by Lower. Lower runs in a fixed order: it names every function, registers sources, and
 * emits the prelude. It then writes type forward declarations and bodies, globals, prototypes,
 * derivative code, Jacobian and solve helpers, and function bodies. Last comes a C++ main that
 * runs the top-level statements. Function names, differentiation sets and captured variables are
 * shared maps that earlier steps fill and later steps read, so the steps cannot be reordered
 * freely. GPU kernels and native library paths are collected on the side for the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SS.Compiler;
namespace SS.Backend.Native;
internal sealed partial class ExtendedNativeLowerer
{
    private readonly string sourceName;
    /// <summary>
    /// When either tracking flag is set, the generated main resets profiling at start and, before
    /// each normal return, drains background work and coroutines and prints the profile report.
    /// </summary>
    private readonly bool trackAllocations;
    private readonly bool trackLifetimes;
    private readonly StringBuilder source = new();
    private readonly Dictionary<VariableSymbol, string> variables = new();
    /// <summary>
    /// External functions keep their declared name so the linker can find them; all others get a
    /// unique ss_fn_ name.
    /// </summary>
    private readonly Dictionary<FunctionSymbol, string> functions = new();
    private readonly Dictionary<FunctionSymbol, BoundFunctionDeclaration> declarations = new();
    /// <summary>
    /// Lower reads this only after PrepareDifferentiation, to choose which functions get derivative
    /// prototypes and bodies.
    /// </summary>
    private readonly Dictionary<FunctionSymbol, string> differentiatedFunctions = new();
    private readonly Dictionary<FunctionSymbol, HashSet<int>> activeParameters = new();
    private readonly HashSet<FunctionSymbol> fullyDifferentiatedFunctions = new();
    private readonly HashSet<FunctionSymbol> differentiationDependenciesVisited = new();
    /// <summary>
    /// Each entry becomes one helper, emitted after derivative functions and before ordinary
    /// function bodies.
    /// </summary>
    private readonly Dictionary<BoundJacobianCall, string> jacobians = new();
    private readonly Dictionary<BoundNonlinearSolveCall, string> nonlinearSolves = new();
    private int variableId;
    /// <summary>
    /// Gives unique name prefixes: the first two user functions, f and g, become ss_fn_0_f and
    /// ss_fn_1_g.
    /// </summary>
    private int functionId;
    private int loopId;
    private int conditionalId;
    private bool differentiating;
    private bool emittingAsync;
    private BoundGpuBlock? executionBlock;
    private readonly Dictionary<BoundConditionalReceiver, string> conditionalReceivers = new();
    private readonly Dictionary<string, string> sourceConstants = new(StringComparer.Ordinal);
    /// <summary>
    /// Top-level variables in this set are declared as shared cells from ss_make_cell rather than
    /// plain value-initialized statics.
    /// </summary>
    private readonly HashSet<VariableSymbol> capturedVariables = new();
    internal List<NativeDiagnostic> Diagnostics { get; } = [];
    internal List<string> NativeLibraries { get; } = [];
    internal ExtendedNativeLowerer(string? sourceName = null, bool trackAllocations = false, bool trackLifetimes = false)
    {
        // Used as the reported file name in runtime error messages when no name is given.
        this.sourceName = sourceName ?? "<ss>";
        this.trackAllocations = trackAllocations; this.trackLifetimes = trackLifetimes;
    }
    /// <summary>
    /// Keyed by kernel identity with ordinal comparison, so identities differing only in case stay
    /// distinct.
    /// </summary>
    private readonly Dictionary<string, NativeGpuKernelPayload> gpuKernels = new(StringComparer.Ordinal);
    internal IReadOnlyCollection<NativeGpuKernelPayload> GpuKernels => gpuKernels.Values;
    /// <summary>
    /// Memoizes by identity: the first request emits both CUDA and OpenCL text, and later requests
    /// return the same payload without emitting again.
    /// </summary>
    private NativeGpuKernelPayload RegisterGpuKernel(Compiler.ComputationalKernel kernel)
    {
        if (gpuKernels.TryGetValue(kernel.Identity, out var result)) { return result; }
        var emitter = new Compiler.ComputationalKernelEmitter();
        var payload = new NativeGpuKernelPayload(
            kernel.Identity,
            kernel.Kind.ToString(),
            kernel.Precision.ToString(),
            kernel.Span,
            emitter.EmitCuda(kernel),
            emitter.EmitOpenCl(kernel));
        gpuKernels.Add(kernel.Identity, payload);
        return payload;
    }
    internal string Lower(BoundProgram program)
    {
        // The entry point is found only if the program's last statement is a bare call to a
        // parameterless main.
        var entryCandidate = program.Statements.LastOrDefault() as BoundExpressionStatement;
        var entryCall = entryCandidate?.Expression as BoundFunctionCall;
        // Since && binds tighter than ||, this accepts main returning an integer, or an async main
        // returning a task of integer or void.
        var integerEntryPoint = entryCall is { Function.Name: "main", Function.Parameters.Count: 0 } &&
            (entryCall.Function.ReturnType.Kind == SemanticType.Int ||
             entryCall.Function.IsAsync && entryCall.Function.ReturnType.Kind == SemanticType.Task &&
             entryCall.Function.ReturnType.ElementType!.Kind is SemanticType.Int or SemanticType.Void)
            ? entryCandidate : null;

        // All names are assigned before any code is emitted, so any emitted call can refer to any
        // function whatever its declaration order.
        foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>())
        {
            declarations[declaration.Function] = declaration;
            functions[declaration.Function] = declaration.Function.IsExternal
                ? declaration.Function.Name : $"ss_fn_{functionId++}_{Sanitize(declaration.Function.Name)}";
            // The library path is resolved against the current working directory.
            if (declaration.Function.IsExternal) { NativeLibraries.Add(Path.GetFullPath(declaration.Function.NativeLibrary!)); }
        }
        RegisterSource(sourceName);
        foreach (var statement in program.Statements) { RegisterSources(statement); }
        EmitPrelude();
        var userTypes = program.Statements.OfType<BoundUserTypeDeclaration>().Select(item => item.Type).Distinct()
            .ToArray();
        // Forward declarations come first, with a template header for generic types, so type
        // bodies emitted next can name each other.
        foreach (var type in userTypes.Where(item => item.Kind != UserTypeKind.Enumeration))
        {
            if (type.TypeParameters.Count != 0)
            { source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">"); }
            source.Append("struct ").Append(UserTypeName(type)).AppendLine(";");
        }
        foreach (var type in userTypes.Where(item => item.Kind == UserTypeKind.Class))
        {
            EmitUserType(type);
        }
        // Class bodies precede all other kinds, enums included.
        foreach (var type in userTypes.Where(item => item.Kind != UserTypeKind.Class)) { EmitUserType(type); }
        PrepareDifferentiation(program);
        foreach (var declaration in TopLevelVariables(program))
        {
            if (capturedVariables.Contains(declaration.Variable))
            { source.Append("static auto ").Append(StorageName(declaration.Variable)).Append(" = ss_make_cell<").Append(Type(declaration.Variable.ResolvedType)).AppendLine(">();"); }
            else { source.Append("static ").Append(Type(declaration.Variable.ResolvedType)).Append(' ').Append(StorageName(declaration.Variable)).AppendLine("{};"); }
        }
        // Every prototype is written before any body, which lets bodies call one another
        // regardless of order.
        foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>())
        { EmitPrototype(declaration); }
        foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>()
            .Where(item => differentiatedFunctions.ContainsKey(item.Function)))
        { EmitDifferentiatedPrototype(declaration); }
        foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>()
            .Where(item => differentiatedFunctions.ContainsKey(item.Function))) { EmitDifferentiatedFunction(declaration); }
        foreach (var record in jacobians)
        { EmitJacobian(record.Key, record.Value); }
        foreach (var record in nonlinearSolves)
        { EmitNonlinearSolve(record.Key, record.Value); }
        // External and abstract functions get prototypes above but no body here.
        foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>()
            .Where(item => !item.Function.IsExternal && !item.Function.IsAbstract))
        { EmitFunction(declaration); }
        EmitConventionalMethodAdapters(program);
        EmitInterfaceAdapters(program);
        source.AppendLine("int main() {");
        if (trackAllocations || trackLifetimes) { source.AppendLine("  ss_profile_reset();"); }
        source.AppendLine("  try {");
        // The detected entry call is skipped here because its result is handled below as the exit
        // code.
        foreach (var statement in program.Statements.Where(item => item is not BoundFunctionDeclaration && item != integerEntryPoint))
        {
            EmitStatement(statement, 4, topLevel: true);
        }
        if (integerEntryPoint is not null && entryCall!.Function is { IsAsync: true })
        {
            if (entryCall.Function.ReturnType.ElementType!.Kind == SemanticType.Int)
            {
                source.Append("    auto ss_exit_code = ").Append(Expression(entryCall)).AppendLine(".get();");
                if (trackAllocations || trackLifetimes)
                { source.AppendLine("    ss_wait_background(); ss_wait_coroutines(); ss_shutdown_scheduler(); ss_collect_cycles(); ss_profile_report();"); }
                source.AppendLine("    return ss_exit_code;");
            }
            else
            {
                source.Append("    ").Append(Expression(entryCall)).AppendLine(".get();");
                if (trackAllocations || trackLifetimes)
                { source.AppendLine("    ss_wait_background(); ss_wait_coroutines(); ss_shutdown_scheduler(); ss_collect_cycles(); ss_profile_report();"); }
                source.AppendLine("    return 0;");
            }
        }
        else if (integerEntryPoint is not null)
        {
            // A synchronous main's integer result is returned directly as the process exit code.
            source.Append("    auto ss_exit_code = ").Append(Expression(integerEntryPoint.Expression)).AppendLine(";");
            if (trackAllocations || trackLifetimes)
            { source.AppendLine("    ss_wait_background(); ss_wait_coroutines(); ss_shutdown_scheduler(); ss_collect_cycles(); ss_profile_report();"); }
            source.AppendLine("    return ss_exit_code;");
        }
        else
        {
            if (trackAllocations || trackLifetimes)
            { source.AppendLine("    ss_wait_background(); ss_wait_coroutines(); ss_shutdown_scheduler(); ss_collect_cycles(); ss_profile_report();"); }
            source.AppendLine("    return 0;");
        }
        // Only ss_failure is caught: it is printed as source(line,column): error code: message,
        // using the current ss_source, ss_line and ss_column, and main returns 1.
        source.AppendLine("  } catch (const ss_failure& failure) { std::cerr << *ss_source << \"(\" << ss_line << \",\" << ss_column << \"): error \" << failure.code << \": \" << failure.what() << '\\n'; return 1; }"); source.AppendLine("}");
        return source.ToString();
    }
    /// <summary>
    /// Flattens top-level declarations, expanding each destructuring declaration into its
    /// individual variables.
    /// </summary>
    private static IEnumerable<BoundVariableDeclaration> TopLevelVariables(BoundProgram program) =>
        program.Statements.SelectMany(statement => statement is BoundVariableDeclaration single ? new[] { single }
            : statement is BoundDestructuringDeclaration multiple ? multiple.Declarations : Array.Empty<BoundVariableDeclaration>());
}
