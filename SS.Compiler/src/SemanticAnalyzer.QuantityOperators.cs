/*
 * Checks binary operators whose operands include a physical quantity and works out the quantity
 * type or bool that results. Addition, subtraction and comparisons require matching dimensions and
 * element kinds, and follow separate rules for absolute temperature points and temperature
 * differences. Multiplication, division and powers combine dimensions instead. Every rejected case
 * reports a diagnostic and yields a BoundError, so callers always get a bound node back.
 */
namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// The additive and comparison operators are handled first and always return inside that block.
    /// Star, Slash and Caret go on to the dimension arithmetic further down, and any other operator
    /// is rejected.
    /// </summary>
    private BoundExpression BindQuantityBinary(
        BoundExpression left,
        TokenKind operatorKind,
        BoundExpression right,
        SourceSpan operatorSpan,
        SourceSpan span)
    {
        var leftQuantity = left.Type == SemanticType.Quantity;
        var rightQuantity = right.Type == SemanticType.Quantity;

        if (operatorKind is TokenKind.Plus or TokenKind.Minus
            or TokenKind.EqualsEquals or TokenKind.BangEquals
            or TokenKind.Less or TokenKind.LessEquals
            or TokenKind.Greater or TokenKind.GreaterEquals)
        {
            // Both sides must be quantities of the same dimension, so a length plus a plain int,
            // or a length compared with a time, is rejected here.
            if (!leftQuantity || !rightQuantity
                || left.ResolvedType.Dimension != right.ResolvedType.Dimension)
            {
                return ReportDimensionMismatch(left, operatorKind, right, span);
            }

            // A quantity without an element type counts as Double, so it matches a scalar quantity
            // that names Double explicitly.
            var leftElement = left.ResolvedType.ElementType?.Kind
                ?? SemanticType.Double;
            var rightElement = right.ResolvedType.ElementType?.Kind
                ?? SemanticType.Double;
            // Element kinds must match exactly. For the Float64x2 and Float64x4 kinds, only == and
            // != are allowed, since the ordering operators are refused.
            if (leftElement != rightElement
                || ((leftElement is SemanticType.Float64x2 or SemanticType.Float64x4)
                    && operatorKind is TokenKind.Less or TokenKind.LessEquals
                        or TokenKind.Greater or TokenKind.GreaterEquals))
            {
                return ReportDimensionMismatch(left, operatorKind, right, span);
            }

            var leftKind = left.ResolvedType.QuantityKind;
            var rightKind = right.ResolvedType.QuantityKind;
            TypeSymbol resultType;
            // Subtracting two points gives a difference in a unit with scale 1.0 and offset 0.0,
            // so 300 K minus 290 K has the type of 10 deltaK.
            if (operatorKind == TokenKind.Minus
                && leftKind == QuantityKind.TemperaturePoint
                && rightKind == QuantityKind.TemperaturePoint)
            {
                resultType = TypeSymbol.Quantity(new UnitDefinition(
                    "deltaK",
                    PhysicalDimension.TemperatureDimension,
                    1.0,
                    0.0,
                    QuantityKind.TemperatureDifference));
            }
            else if (operatorKind == TokenKind.Plus
                && leftKind == QuantityKind.TemperaturePoint
                && rightKind == QuantityKind.TemperatureDifference)
            {
                resultType = left.ResolvedType;
            }
            else if (operatorKind == TokenKind.Plus
                && rightKind == QuantityKind.TemperaturePoint
                && leftKind == QuantityKind.TemperatureDifference)
            {
                resultType = right.ResolvedType;
            }
            else if (operatorKind == TokenKind.Minus
                && leftKind == QuantityKind.TemperaturePoint
                && rightKind == QuantityKind.TemperatureDifference)
            {
                resultType = left.ResolvedType;
            }
            else if (leftKind == rightKind
                && leftKind != QuantityKind.TemperaturePoint)
            {
                resultType = left.ResolvedType;
            }
            else if (operatorKind is TokenKind.EqualsEquals or TokenKind.BangEquals
                    or TokenKind.Less or TokenKind.LessEquals
                    or TokenKind.Greater or TokenKind.GreaterEquals
                && leftKind == rightKind)
            {
                resultType = TypeSymbol.Bool;
            }
            else
            {
                // Reached for cases such as point plus point, a difference minus a point, or a
                // point compared with a difference.
                Report(
                    "SS3032",
                    "Absolute temperatures and temperature differences cannot be combined in that way.",
                    operatorSpan);
                return new BoundError(span);
            }

            // Comparisons always yield bool, which overrides the quantity type chosen above, for
            // example from the equal-kind branch.
            if (operatorKind is TokenKind.EqualsEquals or TokenKind.BangEquals
                or TokenKind.Less or TokenKind.LessEquals
                or TokenKind.Greater or TokenKind.GreaterEquals)
            {
                resultType = TypeSymbol.Bool;
            }
            return new BoundBinary(
                left,
                operatorKind,
                right,
                resultType,
                operatorSpan,
                span,
                overflowChecksEnabled);
        }

        if (operatorKind is not (TokenKind.Star or TokenKind.Slash or TokenKind.Caret))
        {
            return ReportDimensionMismatch(left, operatorKind, right, span);
        }

        // A temperature point on either side blocks multiplication, division and powers, even when
        // the other side is a plain number.
        if ((leftQuantity && left.ResolvedType.QuantityKind == QuantityKind.TemperaturePoint)
            || (rightQuantity && right.ResolvedType.QuantityKind == QuantityKind.TemperaturePoint))
        {
            Report(
                "SS3032",
                "An absolute temperature point cannot participate in multiplication, division, or powers.",
                operatorSpan);
            return new BoundError(span);
        }

        if (operatorKind == TokenKind.Caret)
        {
            // The exponent must be an int literal and the base a quantity. A computed exponent, or
            // a number raised to a quantity, is reported.
            if (!leftQuantity || right is not BoundLiteral { Value: int exponent })
            {
                Report("SS3031", "A dimensioned power requires a compile-time int exponent.", operatorSpan);
                return new BoundError(span);
            }
            var powered = left.ResolvedType.Dimension.Power(exponent);
            var poweredVector = left.ResolvedType.ElementType?.Kind
                is SemanticType.Float64x2 or SemanticType.Float64x4;
            // A power that cancels every dimension, such as an exponent of 0, gives the plain
            // element type rather than a quantity.
            var resultType = powered == PhysicalDimension.Dimensionless
                ? (poweredVector ? left.ResolvedType.ElementType! : TypeSymbol.Double)
                : poweredVector
                    ? TypeSymbol.Quantity(
                        powered,
                        powered == PhysicalDimension.TemperatureDimension
                            ? QuantityKind.TemperatureDifference
                            : QuantityKind.Linear,
                        null,
                        left.ResolvedType.ElementType!)
                    : DerivedQuantity(powered);
            // The int exponent is wrapped in a conversion to double before the node is built.
            return new BoundBinary(
                left,
                operatorKind,
                new BoundConversion(right, TypeSymbol.Double, overflowChecksEnabled),
                resultType,
                operatorSpan,
                span,
                overflowChecksEnabled);
        }

        // A side that is not a quantity must be numeric. It is then widened to double so the
        // arithmetic happens in double.
        if ((!leftQuantity && !IsNumeric(left.Type))
            || (!rightQuantity && !IsNumeric(right.Type)))
        {
            return ReportDimensionMismatch(left, operatorKind, right, span);
        }
        if (!leftQuantity && left.Type != SemanticType.Double)
        {
            left = new BoundConversion(left, TypeSymbol.Double, overflowChecksEnabled);
        }
        if (!rightQuantity && right.Type != SemanticType.Double)
        {
            right = new BoundConversion(right, TypeSymbol.Double, overflowChecksEnabled);
        }
        // A plain number counts as dimensionless, so metres times 2 keeps the length dimension,
        // and 1 divided by seconds gives the inverse of time.
        var leftDimension = leftQuantity ? left.ResolvedType.Dimension : PhysicalDimension.Dimensionless;
        var rightDimension = rightQuantity ? right.ResolvedType.Dimension : PhysicalDimension.Dimensionless;
        var resultDimension = operatorKind == TokenKind.Star
            ? leftDimension.Multiply(rightDimension)
            : leftDimension.Divide(rightDimension);
        // A vector element kind is taken from the left quantity first, then the right, and
        // otherwise defaults to Double.
        var elementType = leftQuantity && left.ResolvedType.ElementType?.Kind
                is SemanticType.Float64x2 or SemanticType.Float64x4
            ? left.ResolvedType.ElementType!
            : rightQuantity && right.ResolvedType.ElementType?.Kind
                is SemanticType.Float64x2 or SemanticType.Float64x4
            ? right.ResolvedType.ElementType!
            : TypeSymbol.Double;
        // A quantity times or divided by a scalar, or a scalar times a quantity, keeps that
        // quantity's type and unit. Any other product or quotient, such as metres divided by
        // seconds, builds a new quantity with no unit, marked a temperature difference only when its dimension
        // is exactly temperature.
        var commutedResult = resultDimension == PhysicalDimension.Dimensionless
            ? elementType
            : (leftQuantity && !rightQuantity)
                ? left.ResolvedType
                : operatorKind == TokenKind.Star && rightQuantity && !leftQuantity
                    ? right.ResolvedType
                    : TypeSymbol.Quantity(
                        resultDimension,
                        resultDimension == PhysicalDimension.TemperatureDimension
                            ? QuantityKind.TemperatureDifference
                            : QuantityKind.Linear,
                        null,
                        elementType);
        return new BoundBinary(
            left,
            operatorKind,
            right,
            commutedResult,
            operatorSpan,
            span,
            overflowChecksEnabled);
    }

    /// <summary>
    /// Builds a unitless quantity type whose kind is TemperatureDifference for the pure temperature dimension
    /// and Linear for every other dimension.
    /// </summary>
    private static TypeSymbol DerivedQuantity(PhysicalDimension dimension)
    {
        return TypeSymbol.Quantity(
            dimension,
            dimension == PhysicalDimension.TemperatureDimension
                ? QuantityKind.TemperatureDifference
                : QuantityKind.Linear);
    }

    /// <summary>
    /// Reports SS3031 across the whole expression span and returns a BoundError, so callers can
    /// return the result directly.
    /// </summary>
    private BoundExpression ReportDimensionMismatch(
        BoundExpression left,
        TokenKind operatorKind,
        BoundExpression right,
        SourceSpan span)
    {
        Report(
            "SS3031",
            $"Operator '{OperatorText(operatorKind)}' requires dimensionally compatible operands; received {left.ResolvedType} and {right.ResolvedType}.",
            span);
        return new BoundError(span);
    }
}
