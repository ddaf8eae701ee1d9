/*
 * Translates bound expression trees into C# source text by recursive descent. Expression
 * dispatches each node kind either to an inline template or to a helper, and each helper calls
 * back into Expression for its operands. Several arms depend on lookup tables that the emitter
 * fills elsewhere: functions, differentiated functions, Jacobians, nonlinear solves and
 * conditional receivers. A guarded arm whose lookup fails falls through to the remaining arms.
 * ConditionalAccess shares state with Expression: it registers a generated lambda parameter name
 * for its placeholder, so the placeholder node, reached while emitting the member access, prints
 * as that name.
 */
using System.Globalization;
using System.Text.Json;
using SS.Compiler;
namespace SS.Backend.Cil;
public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter

    {
        /// <summary>
        /// Arms are tried top to bottom, so narrower patterns must stay above broader ones: both
        /// complex conversions above the general Conversion, record field access (positional
        /// properties) above the getter form, which also reaches private class fields, and string,
        /// tuple and from-end indexing above plain indexing. A call uses its differentiated form
        /// only while differentiating is set; otherwise, or on a miss, the functions table is tried.
        /// A node that no arm accepts reaches UnsupportedExpression. Quantities print with
        /// round-trip format plus a D suffix, so 1.5 becomes 1.5D. Tuple indexes shift to one-based
        /// ItemN, so index 0 yields Item1.
        /// </summary>
        private string Expression(BoundExpression expression) => expression switch
        {
            BoundLiteral literal => Literal(literal),
            BoundTupleExpression tuple => "(" + string.Join(", ", tuple.Elements.Select(Expression)) + ")",
            BoundTypeOf typeOf => TypeOf(typeOf),
            BoundTypeInfoMember definition => "(" + Expression(definition.Target) + ")." + definition.MemberName,
            BoundInterpolatedString interpolation => InterpolatedString(interpolation),
            BoundQuantityLiteral quantity => quantity.CoherentValue.ToString("R", CultureInfo.InvariantCulture) + "D",
            BoundVariable variable => Name(variable.Variable),
            BoundAssignmentExpression assignment => $"({Name(assignment.Variable)} = {Expression(assignment.Value)})",
            BoundConversion { Type: SemanticType.ComplexFloat } conversion => "RoundComplex32((Complex)(" + Expression(conversion.Expression) + "))",
            BoundConversion { Type: SemanticType.ComplexDouble } conversion => "(Complex)(" + Expression(conversion.Expression) + ")",
            BoundConversion conversion => Conversion(conversion),
            BoundUnary unary => Unary(unary),
            BoundIncrement increment => Increment(increment),
            BoundBinary binary => Binary(binary),
            BoundTypeTest test => $"({Expression(test.Expression)} is {Type(test.TargetType)})",
            BoundSafeCast cast => $"SafeCast<{Type(cast.TargetType)}>({Expression(cast.Expression)})",
            BoundNullAssertion assertion => "RequireOptional(" + Expression(assertion.Operand) + ")",
            BoundConditionalExpression conditional => $"({Expression(conditional.Condition)} ? {Expression(conditional.WhenTrue)} : {Expression(conditional.WhenFalse)})",
            BoundUserConditionalOperator conditional => UserConditionalOperator(conditional),
            BoundSwitchExpression switchExpression => SwitchExpression(switchExpression),
            BoundThrowExpression thrown => $"throw new SsFailure({Expression(thrown.Code)}, {Expression(thrown.Message)})",
            BoundRange range => $"RangeValues({Expression(range.Start)}, {Expression(range.End)}, {(range.IsInclusive ? "true" : "false")})",
            BoundSlice slice => $"Slice({Expression(slice.Target)}, RangeValues({Expression(slice.Range.Start)}, {Expression(slice.Range.End)}, {(slice.Range.IsInclusive ? "true" : "false")}))",
            BoundPrintCall print => $"Print({(print.AppendNewLine ? "true" : "false")}{(print.Arguments.Count == 0 ? string.Empty : ", " + string.Join(", ", print.Arguments.Select(PrintArgument)))})",
            BoundMathCall math => Math(math),
            BoundArray array => $"new {Type(array.ResolvedType)} {{ {string.Join(", ", array.Elements.Select(Expression))} }}",
            BoundArrayCreation creation => ArrayCreation(creation),
            BoundObjectCreation creation => ObjectCreation(creation),
            BoundOptionalSome some => $"SsOptional<{Type(some.Value.ResolvedType)}>.Some({Expression(some.Value)})",
            BoundOptionalNone none => $"SsOptional<{Type(none.ResolvedType.ElementType!)}>.None",
            BoundResultOk ok => $"SsResult<{Type(ok.ResolvedType.ElementTypes[0])}, {Type(ok.ResolvedType.ElementTypes[1])}>.Ok({Expression(ok.Value)})",
            BoundResultError error => $"SsResult<{Type(error.ResolvedType.ElementTypes[0])}, {Type(error.ResolvedType.ElementTypes[1])}>.Error({Expression(error.Error)})",
            BoundConditionalReceiver receiver when conditionalReceivers.TryGetValue(receiver, out var value) => value,
            BoundConditionalAccess conditional => ConditionalAccess(conditional),
            BoundCoalesce coalesce => $"({Expression(coalesce.Optional)}).OrElse(() => {Expression(coalesce.Fallback)})",
            BoundMethodGroup group when functions.TryGetValue(group.Function, out var delegateName) => delegateName,
            BoundLambda lambda => Lambda(lambda),
            BoundQuery query => Query(query),
            BoundAwait awaited => "await " + Expression(awaited.Task),
            BoundWhenAll all => "WhenAll(" + string.Join(", ", all.Tasks.Select(Expression)) + ")",
            BoundTaskRun run => "Task.Run(" + Expression(run.Work) + ")",
            BoundConcurrencyCall concurrency => Concurrency(concurrency),
            BoundCancellationSourceCreation => "new CancellationTokenSource()",
            BoundCancellationTokenAccess access => $"({Expression(access.Source)}).Token",
            BoundCancellationOperation operation => Cancellation(operation),
            BoundDelegateCall call => Expression(call.Target) + "(" + string.Join(", ", call.Arguments.Select(Expression)) + ")",
            BoundEventInvocation invocation => $"({Expression(invocation.Target)}).__ss_event_raise_{Sanitize(invocation.Event.Name)}({string.Join(", ", invocation.Arguments.Select(Expression))})",
            BoundFieldAccess { Target.ResolvedType.UserType.Kind: UserTypeKind.Record } access => $"({Expression(access.Target)}).{Sanitize(access.Field.Name)}",
            BoundFieldAccess access => $"({Expression(access.Target)}).__ss_get_{Sanitize(access.Field.Name)}()",
            BoundPropertyAccess access => $"({Expression(access.Target)}).__ss_getp_{Sanitize(access.Property.Name)}()",
            BoundStaticFieldAccess access => UserTypeName(access.DeclaringType) + "." + Sanitize(access.Field.Name),
            BoundEnumValue value => UserTypeName(value.Declaration) + "." + Sanitize(value.Name),
            BoundIndex { Target.Type: SemanticType.String } index => $"StringAt({Expression(index.Target)}, {Expression(index.Index)}, {index.IsFromEnd.ToString().ToLowerInvariant()})",
            BoundIndex { Target.Type: SemanticType.Tuple } index => $"{Expression(index.Target)}.Item{TupleIndex(index) + 1}",
            BoundIndex { IsFromEnd: true } index => $"IndexFromEnd({Expression(index.Target)}, {Expression(index.Index)})",
            BoundIndex index => Expression(index.Target) + "[" + Expression(index.Index) + "]",
            BoundCollectionCall call => Collection(call),
            BoundIoCall call => Io(call),
            BoundDataCall call => Data(call),
            BoundQuantityCall call => Quantity(call),
            BoundFunctionCall { Function: var function } call when differentiating && differentiatedFunctions.TryGetValue(function, out var differentiated) => differentiated + "(" + string.Join(", ", Enumerable.Select(call.Arguments, this.Expression)) + ")",
            BoundFunctionCall { Function: var function } call when functions.TryGetValue(function, out var name) => MethodOrFunctionCall(call, name),
            BoundInterfaceCall call => $"{Expression(call.Receiver)}.{Sanitize(call.Member.Name)}({string.Join(", ", call.Arguments.Select(Expression))})",
            BoundJacobianCall jacobian when jacobians.TryGetValue(jacobian, out var name) => name + "(" + string.Join(", ", jacobian.FunctionCall.Arguments.Select(Expression)) + ")",
            BoundNonlinearSolveCall solve when nonlinearSolves.TryGetValue(solve, out var name) => $"{name}({string.Join(", ", solve.FunctionCall.Arguments.Select(Expression))}, {Expression(solve.AbsoluteTolerance)}, {Expression(solve.RelativeTolerance)}, {Expression(solve.MaximumIterations)})",
            BoundGpuQuery query => GpuQuery(query),
            BoundHeterogeneousCall call => Heterogeneous(call),
            BoundError => "default!",
            _ => UnsupportedExpression(expression),
        };

        /// <summary>
        /// Maps each operation to a member on the parenthesised target. Cancel and
        /// ThrowIfCancellationRequested become calls, IsCancellationRequested is read as a
        /// property, and any other operation value goes to UnsupportedExpression.
        /// </summary>
        private string Cancellation(BoundCancellationOperation cancellation) => cancellation.Operation switch { CancellationOperation.Cancel => "(" + Expression(cancellation.Target) + ").Cancel()", CancellationOperation.ThrowIfCancellationRequested => "(" + Expression(cancellation.Target) + ").ThrowIfCancellationRequested()", CancellationOperation.IsCancellationRequested => "(" + Expression(cancellation.Target) + ").IsCancellationRequested", _ => UnsupportedExpression(cancellation) };
        private string ArrayCreation(BoundArrayCreation creation)
        {
            // With an initializer the elements are listed in an array creation of the resolved
            // type; otherwise CreateArray receives only the element type and the length
            // expression.
            if (creation.HasInitializer) return $"new {Type(creation.ResolvedType)} {{ {string.Join(", ", creation.Elements.Select(Expression))} }}";
            return $"CreateArray<{Type(creation.ElementType)}>({Expression(creation.Length)})";
        }

        /// <summary>
        /// Rebuilds an interpolated string as string.Concat over alternating text and formatted
        /// values. TextSegments must hold one more entry than Expressions, and Alignments and
        /// Formats must hold one entry per expression. For text a, value x with alignment 5 and
        /// format F2, then text b, the parts are "a", FormatInterpolation(x, 5, "F2") and "b".
        /// </summary>
        private string InterpolatedString(BoundInterpolatedString interpolation)
        {
            // Text is serialized as JSON so that quotes and control characters arrive as an
            // escaped, quoted literal in the generated source.
            var parts = new List<string> { JsonSerializer.Serialize(interpolation.TextSegments[0]) };
            for (var index = 0; index < interpolation.Expressions.Count; index++)
            {
                // A missing alignment is emitted as 0, and a missing format as the null literal
                // rather than as a quoted string.
                var alignment = interpolation.Alignments[index]?.ToString(CultureInfo.InvariantCulture) ?? "0";
                var format = interpolation.Formats[index] is null
                    ? "null"
                    : JsonSerializer.Serialize(interpolation.Formats[index]);
                // Values go through PrintArgument, the same conversion the Print arm applies to
                // its arguments.
                parts.Add($"FormatInterpolation({PrintArgument(interpolation.Expressions[index])}, {alignment}, {format})");
                parts.Add(JsonSerializer.Serialize(interpolation.TextSegments[index + 1]));
            }
            return "string.Concat(new string[] { " + string.Join(", ", parts) + " })";
        }

        /// <summary>
        /// Static and stateless: the type's display name is emitted twice, once as it is and once
        /// prefixed with SS., so a type printing as Vector gives new SsTypeInfo("Vector",
        /// "SS.Vector").
        /// </summary>
        private static string TypeOf(BoundTypeOf typeOf)
        {
            var name = typeOf.TargetType.ToString();
            return $"new SsTypeInfo({JsonSerializer.Serialize(name)}, {JsonSerializer.Serialize("SS." + name)})";
        }

        private string ConditionalAccess(BoundConditionalAccess access)
        {
            // The counter keeps parameter names unique. An access nested inside WhenPresent gets
            // __conditional1 while the outer one holds __conditional0, so the two lambdas never
            // shadow each other.
            var name = "__conditional" + nextConditional++;
            // While this entry is registered, the BoundConditionalReceiver arm in Expression
            // prints the placeholder as this name; Add throws if the same placeholder is already
            // registered.
            conditionalReceivers.Add(access.Placeholder, name);
            // The finally removes the entry even when emission throws, so the name never leaks to
            // a later use of the placeholder.
            try
            {
                // WhenPresent is emitted while the name is registered, because it contains the
                // placeholder.
                var whenPresent = Expression(access.WhenPresent);
                // Bind is chosen when the member's result has the same kind as the receiver and
                // Map otherwise; for example, an optional member read through an optional receiver
                // uses Bind.
                var method = access.WhenPresent.ResolvedType.Kind == access.Receiver.ResolvedType.Kind ? "Bind" : "Map";
                // The receiver is parenthesised so that an operator expression cannot absorb the
                // appended method call.
                return $"({Expression(access.Receiver)}).{method}({name} => {whenPresent})";
            }
            finally { conditionalReceivers.Remove(access.Placeholder); }
        }
    }
}
