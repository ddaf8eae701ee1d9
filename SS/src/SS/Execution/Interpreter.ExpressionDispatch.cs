/*
 * Evaluates checked expression nodes into runtime values by dispatching on the node type and
 * recursing into child expressions. Optional and result values are unwrapped through placeholder
 * receivers: a present value is pushed onto a per-placeholder stack in conditionalValues, the
 * dependent expression reads it, and the stack entry is popped afterwards. Object creation, field
 * reads and property reads locate stored values by a field's position in the declaring type's
 * AllInstanceFields. Node shapes the checker should have ruled out raise
 * InvalidOperationException, while language-level failures go through Failure with an SS code and
 * a source span.
 */
using System.Collections;
using System.Globalization;
using System.Numerics;
using SS.Compiler;

namespace SS.Execution;

/// <summary>Tree-walk interpreter over validated semantic bodies.</summary>
public sealed partial class Interpreter {
    /// <summary>
    /// Maps each node kind to its runtime value. A variable read is passed through CopyValue using
    /// the variable's resolved type. A conversion assumes its operand is non-null. A conditional
    /// casts its condition to bool and evaluates only the chosen branch. A throw expression
    /// evaluates its code before its message. BoundError nodes and unknown node kinds are never
    /// executed.
    /// </summary>
    private object? Evaluate(BoundExpression expression) => expression switch {
        BoundLiteral literal => literal.Value,
        BoundTupleExpression tuple => new RuntimeTuple(tuple.Elements.Select(Evaluate).ToArray()),
        BoundTypeOf typeOf => typeOf.TargetType,
        BoundTypeInfoMember member => EvaluateTypeInfoMember(member),
        BoundInterpolatedString interpolation => EvaluateInterpolatedString(interpolation),
        BoundQuantityLiteral quantity => quantity.CoherentValue,
        BoundVariable variable => CopyValue(ReadVariable(variable), variable.Variable.ResolvedType),
        BoundAssignmentExpression assignment => EvaluateAssignmentExpression(assignment),
        BoundConversion conversion => ConvertValue(Evaluate(conversion.Expression)!, conversion.Type, conversion.Span, conversion.IsChecked),
        BoundUnary unary => EvaluateUnary(unary),
        BoundIncrement increment => EvaluateIncrement(increment),
        BoundBinary binary => EvaluateBinary(binary),
        BoundTypeTest typeTest => RuntimeMatchesDeclaration(Evaluate(typeTest.Expression), typeTest.TargetType),
        BoundSafeCast safeCast => EvaluateSafeCast(safeCast),
        BoundNullAssertion assertion => EvaluateNullAssertion(assertion),
        BoundConditionalExpression conditional => (bool)Evaluate(conditional.Condition)!
            ? Evaluate(conditional.WhenTrue)
            : Evaluate(conditional.WhenFalse),
        BoundUserConditionalOperator userConditional => EvaluateUserConditionalOperator(userConditional),
        BoundSwitchExpression switchExpression => EvaluateSwitchExpression(switchExpression),
        BoundThrowExpression throwExpression => throw Failure(
            (string?)Evaluate(throwExpression.Code), (string?)Evaluate(throwExpression.Message), throwExpression.Span),
        BoundRange range => EvaluateRange(range),
        BoundSlice slice => EvaluateSlice(slice),
        BoundPrintCall print => EvaluatePrint(print),
        BoundMathCall math => EvaluateMath(math),
        BoundArray array => new RuntimeArray(array.Elements.Select(Evaluate).ToList()),
        BoundArrayCreation creation => EvaluateArrayCreation(creation),
        BoundObjectCreation creation => EvaluateObjectCreation(creation),
        BoundOptionalSome some => new RuntimeOptional(true, Evaluate(some.Value)),
        BoundOptionalNone => new RuntimeOptional(false, null),
        BoundResultOk result => new RuntimeResult(true, Evaluate(result.Value), null),
        BoundResultError result => new RuntimeResult(false, null, Evaluate(result.Error)),
        BoundConditionalReceiver receiver => EvaluateConditionalReceiver(receiver),
        BoundConditionalAccess access => EvaluateConditionalAccess(access),
        BoundCoalesce coalesce => EvaluateCoalesce(coalesce),
        BoundMethodGroup group => new RuntimeDelegate(group.Function),
        BoundLambda lambda => CreateClosure(lambda),
        BoundQuery query => EvaluateQuery(query),
        BoundAwait await => EvaluateAwait(await),
        BoundWhenAll whenAll => EvaluateWhenAll(whenAll),
        BoundTaskRun task => EvaluateTaskRun(task),
        BoundConcurrencyCall concurrency => EvaluateConcurrency(concurrency),
        BoundCancellationSourceCreation => new CancellationTokenSource(),
        BoundCancellationTokenAccess token => ((CancellationTokenSource)Evaluate(token.Source)!).Token,
        BoundCancellationOperation cancellation => EvaluateCancellation(cancellation),
        BoundDelegateCall call => EvaluateDelegateCall(call),
        BoundEventInvocation invocation => EvaluateEventInvocation(invocation),
        BoundFieldAccess field => EvaluateField(field),
        BoundPropertyAccess property => EvaluateProperty(property),
        BoundStaticFieldAccess field => staticFields.TryGetValue(field.Field, out object? value) ? value : DefaultValue(field.Field.Type),
        BoundEnumValue value => new RuntimeEnum(value.Declaration, value.Name, value.Value),
        BoundIndex index => EvaluateIndex(index),
        BoundCollectionCall call => EvaluateCollectionCall(call),
        BoundIoCall io => EvaluateIoCall(io),
        BoundDataCall data => EvaluateDataCall(data),
        BoundQuantityCall quantity => EvaluateQuantityCall(quantity),
        BoundFunctionCall call => EvaluateFunctionCall(call),
        BoundInterfaceCall call => EvaluateInterfaceCall(call),
        BoundJacobianCall call => EvaluateJacobian(call),
        BoundNonlinearSolveCall call => EvaluateNonlinearSolve(call),
        BoundGpuQuery query => EvaluateGpuQuery(query),
        BoundHeterogeneousCall call => EvaluateHeterogeneous(call),
        BoundError => throw new InvalidOperationException("Invalid semantic IR cannot be executed."),
        _ => throw new InvalidOperationException($"Unsupported semantic expression '{expression.GetType().Name}'."),
    };

    /// <summary>
    /// A null copy means the value was unit, which a checked assignment should not produce. The
    /// write is recorded before the value is stored. The same copy is returned, so an enclosing
    /// expression sees exactly what the variable now holds.
    /// </summary>
    private object? EvaluateAssignmentExpression(BoundAssignmentExpression assignment) {
        object? copy = CopyValue(Evaluate(assignment.Value), assignment.Variable.ResolvedType)
            ?? throw new InvalidOperationException("Validated assignment expression returned unit.");
        RecordVariableAccess(assignment.Variable, true, assignment.Span, assignment.SourceName);
        SetVariable(assignment.Variable, copy);
        return copy;
    }

    /// <summary>
    /// The target evaluates to a TypeSymbol whose text is used directly. "Name" returns that bare
    /// text, and any other member name returns it with an "SS." prefix. For example, text "Vector"
    /// gives "Vector" for Name and "SS.Vector" otherwise.
    /// </summary>
    private object? EvaluateTypeInfoMember(BoundTypeInfoMember member) {
        string name = ((TypeSymbol)Evaluate(member.Target)!).ToString();
        return member.MemberName == "Name" ? name : $"SS.{name}";
    }

    /// <summary>
    /// Explicit elements take priority, and when any are present the length is not evaluated at
    /// all. A sized array is built only when there are no elements and a length exists.
    /// </summary>
    private RuntimeArray EvaluateArrayCreation(BoundArrayCreation creation) {
        if (creation.Elements.Count != 0 || creation.Length == null) {
            return new RuntimeArray(creation.Elements.Select(Evaluate).ToList());
        }

        // The length goes through Convert.ToInt32 with the invariant culture. A length of 3 with a
        // double element type gives [0d, 0d, 0d]. A negative length becomes language error SS4009,
        // and a length of zero gives an empty array.
        int size = Convert.ToInt32(Evaluate(creation.Length), CultureInfo.InvariantCulture);
        if (size < 0) {
            throw Failure("SS4009", "Array length cannot be negative.", creation.Span);
        }
        return new RuntimeArray(Enumerable.Range(0, size).Select(_ => DefaultValue(creation.ElementType)).ToList());
    }

    /// <summary>
    /// TextSegments holds one more entry than Expressions: segment 0 starts the output, and segment
    /// i + 1 follows expression i. Formats and Alignments are indexed in parallel with Expressions.
    /// </summary>
    private string EvaluateInterpolatedString(BoundInterpolatedString interpolation) {
        System.Text.StringBuilder output = new(interpolation.TextSegments[0]);
        for (int i = 0; i < interpolation.Expressions.Count; i++) {
            BoundExpression expression = interpolation.Expressions[i];
            object? value = Evaluate(expression);
            // A format string applies only when the value is IFormattable, and it always uses the
            // invariant culture. Otherwise, including when the value is null, FormatValue renders
            // the value according to the expression's resolved type.
            string text = interpolation.Formats[i] is string format && value is IFormattable formattable
                ? formattable.ToString(format, CultureInfo.InvariantCulture) ?? string.Empty
                : FormatValue(value, expression.ResolvedType);
            // A negative alignment pads on the right and a positive one pads on the left. For
            // example, -5 turns "ab" into "ab   " and 5 turns it into "   ab". Padding never
            // shortens text that is already wider.
            if (interpolation.Alignments[i] is int alignment) {
                text = alignment < 0 ? text.PadRight(Math.Abs(alignment)) : text.PadLeft(alignment);
            }
            output.Append(text).Append(interpolation.TextSegments[i + 1]);
        }
        return output.ToString();
    }

    /// <summary>
    /// Returns the innermost value bound for this placeholder. The stack lets nested or recursive
    /// accesses that share a placeholder see their own value and then restore the outer one.
    /// </summary>
    private object? EvaluateConditionalReceiver(BoundConditionalReceiver receiver) {
        if (!conditionalValues.TryGetValue(receiver, out Stack<object?>? values) || values.Count == 0) {
            throw new InvalidOperationException("A conditional receiver escaped its access scope.");
        }

        return values.Peek();
    }

    /// <summary>
    /// An absent receiver skips the dependent statement entirely and reports no control-flow
    /// signal.
    /// </summary>
    private ExecutionSignal ExecuteConditionalAssignment(BoundConditionalAssignment assignment) {
        RuntimeOptional receiver = Evaluate(assignment.Receiver) as RuntimeOptional
            ?? throw new InvalidOperationException("Validated conditional assignment receiver is not optional.");
        if (!receiver.HasValue) {
            return ExecutionSignal.None;
        }

        if (!conditionalValues.TryGetValue(assignment.Placeholder, out Stack<object?>? values)) {
            conditionalValues.Add(assignment.Placeholder, values = []);
        }
        // The pop in finally runs even when the statement throws or returns a signal. An emptied
        // stack is removed, so a later receiver read fails instead of seeing a stale value.
        values.Push(receiver.Value);
        try {
            return ExecuteStatement(assignment.WhenPresent);
        } finally {
            values.Pop();
            if (values.Count == 0) {
                conditionalValues.Remove(assignment.Placeholder);
            }
        }
    }

    /// <summary>
    /// Result-typed receivers take a separate path. An absent optional is returned unchanged, so
    /// absence propagates through a chain without evaluating the rest.
    /// </summary>
    private object? EvaluateConditionalAccess(BoundConditionalAccess access) {
        if (access.Receiver.ResolvedType.Kind == SemanticType.Result) {
            return EvaluateResultConditionalAccess(access);
        }

        RuntimeOptional receiver = Evaluate(access.Receiver) as RuntimeOptional
            ?? throw new InvalidOperationException("Validated conditional receiver is not optional.");
        if (!receiver.HasValue) {
            return receiver;
        }

        if (!conditionalValues.TryGetValue(access.Placeholder, out Stack<object?>? values)) {
            conditionalValues.Add(access.Placeholder, values = []);
        }
        values.Push(receiver.Value);
        try {
            object? value = Evaluate(access.WhenPresent);
            // An optional produced by the dependent expression is returned as is rather than
            // wrapped again. This keeps a?.b, where b is itself optional, from producing an
            // optional of an optional.
            return value is RuntimeOptional optional ? optional : new RuntimeOptional(true, value);
        } finally {
            values.Pop();
            if (values.Count == 0) {
                conditionalValues.Remove(access.Placeholder);
            }
        }
    }

    /// <summary>
    /// Mirrors the optional path: a failed result is returned unchanged with its error. A
    /// successful value is bound to the placeholder, and a result produced by the dependent
    /// expression is not wrapped again.
    /// </summary>
    private RuntimeResult EvaluateResultConditionalAccess(BoundConditionalAccess access) {
        RuntimeResult receiver = Evaluate(access.Receiver) as RuntimeResult
            ?? throw new InvalidOperationException("Validated conditional receiver is not a result.");
        if (!receiver.IsSuccess) {
            return receiver;
        }

        if (!conditionalValues.TryGetValue(access.Placeholder, out Stack<object?>? values)) {
            conditionalValues.Add(access.Placeholder, values = []);
        }
        values.Push(receiver.Value);
        try {
            object? value = Evaluate(access.WhenPresent);
            return value is RuntimeResult result ? result : new RuntimeResult(true, value, null);
        } finally {
            values.Pop();
            if (values.Count == 0) {
                conditionalValues.Remove(access.Placeholder);
            }
        }
    }

    /// <summary>
    /// The fallback is evaluated only when it is needed. For a result, a failure's error value is
    /// discarded and replaced by the fallback; for an optional, absence is.
    /// </summary>
    private object? EvaluateCoalesce(BoundCoalesce coalesce) {
        if (coalesce.Optional.ResolvedType.Kind == SemanticType.Result) {
            RuntimeResult? result = Evaluate(coalesce.Optional) as RuntimeResult
                ?? throw new InvalidOperationException("Validated result recovery operand is not a result.");
            return result.IsSuccess ? result.Value : Evaluate(coalesce.Fallback);
        }

        RuntimeOptional? receiver = Evaluate(coalesce.Optional) as RuntimeOptional
            ?? throw new InvalidOperationException("Validated coalescing operand is not optional.");
        return receiver.HasValue ? receiver.Value : Evaluate(coalesce.Fallback);
    }

    /// <summary>
    /// Numeric kinds get a zero of the matching CLR type, both complex kinds get Complex.Zero,
    /// Decimal gets a decimal zero, and Bool gets false. Every other kind defaults to null,
    /// including strings, arrays, optionals and objects.
    /// </summary>
    private static object? DefaultValue(TypeSymbol type) => type.Kind switch {
        SemanticType.Int => 0,
        SemanticType.Long => 0L,
        SemanticType.Float => 0f,
        SemanticType.Double => 0d,
        SemanticType.ComplexFloat or SemanticType.ComplexDouble => Complex.Zero,
        SemanticType.Decimal => 0m,
        SemanticType.Bool => false,
        _ => null,
    };

    private object? EvaluateField(BoundFieldAccess expression) {
        object? target = Evaluate(expression.Target);
        if (target is not RuntimeObject instance) {
            throw new InvalidOperationException("Validated field target is not a runtime object.");
        }

        // The slot is the field's position in AllInstanceFields, matched by reference identity.
        // This is the same order in which object creation fills Values. The stored value is
        // returned without a further copy.
        int slot = instance.Type.AllInstanceFields.ToList().FindIndex(item => ReferenceEquals(item, expression.Field));
        return instance.Values[slot];
    }

    private object? EvaluateProperty(BoundPropertyAccess expression) {
        RuntimeObject instance = Evaluate(expression.Target) as RuntimeObject
            ?? throw new InvalidOperationException("Validated property target is not a runtime object.");
        // A backed property reads its slot directly and copies the value according to the
        // property's type. Otherwise the getter runs with the instance as its only argument.
        if (expression.Property.BackingField is FieldSymbol backing) {
            int slot = instance.Type.AllInstanceFields.ToList().FindIndex(item => ReferenceEquals(item, backing));
            return CopyValue(instance.Values[slot], expression.Property.Type);
        }
        return InvokeFunction(expression.Property.Getter!, [instance], expression.Span);
    }

    // Builds an object: storage starts at field initialisers or semantic defaults, primary positional
    // values fill their fields, the constructor receives self plus call arguments, then object and
    // collection initialisers run.
    private RuntimeObject EvaluateObjectCreation(BoundObjectCreation creation) {
        RuntimeObject instance;
        // With a primary constructor and no explicit constructor, the evaluated arguments become
        // the values of its own fields positionally, after the inherited slots, which take their
        // initialisers or defaults. Own field initialisers are not evaluated on this path.
        if (creation.Constructor is null && creation.Declaration.HasPrimaryConstructor) {
            instance = new RuntimeObject(creation.Declaration, [
                .. (creation.Declaration.BaseType?.AllInstanceFields ?? [])
                    .Select(item => item.Initializer is null ? DefaultValue(item.Type) : Evaluate(item.Initializer)),
                .. creation.Arguments.Select(Evaluate)]);
        } else {
            // Every field initialiser is evaluated in AllInstanceFields order before any
            // constructor runs, so the constructor sees initialised storage.
            instance = new RuntimeObject(creation.Declaration,
                creation.Declaration.AllInstanceFields
                    .Select(item => item.Initializer is null ? DefaultValue(item.Type) : Evaluate(item.Initializer))
                    .ToArray());
            if (creation.Constructor is not null) {
                // The instance is passed first as self, followed by the call arguments in source
                // order.
                object?[] arguments = [instance, .. creation.Arguments.Select(Evaluate)];
                InvokeFunction(creation.Constructor, arguments, creation.Span);
            }
        }

        // Object initialisers run after the constructor, so their values overwrite anything the
        // constructor stored. Each value is copied according to the target field or property type,
        // and a property without a backing field goes through its setter with the instance and the
        // copied value.
        foreach (BoundObjectInitializer initializer in creation.Initializers) {
            object? value = Evaluate(initializer.Value);
            if (initializer.Field is FieldSymbol field) {
                int slot = instance.Type.AllInstanceFields.ToList().FindIndex(item => ReferenceEquals(item, field));
                instance.Values[slot] = CopyValue(value, field.Type);
            } else if (initializer.Property.BackingField is FieldSymbol backing) {
                int slot = instance.Type.AllInstanceFields.ToList().FindIndex(item => ReferenceEquals(item, backing));
                instance.Values[slot] = CopyValue(value, initializer.Property.Type);
            } else {
                InvokeFunction(initializer.Property.Setter!, [instance, CopyValue(value, initializer.Property.Type)], creation.Span);
            }
        }

        // Each collection initialiser calls its function with the instance first.
        foreach (BoundCollectionInitializer initializer in creation.CollectionInitializers) {
            object?[] arguments = [instance, .. initializer.Arguments.Select(Evaluate)];
            FunctionSymbol target = initializer.Function;
            // A virtual target is resolved against the runtime type's methods through Overrides,
            // so an override in a derived class runs instead of the base method. If no override is
            // found, the declared function is used.
            if (target.IsVirtual) {
                target = instance.Type.AllMethods.FirstOrDefault(candidate => Overrides(candidate, target)) ?? target;
            }
            InvokeFunction(target, arguments, creation.Span);
        }
        return instance;
    }
}
