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
        string Left = Expression(binary.Left);
        string Right = Expression(binary.Right);
        TokenKind Op = binary.OperatorKind;
        // Only the left operand's type is tested: it must be an optional boolean, and the operator
        // must be & or |.
        bool HasOptionalLogic = binary.Left.ResolvedType.Kind == SemanticType.Optional && binary.Left.ResolvedType.ElementType?.Kind == SemanticType.Bool && (Op == TokenKind.Ampersand || Op == TokenKind.Pipe);
        if (HasOptionalLogic)
        {
            string Negation = Op == TokenKind.Ampersand ? "!" : string.Empty;
            string Short = Op == TokenKind.Ampersand ? "false" : "true";
            string Definite = Op == TokenKind.Ampersand ? "true" : "false";
            // For &, a present false on either side gives false even if the other side is empty;
            // both present gives true; otherwise the result is empty. Example: l=false, r=empty
            // gives false. For |, the negation is dropped and a present true wins.
            return $"([&](){{auto l={Left};auto r={Right};if((l&&{Negation}*l)||(r&&{Negation}*r))return std::optional<bool>({Short});if(l&&r)return std::optional<bool>({Definite});return std::optional<bool>{{}};}}())";
        }
        // Any other optional result is empty if either side is empty; otherwise the operation runs
        // on *l and *r.
        if (binary.ResolvedType.Kind == SemanticType.Optional)
        {
            string ValueType = Type(binary.ResolvedType.ElementType);
            string Op0 = LiftedNumericOperation(binary, "*l", "*r");
            return $"([&](){{auto l={Left};auto r={Right};if(!l||!r)return std::optional<{ValueType}>{{}};return std::optional<{ValueType}>{{{Op0}}};}}())";
        }
        // Flag values are combined as int32; only ^, & and | are cast back to the flag type, and
        // other operators keep the integer result.
        if (binary.Left.ResolvedType.UserType is { Kind: UserTypeKind.Enumeration })
        {
            string Operator0 = Op == TokenKind.Caret ? "^" : Operator(Op);
            string Expression0 = $"(static_cast<std::int32_t>({Left}) {Operator0} static_cast<std::int32_t>({Right}))";
            return Op is TokenKind.Caret or TokenKind.Ampersand or TokenKind.Pipe ? $"static_cast<{Type(binary.Left.ResolvedType)}>({Expression0})" : Expression0;
        }
        // Two vectors use '+' for Plus and '-' for every other operator. A vector with a scalar on
        // either side puts the vector first, so 2*v and v*2 emit the same call.
        if (binary.ResolvedType.ScientificContainer == ScientificContainerKind.Vector)
        {
            if (binary.Left.ResolvedType.ScientificContainer == ScientificContainerKind.Vector && binary.Right.ResolvedType.ScientificContainer == ScientificContainerKind.Vector)
            {
                string Operator1 = Op == TokenKind.Plus ? "+" : "-";
                return $"ss_vector_binary({Left},{Right},'{Operator1}')";
            }
            string Vector = binary.Left.ResolvedType.ScientificContainer == ScientificContainerKind.Vector ? Left : Right;
            string Scalar = binary.Left.ResolvedType.ScientificContainer == ScientificContainerKind.Vector ? Right : Left;
            return $"ss_vector_scale({Vector},{Scalar})";
        }
        // Decimal comparisons pass a predicate from DecimalPredicate. Arithmetic maps to a named
        // helper, and any other operator is unsupported.
        if (binary.Left.Type == SemanticType.Decimal)
        {
            if (Op is TokenKind.EqualsEquals or TokenKind.BangEquals or TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals)
            {
                return $"ss_decimal_compare({Left}, {Right}, '{DecimalPredicate(Op)}')";
            }
            string? Helper = Op switch
            {
                TokenKind.Plus => "ss_decimal_add",
                TokenKind.Minus => "ss_decimal_subtract",
                TokenKind.Star => "ss_decimal_multiply",
                TokenKind.Slash => "ss_decimal_divide",
                TokenKind.Percent => "ss_decimal_remainder",
                _ => null
            };
            return Helper is null ? UnsupportedExpression(binary) : $"{Helper}({Left}, {Right})";
        }
        // Flags were handled earlier, so caret means power here. When differentiating is set it
        // emits the dual helper; single and double use std::pow; other types choose the checked or
        // unchecked helper.
        if (Op == TokenKind.Caret)
        {
            if (differentiating) return $"ss_dual_power({Left}, {Right})";
            return (binary.Type is SemanticType.Float or SemanticType.Double)
                ? $"ss_complex_finite(std::pow({Left}, {Right}))"
                : $"{(binary.IsChecked ? "ss_power" : "ss_unchecked_power")}({Left}, {Right})";
        }
        if (Op == TokenKind.Plus && binary.Type == SemanticType.String)
        {
            return $"({Left} + {Right})";
        }
        if (Op is TokenKind.Ampersand or TokenKind.Pipe)
        {
            // The result is cast to the resolved type, so the emitted type matches it even where
            // C++ promotes the operands.
            return $"[&](){{auto bit_left={Left};auto bit_right={Right};return static_cast<{Type(binary.ResolvedType)}>(bit_left {Operator(Op)} bit_right);}}()";
        }
        if (Op == TokenKind.LessLess)
        {
            // The value is shifted as unsigned and then cast back, and the count is masked to the
            // bit width: int x << 33 shifts by 33 & 31 = 1. Any left type other than Int is
            // treated as 64-bit.
            string SignedType = binary.Left.Type == SemanticType.Int ? "std::int32_t" : "std::int64_t";
            string UnsignedType = binary.Left.Type == SemanticType.Int ? "std::uint32_t" : "std::uint64_t";
            int Mask = binary.Left.Type == SemanticType.Int ? 31 : 63;
            return $"static_cast<{SignedType}>(static_cast<{UnsignedType}>({Left}) << ({Right} & {Mask}))";
        }
        if (Op == TokenKind.GreaterGreater)
        {
            // The value keeps its signed type here, unlike the logical shift below; only the count
            // is masked.
            return $"({Left} >> ({Right} & {(binary.Left.Type == SemanticType.Int ? 31 : 63)}))";
        }
        if (Op == TokenKind.GreaterGreaterGreater)
        {
            // Converting to unsigned first fills from the top with zeros: int -8 >>> 28 becomes
            // 0xFFFFFFF8 >> 28 = 15.
            string SignedType = binary.Left.Type == SemanticType.Int ? "std::int32_t" : "std::int64_t";
            string UnsignedType = binary.Left.Type == SemanticType.Int ? "std::uint32_t" : "std::uint64_t";
            int Mask = binary.Left.Type == SemanticType.Int ? 31 : 63;
            return $"static_cast<{SignedType}>(static_cast<{UnsignedType}>({Left}) >> ({Right} & {Mask}))";
        }
        if (Op is TokenKind.EqualsEquals or TokenKind.BangEquals or TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals or TokenKind.AmpersandAmpersand or TokenKind.PipePipe)
        {
            return $"({Left} {Operator(Op)} {Right})";
        }
        // Complex values of either precision take this path (its helpers take std::complex only).
        bool Complex = binary.ResolvedType.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble;
        if (Complex)
        {
            if (Op == TokenKind.Slash) return $"ss_complex_divide({Left},{Right})";
            string Operator2 = Op == TokenKind.Plus ? "+" : Op == TokenKind.Minus ? "-" : Op == TokenKind.Star ? "*" : "?";
            return Operator2 == "?" ? UnsupportedExpression(binary) : $"ss_complex_finite(({Left} {Operator2} {Right}))";
        }
        // Checked and unchecked differ only for add, subtract and multiply; divide and remainder
        // always use the same helper.
        string Prefix = binary.IsChecked ? "ss_" : "ss_unchecked_";
        string? Float = Op switch
        {
            TokenKind.Plus => Prefix + "add",
            TokenKind.Minus => Prefix + "subtract",
            TokenKind.Star => Prefix + "multiply",
            TokenKind.Slash => "ss_divide",
            TokenKind.Percent => "ss_remainder",
            _ => null
        };
        return Float is null ? UnsupportedExpression(binary) : $"{Float}({Left}, {Right})";
    }

    /// <summary>
    /// Works on operand text that is already unwrapped, such as *l and *r. It chooses the helper by
    /// the optional's element type, repeating Binary's decimal, power and integer choices but not
    /// its complex or shift cases.
    /// </summary>
    private string LiftedNumericOperation(BoundBinary binary, string left, string right)
    {
        TokenKind Op = binary.OperatorKind;
        if (binary.ResolvedType.ElementType.Kind == SemanticType.Decimal)
        {
            string? Helper = Op switch
            {
                TokenKind.Plus => "ss_decimal_add",
                TokenKind.Minus => "ss_decimal_subtract",
                TokenKind.Star => "ss_decimal_multiply",
                TokenKind.Slash => "ss_decimal_divide",
                TokenKind.Percent => "ss_decimal_remainder",
                _ => null
            };
            return Helper is null ? UnsupportedExpression(binary) : $"{Helper}({left}, {right})";
        }
        if (Op == TokenKind.Caret)
        {
            return $"{(binary.IsChecked ? "ss_power" : "ss_unchecked_power")}({left}, {right})";
        }
        string Prefix = binary.IsChecked ? "ss_" : "ss_unchecked_";
        string Helper0 = Op switch
        {
            TokenKind.Plus => Prefix + "add",
            TokenKind.Minus => Prefix + "subtract",
            TokenKind.Star => Prefix + "multiply",
            TokenKind.Slash => "ss_divide",
            TokenKind.Percent => "ss_remainder",
            _ => string.Empty
        };
        return Helper0.Length == 0 ? UnsupportedExpression(binary) : $"{Helper0}({left}, {right})";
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
        string[] Arguments = call.Arguments.Select(Expression).ToArray();
        return call.Operation switch
        {
            HeterogeneousOperation.VectorSum => "ss_vector_reduce(" + Arguments[0] + ",{})",
            HeterogeneousOperation.VectorDot => $"ss_vector_reduce({Arguments[0]},{Arguments[1]})",
            HeterogeneousOperation.DenseMatrixVector => "ss_dense_matrix_vector(" + string.Join(",", Arguments) + ")",
            HeterogeneousOperation.DenseMatrixMultiply => "ss_dense_matrix_multiply(" + string.Join(",", Arguments) + ")",
            _ => UnsupportedExpression(call)
        };
    }
}
