/*
 * Type-checks binary arithmetic on vectors, matrices and tensors and on plain numeric operands,
 * and supplies the shared helpers for that work. BindScientificBinary checks extents, precision
 * and physical dimensions, then produces a typed binary node, a dense heterogeneous call, or an
 * error node paired with an SS3071 diagnostic. Every Report call appends an error to the shared
 * diagnostics list. TryPromoteNumeric and CanImplicitlyConvert define the widening rules for plain
 * numbers. BindingScope chains variable scopes, and ClosestName with EditDistance picks a near
 * spelling for an unknown name.
 */
namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    private BoundExpression BindScientificBinary(BoundExpression left, TokenKind operation, BoundExpression right, SourceSpan operatorSpan, SourceSpan span)
    {
        // Failures always return a BoundError over the whole span, while the diagnostic points at
        // operatorSpan.
        var leftType = left.ResolvedType;
        var rightType = right.ResolvedType;
        if ((operation == TokenKind.Plus || operation == TokenKind.Minus) && leftType.IsScientificContainer && rightType.IsScientificContainer)
        {
            if (!ScientificShapesCompatible(leftType, rightType))
            {
                Report(
                    "SS3071",
                    $"Operator '{OperatorText(operation)}' requires identical scientific shapes and precision; received {leftType} and {rightType}. Convert precision explicitly before combining containers.",
                    operatorSpan);
                return new BoundError(span);
            }

            // Keeps whichever side has all extents known, so a [-1,3] plus [2,3] result is typed
            // [2,3]. If both sides contain unknown extents, the right side's type is used and
            // still has unknowns.
            var resultType = leftType.Shape.All(static extent => extent >= 0) ? leftType : rightType;
            return new BoundBinary(left, operation, right, resultType, operatorSpan, span, overflowChecksEnabled);
        }

        // A numeric scalar is converted to the container's scalar precision, with any quantity
        // unit stripped. The result keeps the container's type unchanged.
        if (operation == TokenKind.Star && leftType.IsScientificContainer && IsNumeric(right.Type))
        {
            var scalar = BindConversion(right, ScientificScalar(leftType.ElementType), right.Span);
            return scalar.Type != SemanticType.Error
                ? new BoundBinary(left, operation, scalar, leftType, operatorSpan, span, overflowChecksEnabled)
                : new BoundError(span);
        }

        if (operation == TokenKind.Star && rightType.IsScientificContainer && IsNumeric(left.Type))
        {
            var scalar = BindConversion(left, ScientificScalar(rightType.ElementType), left.Span);
            return scalar.Type != SemanticType.Error
                ? new BoundBinary(scalar, operation, right, rightType, operatorSpan, span, overflowChecksEnabled)
                : new BoundError(span);
        }

        if (operation == TokenKind.Star && leftType.IsScientificContainer && rightType.IsScientificContainer)
        {
            // Negative extents mean a size known only at run time. The dimension checks below are
            // static, so products with such extents are rejected outright.
            if (leftType.Shape.Any(static extent => extent < 0) || rightType.Shape.Any(static extent => extent < 0))
            {
                Report(
                    "SS3071",
                    "Scientific multiplication requires constructor-known extents; use an explicitly shape-checked package operation for runtime dimensions.",
                    operatorSpan);
                return new BoundError(span);
            }

            if (leftType.ScientificContainer == ScientificContainerKind.Vector && rightType.ScientificContainer == ScientificContainerKind.Vector)
            {
                // Extents are checked before precision, so an operand pair that fails both checks
                // reports only the extent mismatch.
                if (leftType.Shape[0] != rightType.Shape[0])
                {
                    return ScientificProductMismatch(leftType, rightType, operatorSpan, span);
                }

                if (!ScientificScalar(leftType.ElementType).Equals(ScientificScalar(rightType.ElementType)))
                {
                    return ScientificPrecisionMismatch(leftType, rightType, operatorSpan, span);
                }

                var elementType = ScientificProductElement(leftType.ElementType, rightType.ElementType);
                // A dot product yields a single element, not a container, and its unit is the
                // product of both element units.
                return new BoundHeterogeneousCall(HeterogeneousOperation.VectorDot, [left, right], elementType, span);
            }

            if (leftType.ScientificContainer == ScientificContainerKind.Matrix && rightType.ScientificContainer == ScientificContainerKind.Vector)
            {
                if (leftType.Shape[1] != rightType.Shape[0])
                {
                    return ScientificProductMismatch(leftType, rightType, operatorSpan, span);
                }

                if (!ScientificScalar(leftType.ElementType).Equals(ScientificScalar(rightType.ElementType)))
                {
                    return ScientificPrecisionMismatch(leftType, rightType, operatorSpan, span);
                }

                // For an m×n matrix times a length-n vector, the result is a length-m vector.
                var resultType = TypeSymbol.ScientificArrayOf(
                    ScientificProductElement(leftType.ElementType, rightType.ElementType),
                    ScientificContainerKind.Vector,
                    [leftType.Shape[0]]);
                // The extents are passed as int literals because the heterogeneous operation needs
                // them as runtime arguments. The argument order is matrix, rows, columns, vector.
                return new BoundHeterogeneousCall(
                    HeterogeneousOperation.DenseMatrixVector,
                    [left, Integer(leftType.Shape[0], span), Integer(leftType.Shape[1], span), right],
                    resultType,
                    span);
            }

            if (leftType.ScientificContainer == ScientificContainerKind.Matrix && rightType.ScientificContainer == ScientificContainerKind.Matrix)
            {
                if (leftType.Shape[1] != rightType.Shape[0])
                {
                    return ScientificProductMismatch(leftType, rightType, operatorSpan, span);
                }

                if (!ScientificScalar(leftType.ElementType).Equals(ScientificScalar(rightType.ElementType)))
                {
                    return ScientificPrecisionMismatch(leftType, rightType, operatorSpan, span);
                }

                // For an m×n matrix times an n×p matrix, the result is an m×p matrix, and the call
                // receives m, n and p.
                var resultType = TypeSymbol.ScientificArrayOf(
                    ScientificProductElement(leftType.ElementType, rightType.ElementType),
                    ScientificContainerKind.Matrix,
                    [leftType.Shape[0], rightType.Shape[1]]);
                return new BoundHeterogeneousCall(
                    HeterogeneousOperation.DenseMatrixMultiply,
                    [left, Integer(leftType.Shape[0], span), Integer(leftType.Shape[1], span), right, Integer(rightType.Shape[1], span)],
                    resultType,
                    span);
            }
        }

        // Reached for any other operator, such as / or % on containers, and for vector times
        // matrix or tensor products.
        Report("SS3071", $"Operator '{OperatorText(operation)}' is not defined for {leftType} and {rightType}.", operatorSpan);
        return new BoundError(span);
    }

    private static BoundLiteral Integer(int value, SourceSpan span) => new(value, TypeSymbol.Int, span);

    /// <summary>
    /// For a quantity, returns its underlying numeric element type; any other type is returned as
    /// is. This is how precision is compared without regard to units.
    /// </summary>
    private static TypeSymbol ScientificScalar(TypeSymbol element) => element.Kind == SemanticType.Quantity ? element.ElementType! : element;

    /// <summary>
    /// Returns the element type of a product from multiplied physical dimensions. The numeric
    /// precision always comes from the left side, which callers have already required to match the
    /// right side.
    /// </summary>
    private static TypeSymbol ScientificProductElement(TypeSymbol left, TypeSymbol right)
    {
        var scalar = ScientificScalar(left);
        var leftDimension = left.Kind == SemanticType.Quantity ? left.Dimension! : PhysicalDimension.Dimensionless;
        var rightDimension = right.Kind == SemanticType.Quantity ? right.Dimension! : PhysicalDimension.Dimensionless;
        var dimension = leftDimension.Multiply(rightDimension);
        // When units cancel, the result is the bare scalar, for example a length times an inverse
        // length.
        if (dimension == PhysicalDimension.Dimensionless)
        {
            return scalar;
        }

        // When only one side carries a unit, that side's quantity type is reused whole, keeping
        // its own quantity kind.
        if (left.Kind == SemanticType.Quantity && rightDimension == PhysicalDimension.Dimensionless)
        {
            return left;
        }

        if (right.Kind == SemanticType.Quantity && leftDimension == PhysicalDimension.Dimensionless)
        {
            return right;
        }

        // Both sides carry units that do not cancel, so a new linear quantity is built. For
        // example, length times length gives area.
        return TypeSymbol.Quantity(dimension, QuantityKind.Linear, scalarType: scalar);
    }

    private BoundExpression ScientificProductMismatch(TypeSymbol left, TypeSymbol right, SourceSpan operatorSpan, SourceSpan span)
    {
        Report("SS3071", $"Scientific product inner extents are incompatible: {left} and {right}.", operatorSpan);
        return new BoundError(span);
    }

    private BoundExpression ScientificPrecisionMismatch(TypeSymbol left, TypeSymbol right, SourceSpan operatorSpan, SourceSpan span)
    {
        Report("SS3071", $"Scientific product operands must use one explicit precision; received {left} and {right}. Convert precision explicitly before multiplication.", operatorSpan);
        return new BoundError(span);
    }

    private static bool ScientificShapesCompatible(TypeSymbol left, TypeSymbol right)
    {
        // Element types must be exactly equal, including the unit and precision, so a f32 vector
        // and a f64 vector are never compatible.
        if (!left.IsScientificContainer || !right.IsScientificContainer ||
            left.ScientificContainer != right.ScientificContainer || !left.ElementType.Equals(right.ElementType))
        {
            return false;
        }

        // A tensor with shape [-1] has an unknown rank and is accepted against any tensor shape.
        if (left.ScientificContainer == ScientificContainerKind.Tensor && (left.Shape is [-1] || right.Shape is [-1]))
        {
            return true;
        }

        // Requires the same rank, and each extent pair must be equal or include an unknown. For
        // example, [2,-1] matches [2,5], but [2,3] does not match [2,4].
        return left.Shape.Count == right.Shape.Count && left.Shape.Zip(right.Shape).All(static pair => pair.First < 0 || pair.Second < 0 || pair.First == pair.Second);
    }

    private bool TryPromoteNumeric(BoundExpression left, BoundExpression right, out BoundExpression promotedLeft, out BoundExpression promotedRight, out SemanticType type)
    {
        // The outputs are set to the inputs first, so a false result leaves both operands
        // untouched and type as Error.
        promotedLeft = left;
        promotedRight = right;
        type = SemanticType.Error;
        if (!IsNumeric(left.Type) || !IsNumeric(right.Type))
        {
            return false;
        }

        if (left.Type == right.Type)
        {
            type = left.Type;
            return true;
        }

        // Left-to-right widening is tried first. For int and long, the int side gets the
        // conversion and the type is long.
        if (CanImplicitlyConvert(left.Type, right.Type))
        {
            type = right.Type;
            promotedLeft = new BoundConversion(left, type, overflowChecksEnabled);
            return true;
        }

        if (CanImplicitlyConvert(right.Type, left.Type))
        {
            type = left.Type;
            promotedRight = new BoundConversion(right, type, overflowChecksEnabled);
            return true;
        }

        // This is the fallback when neither side widens to the other. For int and float, both
        // become double. For float and long, the method fails, because long does not convert to
        // double.
        if (CanImplicitlyConvert(left.Type, SemanticType.Double) && CanImplicitlyConvert(right.Type, SemanticType.Double))
        {
            type = SemanticType.Double;
            promotedLeft = left.Type == type ? left : new BoundConversion(left, type, overflowChecksEnabled);
            promotedRight = right.Type == type ? right : new BoundConversion(right, type, overflowChecksEnabled);
            return true;
        }

        return false;
    }

    private BoundExpression ReportInvalidBinary(BoundExpression left, TokenKind operatorKind, BoundExpression right, SourceSpan span)
    {
        // Uses code SS3005 and reports at the full span, unlike the SS3071 scientific errors,
        // which point at the operator.
        Report("SS3005", $"Operator '{OperatorText(operatorKind)}' is not defined for {DisplayType(left.Type)} and {DisplayType(right.Type)}.", span);
        return new BoundError(span);
    }

    private bool IsNumeric(SemanticType type) => type is SemanticType.Int or SemanticType.Long or SemanticType.Float
        or SemanticType.Double or SemanticType.Decimal or SemanticType.ComplexFloat or SemanticType.ComplexDouble;

    /// <summary>
    /// Literal text that has no decimal point and no exponent letter in either case is treated as
    /// an integer.
    /// </summary>
    private bool IsIntegerToken(string text) => !text.Contains('.', StringComparison.Ordinal) && !text.Contains('e', StringComparison.OrdinalIgnoreCase);

    private bool IsArithmeticOperator(TokenKind kind) => kind is TokenKind.Plus or TokenKind.Minus or TokenKind.Star
        or TokenKind.Slash or TokenKind.Percent or TokenKind.Caret;

    /// <summary>
    /// Write builds the statement that stores a value into the target. Children holds nested
    /// targets, and the declaration fields are null unless the target declares a new variable.
    /// </summary>
    private sealed record DeconstructionTarget(
        TypeSymbol Type,
        Func<BoundExpression, BoundStatement> Write,
        SourceSpan Span,
        IReadOnlyList<DeconstructionTarget>? Children = null,
        TypeSyntax? DeclarationType = null,
        SyntaxToken? DeclaredName = null);

    /// <summary>
    /// Whether names compare case-sensitively depends on the configured IdentifierComparer.
    /// </summary>
    private bool NameEquals(string left, string right) => options.IdentifierComparer.Equals(left, right);

    /// <summary>
    /// Only the listed widening pairs are allowed. For example, long converts only to decimal, and
    /// no conversion goes to float or ComplexFloat except the identity.
    /// </summary>
    private bool CanImplicitlyConvert(SemanticType source, SemanticType target) =>
        source == target ||
        (source == SemanticType.Int && (target == SemanticType.Long || target == SemanticType.Double || target == SemanticType.Decimal)) ||
        (source == SemanticType.Long && target == SemanticType.Decimal) ||
        (source == SemanticType.Float && target is SemanticType.Double or SemanticType.Decimal or SemanticType.ComplexDouble) ||
        (source == SemanticType.Double && target == SemanticType.ComplexDouble) ||
        (source == SemanticType.Int && target == SemanticType.ComplexDouble) ||
        (source == SemanticType.ComplexFloat && target == SemanticType.ComplexDouble);

    /// <summary>
    /// Throws for any token that is not one of the compound operators, so callers must filter
    /// first. A caret compound form is not mapped here.
    /// </summary>
    private TokenKind AssignmentBinaryOperator(TokenKind kind) => kind switch
    {
        TokenKind.PlusEquals => TokenKind.Plus,
        TokenKind.MinusEquals => TokenKind.Minus,
        TokenKind.StarEquals => TokenKind.Star,
        TokenKind.SlashEquals => TokenKind.Slash,
        TokenKind.PercentEquals => TokenKind.Percent,
        TokenKind.QuestionQuestionEquals => TokenKind.QuestionQuestion,
        _ => throw new InvalidOperationException($"'{kind}' is not a compound assignment operator.")
    };

    /// <summary>
    /// The complex kinds get explicit precision names; every other kind uses its lowercase enum
    /// name.
    /// </summary>
    private string DisplayType(SemanticType type) => type switch
    {
        SemanticType.ComplexFloat => "complex<f32>",
        SemanticType.ComplexDouble => "complex<f64>",
        _ => type.ToString().ToLowerInvariant()
    };

    private string OperatorText(TokenKind kind) => kind switch
    {
        TokenKind.Plus => "+",
        TokenKind.Minus => "-",
        TokenKind.Star => "*",
        TokenKind.Slash => "/",
        TokenKind.Percent => "%",
        TokenKind.Caret => "^",
        TokenKind.LessLess => "<<",
        TokenKind.GreaterGreater => ">>",
        TokenKind.GreaterGreaterGreater => ">>>",
        TokenKind.Ampersand => "&",
        TokenKind.Pipe => "|",
        TokenKind.EqualsEquals => "==",
        TokenKind.BangEquals => "!=",
        TokenKind.AmpersandAmpersand => "&&",
        TokenKind.PipePipe => "||",
        TokenKind.Less => "<",
        TokenKind.LessEquals => "<=",
        TokenKind.Greater => ">",
        TokenKind.GreaterEquals => ">=",
        _ => kind.ToString()
    };

    /// <summary>
    /// Every diagnostic reported here has Error severity.
    /// </summary>
    private void Report(string code, string message, SourceSpan span) => diagnostics.Add(new Diagnostic(code, DiagnosticSeverity.Error, message, span));

    private static string? ClosestName(string unknown, IEnumerable<string> candidates)
    {
        // Returns null when no candidate is close enough.
        string? best = null;
        var bestDistance = int.MaxValue;
        // Ordinal Distinct drops exact duplicates, such as a name repeated in several scopes, but
        // keeps spellings that differ only in case.
        foreach (var candidate in candidates.Distinct(StringComparer.Ordinal))
        {
            var distance = EditDistance(unknown, candidate);
            // The allowed distance grows with length, capped at 3. A six-letter name allows 2
            // edits, and names shorter than six allow 1.
            var threshold = Math.Max(1, Math.Min(3, unknown.Length / 3));
            // The strict less-than comparison keeps the first candidate found among equally close
            // ones.
            if (distance <= threshold && distance < bestDistance)
            {
                best = candidate;
                bestDistance = distance;
            }
        }

        return best;
    }

    /// <summary>
    /// Computes Levenshtein distance using two rolling rows and ignores letter case. For example,
    /// "cat" and "CUT" differ by 1.
    /// </summary>
    private static int EditDistance(string left, string right)
    {
        var previous = Enumerable.Range(0, right.Length + 1).ToArray();
        var current = new int[right.Length + 1];
        for (var row = 1; row <= left.Length; row++)
        {
            // Column zero holds the cost of deleting row characters, so it equals row. The first
            // previous row likewise holds the insertion costs 0..n.
            current[0] = row;
            for (var column = 1; column <= right.Length; column++)
            {
                // Takes the cheapest of an insertion, a deletion, or a substitution, where a
                // substitution is free when the characters match.
                current[column] = Math.Min(
                    Math.Min(current[column - 1] + 1, previous[column] + 1),
                    previous[column - 1] + (char.ToUpperInvariant(left[row - 1]) == char.ToUpperInvariant(right[column - 1]) ? 0 : 1));
            }

            (previous, current) = (current, previous);
        }

        // After the final swap, previous holds the last computed row. An empty left string returns
        // right.Length.
        return previous[right.Length];
    }


    /// <summary>
    /// Each scope sees its own variables first and then its parent's, so inner declarations shadow
    /// outer ones.
    /// </summary>
    private sealed class BindingScope(BindingScope? parent, StringComparer comparer)
    {
        private readonly BindingScope? parent = parent;
        private readonly Dictionary<string, VariableSymbol> variables = new(comparer);

        /// <summary>
        /// Fails only for a duplicate name in this same scope, using the scope's comparer; reusing
        /// an outer name is allowed.
        /// </summary>
        internal bool TryDeclare(VariableSymbol variable) => variables.TryAdd(variable.Name, variable);

        internal void Remove(VariableSymbol variable)
        {
            // Removes the entry only if it is the same symbol instance, so a different variable
            // that shares the name is left in place.
            if (variables.TryGetValue(variable.Name, out var existing) && ReferenceEquals(existing, variable))
            {
                variables.Remove(variable.Name);
            }
        }

        internal bool TryLookup(string name, out VariableSymbol variable)
        {
            if (variables.TryGetValue(name, out var local))
            {
                variable = local;
                return true;
            }

            if (parent is not null)
            {
                return parent.TryLookup(name, out variable);
            }

            variable = null!;
            return false;
        }

        /// <summary>
        /// Yields this scope's names before the ancestors' names. A shadowed name can therefore
        /// appear more than once.
        /// </summary>
        internal IEnumerable<string> Names()
        {
            foreach (var name in variables.Keys)
            {
                yield return name;
            }

            if (parent is not null)
            {
                foreach (var name in parent.Names())
                {
                    yield return name;
                }
            }
        }
    }

    /// <summary>
    /// The first argument is left as bound, and every later argument is converted to double.
    /// </summary>
    private BoundExpression BindDoubleArgumentAfterFirst(BoundExpression argument, int index) => index == 0 ? argument : BindConversion(argument, TypeSymbol.Double, argument.Span);

    private bool IsNonNumericArgument(BoundExpression argument) => !IsNumeric(argument.Type);

    private BoundExpression BindDoubleArgument(BoundExpression argument) => BindConversion(argument, TypeSymbol.Double, argument.Span);

    /// <summary>
    /// Infers an element type from all leaf elements of a nested array literal.
    /// </summary>
    internal static TypeSymbol InferArrayElementType(BoundExpression expression)
    {
        var operands = FlattenArrayElements(expression).ToArray();
        var quantity = operands.Select(static operand => operand.ResolvedType).FirstOrDefault(static type => type.Kind == SemanticType.Quantity);
        // When every quantity element shares the first quantity's dimension, that first quantity
        // type is used, including its precision. Plain numbers mixed in do not block this.
        if (quantity is not null && operands.All(operand => operand.ResolvedType.Kind != SemanticType.Quantity || operand.ResolvedType.Dimension == quantity.Dimension))
        {
            return quantity;
        }

        // Mixed dimensions, or the absence of any quantity, fall back to ComplexDouble if any
        // element is complex, and to Double otherwise.
        return operands.Any(static operand => IsComplex(operand.ResolvedType)) ? TypeSymbol.ComplexDouble : TypeSymbol.Double;
    }

    /// <summary>A complex scalar, or a quantity whose scalar is complex.</summary>
    private static bool IsComplex(TypeSymbol type) =>
        (type.Kind == SemanticType.Quantity ? type.ElementType?.Kind : type.Kind) is SemanticType.ComplexFloat or SemanticType.ComplexDouble;

    /// <summary>
    /// Flattens depth-first in source order. A node that is not an array yields itself.
    /// </summary>
    internal static IEnumerable<BoundExpression> FlattenArrayElements(BoundExpression node) => node is BoundArray array ? array.Elements.SelectMany(FlattenArrayElements) : [node];
}
