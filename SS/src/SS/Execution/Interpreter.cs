/*
 * Runs a bound program once, statement by statement. ExecuteCore first registers every function
 * declaration and evaluates static field initializers. It then walks the top-level statements
 * through ExecuteStatement, which dispatches on the statement kind and returns an ExecutionSignal
 * so that break, continue and return can climb out of nested blocks. All per-flow state, such as
 * frames, alias maps, active failures, call depth and GPU options, lives in a RuntimeContext
 * picked through an AsyncLocal, falling back to the main context. GPU blocks swap that state in
 * and out, time the body and report to the planner, while the OpenCL and native executors are
 * disposed when execution ends.
 */
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    private readonly BoundProgram program;
    private readonly TextWriter output;
    private readonly TextReader input;
    private readonly IExecutionObserver? observer;

    /// <summary>
    /// The input reader defaults to Console.In, or to TextReader.Null when running in a browser.
    /// Field initializers run before this body, so globalFrame already exists when it is handed to
    /// mainRuntime as the top-level frame.
    /// </summary>
    public Interpreter(
        BoundProgram program,
        TextWriter output,
        IExecutionObserver? observer = null)
    {
        this.program = program ?? throw new ArgumentNullException(nameof(program));
        this.output = output ?? throw new ArgumentNullException(nameof(output));
        input = OperatingSystem.IsBrowser()
            ? TextReader.Null
            : Console.In;
        this.observer = observer;
        mainRuntime = new(globalFrame, program.Span);
    }

    /// <summary>
    /// Chains to the other constructor first, then replaces the default reader; the readonly field
    /// may be assigned again here because this is still construction.
    /// </summary>
    public Interpreter(
        BoundProgram program,
        TextWriter output,
        TextReader input,
        IExecutionObserver? observer = null)
        : this(program, output, observer)
        => this.input = input ?? throw new ArgumentNullException(nameof(input));

    /// <summary>
    /// Top-level variable storage, shared by reference with mainRuntime.
    /// </summary>
    private readonly Dictionary<VariableSymbol, object?> globalFrame = [];
    /// <summary>
    /// Each async flow sees its own value, so concurrent tasks can run with separate runtime
    /// contexts while the main flow keeps mainRuntime.
    /// </summary>
    private readonly AsyncLocal<RuntimeContext?> currentRuntime = new();
    private readonly AsyncLocal<long?> currentConcurrencyTask = new();
    private readonly AsyncLocal<int> currentParallelDepth = new();
    private readonly RuntimeContext mainRuntime;
    private readonly object raceLock = new();
    private readonly Dictionary<VariableSymbol, RaceAccess> raceAccesses = [];
    private readonly HashSet<(VariableSymbol Variable, long FirstTask, long SecondTask)> reportedRaces = [];
    private readonly HashSet<long> activeConcurrencyTasks = [];
    private readonly object debugResourceLock = new();
    private readonly Dictionary<RuntimeObject, long> debugResourceIds = [];
    private readonly Dictionary<RuntimeObject, int> debugResourceOwners = [];
    private long nextConcurrencyTask;
    private long nextConcurrencyEvent;
    private long nextDebugResourceId;
    private readonly Dictionary<FunctionSymbol, BoundFunctionDeclaration> functions = [];
    private readonly Dictionary<FieldSymbol, object?> staticFields = [];
    private readonly Dictionary<BoundConditionalReceiver, Stack<object>> conditionalValues = [];
    private readonly HeterogeneousExecutionPlanner executionPlanner = new();
    private readonly OpenClExecutor openCl = new();
    private readonly NativeAcceleratorExecutor nativeAccelerator = new();
    /// <summary>
    /// Grows only through the LastGpuExecution setter; writes to the lastGpuExecution field bypass
    /// it.
    /// </summary>
    private readonly List<GpuExecutionReport> gpuExecutionHistory = [];
    private bool hasExecuted;
    private GpuExecutionReport? lastGpuExecution;

    /// <summary>
    /// Falls back to mainRuntime whenever the current async flow has not set a context; every
    /// frame-stack and GPU-state property below reads through this.
    /// </summary>
    private RuntimeContext Runtime => currentRuntime.Value ?? mainRuntime;
    private Stack<Dictionary<VariableSymbol, object?>> frames => Runtime.Frames;
    private Stack<Dictionary<VariableSymbol, VariableSymbol>> aliasFrames => Runtime.AliasFrames;
    private Stack<HashSet<VariableSymbol>> unassignedOutFrames => Runtime.UnassignedOutFrames;
    private Stack<IReadOnlyDictionary<VariableSymbol, Dictionary<VariableSymbol, object?>>> closureFrames => Runtime.ClosureFrames;
    private Stack<string> frameNames => Runtime.FrameNames;
    private Stack<FrameLocation> frameLocations => Runtime.FrameLocations;
    private Stack<RuntimeFailureException> activeFailures => Runtime.ActiveFailures;
    private SS.Compiler.GpuExecutionOptions activeGpu
    {
        get => Runtime.ActiveGpu;
        set => Runtime.ActiveGpu = value;
    }
    private SS.Compiler.ExecutionIntent activeExecutionIntent
    {
        get => Runtime.ActiveExecutionIntent;
        set => Runtime.ActiveExecutionIntent = value;
    }
    private SS.Compiler.ComputationalRegionAnalysis? activeComputationalAnalysis
    {
        get => Runtime.ActiveComputationalAnalysis;
        set => Runtime.ActiveComputationalAnalysis = value;
    }
    private int callDepth
    {
        get => Runtime.CallDepth;
        set => Runtime.CallDepth = value;
    }
    /// <summary>
    /// Setting a non-null report also appends it to the history, so each recorded region run shows
    /// up once in GpuExecutionHistory.
    /// </summary>
    public GpuExecutionReport? LastGpuExecution
    {
        get => lastGpuExecution;
        private set
        {
            lastGpuExecution = value;
            if (value is not null) gpuExecutionHistory.Add(value);
        }
    }
    public IReadOnlyList<GpuExecutionReport> GpuExecutionHistory => gpuExecutionHistory;

    public ExecutionResult Execute()
    {
        return ExecuteCore(echoLastExpression: false);
    }

    public ExecutionResult ExecuteInteractive()
    {
        return ExecuteCore(echoLastExpression: true);
    }

    /// <summary>
    /// The accelerator executors are disposed in the finally block, so a second run on the same
    /// instance is refused up front. Only RuntimeFailureException is turned into a diagnostic; any
    /// other exception escapes to the caller after disposal. Functions are registered before
    /// anything runs, so a call may appear before its declaration. Static fields are initialized in
    /// declaration order before the first top-level statement.
    /// </summary>
    private ExecutionResult ExecuteCore(bool echoLastExpression)
    {
        if (hasExecuted)
        {
            throw new InvalidOperationException(
                "An interpreter instance can execute its program only once.");
        }

        hasExecuted = true;
        var diagnostics = new List<RuntimeDiagnostic>();
        var exitCode = 0;

        try
        {
            foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>())
                functions[declaration.Function] = declaration;

            foreach (var field in program.Statements.OfType<BoundUserTypeDeclaration>()
                         .SelectMany(item => item.Type.StaticFields))
            {
                staticFields[field] = field.Initializer is null
                    ? DefaultValue(field.Type)
                    : Evaluate(field.Initializer);
            }

            for (var statementIndex = 0; statementIndex < program.Statements.Count; statementIndex++)
            {
                var statement = program.Statements[statementIndex];
                // Only the final statement can act as the entry point, and an entry-point call
                // takes precedence over echoing.
                if (statementIndex == program.Statements.Count - 1
                    && TryGetIntegerEntryPoint(statement, out var entryPoint))
                {
                    var value = Evaluate(entryPoint!);
                    // An async main yields a RuntimeTask whose result is awaited synchronously. A
                    // Task of void produces a non-int result, so the exit code stays 0.
                    if (value is RuntimeTask runtimeTask) value = runtimeTask.Task.GetAwaiter().GetResult();
                    if (value is int resultCode)
                        exitCode = resultCode;
                    continue;
                }

                // Echo mode prints the final expression's formatted value instead of discarding
                // it; void expressions fall through and run normally.
                if (echoLastExpression &&
                    statementIndex == program.Statements.Count - 1 &&
                    statement is BoundExpressionStatement expressionStatement &&
                    expressionStatement.Expression.Type != SemanticType.Unit)
                {
                    output.WriteLine(FormatValue(
                        Evaluate(expressionStatement.Expression),
                        expressionStatement.Expression.ResolvedType));
                    continue;
                }

                ExecuteStatement(statement);
            }
        }
        catch (RuntimeFailureException exception)
        {
            // A failure stops the remaining statements; the result keeps the exit code gathered so
            // far, which is 0 unless main already returned.
            diagnostics.Add(exception.Diagnostic);
        }
        finally
        {
            openCl.Dispose();
            nativeAccelerator.Dispose();
        }

        return new ExecutionResult([.. diagnostics], exitCode);
    }

    /// <summary>
    /// Matches a parameterless call to main that returns an integer, or an async main returning a
    /// Task of integer or void. Because &amp;&amp; binds tighter than ||, all three async
    /// conditions must hold together. For example, a final statement calling an int-returning
    /// main() with no arguments matches, while main(1) does not.
    /// </summary>
    private static bool TryGetIntegerEntryPoint(
        BoundStatement statement,
        out BoundExpression? expression)
    {
        if (statement is BoundExpressionStatement
            {
                Expression: BoundFunctionCall { Function.Name: "main" } call
            }
            && call.Function.Parameters.Count == 0
            && (call.Function.ReturnType.Kind == SemanticType.Int
                || call.Function.IsAsync
                    && call.Function.ReturnType.Kind == SemanticType.Task
                    && call.Function.ReturnType.ElementType.Kind is SemanticType.Int
                        or SemanticType.Unit))
        {
            expression = call;
            return true;
        }

        expression = null;
        return false;
    }

    private ExecutionSignal ExecuteStatement(BoundStatement statement)
    {
        // Blocks and function declarations are containers, so the observer and frame location
        // always point at the innermost real statement. The top location is replaced rather than
        // stacked, which requires the location stack to be non-empty, since Stack.Pop throws on an
        // empty stack.
        if (statement is not BoundBlock && statement is not BoundFunctionDeclaration)
        {
            frameLocations.Pop();
            frameLocations.Push(new FrameLocation(statement.SourceName, statement.Span));
            observer?.BeforeStatement(CreateSnapshot(statement));
        }

        switch (statement)
        {
            case BoundVariableDeclaration declaration:
                // Values are stored through CopyValue with the variable's declared type, and
                // always into the innermost frame.
                frames.Peek()[declaration.Variable] = CopyValue(
                    Evaluate(declaration.Initializer),
                    declaration.Variable.ResolvedType);
                return ExecutionSignal.None;
            case BoundReferenceDeclaration reference:
                // The frame slot only marks the variable as declared; the alias frame maps it to
                // its target, resolved once here.
                frames.Peek()[reference.Variable] = null;
                aliasFrames.Peek()[reference.Variable] = ResolveAliasTarget(reference.Source);
                return ExecutionSignal.None;
            case BoundOutVariableDeclaration outDeclaration:
                // Definite-assignment validation prevents observing an unassigned out
                // variable; the null sentinel keeps execution defensive if that
                // invariant is ever violated by a future compiler change.
                frames.Peek()[outDeclaration.Variable] = null;
                return ExecutionSignal.None;
            case BoundDestructuringDeclaration destructuring:
                foreach (var declaration in destructuring.Declarations)
                {
                    frames.Peek()[declaration.Variable] = CopyValue(
                        Evaluate(declaration.Initializer),
                        declaration.Variable.ResolvedType);
                }
                return ExecutionSignal.None;
            case BoundDestructuringAssignment assignment:
                // Preparations run first, then the temporary that holds the source. Deconstruction
                // steps follow, then converted values, and the target assignments run last, so
                // every source value is read and converted before any target is written.
                foreach (var preparation in assignment.TargetPreparations)
                {
                    frames.Peek()[preparation.Variable] = CopyValue(
                        Evaluate(preparation.Initializer),
                        preparation.Variable.ResolvedType);
                }
                frames.Peek()[assignment.Temporary.Variable] = CopyValue(
                    Evaluate(assignment.Temporary.Initializer),
                    assignment.Temporary.Variable.ResolvedType);
                foreach (var step in assignment.DeconstructionSteps) ExecuteStatement(step);
                foreach (var preparation in assignment.ConvertedValues)
                {
                    frames.Peek()[preparation.Variable] = CopyValue(
                        Evaluate(preparation.Initializer),
                        preparation.Variable.ResolvedType);
                }
                foreach (var step in assignment.Assignments) ExecuteStatement(step);
                return ExecutionSignal.None;
            case BoundResourceScope scope:
                frames.Peek()[scope.Declaration.Variable] = CopyValue(
                    Evaluate(scope.Declaration.Initializer),
                    scope.Declaration.Variable.ResolvedType);
                // The finally clause releases the resource whether the body completes, returns a
                // signal or raises a failure. It releases system IDisposable values, marks views
                // as disposed, and calls the user type's instance method named TypeName_Dispose
                // that takes one parameter. Single throws if no such method exists, or if more
                // than one does.
                try
                {
                    return ExecuteStatement(scope.Body);
                }
                finally
                {
                    var resource = GetVariable(scope.Declaration.Variable);
                    if (resource is IDisposable systemDisposable)
                        systemDisposable.Dispose();
                    else if (resource is RuntimeView projection)
                        projection.IsDisposed = true;
                    else if (resource is RuntimeObject instance)
                    {
                        var dispose = instance.Type.AllMethods.Single(method =>
                            !method.IsStatic
                            && method.Parameters.Count == 1
                            && method.Name == instance.Type.Name + "_Dispose");
                        // The instance is passed as the sole argument to the dispose method.
                        InvokeFunction(dispose, new object?[] { instance }, scope.Span, null);
                    }
                }
            case BoundTry attempt:
                return ExecuteTry(attempt);
            case BoundThrow throwStatement:
                // Rethrow raises the innermost failure being handled, which ExecuteTry pushes only
                // while a catch body runs.
                if (throwStatement.IsRethrow)
                {
                    if (activeFailures.Count == 0)
                        throw new InvalidOperationException("Validated rethrow has no active failure.");
                    throw activeFailures.Peek();
                }
                // Code and message are evaluated and cast to string, so both expressions must
                // produce strings at run time.
                throw Failure((string)Evaluate(throwStatement.Code)!,
                    (string)Evaluate(throwStatement.Message)!, throwStatement.Span);
            case BoundUnitDeclaration:
            case BoundUserTypeDeclaration:
                return ExecutionSignal.None;
            case BoundAssignment assignment:
                // The access is recorded as a write before the value is evaluated and stored.
                RecordVariableAccess(assignment.Variable, write: true, assignment.Span, assignment.SourceName);
                SetVariable(
                    assignment.Variable,
                    CopyValue(Evaluate(assignment.Expression), assignment.Variable.ResolvedType));
                return ExecutionSignal.None;
            case BoundReferenceAssignment referenceAssignment:
                // Without a variable the source is still resolved, so its side effects and checks
                // happen even though nothing is rebound.
                if (referenceAssignment.Variable is not null)
                    RebindReference(referenceAssignment.Variable, referenceAssignment.Source);
                else
                    ResolveAliasTarget(referenceAssignment.Source);
                return ExecutionSignal.None;
            case BoundConditionalAssignment conditionalAssignment:
                return ExecuteConditionalAssignment(conditionalAssignment);
            case BoundIndexAssignment indexAssignment:
                ExecuteIndexAssignment(indexAssignment);
                return ExecutionSignal.None;
            case BoundFieldAssignment fieldAssignment:
                ExecuteFieldAssignment(fieldAssignment);
                return ExecutionSignal.None;
            case BoundPropertyAssignment propertyAssignment:
                ExecutePropertyAssignment(propertyAssignment);
                return ExecutionSignal.None;
            case BoundEventSubscription subscription:
                ExecuteEventSubscription(subscription);
                return ExecutionSignal.None;
            case BoundStaticFieldAssignment staticAssignment:
                staticFields[staticAssignment.Field] = CopyValue(
                    Evaluate(staticAssignment.Value), staticAssignment.Field.Type);
                return ExecutionSignal.None;
            case BoundExpressionStatement expressionStatement:
                Evaluate(expressionStatement.Expression);
                return ExecutionSignal.None;
            // Stops at the first non-None signal and returns it, which lets break, continue and
            // return skip the rest of the block and climb to the enclosing loop or call.
            case BoundBlock block:
                foreach (var nested in block.Statements)
                {
                    var signal = ExecuteStatement(nested);
                    if (signal.Kind != ExecutionSignalKind.None)
                        return signal;
                }
                return ExecutionSignal.None;
            case BoundGpuBlock gpuBlock:
                {
                    var previousGpu = activeGpu;
                    var previousIntent = activeExecutionIntent;
                    var previousAnalysis = activeComputationalAnalysis;
                    // The compiler leaves Device null for "any device", which the executors
                    // spell "auto".
                    activeGpu = gpuBlock.Options with { Device = gpuBlock.Options.Device ?? "auto" };
                    activeExecutionIntent = gpuBlock.Intent;
                    activeComputationalAnalysis = gpuBlock.Analysis;
                    // The element count collected for the planner is reset for each region.
                    Runtime.PendingPlannerElements = 0;
                    var initialReport = new GpuExecutionReport(
                        "cpu", "cpu", false,
                        "No legality-proven heterogeneous operation executed in the region.",
                        "sequential", "The block body contained no supported execution kernel.");
                    // Written to the field directly, so this placeholder never enters the history.
                    // Any operation in the body that sets LastGpuExecution replaces it.
                    lastGpuExecution = initialReport;
                    var wallStart = System.Diagnostics.Stopwatch.GetTimestamp();
                    try
                    {
                        var signal = ExecuteStatement(gpuBlock.Body);
                        // Reference equality detects that no operation inside the body produced a
                        // report, so the region is recorded as a sequential CPU run with its
                        // measured wall time.
                        if (ReferenceEquals(lastGpuExecution, initialReport))
                        {
                            // Stopwatch ticks are converted to nanoseconds. For example, 25,000
                            // ticks at a frequency of 10,000,000 give 25,000 × 100 = 2,500,000 ns.
                            var elapsedNanoseconds = (System.Diagnostics.Stopwatch.GetTimestamp() - wallStart) *
                                                     (1_000_000_000d / System.Diagnostics.Stopwatch.Frequency);
                            LastGpuExecution = initialReport with
                            {
                                RequestedMode = gpuBlock.Intent.ToString().ToLowerInvariant(),
                                ElementCount = Runtime.PendingPlannerElements,
                                TotalExecutionTimeNanoseconds = elapsedNanoseconds
                            };
                        }
                        var report = LastGpuExecution;
                        // The planner learns only from runs with a measured time, at least one
                        // element and no recorded kernel compilation time. The checked cast throws
                        // OverflowException if the element count exceeds int.MaxValue.
                        if (report?.TotalExecutionTimeNanoseconds is { } execution &&
                            report.ElementCount > 0 &&
                            report.KernelCompilationTimeNanoseconds is null or <= 0)
                        {
                            // Compilation is retained separately and excluded from future estimates.
                            executionPlanner.Observe(report.Mode, checked((int)report.ElementCount), execution);
                        }

                        // A strict GPU region, with intent Gpu and fallback "error", fails with
                        // SS4502 whenever the final report is not accelerated, including when the
                        // body ran no kernel at all.
                        if (gpuBlock.Intent == ExecutionIntent.Gpu &&
                            gpuBlock.Options.Fallback == "error" &&
                            LastGpuExecution is { Accelerated: false })
                        {
                            throw Failure("SS4502",
                                "Strict GPU execution failed: " + LastGpuExecution.FallbackReason,
                                gpuBlock.Span);
                        }
                        return signal;
                    }
                    finally
                    {
                        activeGpu = previousGpu;
                        activeExecutionIntent = previousIntent;
                        activeComputationalAnalysis = previousAnalysis;
                    }
                }
            case BoundIf ifStatement:
                // The condition must evaluate to a bool; a null result would throw on unboxing.
                return ((bool)Evaluate(ifStatement.Condition)!)
                    ? ExecuteStatement(ifStatement.ThenBlock)
                    : ifStatement.ElseStatement is not null
                        ? ExecuteStatement(ifStatement.ElseStatement)
                        : ExecutionSignal.None;
            case BoundWhile whileStatement:
                return ExecuteWhile(whileStatement);
            case BoundFor forStatement:
                return ExecuteFor(forStatement);
            case BoundCStyleFor cStyleForStatement:
                return ExecuteCStyleFor(cStyleForStatement);
            case BoundSwitch switchStatement:
                return ExecuteSwitch(switchStatement);
            case BoundLoopControl control:
                // Loop-control signals carry no value; the enclosing loop reacts to their kind.
                return new ExecutionSignal(
                    control.Kind == LoopControlKind.Break
                        ? ExecutionSignalKind.Break
                        : ExecutionSignalKind.Continue,
                    null);
            case BoundReturn returnStatement:
                return ExecuteReturn(returnStatement);
            case BoundFunctionDeclaration:
                return ExecutionSignal.None;
            default:
                // Any statement kind not handled above ends execution with an
                // InvalidOperationException rather than a diagnostic.
                throw new InvalidOperationException(
                    $"Unsupported semantic statement '{statement.GetType().Name}'.");
        }
    }

    /// <summary>
    /// A failure is caught only when a catch body exists and the code filter is absent or equals
    /// the failure code by ordinal comparison. Otherwise the failure propagates after the finally
    /// body runs. A non-None signal from the finally body replaces the try or catch signal, but it
    /// cannot stop a failure already propagating. A failure thrown inside the finally body replaces
    /// whatever was in flight.
    /// </summary>
    private ExecutionSignal ExecuteTry(BoundTry attempt)
    {
        var result = ExecutionSignal.None;
        try
        {
            result = ExecuteStatement(attempt.Body);
        }
        catch (RuntimeFailureException failure)
            when (attempt.CatchBody is not null
                  && (attempt.CodeFilter is null
                      || string.Equals(attempt.CodeFilter, failure.Diagnostic.Code, StringComparison.Ordinal)))
        {
            // The optional code variable and the message variable are bound in the current frame
            // before the catch body runs.
            if (attempt.CodeVariable is not null)
                frames.Peek()[attempt.CodeVariable] = failure.Diagnostic.Code;
            frames.Peek()[attempt.MessageVariable] = failure.Diagnostic.Message;
            // The failure stays on activeFailures only while the catch body runs, which is what
            // gives a rethrow its target; the pop in finally keeps the stack balanced even if the
            // catch body throws.
            activeFailures.Push(failure);
            try { result = ExecuteStatement(attempt.CatchBody); }
            finally { activeFailures.Pop(); }
        }
        finally
        {
            if (attempt.FinallyBody is not null)
            {
                var finallySignal = ExecuteStatement(attempt.FinallyBody);
                if (finallySignal.Kind != ExecutionSignalKind.None) result = finallySignal;
            }
        }
        return result;
    }
}
