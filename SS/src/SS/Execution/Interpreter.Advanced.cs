/*
 * Runs calls to functions, closures, event handlers and interface methods, evaluates query
 * expressions, and reads and writes variables and indexed slots of a bound program. Each call or
 * query pushes one entry onto every parallel frame stack (values, reference aliases, unassigned
 * out parameters, names, locations, and closure owners for lambdas) and pops them in a finally
 * block, so the stacks keep the same depth. Variable access walks these stacks nearest first,
 * follows alias entries to caller variables and falls back to the active closure's captured
 * frames. Async functions rerun InvokeFunction on a worker task, and lock, semaphore and channel
 * calls are reported to the observer.
 */
namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// Dispatches a call on a handler or delegate value: named functions go through InvokeFunction
    /// with no reference list, and lambdas go through InvokeClosure. Any other value means binding
    /// let a non-callable through, so it fails at once.
    /// </summary>
    private object InvokeCallable(
        object callable,
        object[] arguments,
        Compiler.SourceSpan span) => callable switch
        {
            RuntimeDelegate runtimeDelegate => InvokeFunction(runtimeDelegate.Function, arguments, span),
            RuntimeClosure closure => InvokeClosure(closure, arguments),
            _ => throw new InvalidOperationException(
                "Validated callable target is not a runtime delegate.")
        };

    /// <summary>
    /// Adds or removes one handler on an event of a runtime object. The registry is created lazily
    /// and stored back even on an unsubscribe, so after any subscription statement the object
    /// always has an entry for that event.
    /// </summary>
    private void ExecuteEventSubscription(
        Compiler.BoundEventSubscription subscription)
    {
        if (Evaluate(subscription.Target) is not RuntimeObject instance)
        {
            throw new InvalidOperationException(
                "Validated event target is not a runtime object.");
        }
        object handler = Evaluate(subscription.Handler)
            ?? throw new InvalidOperationException(
                "Validated event handler is null.");
        // Looking up and then assigning the same registry keeps an existing registry and its
        // handlers, and installs a new empty one only when none was there.
        RuntimeEvent registry = instance.Events.GetValueOrDefault(subscription.Event)
            ?? new RuntimeEvent();
        instance.Events[subscription.Event] = registry;
        if (subscription.Subscribe)
        {
            registry.Add(handler);
        }
        else
        {
            registry.Remove(handler);
        }
    }

    /// <summary>
    /// Raises an event by calling every current handler with the same evaluated arguments and
    /// returns the value of the last handler called. With no registry, or with an empty one, the
    /// result is the default value of the event's resolved type.
    /// </summary>
    private object? EvaluateEventInvocation(
        Compiler.BoundEventInvocation invocation)
    {
        if (Evaluate(invocation.Target) is not RuntimeObject instance)
        {
            throw new InvalidOperationException(
                "Validated event target is not a runtime object.");
        }
        // Arguments are evaluated once, before the subscriber check, so their side effects happen
        // even when nobody is subscribed.
        object?[] arguments = [.. invocation.Arguments.Select(Evaluate)];
        if (!instance.Events.TryGetValue(
            invocation.Event,
            out RuntimeEvent? registry))
        {
            // No subscribers means the event invocation has no delegate result.
            return DefaultValue(invocation.ResolvedType);
        }
        // Each handler overwrites the result, so with handlers A then B only B's return value
        // comes back.
        object? result = DefaultValue(invocation.ResolvedType);
        // Copy before invoking so handlers may subscribe or unsubscribe safely.
        foreach (object callable in registry.Snapshot())
        {
            result = InvokeCallable(callable, arguments, invocation.Span);
        }
        return result;
    }

    /// <summary>
    /// Builds a closure that captures variables by reference: for each capture it records the frame
    /// dictionary that holds it, not a copy of its value. Later writes through either the lambda or
    /// the enclosing code are then seen by both, because GetVariable and SetVariable read and write
    /// owner[variable] directly.
    /// </summary>
    private RuntimeClosure CreateClosure(Compiler.BoundLambda lambda)
    {
        Dictionary<Compiler.VariableSymbol, Dictionary<Compiler.VariableSymbol, object?>> owners =
            new();
        // The frame stack is copied into an array so the search does not depend on frames being
        // changed while it runs.
        Dictionary<Compiler.VariableSymbol, object?>[] currentFrames = [.. frames];
        foreach (Compiler.VariableSymbol capture in lambda.Captures)
        {
            // Prefer the nearest frame that owns the captured variable.
            Dictionary<Compiler.VariableSymbol, object?>? owner = currentFrames
                .FirstOrDefault(frame => frame.ContainsKey(capture));
            // A capture found in no live frame gets no owner entry; reading it inside the lambda
            // then ends in the missing-slot error of GetVariable.
            if (owner is not null)
            {
                owners[capture] = owner;
            }
        }
        return new RuntimeClosure(lambda, owners);
    }

    /// <summary>
    /// Evaluates a query over an array. The range variable and every additional from are bound in
    /// one pushed frame, and the froms are walked as nested loops, a join keeping only rows whose
    /// keys match. Rows are extended with let values, filtered by every where clause, then either
    /// emitted, buffered for ordering, or folded into groups. With a grouping selector the result
    /// is an array of (key, elements) tuples; otherwise it is an array of selected values.
    /// </summary>
    private RuntimeArray EvaluateQuery(Compiler.BoundQuery query)
    {
        if (Evaluate(query.Source) is not RuntimeArray source)
        {
            throw new InvalidOperationException(
                "Validated query source is not an array.");
        }
        List<object?> results = [];
        Compiler.BoundQueryGrouping? grouping = query.Selector as Compiler.BoundQueryGrouping;
        // Groups are kept in a list instead of a dictionary so output keeps first-appearance order
        // and keys, including null, are matched with Equals.
        List<(object? Key, List<object?> Elements)> groups = [];
        // Each buffered row keeps every variable a later selector may read: the source values, the
        // let values, the ordering keys and an arrival index used to break ties.
        List<(object?[] Sources, object?[] Lets, object?[] Keys,
            int Index)> ordered = [];
        Dictionary<Compiler.VariableSymbol, object?> frame = new();
        frames.Push(frame);
        aliasFrames.Push(new Dictionary<Compiler.VariableSymbol, Compiler.VariableSymbol>());
        unassignedOutFrames.Push(new HashSet<Compiler.VariableSymbol>());
        frameNames.Push("<query>");
        frameLocations.Push(new FrameLocation(query.SourceName, query.Span));
        try
        {
            int sourceIndex = 0;
            // Either adds the selector's value to the results or files the element under its key.
            // For a hypothetical source 1, 2, 3 grouped by value modulo 2, the keys arrive as 1,
            // 0, 1 and the output is (1, [1, 3]) then (0, [2]).
            void EmitResult()
            {
                if (grouping is not null)
                {
                    object? groupedKey = Evaluate(grouping.Key);
                    // This is a linear scan per row, so grouping n rows into g groups takes about
                    // n times g key comparisons.
                    int groupIndex = groups.FindIndex(
                        group => Equals(group.Key, groupedKey));
                    if (groupIndex < 0)
                    {
                        groups.Add((groupedKey, [Evaluate(grouping.Element)]));
                    }
                    else
                    {
                        groups[groupIndex].Elements.Add(Evaluate(grouping.Element));
                    }
                    return;
                }
                results.Add(Evaluate(query.Selector));
            }
            // Recursively binds from number joinIndex and descends, so each complete combination
            // of source values reaches the base case exactly once. With a source of 2 items and
            // one extra from of 3 items, the base case runs 6 times.
            void Emit(int joinIndex)
            {
                if (joinIndex == query.AdditionalFroms.Count)
                {
                    // Lets are evaluated in declaration order, so a later let can read an earlier
                    // one; values pass through CopyValue like range values do.
                    foreach (Compiler.BoundQueryLet let in query.Lets)
                    {
                        frame[let.Variable] = CopyValue(
                            Evaluate(let.Expression),
                            let.Variable.ResolvedType);
                    }
                    // The where predicate is tested only after all froms and lets are bound, so it
                    // may refer to any range or let variable.
                    if (query.Predicate is not null && !Truthy(Evaluate(query.Predicate)))
                    {
                        return;
                    }
                    // With orderings nothing is emitted yet: the current bindings are captured,
                    // because the shared frame will be overwritten by the next combination.
                    if (query.Orderings.Count > 0)
                    {
                        object?[] orderingKeys = new object?[query.Orderings.Count];
                        for (int keyIndex = 0; keyIndex < query.Orderings.Count; keyIndex++)
                        {
                            orderingKeys[keyIndex] = Evaluate(query.Orderings[keyIndex].Key);
                        }
                        object?[] sourceValues = new object?[query.AdditionalFroms.Count + 1];
                        sourceValues[0] = frame[query.RangeVariable];
                        for (int fromIndex = 0; fromIndex < query.AdditionalFroms.Count;
                            fromIndex++)
                        {
                            sourceValues[fromIndex + 1] = frame[query.AdditionalFroms[
                                fromIndex].ContinuationVariable];
                        }
                        // sourceIndex increases only here, recording arrival order so equal keys
                        // keep their original relative order after the sort.
                        ordered.Add((sourceValues,
                            [.. query.Lets.Select(let => frame[let.Variable])],
                            orderingKeys,
                            sourceIndex++));
                        return;
                    }
                    EmitResult();
                    return;
                }
                Compiler.BoundQueryFrom from = query.AdditionalFroms[joinIndex];
                if (Evaluate(from.Source) is not RuntimeArray right)
                {
                    throw new InvalidOperationException(
                        "Validated query source is not an array.");
                }
                // Every element of the right-hand array is copied into the from's variable before
                // recursing, so the right source is re-evaluated once per row of the enclosing
                // loops. A join skips elements whose keys differ; a group join gathers the
                // matching elements into its group variable and recurses once.
                List<object?> joined = [];
                foreach (object? value in right.Values)
                {
                    frame[from.Variable] = CopyValue(value, from.Variable.ResolvedType);
                    if (from.IsJoin && !Equals(Evaluate(from.OuterKey), Evaluate(from.InnerKey)))
                    {
                        continue;
                    }
                    if (from.IsGroupJoin)
                    {
                        joined.Add(frame[from.Variable]);
                        continue;
                    }
                    Emit(joinIndex + 1);
                }
                if (from.IsGroupJoin)
                {
                    frame[from.GroupVariable] = new RuntimeArray(joined);
                    Emit(joinIndex + 1);
                }
            }
            foreach (object? value in source.Values)
            {
                frame[query.RangeVariable] = CopyValue(
                    value,
                    query.RangeVariable.ResolvedType);
                Emit(0);
            }
            // After all rows are buffered they are sorted and each row's saved sources and lets
            // are written back into the frame, so the selector or grouping sees exactly the
            // bindings it had when the row was accepted.
            if (query.Orderings.Count > 0)
            {
                ordered.Sort((left, right) =>
                    CompareQueryItems(left, right, query.Orderings));
                foreach (var item in ordered)
                {
                    frame[query.RangeVariable] = item.Sources[0];
                    for (int joinIndex = 0; joinIndex < query.AdditionalFroms.Count;
                        joinIndex++)
                    {
                        frame[query.AdditionalFroms[joinIndex].ContinuationVariable] =
                            item.Sources[joinIndex + 1];
                    }
                    for (int letIndex = 0; letIndex < query.Lets.Count; letIndex++)
                    {
                        frame[query.Lets[letIndex].Variable] = item.Lets[letIndex];
                    }
                    EmitResult();
                }
            }
        }
        finally
        {
            // Popping in the reverse order of the pushes restores all five stacks even when a
            // clause or selector throws.
            frameLocations.Pop();
            frameNames.Pop();
            unassignedOutFrames.Pop();
            aliasFrames.Pop();
            frames.Pop();
        }
        // Grouped output wraps each element list in its own RuntimeArray inside a two-item tuple
        // of key and elements.
        if (grouping is not null)
        {
            return new RuntimeArray([.. groups.Select(
                item => (object?)new RuntimeTuple([item.Key, new RuntimeArray(item.Elements)]))]);
        }
        return new RuntimeArray(results);
    }

    /// <summary>
    /// Compares two buffered query rows key by key and returns at the first key that differs. For
    /// ascending keys null, 3 and 1 the order is null, 1, 3; a descending ordering negates each
    /// comparison, giving 3, 1, null.
    /// </summary>
    private static int CompareQueryItems(
        (object?[] Sources, object?[] Lets, object?[] Keys, int Index) left,
        (object?[] Sources, object?[] Lets, object?[] Keys, int Index) right,
        IReadOnlyList<Compiler.BoundQueryOrdering> orderings)
    {
        for (int index = 0; index < orderings.Count; index++)
        {
            object? leftKey = left.Keys[index];
            object? rightKey = right.Keys[index];
            // SS null is the least value; integer and string keys have total ordering.
            int comparison = ReferenceEquals(leftKey, rightKey)
                ? 0
                : leftKey is null
                    ? -1
                    : rightKey is null
                        ? 1
                        : ((IComparable)leftKey).CompareTo(rightKey);
            if (comparison != 0)
            {
                return orderings[index].IsDescending ? -comparison : comparison;
            }
        }
        // Deterministic output requires a total order even for equal keys.
        return left.Index.CompareTo(right.Index);
    }

    /// <summary>
    /// Runs a lambda body in a fresh frame whose parameters are bound by position from the
    /// arguments. Extra arguments are ignored; fewer arguments than parameters throw an index
    /// error. The closure's owner map is pushed on closureFrames, so captured variables resolve to
    /// their original frames while the body runs.
    /// </summary>
    private object InvokeClosure(RuntimeClosure closure, object[] arguments)
    {
        Dictionary<Compiler.VariableSymbol, object?> frame = [];
        for (int index = 0; index < closure.Lambda.Parameters.Count; index++)
        {
            frame[closure.Lambda.Parameters[index]] = arguments[index];
        }
        frames.Push(frame);
        aliasFrames.Push(new Dictionary<Compiler.VariableSymbol, Compiler.VariableSymbol>());
        unassignedOutFrames.Push(new HashSet<Compiler.VariableSymbol>());
        closureFrames.Push(closure.Owners);
        frameNames.Push("<lambda>");
        frameLocations.Push(new FrameLocation(
            closure.Lambda.SourceName,
            closure.Lambda.Span));
        try
        {
            // The body's execution signal carries the returned value; the lambda's result is
            // whatever that signal holds.
            ExecutionSignal signal = ExecuteStatement(closure.Lambda.Body);
            return signal.Value;
        }
        finally
        {
            frameLocations.Pop();
            frameNames.Pop();
            closureFrames.Pop();
            unassignedOutFrames.Pop();
            aliasFrames.Pop();
            frames.Pop();
        }
    }

    /// <summary>
    /// Walks the override chain upward from candidate, counting candidate itself, and returns true
    /// when target appears anywhere on it.
    /// </summary>
    private static bool Overrides(
        Compiler.FunctionSymbol candidate,
        Compiler.FunctionSymbol target)
    {
        for (Compiler.FunctionSymbol? current = candidate; current is not null;
            current = current.OverriddenMethod)
        {
            if (ReferenceEquals(current, target))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Calls an interface member on a runtime object by finding the concrete function named from
    /// the receiver's type and the member name, for example type Point and member Length give
    /// Point_Length. The match also needs one more parameter than the call has arguments, with the
    /// first parameter typed as exactly the receiver's type by reference.
    /// </summary>
    private object EvaluateInterfaceCall(Compiler.BoundInterfaceCall call)
    {
        if (Evaluate(call.Receiver) is not RuntimeObject receiver)
        {
            throw new InvalidOperationException(
                "Validated interface receiver is not a runtime object.");
        }
        string mangled = $"{receiver.Type.Name}_{call.Member.Name}";
        // Single throws when no function or more than one function matches, so the lookup fails
        // instead of picking a candidate arbitrarily.
        Compiler.FunctionSymbol method = functions.Keys.Single(candidate =>
            candidate.Name == mangled
            && candidate.Parameters.Count == call.Arguments.Count + 1
            && ReferenceEquals(
                candidate.Parameters[0].ResolvedType.UserType,
                receiver.Type));
        // Interface method signatures deliberately omit the receiver parameter.
        object?[] arguments = [receiver, .. call.Arguments.Select(Evaluate)];
        return InvokeFunction(method, arguments, call.Span);
    }

    /// <summary>
    /// Runs a function symbol with positional arguments. Async functions not yet on their worker
    /// return a RuntimeTask at once and rerun this method on that task with executeAsyncBody set.
    /// Other calls check the depth limit, bind parameters into a new frame, set up ref and out
    /// aliases from the references list, run any chained constructor, execute the body and return
    /// its signal value.
    /// </summary>
    private object? InvokeFunction(
        Compiler.FunctionSymbol function,
        object[] arguments,
        Compiler.SourceSpan span,
        IReadOnlyList<Compiler.VariableSymbol>? references = null,
        bool executeAsyncBody = false)
    {
        if (function.IsExternal)
        {
            throw Failure(
                "SS4006",
                $"External function '{function.Name}' is available only to native builds.",
                span);
        }
        // executeAsyncBody separates the first call, which schedules the task, from the call made
        // on the worker, which runs the body; without it the worker would schedule another task
        // instead of running the body.
        if (function.IsAsync && !executeAsyncBody)
        {
            if (OperatingSystem.IsBrowser())
            {
                throw Failure(
                    "SS4013",
                    "Async functions are unavailable in the single-threaded browser runtime.",
                    span);
            }
            // Interlocked gives each async call a task id that is unique across threads; the same
            // id tags every concurrency event for that call.
            long asyncTask = Interlocked.Increment(ref nextConcurrencyTask);
            string functionSource = functions[function].SourceName;
            EmitConcurrency(
                asyncTask,
                "async-function",
                ConcurrencyWorkState.Queued,
                span,
                functionSource);
            return new RuntimeTask(Task.Run(() =>
            {
                // Context and the current task id are set on the worker before any body code runs,
                // so nested resource calls made by the body report this task id.
                currentRuntime.Value = new RuntimeContext(
                    globalFrame,
                    program.Span);
                currentConcurrencyTask.Value = asyncTask;
                // activeConcurrencyTasks is shared by all workers, so it is changed only under
                // raceLock; the finally block removes the id whether the body finishes or fails.
                lock (raceLock)
                {
                    activeConcurrencyTasks.Add(asyncTask);
                }
                EmitConcurrency(
                    asyncTask,
                    "async-function",
                    ConcurrencyWorkState.Running,
                    span,
                    functionSource);
                try
                {
                    object? result = InvokeFunction(
                        function,
                        arguments,
                        span,
                        references,
                        executeAsyncBody: true);
                    EmitConcurrency(
                        asyncTask,
                        "async-function",
                        ConcurrencyWorkState.Completed,
                        span,
                        functionSource);
                    return result;
                }
                catch (Exception exception)
                {
                    // Runtime failures are reported by diagnostic code and other exceptions by
                    // type name; the listed codes and names report Canceled and all others report
                    // Faulted.
                    string diagnostic = exception is RuntimeFailureException failure
                        ? failure.Diagnostic.Code
                        : exception.GetType().Name;
                    EmitConcurrency(
                        asyncTask,
                        "async-function",
                        diagnostic is "SSC1012" or "TaskCanceled"
                            or "TaskCanceledException"
                                ? ConcurrencyWorkState.Canceled
                                : ConcurrencyWorkState.Faulted,
                        span,
                        functionSource,
                        failureCode: diagnostic);
                    // Rethrowing keeps the exception on the task, so the failure still reaches the
                    // code waiting on the RuntimeTask.
                    throw;
                }
                finally
                {
                    lock (raceLock)
                    {
                        activeConcurrencyTasks.Remove(asyncTask);
                    }
                }
            }), asyncTask);
        }
        // A call made while 64 or more calls are already active fails with a runtime diagnostic
        // instead of letting the host stack grow further.
        if (callDepth >= 64)
        {
            throw Failure(
                "SS4005",
                $"Maximum function call depth exceeded while calling '{function.Name}'.",
                span);
        }
        Compiler.BoundFunctionDeclaration declaration = functions[function];
        Dictionary<Compiler.VariableSymbol, object?> frame = [];
        Dictionary<Compiler.VariableSymbol, Compiler.VariableSymbol> aliases = [];
        HashSet<Compiler.VariableSymbol> unassignedOuts = [];
        // The loop runs over the arguments, so references must line up index by index with the
        // parameters; a ref or out parameter without a caller variable at its index is an internal
        // error.
        for (int index = 0; index < arguments.Length; index++)
        {
            Compiler.VariableSymbol parameter = function.Parameters[index];
            frame[parameter] = arguments[index];
            if (parameter.ParameterMode is Compiler.ParameterMode.Ref
                or Compiler.ParameterMode.Out)
            {
                // The alias makes reads and writes of the parameter reach the caller's variable
                // through GetVariable and SetVariable.
                aliases[parameter] = references?[index]
                    ?? throw new InvalidOperationException(
                        "Validated reference argument has no caller variable.");
            }
            if (parameter.ParameterMode == Compiler.ParameterMode.Out)
            {
                // An out parameter must not be read before the callee assigns it.
                unassignedOuts.Add(parameter);
            }
        }

        // The four stacks, plus the location stack, are pushed together and popped together in the
        // finally block, so they always have the same depth.
        frames.Push(frame);
        aliasFrames.Push(aliases);
        unassignedOutFrames.Push(unassignedOuts);
        frameNames.Push(function.Name);
        frameLocations.Push(
            new FrameLocation(declaration.SourceName, declaration.Span));
        callDepth++;
        // The debug call starts after the frame is pushed and completes, successfully or not,
        // before the frame is popped.
        DebugResourceCall? debugResource = BeginDebugResourceCall(
            function,
            arguments,
            span,
            declaration.SourceName);
        try
        {
            // A chained constructor gets the same receiver, taken from the first parameter, plus
            // its own evaluated arguments, and runs before this constructor's body.
            if (function.ChainedConstructor is not null)
            {
                object? source = frame[function.Parameters[0]];
                object?[] chainedArguments =
                    [source, .. function.ChainedArguments.Select(Evaluate)];
                InvokeFunction(function.ChainedConstructor, chainedArguments, span);
            }
            ExecutionSignal signal = ExecuteStatement(declaration.Body);
            CompleteDebugResourceCall(debugResource, true);
            return signal.Value;
        }
        catch
        {
            CompleteDebugResourceCall(debugResource, false);
            throw;
        }
        finally
        {
            callDepth--;
            frameNames.Pop();
            frameLocations.Pop();
            unassignedOutFrames.Pop();
            aliasFrames.Pop();
            frames.Pop();
        }
    }

    /// <summary>
    /// Reports the start of a lock, semaphore or channel operation to the observer and returns the
    /// state needed to report its end. Only methods of the listed types whose first argument is a
    /// runtime object and whose member name is in the list are tracked; everything else returns
    /// null so completion does nothing.
    /// </summary>
    private DebugResourceCall? BeginDebugResourceCall(
        Compiler.FunctionSymbol function,
        object[] arguments,
        Compiler.SourceSpan span,
        string sourceName)
    {
        if (observer is null || function.DeclaringType is null)
        {
            return null;
        }
        // Every mutex and reader-writer lock stdlib function has the resource first.
        if (arguments.FirstOrDefault() is not RuntimeObject receiver)
        {
            return null;
        }
        string type = function.DeclaringType.Name;
        // The member is the text after the last underscore, so Mutex_Acquire gives Acquire; a name
        // with no underscore is used whole, because LastIndexOf returns -1.
        string member = function.Name[(function.Name.LastIndexOf('_') + 1)..];
        string? kind = type switch
        {
            "Mutex" or "RecursiveMutex" => "mutex",
            "ReaderWriterLock" => "reader-writer-lock",
            "Semaphore" => "semaphore",
            "IntChannel" or "TypedChannel" => "channel",
            _ => null
        };
        if (kind is null
            || member is not "Acquire" and not "TryAcquire" and not "Release"
                and not "Receive" and not "AcquireRead" and not "ReleaseRead"
                and not "AcquireWrite" and not "ReleaseWrite"
                and not "Wait" and not "Send" and not "Close")
        {
            return null;
        }
        long id;
        int? heldBy;
        lock (debugResourceLock)
        {
            // Ids are handed out lazily per receiver object under debugResourceLock, so the same
            // resource keeps one id across calls and threads, giving names such as mutex:3.
            if (!debugResourceIds.TryGetValue(receiver, out id))
            {
                debugResourceIds.Add(receiver, id = ++nextDebugResourceId);
            }
            heldBy = debugResourceOwners.GetValueOrDefault(receiver);
            // Zero means no recorded owner; omit it there.
            if (heldBy == 0)
            {
                heldBy = null;
            }
        }
        // Calls outside any async task report task id 0.
        long waitingFor = currentConcurrencyTask.Value ?? 0L;
        string resource = $"{kind}:{id}";
        // Blocking operations made inside an async task are reported as Waiting until they
        // complete; calls from outside a task, and non-blocking operations such as Release, are
        // reported straight away as Completed.
        EmitConcurrency(
            waitingFor,
            kind,
            member is "Acquire" or "Receive" or "TryAcquire"
                    or "AcquireRead" or "AcquireWrite"
                    or "Wait" or "Send"
                && waitingFor > 0
                    ? ConcurrencyWorkState.Waiting
                    : ConcurrencyWorkState.Completed,
            span,
            sourceName,
            resource,
            heldBy);
        return new DebugResourceCall(
            receiver,
            resource,
            kind,
            member,
            waitingFor,
            span,
            sourceName);
    }

    /// <summary>
    /// Updates the recorded owner of the resource and reports how the operation ended. A successful
    /// acquire records the current managed thread as owner, a successful release removes the owner,
    /// and other operations, such as TryAcquire, Receive or Send, leave ownership as it was.
    /// </summary>
    private void CompleteDebugResourceCall(
        DebugResourceCall? call,
        bool succeeded)
    {
        if (call is null)
        {
            return;
        }
        int thread = Environment.CurrentManagedThreadId;
        // Ownership tracks the thread that successfully acquired or entered a lock.
        bool acquire = call.Operation is "Acquire" or "AcquireRead" or "AcquireWrite"
            or "Wait";
        bool release = call.Operation is "Release" or "ReleaseRead" or "ReleaseWrite"
            or "Close";
        int? heldBy = null;
        lock (debugResourceLock)
        {
            if (succeeded && acquire)
            {
                debugResourceOwners[call.Receiver] = thread;
            }
            else if (succeeded && release)
            {
                debugResourceOwners.Remove(call.Receiver);
            }
            // GetValueOrDefault gives 0 for a resource without an owner, which is reported as no
            // holder.
            heldBy = debugResourceOwners.GetValueOrDefault(call.Receiver);
            if (heldBy == 0)
            {
                heldBy = null;
            }
        }
        // A failure is reported as Faulted with a fixed failure code whatever the operation was;
        // success is reported as Released for release operations and as Completed otherwise.
        EmitConcurrency(
            call.TaskId,
            call.Kind,
            succeeded
                ? release
                    ? ConcurrencyWorkState.Released
                    : ConcurrencyWorkState.Completed
                : ConcurrencyWorkState.Faulted,
            call.Span,
            call.SourceName,
            call.Resource,
            heldBy,
            failureCode: succeeded ? null : "RESOURCE_OPERATION_FAILED");
    }

    /// <summary>
    /// Reads a variable by searching frames nearest first. At each level an unassigned out
    /// parameter fails, an alias redirects the read to the caller's variable, and a value slot is
    /// returned; only when no frame has the variable is the active closure's owner map consulted.
    /// </summary>
    private object? GetVariable(Compiler.VariableSymbol variable)
    {
        Dictionary<Compiler.VariableSymbol, object?>[] frameArray = [.. frames];
        Dictionary<Compiler.VariableSymbol, Compiler.VariableSymbol>[] aliasArray =
            [.. aliasFrames];
        HashSet<Compiler.VariableSymbol>[] unassignedArray = [.. unassignedOutFrames];
        for (int index = 0; index < frameArray.Length; index++)
        {
            // Shadowing resolves against the nearest live variable storage slot.
            if (unassignedArray[index].Contains(variable))
            {
                throw Failure(
                    "SS4007",
                    $"Out parameter '{variable.Name}' was read before assignment.",
                    variable.DeclarationSpan);
            }
            if (aliasArray[index].TryGetValue(variable, out Compiler.VariableSymbol? target))
            {
                return GetVariable(target);
            }
            if (frameArray[index].TryGetValue(variable, out object? value))
            {
                return value;
            }
        }
        // Only the closure on top of closureFrames is consulted, so a lambda sees its own captures
        // and not those of an enclosing lambda that is also running.
        if (closureFrames.Count > 0
            && closureFrames.Peek().TryGetValue(variable, out Dictionary<
                Compiler.VariableSymbol, object?>? owner))
        {
            return owner[variable];
        }
        throw new InvalidOperationException(
            $"No runtime slot exists for '{variable.Name}'.");
    }

    /// <summary>
    /// Follows alias entries from variable until it reaches one with no alias, searching all alias
    /// frames nearest first at each step. The seen set stops the walk when a variable repeats, so a
    /// chain such as a to b to a throws instead of looping forever.
    /// </summary>
    private Compiler.VariableSymbol ResolveAliasTarget(
        Compiler.VariableSymbol variable)
    {
        HashSet<Compiler.VariableSymbol> seen = [];
        while (seen.Add(variable))
        {
            Compiler.VariableSymbol? target = null;
            foreach (Dictionary<Compiler.VariableSymbol, Compiler.VariableSymbol> frame in
                aliasFrames)
            {
                if (frame.TryGetValue(variable, out target))
                {
                    break;
                }
            }
            if (target is null)
            {
                return variable;
            }
            variable = target;
        }
        // Binding validation forbids cycles; keep interpretation from spinning if that
        // invariant is ever broken by a caller constructing an unusual bound tree.
        throw new InvalidOperationException(
            "Reference alias cycle detected in validated program.");
    }

    /// <summary>
    /// Points a reference parameter at the final variable behind source. Because the target is
    /// resolved first, a parameter that would alias another parameter that aliases x points at x
    /// directly.
    /// </summary>
    private void RebindReference(
        Compiler.VariableSymbol variable,
        Compiler.VariableSymbol source)
    {
        // Compact the target chain so each live parameter has only one redirection step.
        Compiler.VariableSymbol target = ResolveAliasTarget(source);
        Dictionary<Compiler.VariableSymbol, Compiler.VariableSymbol>[] aliasArray =
            [.. aliasFrames];
        Dictionary<Compiler.VariableSymbol, object?>[] frameArray = [.. frames];
        for (int index = 0; index < aliasArray.Length; index++)
        {
            // A slot qualifies if the variable is already an alias at that level, or if it is an
            // In parameter stored in that level's frame; in the latter case a new alias entry is
            // added beside its value.
            if (aliasArray[index].ContainsKey(variable) || (variable.ParameterMode
                    == Compiler.ParameterMode.In
                && frameArray[index].ContainsKey(variable)))
            {
                // Overwrite the nearest live reference slot.
                aliasArray[index][variable] = target;
                return;
            }
        }
        throw new InvalidOperationException(
            $"No runtime alias slot exists for '{variable.Name}'.");
    }

    /// <summary>
    /// Writes a variable with the same nearest-first search as GetVariable. An aliased variable is
    /// written through to its target and also stored in its own frame, and any write clears its
    /// unassigned out flag so later reads succeed.
    /// </summary>
    private void SetVariable(Compiler.VariableSymbol variable, object? value)
    {
        Dictionary<Compiler.VariableSymbol, object?>[] frameArray = [.. frames];
        Dictionary<Compiler.VariableSymbol, Compiler.VariableSymbol>[] aliasArray =
            [.. aliasFrames];
        HashSet<Compiler.VariableSymbol>[] unassignedArray = [.. unassignedOutFrames];
        for (int index = 0; index < frameArray.Length; index++)
        {
            if (aliasArray[index].TryGetValue(variable, out Compiler.VariableSymbol? target))
            {
                unassignedArray[index].Remove(variable);
                SetVariable(target, value);
                frameArray[index][variable] = value;
                return;
            }
            if (frameArray[index].ContainsKey(variable))
            {
                frameArray[index][variable] = value;
                unassignedArray[index].Remove(variable);
                return;
            }
        }
        // Writes to captured variables go to the owning frame dictionary, so the enclosing code
        // sees the new value.
        if (closureFrames.Count > 0
            && closureFrames.Peek().TryGetValue(variable, out Dictionary<
                Compiler.VariableSymbol, object?>? owner))
        {
            owner[variable] = value;
            return;
        }
        throw new InvalidOperationException(
            $"No runtime slot exists for '{variable.Name}'.");
    }

    /// <summary>
    /// Stores a value into one element of an array or view. The index is evaluated before the
    /// value; a from-end index counts back from the element count, so with 5 elements ^1 becomes 4.
    /// </summary>
    private void ExecuteIndexAssignment(
        Compiler.BoundIndexAssignment statement)
    {
        object? target = Evaluate(statement.Target);
        int? index = (int?)(Evaluate(statement.Index)
            ?? throw new InvalidOperationException(
                "Validated array index returned unit."));
        if (target is RuntimeArray array)
        {
            object? value = Evaluate(statement.Value);
            // For arrays the from-end conversion, the bounds check and the store happen together
            // under the array's SyncRoot, so the count used for the check is the count at the time
            // of the store.
            lock (array.SyncRoot)
            {
                if (statement.IsFromEnd)
                {
                    index = array.Values.Count - index;
                }
                ValidateIndex(index!.Value, array.Values.Count, statement.IndexSpan);
                array.Values[index.Value] = value;
            }
            return;
        }
        if (target is not RuntimeView slice)
        {
            throw new InvalidOperationException(
                "Validated indexed assignment did not produce an array or view.");
        }
        object? sliceValue = Evaluate(statement.Value);
        lock (slice.Owner.SyncRoot)
        {
            if (statement.IsFromEnd)
            {
                index = slice.Count - index;
            }
            // View indexes are relative to the narrowed window, not its owning array.
            slice.Validate(statement.Span, this);
            ValidateIndex(index!.Value, slice.Count, statement.IndexSpan);
            // The owning array's slot is the view offset plus the index, so offset 2 and index 1
            // write to slot 3 of the owner.
            slice.Owner.Values[slice.Offset + index.Value] = sliceValue;
        }
    }
}
