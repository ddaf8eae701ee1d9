/*
 * Lowers bound switch statements and expressions into C++ source text. EmitSwitch writes a switch
 * statement line by line into the shared `source` builder. Expression maps every bound expression
 * kind to one C++ expression string, recursing into operands and handing larger kinds to helpers
 * such as SwitchExpression and ArrayCreation. The counters `loopId` and `conditionalId` are bumped
 * on every use, so the temporaries they name stay distinct even when switches nest inside each
 * other.
 */
using SS.Compiler;
namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Emits the switch as a `do { ... } while (false);` block, so a `break` after the first
    /// matching arm skips every later arm and the fallback.
    /// </summary>
    private void EmitSwitch(BoundSwitch statement, int indent)
    {
        var pad = new string(' ', indent);
        // The post-increment gives each switch its own temporary name, so a switch nested in an
        // arm body does not redeclare the outer one's value.
        var value = $"ss_switch_{loopId++}";
        source.Append(pad).AppendLine("do {");
        // The subject is evaluated once into a const temporary, so any side effects in it run once
        // and not once per arm comparison.
        source.Append(pad).Append("  const auto ").Append(value).Append(" = ").Append(Expression(statement.Expression)).AppendLine(";");
        // Only labeled arms become `if` tests, in source order, so when two labels are equal the
        // first one wins.
        foreach (var arm in statement.Arms.Where(arm => arm.Label is not null))
        {
            // Each test is a plain C++ `==` between the captured value and the lowered label.
            source.Append(pad).Append("  if (").Append(value).Append(" == ").Append(Expression(arm.Label)).AppendLine(") {");
            // The arm body sits inside the `if`, hence the extra four spaces of indent over the
            // `do` line.
            foreach (var item in arm.Body.Statements) EmitStatement(item, indent + 4, false);
            // This `break` is what stops control from falling through into later arms or the
            // fallback.
            source.Append(pad).AppendLine("    break;");
            source.Append(pad).AppendLine("  }");
        }

        // Only the first unlabeled arm is taken as the fallback.
        var fallback = statement.Arms.FirstOrDefault(arm => arm.Label is null);
        // Because the fallback is emitted after all the tests, it runs only when no labeled arm
        // matched and broke out, wherever it stood in the source arms.
        if (fallback is not null)
        {
            // The fallback statements sit directly in the `do` body, so they are indented two
            // spaces rather than four.
            foreach (var item in fallback.Body.Statements) EmitStatement(item, indent + 2, false);
        }

        source.Append(pad).AppendLine("} while (false);");
    }

    /// <summary>
    /// Cases are tried top to bottom and the first match wins, so the specific cases must stay
    /// above the general ones. A Decimal conversion of a double or float literal is folded into a
    /// decimal literal at compile time, and any other Decimal conversion becomes an
    /// `ss_to_decimal` call before the catch-all `static_cast`. Index cases go string, tuple,
    /// from-end, then plain. A function call uses its differentiated name only while
    /// `differentiating` is set. A conditional receiver with no recorded temporary falls through to
    /// the later cases.
    /// </summary>
    private string Expression(BoundExpression expression) => expression switch
    {
        BoundLiteral e => Literal(e),
        BoundTupleExpression e => "std::make_tuple(" + string.Join(", ", e.Elements.Select(Expression)) + ")",
        BoundTypeOf e => TypeOf(e),
        BoundTypeInfoMember e => "(" + Expression(e.Target) + ")." + (e.MemberName == "Name" ? "name" : "full_name"),
        BoundInterpolatedString e => InterpolatedString(e),
        BoundQuantityLiteral e => FloatingLiteral(e.CoherentValue),
        BoundVariable e => Name(e.Variable),
        BoundAssignmentExpression e => $"({Name(e.Variable)} = {Expression(e.Value)})",
        BoundConversion { Type: SemanticType.Decimal, Expression: BoundLiteral { Value: double d } } => DecimalLiteral((decimal)d),
        BoundConversion { Type: SemanticType.Decimal, Expression: BoundLiteral { Value: float f } } => DecimalLiteral((decimal)f),
        BoundConversion { Type: SemanticType.Decimal } e => "ss_to_decimal(" + Expression(e.Expression) + ")",
        BoundConversion { Type: SemanticType.Long, Expression.Type: SemanticType.Decimal } e => "ss_decimal_to_long(" + Expression(e.Expression) + ")",
        BoundConversion { Type: SemanticType.Int, Expression.Type: SemanticType.Decimal } e => "ss_decimal_to_int(" + Expression(e.Expression) + ")",
        BoundConversion { Type: SemanticType.Int, Expression.Type: SemanticType.Long } e => $"{(e.IsChecked ? "ss_checked_integral_cast" : "ss_unchecked_integral_cast")}<{Type(e.ResolvedType)}>({Expression(e.Expression)})",
        BoundConversion { Type: SemanticType.Int or SemanticType.Long, Expression.Type: SemanticType.Double or SemanticType.Float } e => $"{(e.IsChecked ? "ss_checked_cast" : "ss_unchecked_cast")}<{Type(e.ResolvedType)}>({Expression(e.Expression)})",
        BoundConversion e => $"static_cast<{Type(e.ResolvedType)}>({Expression(e.Expression)})",
        BoundUnary e => Unary(e),
        BoundIncrement e => Increment(e),
        BoundBinary e => Binary(e),
        BoundTypeTest e => $"(std::dynamic_pointer_cast<{UserTypeName(e.TargetType)}>({Expression(e.Expression)})!=nullptr)",
        BoundSafeCast e => $"[&]() -> std::optional<{Type(e.TargetType)}> {{auto ss_cast=std::dynamic_pointer_cast<{UserTypeName(e.TargetType)}>({Expression(e.Expression)});return ss_cast?std::optional<{Type(e.TargetType)}>{{ss_cast}}:std::nullopt;}}()",
        BoundNullAssertion e => $"[&]() -> {Type(e.ResolvedType)} {{auto ss_optional={Expression(e.Operand)};if(!ss_optional)throw ss_failure(\"SS4008\",\"Optional assertion failed because the value is absent.\");return *ss_optional;}}()",
        BoundConditionalExpression e => $"({Expression(e.Condition)} ? {Expression(e.WhenTrue)} : {Expression(e.WhenFalse)})",
        BoundUserConditionalOperator e => UserConditionalOperator(e),
        BoundSwitchExpression e => SwitchExpression(e),
        BoundThrowExpression e => ThrowExpression(e),
        BoundRange e => Range(e),
        BoundSlice e => Slice(e),
        BoundPrintCall e => Print(e),
        BoundMathCall e => Math(e),
        BoundArray e => $"std::make_shared<{VectorType(e.ResolvedType.ElementType)}>(std::initializer_list<{Type(e.ResolvedType.ElementType)}>{{{string.Join(", ", e.Elements.Select(Expression))}}})",
        BoundArrayCreation e => ArrayCreation(e),
        BoundObjectCreation e => ObjectCreation(e),
        BoundOptionalSome e => $"std::optional<{Type(e.Value.ResolvedType)}>{{{Expression(e.Value)}}}",
        BoundOptionalNone => "std::nullopt",
        BoundResultOk e => Type(e.ResolvedType) + "::ok(" + Expression(e.Value) + ")",
        BoundResultError e => Type(e.ResolvedType) + "::error(" + Expression(e.Error) + ")",
        BoundConditionalReceiver e when conditionalReceivers.TryGetValue(e, out var tempName) => tempName,
        BoundConditionalAccess e => ConditionalAccess(e),
        BoundCoalesce e => Coalesce(e),
        BoundMethodGroup e => functions[e.Function],
        BoundLambda e => Lambda(e),
        BoundQuery e => Query(e),
        BoundAwait e => "co_await " + Expression(e.Task),
        BoundWhenAll e => "ss_when_all({" + string.Join(", ", e.Tasks.Select(Expression)) + "})",
        BoundTaskRun e => "ss_task_run(" + Expression(e.Work) + ")",
        BoundConcurrencyCall e => Concurrency(e),
        BoundCancellationSourceCreation => "ss_cancellation_source{}",
        BoundCancellationTokenAccess e => "ss_token(" + Expression(e.Source) + ")",
        BoundCancellationOperation e => Cancellation(e),
        BoundDelegateCall e => OrderedCallableCall(Expression(e.Target), [.. e.Arguments.Select(Expression)]),
        BoundEventInvocation e => OrderedReceiverCall(Expression(e.Target), "->" + Sanitize(e.Event.Name) + ".invoke", [.. e.Arguments.Select(Expression)]),
        BoundFieldAccess e => FieldAccess(e),
        BoundPropertyAccess e => PropertyAccess(e),
        BoundStaticFieldAccess e => UserTypeName(e.DeclaringType) + "::" + Sanitize(e.Field.Name),
        BoundEnumValue e => UserTypeName(e.Declaration) + "::" + Sanitize(e.Name),
        BoundIndex { Target.Type: SemanticType.String } e => $"ss_string_at({Expression(e.Target)}, {Expression(e.Index)}, {(e.IsFromEnd ? "true" : "false")})",
        BoundIndex { Target.Type: SemanticType.Tuple } e => $"std::get<{TupleIndex(e)}>({Expression(e.Target)})",
        BoundIndex { IsFromEnd: true } e => $"ss_at_from_end({Expression(e.Target)}, {Expression(e.Index)})",
        BoundIndex e => $"ss_at({Expression(e.Target)}, {Expression(e.Index)})",
        BoundCollectionCall e => Collection(e),
        BoundIoCall e => Io(e),
        BoundDataCall e => Data(e),
        BoundQuantityCall e => Quantity(e),
        BoundFunctionCall { } e when differentiating && differentiatedFunctions.TryGetValue(e.Function, out var differentiatedName) => DifferentiatedCall(e, differentiatedName),
        BoundFunctionCall { } e when functions.TryGetValue(e.Function, out var name) => MethodOrFunctionCall(e, name),
        BoundInterfaceCall e => OrderedReceiverCall(Expression(e.Receiver), $"->{Sanitize(e.Member.Name)}", [.. e.Arguments.Select(Expression)]),
        BoundJacobianCall e when jacobians.TryGetValue(e, out var function) => function + "(" + string.Join(", ", e.FunctionCall.Arguments.Select(Expression)) + ")",
        BoundNonlinearSolveCall e when nonlinearSolves.TryGetValue(e, out var solver) => solver + "(" + string.Join(", ", e.FunctionCall.Arguments.Select(Expression)) + ", " + Expression(e.AbsoluteTolerance) + ", " + Expression(e.RelativeTolerance) + ", " + Expression(e.MaximumIterations) + ")",
        BoundGpuQuery e => GpuQuery(e),
        BoundHeterogeneousCall e => Heterogeneous(e),
        BoundError => "0",
        _ => UnsupportedExpression(expression)
    };

    /// <summary>
    /// Lowers the switch expression to an immediately invoked lambda that captures by reference. It
    /// evaluates the subject once and turns each arm, in order, into an `if` that returns that
    /// arm's value, so the first matching arm decides the result.
    /// </summary>
    private string SwitchExpression(BoundSwitchExpression expression)
    {
        // Drawing from `conditionalId` keeps this temporary distinct from those of nested switch
        // expressions and other conditional lowerings.
        var subject = $"ss_switch_value_{conditionalId++}";
        // This local builder hides the class's `source` field inside this method, so the lambda
        // text is returned rather than written into the main output.
        var source = new System.Text.StringBuilder($"[&]() -> {Type(expression.ResolvedType)} {{auto {subject}={Expression(expression.Subject)};");
        foreach (var arm in expression.Arms)
        {
            // A declaration pattern binds the subject to the arm's variable, and the name comes
            // from StorageName so the arm value can refer to it.
            if (arm.DeclarationType is { } declarationType)
            {
                var name = StorageName(arm.DeclarationVariable!);
                // For a reference user type, the binding is a `dynamic_pointer_cast` in the `if`
                // initializer, and the cast pointer is the condition, so a subject of another type
                // gives null and skips the arm. Any other type copies the subject and the
                // condition starts as `true`. Either way, the property sub-pattern checks from
                // SwitchPropertyPredicate are appended to that condition.
                var matched = declarationType.Kind == SemanticType.User && declarationType.UserType.IsReferenceType ? $"auto {name}=std::dynamic_pointer_cast<{UserTypeName(declarationType)}>({subject})" : "auto " + name + "=" + subject; var nonNull = declarationType.Kind == SemanticType.User && declarationType.UserType.IsReferenceType ? name : "true"; nonNull += SwitchPropertyPredicate(name, declarationType, arm.Properties); source.Append("if(").Append(matched).Append(';').Append(nonNull).Append(")return ").Append(Expression(arm.Value!)).Append(';');
            }
            else if (arm.LogicalAlternatives.Count != 0) source.Append("if(").Append(SwitchLogicalPredicate(subject, expression.Subject.ResolvedType, arm.LogicalAlternatives)).Append(")return ").Append(Expression(arm.Value!)).Append(';');
            else if (arm.Pattern is null) source.Append("return ").Append(Expression(arm.Value!)).Append(';');
            else
            {
                // A constant pattern with no relational operator is treated as an equality test.
                var relation = arm.RelationalOperator ?? TokenKind.EqualsEquals;
                // Quantity subjects are compared through `ss_decimal_compare`, which takes the
                // relation as a character from DecimalPredicate. All other subject types use the
                // C++ operator text from Operator.
                var comparison = expression.Subject.Type == SemanticType.Decimal ? $"ss_decimal_compare({subject},{Expression(arm.Pattern)},'{DecimalPredicate(relation)}')" : subject + Operator(relation) + Expression(arm.Pattern);
                source.Append("if(").Append(comparison).Append(")return ").Append(Expression(arm.Value!)).Append(';');
            }
        }
        // The trailing `}()` closes the lambda and calls it on the spot, so the whole switch reads
        // as a single C++ expression.
        return source.Append("}()").ToString();
    }

    /// <summary>
    /// With an initializer, the emitted text matches a BoundArray literal: a shared vector built
    /// from an initializer list. Without one, `ss_create_array` is given the element type and the
    /// lowered length expression.
    /// </summary>
    private string ArrayCreation(BoundArrayCreation creation)
        => creation.HasInitializer
            ? $"std::make_shared<{VectorType(creation.ElementType)}>(std::initializer_list<{Type(creation.ElementType)}>{{{string.Join(", ", creation.Elements.Select(Expression))}}})"
            : $"ss_create_array<{Type(creation.ElementType)}>({Expression(creation.Length)})";
}
