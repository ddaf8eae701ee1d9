/*
 * Turns one call expression into a bound node by testing the callee's shape against a fixed,
 * ordered list of cases, and the first case that matches decides the result. Special names,
 * concurrency helpers and collection transforms come first and work on the raw argument syntax.
 * After that, all arguments are bound once without an expected type. The later cases then pick a
 * target and convert those bound arguments to its parameter types. Shared analyzer state (scope,
 * functions, userTypes, importedModules, currentFunction, lambdaReferences, diagnostics) controls
 * which case applies. Every failure reports a coded diagnostic and returns a BoundError covering
 * the whole call span, so binding can go on.
 */
namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// expectedType reaches only a few cases: conditional re-entry, Result factories, module type
    /// calls, scientific constructors, complex calls and generic construction. All other cases bind
    /// the call without regard to the type the context wants.
    /// </summary>
    private BoundExpression BindCall(CallExpressionSyntax syntax, TypeSymbol? expectedType = null)
    {
        if (syntax.Callee is MemberAccessExpressionSyntax conditionalMember
            && conditionalMember.IsConditional
            && conditionalMember.Name.Text != "Invoke"
            && !conditionalAccessesBeingBound.Contains(conditionalMember))
        {
            // The lambda binds the same call again inside BindConditionalAccess. On that pass this
            // member is found in conditionalAccessesBeingBound, so this case is skipped and the
            // ordinary member-call cases below bind it.
            return BindConditionalAccess(conditionalMember.Target, conditionalMember, () => BindCall(syntax, expectedType));
        }
        // Covers a call that continues a conditional chain, such as a?.b.f(). The member itself is
        // not conditional, but its target is the result of one, so the whole call is bound as part
        // of that conditional access.
        if (syntax.Callee is MemberAccessExpressionSyntax continuedConditionalMember
            && IsConditionalChainResult(continuedConditionalMember.Target)
            && !conditionalAccessesBeingBound.Contains(continuedConditionalMember))
        {
            return BindConditionalAccess(continuedConditionalMember.Target, continuedConditionalMember, () => BindCall(syntax, expectedType));
        }
        // ok(...) and error(...) become Result factories only when a Result type is expected. The
        // names are compared exactly here, not through NameEquals. Without a Result context, a
        // call to ok falls through and is resolved like any other name.
        if (expectedType?.Kind == SemanticType.Result
            && syntax.Callee is NameExpressionSyntax resultNameCallee
            && resultNameCallee.IdentifierToken.Text is "ok" or "error")
        {
            return BindResultFactory(syntax, resultNameCallee.IdentifierToken.Text == "ok", expectedType);
        }
        // NameEquals follows the configured identifier comparer, so a case-insensitive setup also
        // accepts spellings such as NameOf.
        if (syntax.Callee is NameExpressionSyntax nameOf && NameEquals(nameOf.IdentifierToken.Text, "nameof"))
        {
            return BindNameOf(syntax);
        }

        // Alias.TypeName(...) on a module that exports that type is rebuilt as a bare
        // TypeName(...) call with the same argument syntax and modes, then bound again so that the
        // bare-name cases below handle it.
        if (syntax.Callee is MemberAccessExpressionSyntax moduleCall
            && moduleCall.Target is NameExpressionSyntax moduleAlias
            && importedModules.TryGetValue(moduleAlias.IdentifierToken.Text, out var aliasExports)
            && aliasExports.TryGetType(moduleCall.Name.Text, out var _))
        {
            var constructorSyntax = new CallExpressionSyntax(new NameExpressionSyntax(moduleCall.Name), syntax.OpenParenthesisToken, syntax.Arguments, syntax.ArgumentModes, syntax.CommaTokens, syntax.CloseParenthesisToken);
            return BindCall(constructorSyntax, expectedType);
        }

        if (syntax.Callee is NameExpressionSyntax jacobian && NameEquals(jacobian.IdentifierToken.Text, "jacobian"))
        {
            return BindJacobianCall(syntax);
        }

        if (syntax.Callee is NameExpressionSyntax solveCall && NameEquals(solveCall.IdentifierToken.Text, "solveNonlinear"))
        {
            return BindNonlinearSolveCall(syntax);
        }

        // reportProgress(callback, value) needs exactly two arguments. The count is checked before
        // anything is bound, so a wrong count reports once and binds neither argument.
        if (syntax.Callee is NameExpressionSyntax progressCall && NameEquals(progressCall.IdentifierToken.Text, "reportProgress"))
        {
            if (syntax.Arguments.Count != 2) { Report("SS3068", "reportProgress requires an Action<double> callback and one double value.", syntax.Span); return new BoundError(syntax.Span); }
            // The expected shape is a callable that takes one double and returns Unit, the
            // Action<double> form in the diagnostic text.
            var callbackType = TypeSymbol.Callable([TypeSymbol.Double], TypeSymbol.Unit);
            var callback = BindExpression(syntax.Arguments[0], callbackType);
            var progress = BindConversion(BindExpression(syntax.Arguments[1], TypeSymbol.Double), TypeSymbol.Double, syntax.Arguments[1].Span);
            // The type must be exactly equal, with no conversion. A Func<double,double> or an
            // Action<int> callback is rejected here even though the value argument was converted.
            if (!callback.ResolvedType.Equals(callbackType)) { Report("SS3068", "reportProgress callback must be Action<double>.", syntax.Arguments[0].Span); return new BoundError(syntax.Span); }
            return new BoundDelegateCall(callback, [progress], TypeSymbol.Unit, syntax.Span);
        }

        // BindConcurrencyCall returns null for any call it does not recognise, and control then
        // continues through the cases below.
        var concurrencyCall = BindConcurrencyCall(syntax);
        if (concurrencyCall is not null)
        {
            return concurrencyCall;
        }

        if (syntax.Callee is MemberAccessExpressionSyntax directedCollectionCall
            && (NameEquals(directedCollectionCall.Name.Text, "Filter") || NameEquals(directedCollectionCall.Name.Text, "Map")
                || NameEquals(directedCollectionCall.Name.Text, "DistinctBy") || NameEquals(directedCollectionCall.Name.Text, "OrderBy")
                || NameEquals(directedCollectionCall.Name.Text, "MinBy") || NameEquals(directedCollectionCall.Name.Text, "MaxBy")
                || NameEquals(directedCollectionCall.Name.Text, "Reduce") || NameEquals(directedCollectionCall.Name.Text, "Scan")
                || NameEquals(directedCollectionCall.Name.Text, "Any") || NameEquals(directedCollectionCall.Name.Text, "All")
                || NameEquals(directedCollectionCall.Name.Text, "CountWhere") || NameEquals(directedCollectionCall.Name.Text, "FindIndex")
                || NameEquals(directedCollectionCall.Name.Text, "TakeWhile") || NameEquals(directedCollectionCall.Name.Text, "SkipWhile")))
        {
            return BindCollectionTransform(syntax, directedCollectionCall);
        }

        // From here on, every case shares this single list of arguments bound without an expected
        // type. Cases that need particular types convert entries in place or insert a receiver at
        // index 0.
        var arguments = new List<BoundExpression>();
        foreach (var argument in syntax.Arguments)
        {
            arguments.Add(BindExpression(argument));
        }

        // Vector, Matrix and Tensor are built in only when no user type or same-module function
        // has that exact name. Those names are matched with exact case, unlike the NameEquals
        // checks around it.
        if (syntax.Callee is NameExpressionSyntax scientificConstructor
            && scientificConstructor.IdentifierToken.Text is "Vector" or "Matrix" or "Tensor"
            && !userTypes.ContainsKey(scientificConstructor.IdentifierToken.Text)
            && !functions.ContainsKey(scientificConstructor.IdentifierToken.Text))
        {
            return BindScientificConstructor(scientificConstructor.IdentifierToken.Text, arguments, expectedType, syntax.Span);
        }


        // AtomicInt32() starts at a literal 0. AtomicInt32(x) converts x to int, so a value that
        // cannot convert fails inside BindConversion. Two or more arguments report SS3100.
        if (syntax.Callee is NameExpressionSyntax atomicConstructor && NameEquals(atomicConstructor.IdentifierToken.Text, "AtomicInt32"))
        {
            if (arguments.Count > 1)
            {
                Report("SS3100", "AtomicInt32 expects zero or one int initial value.", syntax.Span);
                return new BoundError(syntax.Span);
            }
            var initial = arguments.Count == 0
                ? new BoundLiteral(0, TypeSymbol.Int, syntax.Span)
                : BindConversion(arguments[0], TypeSymbol.Int, syntax.Arguments[0].Span);
            return new BoundConcurrencyCall(ConcurrencyOperation.AtomicInt32Create, [initial], TypeSymbol.AtomicInt32, syntax.Span);
        }

        // RuntimeThreadId and RuntimeProcessorCount both bind to int-typed concurrency nodes and
        // refuse any argument.
        if (syntax.Callee is NameExpressionSyntax threadQuery && NameEquals(threadQuery.IdentifierToken.Text, "RuntimeThreadId"))
        {
            if (arguments.Count != 0)
            {
                Report("SS3100", "RuntimeThreadId expects no arguments.", syntax.Span);
                return new BoundError(syntax.Span);
            }
            return new BoundConcurrencyCall(ConcurrencyOperation.CurrentThreadId, [], TypeSymbol.Int, syntax.Span);
        }

        if (syntax.Callee is NameExpressionSyntax processorQuery && NameEquals(processorQuery.IdentifierToken.Text, "RuntimeProcessorCount"))
        {
            if (arguments.Count != 0)
            {
                Report("SS3100", "RuntimeProcessorCount expects no arguments.", syntax.Span);
                return new BoundError(syntax.Span);
            }
            return new BoundConcurrencyCall(ConcurrencyOperation.ProcessorCount, [], TypeSymbol.Int, syntax.Span);
        }

        // Task.WhenAll: "WhenAll" is compared exactly, while the receiver "Task" goes through
        // NameEquals. A Task that is a local variable or type still matches here because the name
        // test comes first.
        if (syntax.Callee is MemberAccessExpressionSyntax whenAllCall
            && whenAllCall.Target is NameExpressionSyntax taskTarget
            && whenAllCall.Name?.Text == "WhenAll" && NameEquals(taskTarget.IdentifierToken.Text, "Task"))
        {
            if (arguments.Count == 0)
            {
                Report("SS3065", "Task.WhenAll requires at least one task.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            // The first argument sets the required element type. If it is not a Task, elementType
            // stays null and the check below reports the mismatch.
            var elementType = arguments[0].ResolvedType.Kind == SemanticType.Task ? arguments[0].ResolvedType.ElementType! : null;
            // Every argument, including the first, must be a Task with an element type equal to
            // the first one's. Task<int> and Task<long> together are rejected rather than unified.
            if (elementType is null || arguments.Any(argument => argument.ResolvedType.Kind != SemanticType.Task || !argument.ResolvedType.ElementType!.Equals(elementType)))
            {
                Report("SS3065", "Task.WhenAll requires tasks with one identical result type.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            // Unit tasks give Task<Unit>. Valued tasks give a Task of an array, so two Task<int>
            // arguments produce Task<int[]>.
            var taskResult = elementType.Kind == SemanticType.Unit ? TypeSymbol.Unit : TypeSymbol.ArrayOf(elementType);
            return new BoundWhenAll(arguments.AsReadOnly(), TypeSymbol.TaskOf(taskResult), syntax.Span);
        }

        if (syntax.Callee is MemberAccessExpressionSyntax runCall
            && runCall.Target is NameExpressionSyntax runTaskTarget
            && runCall.Name?.Text == "Run" && NameEquals(runTaskTarget.IdentifierToken.Text, "Task"))
        {
            // The argument must be a callable with no parameters. The task's result is the
            // callable's return type, found in ElementType: Func<int> gives Task<int>, and a
            // Unit-returning action gives Task<Unit>.
            if (arguments.Count != 1 || arguments[0].ResolvedType.Kind != SemanticType.Callable || arguments[0].ResolvedType.ElementTypes.Count != 0)
            {
                Report("SS3066", "Task.Run requires one zero-argument Action or Func value.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            return new BoundTaskRun(arguments[0], TypeSymbol.TaskOf(arguments[0].ResolvedType.ElementType!), syntax.Span);
        }

        // Unlike the other queries, a wrong argument count is reported first and the BoundError is
        // returned afterwards through the same conditional.
        if (syntax.Callee is NameExpressionSyntax cancellationConstructor && NameEquals(cancellationConstructor.IdentifierToken.Text, "CancellationTokenSource"))
        {
            if (arguments.Count != 0)
            {
                Report("SS3067", "CancellationTokenSource expects no arguments.", syntax.Span);
            }
            return arguments.Count == 0 ? new BoundCancellationSourceCreation(syntax.Span) : new BoundError(syntax.Span);
        }

        BoundExpression? boundCallReceiver = null;
        if (syntax.Callee is MemberAccessExpressionSyntax cancellationCall
            && cancellationCall.Name.Text is "Cancel" or "ThrowIfCancellationRequested"
            && !(cancellationCall.Target is NameExpressionSyntax cancellationOwner
                && (userTypes.ContainsKey(cancellationOwner.IdentifierToken.Text) || importedModules.ContainsKey(cancellationOwner.IdentifierToken.Text) || NameEquals(cancellationOwner.IdentifierToken.Text, "base"))))
        {
            var target = BindExpression(cancellationCall.Target);
            boundCallReceiver = target;
            var operation = cancellationCall.Name.Text == "Cancel" ? CancellationOperation.Cancel : CancellationOperation.ThrowIfCancellationRequested;
            // Cancel needs a CancellationTokenSource, and ThrowIfCancellationRequested needs a
            // CancellationToken. Calling one on the other's type falls through rather than
            // reporting here.
            var expected = operation == CancellationOperation.Cancel ? SemanticType.CancellationTokenSource : SemanticType.CancellationToken;
            if (target.Type == expected && arguments.Count != 0)
            {
                Report("SS3067", operation == CancellationOperation.Cancel ? "Cancel requires a CancellationTokenSource and no arguments." : "ThrowIfCancellationRequested requires a CancellationToken and no arguments.", syntax.Span);
                return new BoundError(syntax.Span);
            }
            if (target.Type == expected)
            {
                return new BoundCancellationOperation(target, operation, syntax.Span);
            }
        }

        // Handles event.Invoke(...) in two forms: a bare event name inside an instance member of
        // the declaring type, which uses an implicit this, or a member access such as
        // obj.Changed.Invoke(...). If neither yields an event, control falls through.
        if (syntax.Callee is MemberAccessExpressionSyntax eventInvocation && eventInvocation.Name?.Text == "Invoke")
        {
            BoundEventAccess? bound = null;
            if (eventInvocation.Target is NameExpressionSyntax eventName
                && currentFunction?.DeclaringType is UserTypeSymbol eventOwnerForName
                && !currentFunction.IsStatic
                && eventOwnerForName.AllEvents.FirstOrDefault(item => NameEquals(item.Name, eventName.IdentifierToken.Text)) is EventSymbol eventForName
                && scope.TryLookup("this", out var thisBinding))
            {
                lambdaReferences?.Add(thisBinding);
                bound = new BoundEventAccess(new BoundVariable(thisBinding, eventName.Span), eventForName, eventName.Span);
            }
            else if (eventInvocation.Target is MemberAccessExpressionSyntax eventMember)
            {
                // A member access that binds to something other than an event gives null through
                // the as cast. The call then falls to the later cases as an ordinary method named
                // Invoke.
                boundCallReceiver = BindMemberAccess(eventMember);
                bound = boundCallReceiver as BoundEventAccess;
            }
            if (bound is not null)
            {
                // The missing ?. and the outside invoker are both reported without returning, so
                // binding still produces an event invocation node. Only a wrong argument count
                // stops with BoundError.
                if (!eventInvocation.IsConditional) { Report("SS3064", "Invoke a field-like event with the null-safe '?.Invoke(...)' form.", eventInvocation.Span); }
                // ReferenceEquals needs the current function's declaring type to be exactly the
                // event's declaring type, so a derived type or a static helper elsewhere is
                // reported.
                if (!ReferenceEquals(currentFunction?.DeclaringType, bound.Event.DeclaringType)) { Report("SS3064", $"Only '{bound.Event.DeclaringType.Name}' may invoke event '{bound.Event.Name}'.", eventInvocation.Span); }
                if (arguments.Count != bound.Event.Type.ElementTypes.Count) { Report("SS3064", $"Event '{bound.Event.Name}' expects {bound.Event.Type.ElementTypes.Count} argument(s), but received {arguments.Count}.", syntax.Span); return new BoundError(syntax.Span); }
                // Each argument is converted in place, by position, to the event's matching
                // parameter type.
                for (var index = 0; index < arguments.Count; index++) { arguments[index] = BindConversion(arguments[index], bound.Event.Type.ElementTypes[index], arguments[index].Span); }
                return new BoundEventInvocation(bound.Target, bound.Event, arguments.AsReadOnly(), syntax.Span);
            }
        }

        // A callable variable is an ordinary value.  Invocation is available only
        // through its Action<...>/Func<...> contract: functions and lambdas are not
        // users of some intermediate "delegate object" convention.
        if (syntax.Callee is NameExpressionSyntax calledValue
            && scope.TryLookup(calledValue.IdentifierToken.Text, out var callable)
            && callable.ResolvedType.Kind == SemanticType.Callable)
        {
            // A callable local or parameter is checked before named functions, so it shadows a
            // function with the same name. ElementTypes gives the parameter types and ElementType
            // the return type of the delegate call.
            lambdaReferences?.Add(callable);
            // The arity must match exactly. For a callable taking (int, double), f(1) reports
            // SS3063 and f(1, 2) converts 2 to double.
            if (arguments.Count != callable.ResolvedType.ElementTypes.Count)
            {
                Report("SS3063", $"Callable '{callable.Name}' expects {callable.ResolvedType.ElementTypes.Count} argument(s), but received {arguments.Count}.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            for (var index = 0; index < arguments.Count; index++)
            {
                arguments[index] = BindConversion(arguments[index], callable.ResolvedType.ElementTypes[index], arguments[index].Span);
            }

            return new BoundDelegateCall(new BoundVariable(callable, syntax.Callee.Span), arguments.AsReadOnly(), callable.ResolvedType.ElementType!, syntax.Span);
        }

        // Functions in the functions table are resolved with errors reported. A candidate whose
        // return type is still Unknown cannot be called yet: from inside its own body, the
        // recursion message asks for an explicit return type.
        if (syntax.Callee is NameExpressionSyntax calledName && functions.TryGetValue(calledName.IdentifierToken.Text, out var sameModuleCandidates))
        {
            var function = ResolveOverload(calledName.IdentifierToken.Text, sameModuleCandidates, arguments, syntax.Span, reportFailure: true, argumentModes: syntax.ArgumentModes);
            if (function is null) { return new BoundError(syntax.Span); }
            if (function.ReturnType.Kind == SemanticType.Unknown) { Report("SS3018", ReferenceEquals(function, currentFunction) ? $"Recursive function '{function.Name}' requires an explicit return type." : $"Function '{function.Name}' needs a resolved return type before this call.", syntax.Callee.Span); return new BoundError(syntax.Span); }
            return BindFunctionArguments(function, arguments, syntax);
        }

        // Complex-number and standard maths calls come after user functions, so a user function
        // with the same name takes precedence over both.
        if (TryBindComplexCall(syntax, arguments, expectedType, out var complexCall))
        {
            return complexCall;
        }

        if (TryBindStandardMathCall(syntax, arguments, out var standardMathCall))
        {
            return standardMathCall;
        }

        // print, printLine and println all bind to one print node. Only print omits the trailing
        // newline. No argument checks are made here.
        if (syntax.Callee is NameExpressionSyntax buildInCalled)
        {
            if (NameEquals(buildInCalled.IdentifierToken.Text, "print") || NameEquals(buildInCalled.IdentifierToken.Text, "printLine") || NameEquals(buildInCalled.IdentifierToken.Text, "println"))
            {
                return new BoundPrintCall(arguments.AsReadOnly(), newLine: !NameEquals(buildInCalled.IdentifierToken.Text, "print"), syntax.Span);
            }

        }

        // GPU and execution queries match names exactly. gpuExecutionDevice and executionDevice
        // both map to ExecutionDevice, and gpuFallbackReason and executionFallbackReason both map
        // to FallbackReason.
        if (syntax.Callee is NameExpressionSyntax gpuQuery
            && gpuQuery.IdentifierToken.Text switch
            {
                "gpuDeviceCount" => GpuQueryOperation.DeviceCount,
                "gpuDeviceId" => GpuQueryOperation.DeviceId,
                "gpuExecutionDevice" => GpuQueryOperation.ExecutionDevice,
                "gpuFallbackReason" => GpuQueryOperation.FallbackReason,
                "gpuWasAccelerated" => GpuQueryOperation.WasAccelerated,
                "executionDevice" => GpuQueryOperation.ExecutionDevice,
                "executionFallbackReason" => GpuQueryOperation.FallbackReason,
                "executionMode" => GpuQueryOperation.ExecutionMode,
                "executionSelectionReason" => GpuQueryOperation.SelectionReason,
                "executionWorkerCount" => GpuQueryOperation.WorkerCount,
                _ => (GpuQueryOperation?)null,
            } is { } gpuQueryOperation)
        {
            // Only DeviceId takes an argument, which must be exactly int by its Type with no
            // conversion. All other queries take none.
            var argumentCount = gpuQueryOperation == GpuQueryOperation.DeviceId ? 1 : 0;
            if (arguments.Count != argumentCount || (argumentCount == 1 && arguments[0].Type != SemanticType.Int))
            {
                Report("SS3051", $"'{gpuQuery.IdentifierToken.Text}' expects {(argumentCount == 0 ? "no arguments" : "one int device index")}.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            // DeviceCount and WorkerCount return int and WasAccelerated returns bool. DeviceId,
            // ExecutionDevice, FallbackReason, ExecutionMode and SelectionReason all fall to
            // string.
            var gpuQueryType = gpuQueryOperation switch
            {
                GpuQueryOperation.DeviceCount => TypeSymbol.Int,
                GpuQueryOperation.WorkerCount => TypeSymbol.Int,
                GpuQueryOperation.WasAccelerated => TypeSymbol.Bool,
                _ => TypeSymbol.String
            };
            return new BoundGpuQuery(gpuQueryOperation, arguments.AsReadOnly(), gpuQueryType, syntax.Span);
        }

        // The argument layouts are vectorSum(double[]), vectorDot(double[], double[]),
        // denseMatrixVector(double[], int, int, double[]) and denseMatrixMultiply(double[], int,
        // int, double[], int).
        if (syntax.Callee is NameExpressionSyntax heterogeneousCall
            && heterogeneousCall.IdentifierToken.Text switch
            {
                "vectorSum" => HeterogeneousOperation.VectorSum,
                "vectorDot" => HeterogeneousOperation.VectorDot,
                "denseMatrixVector" => HeterogeneousOperation.DenseMatrixVector,
                "denseMatrixMultiply" => HeterogeneousOperation.DenseMatrixMultiply,
                _ => (HeterogeneousOperation?)null
            } is { } heterogeneousOperation)
        {
            var expectedArgumentCount = heterogeneousOperation switch
            {
                HeterogeneousOperation.VectorSum => 1,
                HeterogeneousOperation.VectorDot => 2,
                HeterogeneousOperation.DenseMatrixVector => 4,
                _ => 5
            };
            // Types are checked only after the count matches, so indexing up to
            // expectedArgumentCount - 1 stays in range.
            var argumentsAreValid = arguments.Count == expectedArgumentCount;
            if (argumentsAreValid)
            {
                // Types must be exactly equal, so an int[] or a view in place of double[] makes
                // the call invalid instead of being converted.
                argumentsAreValid &= arguments[0].ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double));
                if (heterogeneousOperation is HeterogeneousOperation.VectorDot or HeterogeneousOperation.DenseMatrixMultiply)
                {
                    argumentsAreValid &= arguments[heterogeneousOperation == HeterogeneousOperation.VectorDot ? 1 : 3].ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double));
                }
                if (heterogeneousOperation == HeterogeneousOperation.DenseMatrixVector)
                {
                    argumentsAreValid &= arguments[3].ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double));
                }
                // For vectorSum and vectorDot the start equals the count, so the int loop runs
                // zero times.
                var intArgumentStart = heterogeneousOperation switch
                {
                    HeterogeneousOperation.DenseMatrixVector => 1,
                    HeterogeneousOperation.DenseMatrixMultiply => 1,
                    _ => expectedArgumentCount
                };
                // Trace for denseMatrixMultiply: the loop covers indices 1 to 4 and skips 3, the
                // second double[], so indices 1, 2 and 4 must be int. For denseMatrixVector it
                // covers 1 to 3 and skips 3, leaving 1 and 2.
                for (var argumentIndex = intArgumentStart; argumentIndex < expectedArgumentCount; argumentIndex++)
                {
                    if (heterogeneousOperation == HeterogeneousOperation.DenseMatrixMultiply && argumentIndex == 3) { continue; }
                    if (heterogeneousOperation == HeterogeneousOperation.DenseMatrixVector && argumentIndex == 3) { continue; }
                    argumentsAreValid &= arguments[argumentIndex].ResolvedType.Equals(TypeSymbol.Int);
                }
            }

            if (!argumentsAreValid)
            {
                Report("SS3052", $"'{heterogeneousCall.IdentifierToken.Text}' received an invalid argument count or type.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            // Sum and dot give a scalar double. Both matrix operations give a double[].
            var heterogeneousType = heterogeneousOperation is HeterogeneousOperation.VectorSum or HeterogeneousOperation.VectorDot
                ? TypeSymbol.Double
                : TypeSymbol.ArrayOf(TypeSymbol.Double);
            return new BoundHeterogeneousCall(heterogeneousOperation, arguments.AsReadOnly(), heterogeneousType, syntax.Span);
        }
        // contains with two arguments whose first is a string, array or view goes to the
        // collection binder before the wider FindFunctions lookup below.
        if (syntax.Callee is NameExpressionSyntax containsCall && NameEquals(containsCall.IdentifierToken.Text, "contains") && arguments.Count == 2 && arguments[0].ResolvedType.Kind is SemanticType.String or SemanticType.Array or SemanticType.View)
        {
            return BindCollectionCall(containsCall.IdentifierToken, arguments, syntax.Span);
        }

        if (syntax.Callee is NameExpressionSyntax directCallee)
        {
            // FindFunctions may return null or an empty list. Both skip this case and fall through
            // to type construction.
            var reachable = FindFunctions(directCallee.IdentifierToken.Text);
            if (reachable is not null && reachable.Count > 0)
            {
                var function = ResolveOverload(directCallee.IdentifierToken.Text, reachable, arguments, syntax.Span, reportFailure: true, argumentModes: syntax.ArgumentModes);
                if (function is null) { return new BoundError(syntax.Span); }
                if (function.ReturnType.Kind == SemanticType.Unknown) { var message = ReferenceEquals(function, currentFunction) ? $"Recursive function '{function.Name}' requires an explicit return type." : $"Function '{function.Name}' needs a resolved return type before this call."; Report("SS3018", message, syntax.Callee.Span); return new BoundError(syntax.Span); }
                return BindFunctionArguments(function, arguments, syntax);
            }
        }

        // Calling a user type's name constructs it. Enumerations are never constructed through a
        // call, and abstract classes are refused; structures, like classes, may declare
        // constructors and are built through them.
        if (syntax.Callee is NameExpressionSyntax typeCall && userTypes.TryGetValue(typeCall.IdentifierToken.Text, out var constructedType))
        {
            if (constructedType.Kind is UserTypeKind.Enumeration) { Report("SS3044", $"Type '{constructedType.Name}' cannot be constructed.", syntax.Callee.Span); return new BoundError(syntax.Span); }
            if (constructedType.IsAbstract) { Report("SS3061", $"Abstract class '{constructedType.Name}' cannot be constructed.", syntax.Callee.Span); return new BoundError(syntax.Span); }

            // Candidates are the type's declared constructors plus free functions named Type_new
            // that are not constructors. For a type Point, the functions Point_new(...) count as
            // factories.
            var constructors = constructedType.Methods.Where(item => item.IsConstructor).Concat(functions.TryGetValue(constructedType.Name + "_new", out var constructorOverloads) ? constructorOverloads.Where(item => !item.IsConstructor) : Array.Empty<FunctionSymbol>()).ToArray();
            if (constructors.Length > 0)
            {
                var declaredConstructors = constructors.Where(item => item.IsConstructor).ToArray();
                if (declaredConstructors.Length > 0)
                {
                    // The expected type is used when it names this same user type, which keeps its
                    // type arguments. Otherwise the type is instantiated over its own type
                    // parameters, ready for inference.
                    var constructionType = expectedType?.UserType == constructedType ? expectedType : TypeSymbol.User(constructedType, constructedType.TypeParameters.Keys.Select(TypeSymbol.TypeParameter).ToArray());
                    // Declared constructors take the new instance as a leading parameter, so a
                    // null literal of the construction type fills that slot and a null mode goes
                    // with it. reportErrors is false, so a failed match falls back silently.
                    List<BoundExpression> prefixedArguments = [new BoundLiteral(null, constructionType, syntax.Span), .. arguments];
                    List<SyntaxToken?> constructorModes = [null, .. syntax.ArgumentModes];
                    var prefixedConstructor = ResolveOverload(constructedType.Name, declaredConstructors, prefixedArguments, syntax.Span, reportFailure: false, constructorModes);
                    if (prefixedConstructor is not null)
                    {
                        // The call syntax is rebuilt with the prefixed mode list so that the modes
                        // line up one-for-one with prefixedArguments inside BindFunctionArguments.
                        var prefixedSyntax = new CallExpressionSyntax(syntax.Callee, syntax.OpenParenthesisToken, syntax.Arguments, constructorModes, syntax.CommaTokens, syntax.CloseParenthesisToken);
                        var prefixedCall = (BoundFunctionCall)BindFunctionArguments(prefixedConstructor, prefixedArguments, prefixedSyntax);
                        // Type arguments are inferred from each parameter and bound-argument pair,
                        // including the placeholder. Any type parameter left unresolved becomes
                        // Error, and Skip(1) removes the placeholder from the stored arguments.
                        var constructionInferred = new Dictionary<string, TypeSymbol>(options.IdentifierComparer);
                        for (var index = 0; index < prefixedConstructor.Parameters.Count; index++)
                        {
                            InferTypeArguments(prefixedConstructor.Parameters[index].ResolvedType, prefixedCall.Arguments[index].ResolvedType, constructionInferred, syntax.Span);
                        }
                        var constructionTypeArguments = constructedType.TypeParameters.Keys.Select(name => constructionInferred.GetValueOrDefault(name, TypeSymbol.Error)).ToArray();
                        return new BoundObjectCreation(constructedType, constructionTypeArguments, prefixedCall.Arguments.Skip(1).ToArray(), syntax.Span, prefixedConstructor);
                    }
                }

                // The Type_new factories are resolved silently too, so a type whose constructors
                // and factories all fail to match falls through to the field-based rules below.
                var methodResolved = ResolveOverload(constructedType.Name, constructors.Where(item => !item.IsConstructor).ToArray(), arguments, syntax.Span, reportFailure: false, syntax.ArgumentModes);
                if (methodResolved is not null)
                {
                    return BindFunctionArguments(methodResolved, arguments, syntax);
                }
            }

            // Without a primary constructor, only a zero-argument call is valid. For example, a
            // class with only constructor(int) called with a string reaches here and reports that
            // no constructor accepts 1 argument.
            if (!constructedType.HasPrimaryConstructor)
            {
                if (arguments.Count != 0) { Report("SS3044", $"Type '{constructedType.Name}' has no constructor accepting {arguments.Count} argument(s).", syntax.Span); return new BoundError(syntax.Span); }
                // A zero-argument construction is refused while any instance field of string or
                // reference user type has no initializer, because nothing else would set it.
                var missing = constructedType.InstanceFields.FirstOrDefault(item => (item.Type.Kind == SemanticType.String || item.Type.UserType?.IsReferenceType == true) && item.Initializer is null);
                if (missing is not null) { Report("SS3057", $"Field '{constructedType.Name}.{missing.Name}' must be initialized before '{constructedType.Name}' can be constructed.", syntax.Span); return new BoundError(syntax.Span); }
                return new BoundObjectCreation(constructedType, [], [], syntax.Span);
            }

            // With a primary constructor, arguments map by position onto the instance fields. For
            // a count mismatch, one user-typed argument may still match a conversion function
            // Type_from_Source, such as Meters_from_Feet for Meters(feet).
            if (arguments.Count != constructedType.InstanceFields.Count)
            {
                if (arguments.Count == 1 && arguments[0].ResolvedType.UserType is { } sourceType
                    && TryGetSingleFunction($"{constructedType.Name}_from_{sourceType.Name}", out var conversion))
                {
                    return BindConventionCall(conversion, arguments, syntax.Span);
                }

                Report("SS3044", $"Constructor '{constructedType.Name}' expects {constructedType.InstanceFields.Count} argument(s), but received {arguments.Count}.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            // Type arguments are inferred field by field and checked against their constraints.
            // Each argument is then converted to its field type with the inferred types put in:
            // Box<T>(value: T) called with 3 gives T = int.
            var inferred = new Dictionary<string, TypeSymbol>(options.IdentifierComparer);
            for (var index = 0; index < arguments.Count; index++)
            {
                InferTypeArguments(constructedType.InstanceFields[index].Type, arguments[index].ResolvedType, inferred, arguments[index].Span);
            }
            ValidateGenericConstraints(constructedType.TypeParameters, inferred, syntax.Span);

            var typeArguments = constructedType.TypeParameters.Keys.Select(name => inferred.GetValueOrDefault(name, TypeSymbol.Error)).ToArray();
            for (var index = 0; index < arguments.Count; index++)
            {
                arguments[index] = BindConversion(arguments[index], SubstituteType(constructedType.InstanceFields[index].Type, inferred), arguments[index].Span);
            }
            return new BoundObjectCreation(constructedType, typeArguments, arguments.AsReadOnly(), syntax.Span);
        }
        // A base.Method(...) call needs an instance member of a class with a base type and a this
        // binding in scope.
        if (syntax.Callee is MemberAccessExpressionSyntax baseMember
            && baseMember.Target is NameExpressionSyntax receiver
            && NameEquals(receiver.IdentifierToken.Text, "base"))
        {
            var baseType = currentFunction?.DeclaringType?.BaseType;
            if (baseType is null || currentFunction!.IsStatic || !scope.TryLookup("this", out var thisBinding))
            {
                Report("SS3087", "A base-qualified call is valid only in an instance member of a class with a base class.", baseMember.Span);
                return new BoundError(syntax.Span);
            }

            // Candidates are the base type's non-constructor instance methods whose source name
            // matches. AllMethods can list a method more than once, hence Distinct.
            var baseCandidates = baseType.AllMethods.Distinct().Where(candidate => !candidate.IsConstructor && !candidate.IsStatic && NameEquals(MethodSourceName(candidate), baseMember.Name.Text)).ToArray();
            if (baseCandidates.Length == 0) { Report("SS3046", $"Base type '{baseType.Name}' has no method named '{baseMember.Name.Text}'.", baseMember.Name.Span); return new BoundError(syntax.Span); }
            // this is passed explicitly as the first argument with a null mode, the same way
            // constructors take their placeholder.
            List<BoundExpression> baseArguments = [new BoundVariable(thisBinding, receiver.Span), .. arguments];
            IReadOnlyList<SyntaxToken?> baseModes = [null, .. syntax.ArgumentModes];
            var baseFunction = ResolveOverload(baseMember.Name.Text, baseCandidates, baseArguments, syntax.Span, true, baseModes);
            if (baseFunction is null) { return new BoundError(syntax.Span); }
            if (!CanAccess(baseFunction)) { Report("SS3043", $"Base method '{baseType.Name}.{baseMember.Name.Text}' is inaccessible.", baseMember.Name.Span); return new BoundError(syntax.Span); }
            var baseSyntax = new CallExpressionSyntax(syntax.Callee, syntax.OpenParenthesisToken, syntax.Arguments, baseModes, syntax.CommaTokens, syntax.CloseParenthesisToken);
            var baseBound = BindFunctionArguments(baseFunction, baseArguments, baseSyntax);
            // The resolved call is rebuilt with boundBaseCall set so later stages can tell it
            // apart from an ordinary call to the same method.
            return baseBound is BoundFunctionCall boundBase ? new BoundFunctionCall(boundBase.Function, boundBase.Arguments, boundBase.Span, boundBase.ResolvedType, boundBaseCall: true) : baseBound;
        }
        if (syntax.Callee is MemberAccessExpressionSyntax staticExtensionMember
            && staticExtensionMember.Target is NameExpressionSyntax extensionTypeName)
        {
            // A real static method of that name on a user type always takes precedence. The
            // realStaticMember flag inside the filter removes every extension candidate when such
            // a method exists.
            var realStaticMember = userTypes.TryGetValue(extensionTypeName.IdentifierToken.Text, out var realStaticOwner) && realStaticOwner.Methods.Any(candidate => candidate.IsStatic && NameEquals(MethodSourceName(candidate), staticExtensionMember.Name.Text));
            // Static extensions come from local declarations and from imported module exports. The
            // receiver is matched by comparing its type's ToString text with the written type
            // name.
            var staticExtensions = functionDeclarations.Values.Concat(importedModules.Values.SelectMany(module => module.ExportedFunctions))
                .Distinct()
                .Where(function => function.IsExtension && function.ExtensionMemberKind == ExtensionMemberKind.StaticMethod
                    && NameEquals(function.ExtensionMemberName ?? string.Empty, staticExtensionMember.Name.Text)
                    && NameEquals(function.ExtensionReceiverType?.ToString() ?? string.Empty, extensionTypeName.IdentifierToken.Text)
                    && !realStaticMember)
                .ToArray();
            if (staticExtensions.Length > 0)
            {
                var staticExtension = ResolveOverload(staticExtensionMember.Name.Text, staticExtensions, arguments, syntax.Span, true, syntax.ArgumentModes);
                return staticExtension is null ? new BoundError(syntax.Span) : BindFunctionArguments(staticExtension, arguments, syntax);
            }
        }
        if (syntax.Callee is MemberAccessExpressionSyntax staticMember
            && staticMember.Target is NameExpressionSyntax staticTypeName
            && userTypes.TryGetValue(staticTypeName.IdentifierToken.Text, out var staticType))
        {
            // Static methods are stored under the name Type_Member, so Vec.zero looks for static
            // candidates named Vec_zero among the type's methods and the reachable functions.
            var staticCandidates = staticType.Methods.Concat(FindFunctions($"{staticType.Name}_{staticMember.Name.Text}") ?? Array.Empty<FunctionSymbol>())
                .Where(candidate => candidate.IsStatic && NameEquals(candidate.Name, $"{staticType.Name}_{staticMember.Name.Text}"))
                .Distinct()
                .ToArray();
            if (staticCandidates.Length == 0) { Report("SS3046", $"Type '{staticType.Name}' has no static method named '{staticMember.Name.Text}'.", staticMember.Name.Span); return new BoundError(syntax.Span); }
            var staticFunction = ResolveOverload(staticMember.Name.Text, staticCandidates, arguments, syntax.Span, true, syntax.ArgumentModes);
            if (staticFunction is null) { return new BoundError(syntax.Span); }
            if (!CanAccess(staticFunction)) { Report("SS3043", $"Method '{staticType.Name}.{staticMember.Name.Text}' is inaccessible.", staticMember.Name.Span); return new BoundError(syntax.Span); }
            return BindFunctionArguments(staticFunction, arguments, syntax);
        }
        if (syntax.Callee is MemberAccessExpressionSyntax instanceMember && !(instanceMember.Target is NameExpressionSyntax alias && importedModules.ContainsKey(alias.IdentifierToken.Text)))
        {
            var receiverExpression = boundCallReceiver ?? BindExpression(instanceMember.Target);
            var optionalReceiverType = receiverExpression.ResolvedType.UserType;
            // A property of that name is preferred over a non-static field. If its type is
            // callable, the member is invoked as a delegate, with an arity check and per-argument
            // conversion.
            var propertyType = optionalReceiverType?.AllProperties.FirstOrDefault(item => NameEquals(item.Name, instanceMember.Name.Text))?.Type
                ?? optionalReceiverType?.AllFields.FirstOrDefault(item => !item.IsStatic && NameEquals(item.Name, instanceMember.Name.Text))?.Type;
            if (propertyType?.Kind == SemanticType.Callable)
            {
                if (arguments.Count != propertyType.ElementTypes.Count) { Report("SS3063", $"Callable member '{instanceMember.Name.Text}' expects {propertyType.ElementTypes.Count} argument(s), but received {arguments.Count}.", syntax.Span); return new BoundError(syntax.Span); }
                var callableTarget = BindMemberAccess(instanceMember);
                for (var index = 0; index < arguments.Count; index++) { arguments[index] = BindConversion(arguments[index], propertyType.ElementTypes[index], syntax.Arguments[index].Span); }
                return new BoundDelegateCall(callableTarget, arguments.AsReadOnly(), propertyType.ElementType!, syntax.Span);
            }
            // Collection APIs take the receiver as their first argument, so it is inserted at
            // index 0 before the collection binder runs.
            if (StandardLibrary.CollectionMembers(receiverExpression.ResolvedType).Any(api => NameEquals(api.Name, instanceMember.Name.Text)))
            {
                arguments.Insert(0, receiverExpression);
                return BindCollectionCall(instanceMember.Name, arguments, syntax.Span);
            }

            if (receiverExpression.ResolvedType.UserType is { Kind: UserTypeKind.Interface } interfaceType)
            {
                // Only the first interface member with that name is considered. A call with
                // another arity reports SS3018 instead of trying a different member, and no match
                // at all falls through to extensions.
                var interfaceMethod = AllInterfaceMembers(receiverExpression.ResolvedType).FirstOrDefault(candidate => NameEquals(candidate.Name, instanceMember.Name.Text));
                if (interfaceMethod is not null && interfaceMethod.ParameterTypes.Count != arguments.Count)
                {
                    Report("SS3018", $"Interface member '{interfaceType.Name}.{interfaceMethod.Name}' expects {interfaceMethod.ParameterTypes.Count} argument(s), but received {arguments.Count}.", syntax.Span);
                    return new BoundError(syntax.Span);
                }

                if (interfaceMethod is not null)
                {
                    for (var index = 0; index < arguments.Count; index++) { arguments[index] = BindConversion(arguments[index], interfaceMethod.ParameterTypes[index], arguments[index].Span); }
                    return new BoundInterfaceCall(receiverExpression, interfaceMethod, arguments.AsReadOnly(), interfaceMethod.ReturnType, syntax.Span);
                }
            }

            // Extension functions come from the bare member name. Receiver methods match by source
            // name, and receiver extensions match the free-function name Type_Member with no
            // declaring type.
            var reachable = FindFunctions(instanceMember.Name.Text)?.Where(candidate => candidate.IsExtension && !candidate.IsConstructor).ToArray() ?? Array.Empty<FunctionSymbol>();
            var receiverMethods = Array.Empty<FunctionSymbol>();
            var receiverExtensions = Array.Empty<FunctionSymbol>();
            var receiverType = receiverExpression.ResolvedType.UserType;
            if (receiverType is not null)
            {
                receiverMethods = receiverType.AllMethods.Distinct().Where(candidate => !candidate.IsConstructor && candidate.DeclaringType is not null && NameEquals(MethodSourceName(candidate), instanceMember.Name.Text)).ToArray();
                receiverExtensions = (FindFunctions($"{receiverType.Name}_{instanceMember.Name.Text}") ?? Array.Empty<FunctionSymbol>()).Distinct()
                    .Where(candidate => !candidate.IsConstructor && candidate.DeclaringType is null && NameEquals(candidate.Name, $"{receiverType.Name}_{instanceMember.Name.Text}")).ToArray();
            }
            var memberOverloads = receiverExtensions.Concat(reachable).Distinct().ToArray();
            if (receiverMethods.Length != 0 || memberOverloads.Length != 0)
            {
                // The receiver becomes argument 0 for both methods and extensions, because their
                // parameter lists start with the instance.
                arguments.Insert(0, receiverExpression);

                // Methods are resolved silently first. Extensions are tried with errors reported
                // only when that attempt failed without adding any diagnostic, so a diagnostic
                // already raised is not followed by a second one.
                var previousDiagnosticCount = diagnostics.Count;
                var receiverMethod = receiverMethods.Length == 0
                    ? null
                    : ResolveOverload(instanceMember.Name.Text, receiverMethods, arguments, syntax.Span, reportFailure: false);
                if (receiverMethod is null && diagnostics.Count == previousDiagnosticCount)
                {
                    receiverMethod = ResolveOverload(instanceMember.Name.Text, memberOverloads, arguments, syntax.Span);
                }
                if (receiverMethod is null)
                {
                    return new BoundError(syntax.Span);
                }
                // Even a resolved method is refused when it is static or not accessible from the
                // current context.
                if (receiverMethod.IsStatic || !CanAccess(receiverMethod)) { Report("SS3043", $"Method '{receiverExpression.ResolvedType}.{instanceMember.Name.Text}' is inaccessible through this instance.", instanceMember.Name.Span); return new BoundError(syntax.Span); }
                return BindConventionCall(receiverMethod, arguments, syntax.Span);
            }

            Report("SS3046", $"Type '{receiverExpression.ResolvedType}' has no method named '{instanceMember.Name.Text}'.", instanceMember.Name.Span);
            return new BoundError(syntax.Span);
        }
        if (syntax.Callee is MemberAccessExpressionSyntax calleeMember
            && calleeMember.Target is NameExpressionSyntax targetNameForCall
            && importedModules.TryGetValue(targetNameForCall.IdentifierToken.Text, out var moduleExports))
        {
            // Alias.f(...) resolves among the module's exported overloads of f, with errors
            // reported.
            if (moduleExports.TryGetFunctions(calleeMember.Name.Text, out var functionOverloads))
            {
                var function = ResolveOverload(calleeMember.Name.Text, functionOverloads, arguments, syntax.Span, reportFailure: true, argumentModes: syntax.ArgumentModes);
                if (function is null) { return new BoundError(syntax.Span); }
                return BindFunctionArguments(function, arguments, syntax);
            }

            // The message tells a member that exists but is not an exported function apart from a
            // name the module does not have.
            var reason = moduleExports.ContainsMember(calleeMember.Name.Text)
                ? $"Module member '{targetNameForCall.IdentifierToken.Text}.{calleeMember.Name.Text}' is not an exported function."
                : $"Module '{targetNameForCall.IdentifierToken.Text}' has no function named '{calleeMember.Name.Text}'.";
            Report("SS3025", reason, calleeMember.Name.Span);
            return new BoundError(syntax.Span);
        }

        // A bare name that nothing above claimed goes to the IO binder, then the data binder, and
        // finally the collection binder, which receives every remaining bare-name call.
        if (syntax.Callee is NameExpressionSyntax collectionCalleeName)
        {
            if (BindIoCall(collectionCalleeName.IdentifierToken, arguments, syntax.Span) is { } ioCall)
            {
                return ioCall;
            }
            if (BindDataCall(collectionCalleeName.IdentifierToken, arguments, syntax.Span) is { } dataCall)
            {
                return dataCall;
            }
            return BindCollectionCall(collectionCalleeName.IdentifierToken, arguments, syntax.Span);
        }
        Report("SS3009", "The call target is not a known function.", syntax.Callee.Span);
        return new BoundError(syntax.Span);
    }
}
