/*
 * Statements and calls that move values between frames (return, for-in elements, variable reads,
 * function, delegate and user-operator calls, increments), ranges and slices, printing, the file,
 * JSON, binary-stream and TCP built-ins, and the concurrency built-ins: await, WhenAll, Task.Run,
 * atomics, Parallel.For and Parallel.Reduce, and cancellation. Host exceptions from the built-ins
 * are turned into the same codes the compiled runtime reports (SS4004 range, SS4007 disposed,
 * SS4010 I/O, SS4011 JSON, SS4012 network). Concurrent work runs each worker on its own
 * RuntimeContext, and the observer hears of every step and of data races between tasks.
 */
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// No value returns unit, one value is copied by its type, and several values return a tuple.
    /// </summary>
    private ExecutionSignal ExecuteReturn(BoundReturn statement) => statement.Values.Count switch
    {
        0 => new ExecutionSignal(ExecutionSignalKind.Return, null),
        1 => new ExecutionSignal(ExecutionSignalKind.Return,
            CopyValue(Evaluate(statement.Values[0]), statement.Values[0].ResolvedType)),
        _ => new ExecutionSignal(ExecutionSignalKind.Return,
            new RuntimeTuple(statement.Values.Select(Evaluate).ToArray())),
    };

    /// <summary>
    /// Binds one element to the loop variable in the current frame and runs the body; a continue
    /// ends only this element.
    /// </summary>
    private ExecutionSignal ExecuteForElement(BoundFor loop, object? element)
    {
        frames.Peek()[loop.Variable] = CopyValue(element, loop.Variable.ResolvedType);
        ExecutionSignal signal = ExecuteStatement(loop.Body);
        return signal.Kind == ExecutionSignalKind.Continue ? ExecutionSignal.None : signal;
    }

    private object? ReadVariable(BoundVariable variable)
    {
        RecordVariableAccess(variable.Variable, false, variable.Span, variable.SourceName);
        return GetVariable(variable.Variable);
    }

    /// <summary>
    /// Tracks the last access to each variable made inside an async task or Task.Run. When another
    /// task that is still running touched the same variable and either access writes, the pair is
    /// reported once to the observer as a data race.
    /// </summary>
    private void RecordVariableAccess(VariableSymbol variable, bool write, SourceSpan span, string? sourceName)
    {
        if (currentConcurrencyTask.Value is not long taskId)
            return;
        RaceAccess? conflict = null;
        lock (raceLock)
        {
            if (raceAccesses.TryGetValue(variable, out RaceAccess? previous)
                && previous.TaskId != taskId
                && (write || previous.Write)
                && activeConcurrencyTasks.Contains(previous.TaskId)
                && reportedRaces.Add((variable, Math.Min(previous.TaskId, taskId), Math.Max(previous.TaskId, taskId))))
                conflict = previous;
            raceAccesses[variable] = new RaceAccess(taskId, Environment.CurrentManagedThreadId, write, sourceName ?? string.Empty, span);
        }
        if (conflict is not null)
            EmitConcurrency(taskId, "data-race", ConcurrencyWorkState.Faulted, span, sourceName,
                "variable:" + variable.Name, conflict.ThreadId, "DATA_RACE");
    }

    /// <summary>
    /// Ref and out arguments hand the caller's variable to the callee instead of a value; an out
    /// argument is not read at all. A virtual method is looked up on the receiver's runtime type,
    /// except for a base call, which runs the named method.
    /// </summary>
    private object? EvaluateFunctionCall(BoundFunctionCall call)
    {
        FunctionSymbol function = call.Function;
        var arguments = new object[call.Arguments.Count];
        VariableSymbol[]? references = null;
        for (int index = 0; index < arguments.Length; index++)
        {
            ParameterMode mode = index < function.Parameters.Count ? function.Parameters[index].ParameterMode : ParameterMode.Value;
            if (mode is ParameterMode.Ref or ParameterMode.Out && call.Arguments[index] is BoundVariable variable)
            {
                references ??= new VariableSymbol[arguments.Length];
                references[index] = variable.Variable;
                arguments[index] = mode == ParameterMode.Ref ? GetVariable(variable.Variable) : null;
                continue;
            }
            arguments[index] = Evaluate(call.Arguments[index]);
        }
        if (!call.IsBaseDispatch && !function.IsStatic
            && (function.IsVirtual || function.IsAbstract || function.IsOverride)
            && arguments.FirstOrDefault() is RuntimeObject receiver)
            function = receiver.Type.AllMethods.FirstOrDefault(candidate => Overrides(candidate, function)) ?? function;
        return InvokeFunction(function, arguments, call.Span, references);
    }

    private object? EvaluateDelegateCall(BoundDelegateCall call) =>
        InvokeCallable(Evaluate(call.Target)!, call.Arguments.Select(Evaluate).ToArray(), call.Span);

    /// <summary>
    /// A user-defined && or ||: when the truth test accepts the left operand it is the result and
    /// the right operand is never evaluated; otherwise the combination joins both.
    /// </summary>
    private object? EvaluateUserConditionalOperator(BoundUserConditionalOperator expression)
    {
        object? left = Evaluate(expression.Left);
        return (bool)InvokeFunction(expression.TruthTest, [left], expression.Span)!
            ? left
            : InvokeFunction(expression.Combination, [left, Evaluate(expression.Right)], expression.Span);
    }

    /// <summary>
    /// Steps the variable by one in its own type, or through the user operator in Convention, and
    /// returns the new value for a prefix form and the old one for a postfix form.
    /// </summary>
    private object? EvaluateIncrement(BoundIncrement expression)
    {
        object? current = GetVariable(expression.Variable);
        object? next;
        try
        {
            next = expression.Convention is not null
                ? InvokeFunction(expression.Convention, [current], expression.Span)
                : current switch
                {
                    int value => expression.IsChecked
                        ? checked(expression.IsIncrement ? value + 1 : value - 1)
                        : unchecked(expression.IsIncrement ? value + 1 : value - 1),
                    long value => expression.IsChecked
                        ? checked(expression.IsIncrement ? value + 1 : value - 1)
                        : unchecked(expression.IsIncrement ? value + 1 : value - 1),
                    float value => expression.IsIncrement ? value + 1f : value - 1f,
                    double value => expression.IsIncrement ? value + 1d : value - 1d,
                    decimal value => expression.IsIncrement ? value + 1m : value - 1m,
                    _ => throw new InvalidOperationException("Validated increment operand is not numeric.")
                };
        }
        catch (OverflowException)
        {
            throw Failure("SS4002", $"Numeric overflow while applying '{(expression.IsIncrement ? "++" : "--")}' to {DisplayType(expression.Variable.Type)}.", expression.Span);
        }
        RecordVariableAccess(expression.Variable, true, expression.Span, expression.SourceName);
        SetVariable(expression.Variable, next);
        return expression.IsPrefix ? next : current;
    }

    /// <summary>
    /// An int array from Start up to End, including End only for an inclusive range; a range whose
    /// end precedes its start is empty.
    /// </summary>
    private RuntimeArray EvaluateRange(BoundRange range)
    {
        int start = Convert.ToInt32(Evaluate(range.Start), CultureInfo.InvariantCulture);
        int end = Convert.ToInt32(Evaluate(range.End), CultureInfo.InvariantCulture);
        long count = Math.Max(0L, (long)end - start + (range.IsInclusive ? 1 : 0));
        return new RuntimeArray(Enumerable.Range(0, checked((int)count)).Select(offset => (object?)(start + offset)).ToList());
    }

    /// <summary>
    /// Slices by the range's bounds, counted from the start: an array gives a new array, a view a
    /// narrower view of the same owner, and a string the Unicode scalars in the range. Bounds
    /// outside the sequence fail with SS4004.
    /// </summary>
    private object? EvaluateSlice(BoundSlice slice)
    {
        object? target = Evaluate(slice.Target);
        int start = Convert.ToInt32(Evaluate(slice.Range.Start), CultureInfo.InvariantCulture);
        int end = Convert.ToInt32(Evaluate(slice.Range.End), CultureInfo.InvariantCulture) + (slice.Range.IsInclusive ? 1 : 0);
        string[]? scalars = target is string text ? text.EnumerateRunes().Select(rune => rune.ToString()).ToArray() : null;
        int length = target switch
        {
            RuntimeArray array => array.Values.Count,
            RuntimeView view => ViewLength(view, slice.Span),
            _ when scalars is not null => scalars.Length,
            _ => throw new InvalidOperationException("Validated slice target is not a sequence.")
        };
        if (start < 0 || end < start || end > length)
            throw Failure("SS4004", $"Slice {start}..{end} is outside the valid range 0..{length}.", slice.Span);
        return target switch
        {
            RuntimeArray array => new RuntimeArray(array.Values.GetRange(start, end - start)),
            RuntimeView view => new RuntimeView(view.Owner, view.Offset + start, end - start),
            _ => string.Concat(scalars![start..end])
        };
    }

    /// <summary>
    /// Writes the arguments separated by single spaces, as the compiled Print does, with a newline
    /// for the line-ending forms. Print produces unit.
    /// </summary>
    private object? EvaluatePrint(BoundPrintCall print)
    {
        string text = string.Join(" ", print.Arguments.Select(argument => FormatValue(Evaluate(argument), argument.ResolvedType)));
        if (print.AppendNewLine) output.WriteLine(text);
        else output.Write(text);
        return null;
    }

    /// <summary>
    /// The file, path, JSON, binary-stream and TCP built-ins. Arguments are evaluated in order
    /// before the operation runs; listings are sorted ordinally so every file system gives the
    /// same order.
    /// </summary>
    private object? EvaluateIoCall(BoundIoCall call)
    {
        object?[] arguments = call.Arguments.Select(Evaluate).ToArray();
        string Text(int index) => (string)arguments[index]!;
        int Number(int index) => Convert.ToInt32(arguments[index], CultureInfo.InvariantCulture);
        T Parse<T>(string json) => JsonSerializer.Deserialize<T>(json) ?? throw new JsonException("JSON null is not valid for this target type.");
        try
        {
            return call.Operation switch
            {
                IoOperation.ReadLine => input.ReadLine() ?? throw new EndOfStreamException("Console input ended."),
                IoOperation.ReadText => File.ReadAllText(Text(0), new UTF8Encoding(false, true)),
                IoOperation.WriteText => WriteText(Text(0), Text(1)),
                IoOperation.WriteVersionedText => WriteVersionedText(Text(0), Number(1), Text(2), call.Span),
                IoOperation.FileExists => File.Exists(Text(0)),
                IoOperation.DirectoryExists => Directory.Exists(Text(0)),
                IoOperation.CreateDirectory => CreateDirectory(Text(0)),
                IoOperation.ListFiles => new RuntimeArray(Directory.GetFiles(Text(0)).Order(StringComparer.Ordinal).Select(path => (object?)path).ToList()),
                IoOperation.ListDirectories => new RuntimeArray(Directory.GetDirectories(Text(0)).Order(StringComparer.Ordinal).Select(path => (object?)path).ToList()),
                IoOperation.CombinePath => Path.Combine(Text(0), Text(1)),
                IoOperation.NormalizePath or IoOperation.AbsolutePath => Path.GetFullPath(Text(0)),
                IoOperation.FileName => Path.GetFileName(Text(0)),
                IoOperation.DirectoryName => Path.GetDirectoryName(Text(0)) ?? string.Empty,
                IoOperation.ReadBytes => new RuntimeArray(File.ReadAllBytes(Text(0)).Select(value => (object?)(int)value).ToList()),
                IoOperation.WriteBytes => WriteBytes(Text(0), (RuntimeArray)arguments[1]!),
                IoOperation.OpenBinary => new RuntimeBinaryStream(Text(0), Text(1), Number(2)),
                IoOperation.StreamReadByte => ((RuntimeBinaryStream)arguments[0]!).ReadByte(),
                IoOperation.StreamWriteByte => ((RuntimeBinaryStream)arguments[0]!).WriteByte(Number(1)),
                IoOperation.StreamReadBytes => ((RuntimeBinaryStream)arguments[0]!).ReadBytes(Number(1)),
                IoOperation.StreamWriteBytes => ((RuntimeBinaryStream)arguments[0]!).WriteBytes((RuntimeArray)arguments[1]!),
                IoOperation.StreamFlush => ((RuntimeBinaryStream)arguments[0]!).Flush(),
                IoOperation.StreamPosition => ((RuntimeBinaryStream)arguments[0]!).Position,
                IoOperation.StreamLength => ((RuntimeBinaryStream)arguments[0]!).Length,
                IoOperation.JsonSerialize => SerializeJson(arguments[0]),
                IoOperation.JsonParseString => Parse<string>(Text(0)),
                IoOperation.JsonParseInt => Parse<int>(Text(0)),
                IoOperation.JsonParseDouble => Parse<double>(Text(0)),
                IoOperation.JsonParseBool => Parse<bool>(Text(0)),
                IoOperation.JsonParseDoubleArray => new RuntimeArray(Parse<List<double>>(Text(0)).Select(value => (object?)value).ToList()),
                IoOperation.TcpConnect => new RuntimeTcpClient(Text(0), Number(1), Number(2)),
                IoOperation.TcpListen => new RuntimeTcpListener(Text(0), Number(1), Number(2)),
                IoOperation.TcpPort => ((RuntimeTcpListener)arguments[0]!).Port,
                IoOperation.TcpAccept => ((RuntimeTcpListener)arguments[0]!).Accept(Number(1)),
                IoOperation.NetworkSendLine => ((RuntimeTcpClient)arguments[0]!).SendLine(Text(1)),
                IoOperation.NetworkReadLine => ((RuntimeTcpClient)arguments[0]!).ReadLine(),
                _ => throw new InvalidOperationException($"Unsupported I/O operation '{call.Operation}'.")
            };
        }
        catch (RuntimeFailureException)
        {
            throw;
        }
        catch (JsonException exception)
        {
            throw Failure("SS4011", exception.Message, call.Span);
        }
        catch (Exception exception) when (exception is SocketException or TimeoutException)
        {
            throw Failure("SS4012", exception.Message, call.Span);
        }
        catch (ObjectDisposedException exception)
        {
            throw Failure("SS4007", exception.Message, call.Span);
        }
        catch (Exception exception) when (exception is ArgumentOutOfRangeException or OverflowException)
        {
            throw Failure("SS4004", exception.Message, call.Span);
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or ArgumentException or FormatException)
        {
            throw Failure("SS4010", exception.Message, call.Span);
        }
    }

    /// <summary>
    /// Blocks until the task ends and returns its result; a failure inside the task is rethrown
    /// unchanged.
    /// </summary>
    private object? EvaluateAwait(BoundAwait expression)
    {
        var task = (RuntimeTask)Evaluate(expression.Task)!;
        return task.Task.GetAwaiter().GetResult();
    }

    private object? EvaluateWhenAll(BoundWhenAll expression)
    {
        RuntimeTask[] pending = expression.Tasks.Select(task => (RuntimeTask)Evaluate(task)!).ToArray();
        return new RuntimeTask(CompleteAll(pending, unit: expression.ResolvedType.ElementType?.Kind == SemanticType.Unit), null);
    }

    /// <summary>
    /// Runs a zero-argument callable on the shared background scheduler with its own runtime
    /// context and task id, reporting Queued, Running and then Completed, Canceled or Faulted.
    /// </summary>
    private object? EvaluateTaskRun(BoundTaskRun expression)
    {
        if (OperatingSystem.IsBrowser())
            throw Failure("SS4013", "Task.Run is unavailable in the single-threaded browser runtime.", expression.Span);
        object work = Evaluate(expression.Work)!;
        long taskId = Interlocked.Increment(ref nextConcurrencyTask);
        string? sourceName = expression.SourceName;
        EmitConcurrency(taskId, "task", ConcurrencyWorkState.Queued, expression.Span, sourceName);
        Task<object?> task = BackgroundTasks.Value.StartNew(() =>
        {
            currentRuntime.Value = new RuntimeContext(globalFrame, program.Span);
            currentConcurrencyTask.Value = taskId;
            lock (raceLock) activeConcurrencyTasks.Add(taskId);
            EmitConcurrency(taskId, "task", ConcurrencyWorkState.Running, expression.Span, sourceName);
            try
            {
                object? result = InvokeCallable(work, [], expression.Span);
                EmitConcurrency(taskId, "task", ConcurrencyWorkState.Completed, expression.Span, sourceName);
                return result;
            }
            catch (Exception exception)
            {
                string code = exception is RuntimeFailureException failure ? failure.Diagnostic.Code : exception.GetType().Name;
                EmitConcurrency(taskId, "task",
                    code is "SSC1012" or "TaskCanceled" or "TaskCanceledException" ? ConcurrencyWorkState.Canceled : ConcurrencyWorkState.Faulted,
                    expression.Span, sourceName, failureCode: code);
                throw;
            }
            finally
            {
                lock (raceLock) activeConcurrencyTasks.Remove(taskId);
            }
        });
        return new RuntimeTask(task, taskId);
    }

    /// <summary>
    /// Atomics, thread and processor queries, and the two data-parallel loops, which follow the
    /// compiled runtime: the range must not run backwards (SSC1001), 0 asks for one worker per
    /// processor and at most 1024 may be asked for (SSC1002), and the schedule or reproducibility
    /// must be one of the known names (SSC1003). A loop nested in another runs on one worker.
    /// </summary>
    private object? EvaluateConcurrency(BoundConcurrencyCall call)
    {
        object? Argument(int index) => Evaluate(call.Arguments[index]);
        int Number(int index) => Convert.ToInt32(Argument(index), CultureInfo.InvariantCulture);
        switch (call.Operation)
        {
            case ConcurrencyOperation.AtomicInt32Create:
                return new RuntimeAtomicInt32(Number(0));
            case ConcurrencyOperation.AtomicInt32Load:
                return ((RuntimeAtomicInt32)Argument(0)!).Load();
            case ConcurrencyOperation.AtomicInt32Store:
                {
                    var atomic = (RuntimeAtomicInt32)Argument(0)!;
                    atomic.Store(Number(1));
                    return null;
                }
            case ConcurrencyOperation.AtomicInt32Exchange:
                return ((RuntimeAtomicInt32)Argument(0)!).Exchange(Number(1));
            case ConcurrencyOperation.AtomicInt32FetchAdd:
                return ((RuntimeAtomicInt32)Argument(0)!).FetchAdd(Number(1));
            case ConcurrencyOperation.AtomicInt32FetchSubtract:
                return ((RuntimeAtomicInt32)Argument(0)!).FetchSubtract(Number(1));
            case ConcurrencyOperation.AtomicInt32CompareExchange:
                {
                    var atomic = (RuntimeAtomicInt32)Argument(0)!;
                    int replacement = Number(1);
                    return atomic.CompareExchange(replacement, Number(2));
                }
            case ConcurrencyOperation.CurrentThreadId:
                return Environment.CurrentManagedThreadId;
            case ConcurrencyOperation.ProcessorCount:
                return Environment.ProcessorCount;
            case ConcurrencyOperation.ParallelFor:
                {
                    int start = Number(0), end = Number(1);
                    object body = Argument(2)!;
                    int requested = Number(3);
                    string schedule = (string)Argument(4)!;
                    int workers = ParallelWorkers(start, end, requested, call.Span);
                    if (schedule is not ("static" or "dynamic" or "guided" or "work-stealing"))
                        throw Failure("SSC1003", "Unknown Parallel.For schedule.", call.Span);
                    int count = end - start, next = start;
                    RunParallel(workers, call.Span, worker =>
                    {
                        if (schedule == "static")
                        {
                            for (int index = start + (int)((long)count * worker / workers); index < start + (int)((long)count * (worker + 1) / workers); index++)
                                InvokeCallable(body, [index], call.Span);
                            return;
                        }
                        for (int index = Interlocked.Increment(ref next) - 1; index < end; index = Interlocked.Increment(ref next) - 1)
                            InvokeCallable(body, [index], call.Span);
                    });
                    return (long)count;
                }
            case ConcurrencyOperation.ParallelReduce:
                {
                    int start = Number(0), end = Number(1);
                    object mapper = Argument(2)!, reducer = Argument(3)!;
                    object? seed = Argument(4);
                    int requested = Number(5);
                    string reproducibility = (string)Argument(6)!;
                    int workers = ParallelWorkers(start, end, requested, call.Span);
                    if (reproducibility is not ("strict" or "fast"))
                        throw Failure("SSC1003", "Reproducibility must be strict or fast.", call.Span);
                    int count = end - start;
                    var partials = new object?[workers];
                    RunParallel(workers, call.Span, worker =>
                    {
                        object? partial = seed;
                        for (int index = start + (int)((long)count * worker / workers); index < start + (int)((long)count * (worker + 1) / workers); index++)
                            partial = InvokeCallable(reducer, [partial, InvokeCallable(mapper, [index], call.Span)], call.Span);
                        partials[worker] = partial;
                    });
                    object? result = seed;
                    foreach (object? partial in partials)
                        result = InvokeCallable(reducer, [result, partial], call.Span);
                    return result;
                }
            default:
                throw new InvalidOperationException($"Unsupported concurrency operation '{call.Operation}'.");
        }
    }

    /// <summary>
    /// Validates a parallel range and worker request and returns the worker count: no more workers
    /// than iterations, and one inside another parallel loop. An empty range needs no worker.
    /// </summary>
    private int ParallelWorkers(int start, int end, int requested, SourceSpan span)
    {
        if (end < start)
            throw Failure("SSC1001", "Range end must not precede start.", span);
        if (requested < 0 || requested > 1024)
            throw Failure("SSC1002", "Worker count must be between 1 and 1024, or zero for automatic selection.", span);
        int count = end - start;
        if (count == 0) return 0;
        int workers = Math.Min(count, requested == 0 ? Math.Max(1, Environment.ProcessorCount) : requested);
        return currentParallelDepth.Value != 0 ? 1 : workers;
    }

    /// <summary>
    /// Runs one body per worker. A single worker runs on the calling flow; several run on thread
    /// pool threads, each with its own runtime context so frame stacks are never shared. The first
    /// failure is rethrown after every worker has stopped.
    /// </summary>
    private void RunParallel(int workers, SourceSpan span, Action<int> body)
    {
        if (workers <= 1)
        {
            currentParallelDepth.Value++;
            try { if (workers == 1) body(0); }
            finally { currentParallelDepth.Value--; }
            return;
        }
        Exception? failure = null;
        RuntimeContext parent = Runtime;
        Parallel.For(0, workers, new ParallelOptions { MaxDegreeOfParallelism = workers }, worker =>
        {
            RuntimeContext? previous = currentRuntime.Value;
            currentRuntime.Value = new RuntimeContext(globalFrame, span)
            {
                ActiveGpu = parent.ActiveGpu,
                ActiveExecutionIntent = parent.ActiveExecutionIntent,
            };
            currentParallelDepth.Value++;
            try { body(worker); }
            catch (Exception error) { Interlocked.CompareExchange(ref failure, error, null); }
            finally
            {
                currentParallelDepth.Value--;
                currentRuntime.Value = previous;
            }
        });
        if (failure is not null)
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
    }

    /// <summary>
    /// Cancel signals the source; a token answers whether it was signalled, or fails with SSC1012,
    /// the code an async call reports as Canceled.
    /// </summary>
    private object? EvaluateCancellation(BoundCancellationOperation operation)
    {
        object target = Evaluate(operation.Target)!;
        switch (operation.Operation)
        {
            case CancellationOperation.Cancel:
                ((CancellationTokenSource)target).Cancel();
                return null;
            case CancellationOperation.IsCancellationRequested:
                return ((CancellationToken)target).IsCancellationRequested;
            default:
                if (((CancellationToken)target).IsCancellationRequested)
                    throw Failure("SSC1012", "The operation was canceled.", operation.Span);
                return null;
        }
    }

    private void EmitConcurrency(
        long taskId,
        string kind,
        ConcurrencyWorkState state,
        SourceSpan span,
        string? sourceName,
        string? resource = null,
        int? heldBy = null,
        string? failureCode = null)
    {
        if (observer is null)
            return;
        observer.OnConcurrencyEvent(new ConcurrencyEvent(
            Interlocked.Increment(ref nextConcurrencyEvent), taskId, kind, state, span, sourceName, resource, heldBy, failureCode));
    }

    /// <summary>
    /// The observer's view before a statement: its location, the call stack paired as Failure
    /// pairs it, the current frame's values (none at top level, where they are the globals) and
    /// the globals, by variable name.
    /// </summary>
    private ExecutionSnapshot CreateSnapshot(BoundStatement statement)
    {
        string[] names = frameNames.ToArray();
        FrameLocation[] locations = frameLocations.ToArray();
        List<RuntimeStackFrame> stack = [];
        for (int index = 0; index < Math.Min(32, Math.Min(names.Length, locations.Length)); index++)
            stack.Add(new RuntimeStackFrame(names[index], locations[index].SourceName, locations[index].Span));
        Dictionary<VariableSymbol, object?> current = frames.Peek();
        Dictionary<string, ExecutionValueSnapshot> Snapshot(Dictionary<VariableSymbol, object?> frame)
        {
            Dictionary<string, ExecutionValueSnapshot> values = new(StringComparer.Ordinal);
            foreach (KeyValuePair<VariableSymbol, object?> entry in frame.ToArray())
                values[entry.Key.Name] = SnapshotValue(entry.Value);
            return values;
        }
        return new ExecutionSnapshot(
            statement.SourceName,
            statement.Span,
            stack,
            ReferenceEquals(current, globalFrame) ? new Dictionary<string, ExecutionValueSnapshot>() : Snapshot(current),
            Snapshot(globalFrame),
            currentConcurrencyTask.Value,
            Environment.CurrentManagedThreadId);
    }
}
