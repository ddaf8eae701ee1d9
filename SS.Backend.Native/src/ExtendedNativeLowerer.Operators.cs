/*
 * Lowers bound binary expressions, GPU queries and heterogeneous calls to C++ expression text,
 * using Expression for operands and Type for type names. Binary tests its cases in a fixed order,
 * so optional, flag, vector and decimal operands are handled before the generic operator rules.
 * Optional results delegate the inner arithmetic to LiftedNumericOperation. Most arithmetic
 * becomes calls to ss_-prefixed runtime helpers, and anything unmatched goes to
 * UnsupportedExpression.
 */
using System.Linq;
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    private string Binary(BoundBinary binary)
    {
        // Both operands are lowered before any case is chosen; branches that build a lambda bind
        // each to a local so it is evaluated once.
        string left = Expression(binary.Left);
        string right = Expression(binary.Right);
        TokenKind operation = binary.OperatorKind;
        // Only the left operand's type is tested: it must be an optional boolean, and the operator
        // must be & or |.
        bool hasOptionalLogic = binary.Left.ResolvedType.Kind == SemanticType.Optional && binary.Left.ResolvedType.ElementType?.Kind == SemanticType.Bool && (operation == TokenKind.Ampersand || operation == TokenKind.Pipe);
        if (hasOptionalLogic)
        {
            string negation = operation == TokenKind.Ampersand ? "!" : string.Empty;
            string shortCircuitResult = operation == TokenKind.Ampersand ? "false" : "true";
            string definiteResult = operation == TokenKind.Ampersand ? "true" : "false";
            // For &, a present false on either side gives false even if the other side is empty;
            // both present gives true; otherwise the result is empty. Example: l=false, r=empty
            // gives false. For |, the negation is dropped and a present true wins.
            return $"([&](){{auto l={left};auto r={right};if((l&&{negation}*l)||(r&&{negation}*r))return std::optional<bool>({shortCircuitResult});if(l&&r)return std::optional<bool>({definiteResult});return std::optional<bool>{{}};}}())";
        }
        // Any other optional result is empty if either side is empty; otherwise the operation runs
        // on *l and *r.
        if (binary.ResolvedType.Kind == SemanticType.Optional)
        {
            string valueType = Type(binary.ResolvedType.ElementType);
            string liftedOperation = LiftedNumericOperation(binary, "*l", "*r");
            return $"([&](){{auto l={left};auto r={right};if(!l||!r)return std::optional<{valueType}>{{}};return std::optional<{valueType}>{{{liftedOperation}}};}}())";
        }
        // Flag values are combined as int32; only ^, & and | are cast back to the flag type, and
        // other operators keep the integer result.
        if (binary.Left.ResolvedType.UserType is { Kind: UserTypeKind.Enumeration })
        {
            string flagOperator = operation == TokenKind.Caret ? "^" : Operator(operation);
            string flagExpression = $"(static_cast<std::int32_t>({left}) {flagOperator} static_cast<std::int32_t>({right}))";
            return operation is TokenKind.Caret or TokenKind.Ampersand or TokenKind.Pipe ? $"static_cast<{Type(binary.Left.ResolvedType)}>({flagExpression})" : flagExpression;
        }
        // Two vectors use '+' for Plus and '-' for every other operator. A vector with a scalar on
        // either side puts the vector first, so 2*v and v*2 emit the same call.
        if (binary.ResolvedType.ScientificContainer == ScientificContainerKind.Vector)
        {
            if (binary.Left.ResolvedType.ScientificContainer == ScientificContainerKind.Vector && binary.Right.ResolvedType.ScientificContainer == ScientificContainerKind.Vector)
            {
                string vectorOperator = operation == TokenKind.Plus ? "+" : "-";
                return $"ss_vector_binary({left},{right},'{vectorOperator}')";
            }
            string vector = binary.Left.ResolvedType.ScientificContainer == ScientificContainerKind.Vector ? left : right;
            string scalar = binary.Left.ResolvedType.ScientificContainer == ScientificContainerKind.Vector ? right : left;
            return $"ss_vector_scale({vector},{scalar})";
        }
        // Decimal comparisons pass a predicate from DecimalPredicate. Arithmetic maps to a named
        // helper, and any other operator is unsupported.
        if (binary.Left.Type == SemanticType.Decimal)
        {
            if (operation is TokenKind.EqualsEquals or TokenKind.BangEquals or TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals)
            {
                return $"ss_decimal_compare({left}, {right}, '{DecimalPredicate(operation)}')";
            }
            string? decimalHelper = operation switch
            {
                TokenKind.Plus => "ss_decimal_add",
                TokenKind.Minus => "ss_decimal_subtract",
                TokenKind.Star => "ss_decimal_multiply",
                TokenKind.Slash => "ss_decimal_divide",
                TokenKind.Percent => "ss_decimal_remainder",
                _ => null
            };
            return decimalHelper is null ? UnsupportedExpression(binary) : $"{decimalHelper}({left}, {right})";
        }
        // Flags were handled earlier, so caret means power here. When differentiating is set it
        // emits the dual helper; complex single and double use std::pow; other types choose the
        // checked or unchecked helper.
        if (operation == TokenKind.Caret)
        {
            if (differentiating) return $"ss_dual_power({left}, {right})";
            return (binary.Type is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
                ? $"ss_complex_finite(std::pow({left}, {right}))"
                : $"{(binary.IsChecked ? "ss_power" : "ss_unchecked_power")}({left}, {right})";
        }
        if (operation == TokenKind.Plus && binary.Type == SemanticType.String)
        {
            return $"({left} + {right})";
        }
        if (operation is TokenKind.Ampersand or TokenKind.Pipe)
        {
            // The result is cast to the resolved type, so the emitted type matches it even where
            // C++ promotes the operands.
            return $"[&](){{auto bit_left={left};auto bit_right={right};return static_cast<{Type(binary.ResolvedType)}>(bit_left {Operator(operation)} bit_right);}}()";
        }
        if (operation == TokenKind.LessLess)
        {
            // The value is shifted as unsigned and then cast back, and the count is masked to the
            // bit width: int x << 33 shifts by 33 & 31 = 1. Any left type other than Int is
            // treated as 64-bit.
            string signedType = binary.Left.Type == SemanticType.Int ? "std::int32_t" : "std::int64_t";
            string unsignedType = binary.Left.Type == SemanticType.Int ? "std::uint32_t" : "std::uint64_t";
            int mask = binary.Left.Type == SemanticType.Int ? 31 : 63;
            return $"static_cast<{signedType}>(static_cast<{unsignedType}>({left}) << ({right} & {mask}))";
        }
        if (operation == TokenKind.GreaterGreater)
        {
            // The value keeps its signed type here, unlike the logical shift below; only the count
            // is masked.
            return $"({left} >> ({right} & {(binary.Left.Type == SemanticType.Int ? 31 : 63)}))";
        }
        if (operation == TokenKind.GreaterGreaterGreater)
        {
            // Converting to unsigned first fills from the top with zeros: int -8 >>> 28 becomes
            // 0xFFFFFFF8 >> 28 = 15.
            string signedType = binary.Left.Type == SemanticType.Int ? "std::int32_t" : "std::int64_t";
            string unsignedType = binary.Left.Type == SemanticType.Int ? "std::uint32_t" : "std::uint64_t";
            int mask = binary.Left.Type == SemanticType.Int ? 31 : 63;
            return $"static_cast<{signedType}>(static_cast<{unsignedType}>({left}) >> ({right} & {mask}))";
        }
        if (operation is TokenKind.EqualsEquals or TokenKind.BangEquals or TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals or TokenKind.AmpersandAmpersand or TokenKind.PipePipe)
        {
            return $"({left} {Operator(operation)} {right})";
        }
        // Complex values of either precision take this path (its helpers take std::complex only).
        bool isComplex = binary.ResolvedType.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble;
        if (isComplex)
        {
            if (operation == TokenKind.Slash) return $"ss_complex_divide({left},{right})";
            string complexOperator = operation == TokenKind.Plus ? "+" : operation == TokenKind.Minus ? "-" : operation == TokenKind.Star ? "*" : "?";
            return complexOperator == "?" ? UnsupportedExpression(binary) : $"ss_complex_finite(({left} {complexOperator} {right}))";
        }
        // Checked and unchecked differ only for add, subtract and multiply; divide and remainder
        // always use the same helper.
        string prefix = binary.IsChecked ? "ss_" : "ss_unchecked_";
        string? arithmeticHelper = operation switch
        {
            TokenKind.Plus => prefix + "add",
            TokenKind.Minus => prefix + "subtract",
            TokenKind.Star => prefix + "multiply",
            TokenKind.Slash => "ss_divide",
            TokenKind.Percent => "ss_remainder",
            _ => null
        };
        return arithmeticHelper is null ? UnsupportedExpression(binary) : $"{arithmeticHelper}({left}, {right})";
    }

    /// <summary>
    /// Works on operand text that is already unwrapped, such as *l and *r. It chooses the helper by
    /// the optional's element type, repeating Binary's decimal, power and integer choices but not
    /// its complex or shift cases.
    /// </summary>
    private string LiftedNumericOperation(BoundBinary binary, string left, string right)
    {
        TokenKind operation = binary.OperatorKind;
        if (binary.ResolvedType.ElementType.Kind == SemanticType.Decimal)
        {
            string? decimalHelper = operation switch
            {
                TokenKind.Plus => "ss_decimal_add",
                TokenKind.Minus => "ss_decimal_subtract",
                TokenKind.Star => "ss_decimal_multiply",
                TokenKind.Slash => "ss_decimal_divide",
                TokenKind.Percent => "ss_decimal_remainder",
                _ => null
            };
            return decimalHelper is null ? UnsupportedExpression(binary) : $"{decimalHelper}({left}, {right})";
        }
        if (operation == TokenKind.Caret)
        {
            return $"{(binary.IsChecked ? "ss_power" : "ss_unchecked_power")}({left}, {right})";
        }
        string prefix = binary.IsChecked ? "ss_" : "ss_unchecked_";
        string arithmeticHelper = operation switch
        {
            TokenKind.Plus => prefix + "add",
            TokenKind.Minus => prefix + "subtract",
            TokenKind.Star => prefix + "multiply",
            TokenKind.Slash => "ss_divide",
            TokenKind.Percent => "ss_remainder",
            _ => string.Empty
        };
        return arithmeticHelper.Length == 0 ? UnsupportedExpression(binary) : $"{arithmeticHelper}({left}, {right})";
    }

    private string GpuQuery(BoundGpuQuery query) => query.Operation switch
    {
        GpuQueryOperation.DeviceCount => "static_cast<std::int32_t>(ss_execution_accelerated?1:0)",
        GpuQueryOperation.DeviceId => "throw ss_failure(\"SS4503\",\"No GPU devices are available to this compiled CPU target.\"),std::string{}",
        GpuQueryOperation.ExecutionDevice => "ss_execution_device",
        GpuQueryOperation.FallbackReason => "ss_execution_fallback",
        GpuQueryOperation.WasAccelerated => "ss_execution_accelerated",
        GpuQueryOperation.ExecutionMode => "ss_execution_mode",
        GpuQueryOperation.SelectionReason => "ss_execution_reason",
        GpuQueryOperation.WorkerCount => "static_cast<std::int32_t>(ss_execution_workers)",
        _ => UnsupportedExpression(query)
    };

    private string Heterogeneous(BoundHeterogeneousCall call)
    {
        // VectorSum passes an empty brace initializer as the second operand, where VectorDot
        // passes its second argument; the matrix operations forward all
        // arguments in order.
        string[] arguments = call.Arguments.Select(Expression).ToArray();
        return call.Operation switch
        {
            HeterogeneousOperation.VectorSum => "ss_vector_reduce(" + arguments[0] + ",{})",
            HeterogeneousOperation.VectorDot => $"ss_vector_reduce({arguments[0]},{arguments[1]})",
            HeterogeneousOperation.DenseMatrixVector => "ss_dense_matrix_vector(" + string.Join(",", arguments) + ")",
            HeterogeneousOperation.DenseMatrixMultiply => "ss_dense_matrix_multiply(" + string.Join(",", arguments) + ")",
            _ => UnsupportedExpression(call)
        };
    }
}
