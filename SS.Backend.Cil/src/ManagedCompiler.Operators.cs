/*
 * Turns bound binary, unary, conversion, switch-pattern, accelerator-query and vector or matrix
 * call nodes into C# expression text. Each method first gets the text of its child nodes from
 * Expression, then wraps it in a named runtime helper, a checked or unchecked context, or a plain
 * infix operator. The choice depends on the operand and result types. Binary tests its cases in a
 * fixed order, so the optional, enumeration, vector and differentiation cases take precedence over
 * the numeric overflow and finiteness rules further down.
 */
using System.Collections.Generic;
using System.Linq;
using SS.Compiler;
namespace SS.Backend.Cil;
public sealed partial class ManagedCompiler
{
    /// <summary>
    /// Interprets immutable high-level semantic statements into executable C#.
    /// </summary>
    private sealed partial class Emitter
    {
        private string Binary(BoundBinary binary)
        {
            // Both operand texts are built once and shared by every branch below. Each template
            // inserts left and right exactly once, so operand side effects are never duplicated in
            // the generated code.
            var left = Expression(binary.Left);
            var right = Expression(binary.Right);
            // Equality on optionals goes through EqualityComparer of the left operand's type
            // instead of the == operator. NotEqual is the same comparison negated.
            if (binary.Left.ResolvedType.Kind == SemanticType.Optional && binary.OperatorKind is TokenKind.EqualsEquals or TokenKind.BangEquals)
            {
                var comparison =
                    $"EqualityComparer<{Type(binary.Left.ResolvedType)}>.Default.Equals({left}, {right})";
                return binary.OperatorKind == TokenKind.EqualsEquals ? comparison : $"!({comparison})";
            }
            // Optional bool And and Or become calls to OptionalAnd or OptionalOr. Both operands
            // are method arguments, so both are evaluated and nothing short-circuits.
            if (binary.Left.ResolvedType.Kind == SemanticType.Optional && binary.Left.ResolvedType.ElementType?.Kind == SemanticType.Bool && binary.OperatorKind is TokenKind.Ampersand or TokenKind.Pipe)
                return $"{(binary.OperatorKind == TokenKind.Ampersand ? "OptionalAnd" : "OptionalOr")}({left}, {right})";
            // Any other operation with an optional result is lifted through Bind and Map. The
            // operation text uses the lambda parameter names ss_left and ss_right, which must
            // match the names passed to LiftedNumericOperation. For int? a + b this gives
            // (a).Bind(ss_left => (b).Map(ss_right => checked((ss_left + ss_right)))).
            if (binary.ResolvedType.Kind == SemanticType.Optional)
            {
                // An optional result is assumed to always carry an element type; a null
                // ElementType would throw here.
                var payload = binary.ResolvedType.ElementType!.Kind;
                var operation = LiftedNumericOperation(binary, "ss_left", "ss_right", payload);
                return $"({left}).Bind(ss_left => ({right}).Map(ss_right => {operation}))";
            }
            // Enumeration operands are cast to int before the operator is applied. Power is
            // emitted as C# ^, which on int is bitwise exclusive or. Only the Power, LogicalAnd
            // and LogicalOr results are cast back to the enum type; every other result stays as
            // computed on int.
            if (binary.Left.ResolvedType.UserType is { Kind: UserTypeKind.Enumeration })
            {
                var operation = binary.OperatorKind == TokenKind.Caret ? "^" : Operator(binary.OperatorKind);
                var raw = $"((int)({left}) {operation} (int)({right}))";
                return binary.OperatorKind is TokenKind.Caret or TokenKind.Ampersand or TokenKind.Pipe
                    ? $"({Type(binary.Left.ResolvedType)})({raw})"
                    : raw;
            }
            // Two vectors go to VectorBinary with '+' for Plus and '-' otherwise. A vector mixed
            // with a scalar always calls VectorScale with the vector first, so 2 * v and v * 2
            // both become VectorScale(v, 2).
            if (binary.ResolvedType.ScientificContainer == ScientificContainerKind.Vector)
                return binary.Left.ResolvedType.ScientificContainer == ScientificContainerKind.Vector && binary.Right.ResolvedType.ScientificContainer == ScientificContainerKind.Vector
                    ? $"VectorBinary({left}, {right}, '{(binary.OperatorKind == TokenKind.Plus ? '+' : '-')}')"
                    : binary.Left.ResolvedType.ScientificContainer != ScientificContainerKind.Vector
                        ? $"VectorScale({right}, {left})"
                        : $"VectorScale({left}, {right})";
            // While the differentiating flag is set, power goes to Dual.Pow before the
            // type-specific power helpers below are considered.
            if (differentiating && binary.OperatorKind == TokenKind.Caret)
                return $"Dual.Pow({left}, {right})";
            // Power is chosen by result type. IntPow and LongPow receive IsChecked as a literal
            // true or false. Float casts the double from Math.Pow back to float before the
            // finiteness check. Complex32 is rounded only after CheckedComplex has run.
            if (binary.OperatorKind == TokenKind.Caret)
                return binary.Type switch
                {
                    SemanticType.Int => $"IntPow({left}, {right}, {(binary.IsChecked ? "true" : "false")})",
                    SemanticType.Long => $"LongPow({left}, {right}, {(binary.IsChecked ? "true" : "false")})",
                    SemanticType.Float => $"Finite((float)Math.Pow({left}, {right}))",
                    SemanticType.Double => $"Finite(Math.Pow({left}, {right}))",
                    SemanticType.ComplexFloat => $"RoundComplex32(CheckedComplex(Complex.Pow({left}, {right})))",
                    SemanticType.ComplexDouble => $"CheckedComplex(Complex.Pow({left}, {right}))",
                    SemanticType.Quantity => $"Finite(Math.Pow({left}, {right}))",
                    SemanticType.Decimal => $"DecimalPow({left}, {right})",
                    _ => UnsupportedExpression(binary)
                };
            // Integer and decimal division and remainder always go to a helper, whatever IsChecked
            // is. For example, a long remainder becomes LongRemainder(a, b).
            if ((binary.OperatorKind is TokenKind.Slash or TokenKind.Percent) &&
                (binary.Type is SemanticType.Int or SemanticType.Long or SemanticType.Decimal))
            {
                var operation = binary.OperatorKind == TokenKind.Slash ? "Divide" : "Remainder";
                var helper = binary.Type == SemanticType.Int ? "Int" : binary.Type == SemanticType.Long ? "Long" : "Decimal";
                return $"{helper}{operation}({left}, {right})";
            }
            // The is patterns bind tighter than &&, so this matches checked Int or Long with Plus,
            // Minus or Star. It emits IntAdd, LongSubtract, IntMultiply and so on. Unchecked cases
            // fall through to the unchecked wrapper below.
            if (binary.IsChecked && binary.Type is SemanticType.Int or SemanticType.Long
                && binary.OperatorKind is TokenKind.Plus or TokenKind.Minus or TokenKind.Star)
            {
                var helper = binary.Type == SemanticType.Int ? "Int" : "Long";
                var operation = binary.OperatorKind switch
                {
                    TokenKind.Plus => "Add",
                    TokenKind.Minus => "Subtract",
                    _ => "Multiply"
                };
                return $"{helper}{operation}({left}, {right})";
            }
            // This is the base text that the remaining branches wrap. Division with a complex left
            // operand, or a quantity whose element is complex, becomes ComplexDivide. Every other case
            // becomes a parenthesised infix expression.
            var complexDivisionExpression = binary.OperatorKind == TokenKind.Slash
                                            && (binary.Left.Type is SemanticType.ComplexFloat or SemanticType.ComplexDouble
                                                || (binary.Left.ResolvedType.Kind == SemanticType.Quantity
                                                    && binary.Left.ResolvedType.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble))
                ? $"ComplexDivide({left}, {right})"
                : $"({left} {Operator(binary.OperatorKind)} {right})";
            // During differentiation, floating results are returned without the Finite wrapper.
            if (differentiating && binary.Type is SemanticType.Float or SemanticType.Double or SemanticType.Quantity)
                return complexDivisionExpression;
            // Complex results are always passed through CheckedComplex. Complex32 results,
            // including a quantity over ComplexFloat, are then rounded with RoundComplex32 around that
            // check.
            if (binary.Type is SemanticType.ComplexFloat or SemanticType.ComplexDouble
                || (binary.ResolvedType.Kind == SemanticType.Quantity
                    && binary.ResolvedType.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble))
                return binary.Type == SemanticType.ComplexFloat ||
                       (binary.ResolvedType.Kind == SemanticType.Quantity && binary.ResolvedType.ElementType?.Kind == SemanticType.ComplexFloat)
                    ? $"RoundComplex32(CheckedComplex({complexDivisionExpression}))"
                    : $"CheckedComplex({complexDivisionExpression})";
            // The remaining Int and Long arithmetic goes into a C# checked or unchecked context
            // according to IsChecked. Overflow therefore either throws OverflowException or wraps
            // around.
            if (binary.Type is SemanticType.Int or SemanticType.Long && binary.OperatorKind is TokenKind.Plus
                or TokenKind.Minus or TokenKind.Star or TokenKind.Slash or TokenKind.Percent)
                return
                    $"{(binary.IsChecked ? "checked" : "unchecked")}({complexDivisionExpression})";
            // Decimal arithmetic is always emitted in a checked context, independent of IsChecked.
            if (binary.Type == SemanticType.Decimal && binary.OperatorKind is TokenKind.Plus or TokenKind.Minus
                or TokenKind.Star or TokenKind.Slash or TokenKind.Percent)
                return $"checked({complexDivisionExpression})";
            // Float, Double and Quantity use Finite only for Plus, Minus, Star and Division. Remainder
            // on these types falls through to the plain infix text.
            if (binary.Type == SemanticType.Float && binary.OperatorKind is TokenKind.Plus or TokenKind.Minus
                or TokenKind.Star or TokenKind.Slash)
                return $"Finite({complexDivisionExpression})";
            if (binary.Type == SemanticType.Double && binary.OperatorKind is TokenKind.Plus or TokenKind.Minus
                or TokenKind.Star or TokenKind.Slash)
                return $"Finite({complexDivisionExpression})";
            if (binary.Type == SemanticType.Quantity && binary.OperatorKind is TokenKind.Plus or TokenKind.Minus
                or TokenKind.Star or TokenKind.Slash)
                return $"Finite({complexDivisionExpression})";
            // All remaining operators, such as comparisons, come back as the bare parenthesised
            // infix expression.
            return complexDivisionExpression;
        }

        /// <summary>
        /// Builds the payload operation for a lifted optional binary, using the lambda parameter
        /// names it is given. Unlike Binary, plain Int, Long and Decimal arithmetic is always
        /// checked. Power on an unsupported payload yields default!. There are no quantity or complex
        /// branches.
        /// </summary>
        private string LiftedNumericOperation(BoundBinary binary, string left, string right, SemanticType payload)
        {
            if (binary.OperatorKind == TokenKind.Caret)
                return payload switch
                {
                    SemanticType.Int => $"IntPow({left}, {right}, {(binary.IsChecked ? "true" : "false")})",
                    SemanticType.Long => $"LongPow({left}, {right}, {(binary.IsChecked ? "true" : "false")})",
                    SemanticType.Float => $"Finite((float)Math.Pow({left}, {right}))",
                    SemanticType.Double => $"Finite(Math.Pow({left}, {right}))",
                    SemanticType.Decimal => $"DecimalPow({left}, {right})",
                    _ => "default!"
                };
            if (binary.OperatorKind is TokenKind.Slash or TokenKind.Percent &&
                payload is SemanticType.Int or SemanticType.Long or SemanticType.Decimal)
            {
                var operation = binary.OperatorKind == TokenKind.Slash ? "Divide" : "Remainder";
                var helper = payload == SemanticType.Int ? "Int" : payload == SemanticType.Long ? "Long" : "Decimal";
                return $"{helper}{operation}({left}, {right})";
            }
            var expression = $"({left} {Operator(binary.OperatorKind)} {right})";
            return payload is SemanticType.Int or SemanticType.Long or SemanticType.Decimal ? $"checked({expression})" :
                payload is SemanticType.Float or SemanticType.Double ? $"Finite({expression})" : expression;
        }
        /// <summary>
        /// Checked negation of Int or Long goes to IntNegate or LongNegate. Every other unary
        /// operator is wrapped in checked or unchecked according to IsChecked, with the operand
        /// parenthesised.
        /// </summary>
        private string Unary(BoundUnary unary)
        {
            var operand = Expression(unary.Operand);
            if (unary.IsChecked && unary.OperatorKind == TokenKind.Minus && unary.Type is SemanticType.Int or SemanticType.Long)
                return (unary.Type == SemanticType.Int ? "IntNegate" : "LongNegate") + $"({operand})";
            return $"{(unary.IsChecked ? "checked" : "unchecked")}({Operator(unary.OperatorKind)}({operand}))";
        }
        /// <summary>
        /// Checked narrowing to int from long, floating or decimal, and to long from floating or
        /// decimal, uses CheckedToInt or CheckedToLong. Unchecked conversions from float or double
        /// use the Unchecked helpers. Everything else becomes a cast to the resolved type inside
        /// checked or unchecked.
        /// </summary>
        private string Conversion(BoundConversion conversion)
        {
            var expression = Expression(conversion.Expression);
            if (conversion.IsChecked && conversion.Type == SemanticType.Int
                && conversion.Expression.Type is SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Decimal)
                return $"CheckedToInt({expression})";
            if (conversion.IsChecked && conversion.Type == SemanticType.Long
                && conversion.Expression.Type is SemanticType.Float or SemanticType.Double or SemanticType.Decimal)
                return $"CheckedToLong({expression})";
            if (!conversion.IsChecked && conversion.Type == SemanticType.Int
                && conversion.Expression.Type is SemanticType.Float or SemanticType.Double)
                return $"UncheckedToInt({expression})";
            if (!conversion.IsChecked && conversion.Type == SemanticType.Long
                && conversion.Expression.Type is SemanticType.Float or SemanticType.Double)
                return $"UncheckedToLong({expression})";
            return $"{(conversion.IsChecked ? "checked" : "unchecked")}(({Type(conversion.ResolvedType)})({expression}))";
        }
        /// <summary>
        /// Every leaf property emits text that starts with &amp;&amp;, so the result must be
        /// appended after an existing condition. An empty list yields an empty string. Nested
        /// properties recurse with the extended member path, so s with p.q = 3 gives
        /// &amp;&amp;EqualityComparer&lt;T&gt;.Default.Equals(s.p.q,3). A leaf is assumed to have a
        /// non-null Value.
        /// </summary>
        private string SwitchPropertyPredicate(string receiver,
                                               IReadOnlyList<BoundSwitchPropertyPattern> properties)
        {
            var builder = new System.Text.StringBuilder();
            foreach (var property in properties)
            {
                var propertyReceiver =
                    $"{receiver}.{Sanitize(property.Field.Name)}";
                builder.Append(property.Nested.Count == 0
                    ? $"&&EqualityComparer<{Type(property.Field.Type)}>.Default.Equals({
                        propertyReceiver},{Expression(property.Value!)})"
                    : SwitchPropertyPredicate(propertyReceiver,
                                              property.Nested));
            }
            return builder.ToString();
        }
        /// <summary>
        /// Builds an OR of parenthesised AND groups. A term without a relational operator uses
        /// EqualityComparer; a term with one uses the infix form subject, operator, value. Negated
        /// terms are wrapped in !(...). The subject text is repeated in every term, so it should be
        /// a variable or an expression free of side effects.
        /// </summary>
        private string SwitchLogicalPredicate(
            string subject,
            string subjectType,
            IReadOnlyList<
                IReadOnlyList<BoundSwitchLogicalPatternTerm>> alternatives) =>
            string.Join(
                "||",
                alternatives.Select(
                    alternative => "(" + string.Join("&&",
                        alternative.Select(term =>
                        {
                            var comparison = term.RelationalOperator is null
                                ? $"EqualityComparer<{subjectType}>.Default.Equals({
                                    subject},{Expression(term.Value)})"
                                : subject +
                                  Operator(
                                      term.RelationalOperator.Value) +
                                  Expression(term.Value);
                            return term.Negated
                                ? "!(" + comparison + ")"
                                : "(" + comparison + ")";
                        })) + ")"));
        /// <summary>
        /// Yields the property values lazily, depth first. A property's own value comes before the
        /// values of its nested properties, and properties with a null Value are skipped.
        /// </summary>
        private static IEnumerable<BoundExpression> SwitchPropertyValues(
            IReadOnlyList<BoundSwitchPropertyPattern> properties)
        {
            foreach (var property in properties)
            {
                if (property.Value is not null)
                {
                    yield return property.Value;
                }
                foreach (var nested in SwitchPropertyValues(property.Nested))
                {
                    yield return nested;
                }
            }
        }
        /// <summary>
        /// Maps each accelerator query to an identifier or call in the generated code. DeviceCount
        /// turns the bool __executionAccelerated into 1 or 0 through ?:, parenthesised so that an
        /// operator the caller writes around it does not join the conditional.
        /// </summary>
        private string GpuQuery(BoundGpuQuery query) => query.Operation switch
        {
            GpuQueryOperation.DeviceCount => "(__executionAccelerated?1:0)",
            GpuQueryOperation.DeviceId => "GpuDeviceUnavailable()",
            GpuQueryOperation.ExecutionDevice => "__executionDevice",
            GpuQueryOperation.FallbackReason => "__executionFallback",
            GpuQueryOperation.WasAccelerated => "__executionAccelerated",
            GpuQueryOperation.ExecutionMode => "__executionMode",
            GpuQueryOperation.SelectionReason => "__executionReason",
            GpuQueryOperation.WorkerCount => "__executionWorkers",
            _ => UnsupportedExpression(query)
        };
        /// <summary>
        /// All arguments are emitted before the operation is chosen, including any beyond those the
        /// operation uses. VectorSum passes null as the second argument. VectorDot uses the first two
        /// arguments, and the matrix operations pass every argument in order. Fewer arguments than
        /// an operation indexes would throw IndexOutOfRangeException.
        /// </summary>
        private string Heterogeneous(BoundHeterogeneousCall call)
        {
            var arguments = call.Arguments.Select(Expression).ToArray();
            return call.Operation switch
            {
                HeterogeneousOperation.VectorSum =>
                    $"VectorReduce({arguments[0]}, null)",
                HeterogeneousOperation.VectorDot =>
                    $"VectorReduce({arguments[0]}, {arguments[1]})",
                HeterogeneousOperation.DenseMatrixVector =>
                    $"DenseMatrixVector({string.Join(", ", arguments)})",
                HeterogeneousOperation.DenseMatrixMultiply =>
                    $"DenseMatrixMultiply({string.Join(", ", arguments)})",
                _ => UnsupportedExpression(call)
            };
        }
    }
}
