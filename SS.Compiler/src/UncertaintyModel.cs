/*
 * SemanticQuantity holds a magnitude in SI units together with its dimension and semantic kind.
 * Add and Subtract require equal dimensions and then apply kind rules that keep temperature points
 * and differences apart; every rejection throws UncertaintyException with code SS5100.
 * CoordinateFrame.Validate rejects blank frame names with SS5101 and returns the same frame, so it
 * can be chained.
 */
namespace SS.Compiler;

/// <summary>A deterministic compile-time or runtime semantic actuality failure.</summary>
/// <param name="code">The stable diagnostic code associated with the failure.</param>
/// <param name="message">The human-readable failure message.</param>
public sealed class UncertaintyException(string code, string message) : Exception(message)
{
    /// <summary>Gets the stable diagnostic code associated with the failure.</summary>
    public string Code { get; } = code;
}

/// <summary>Represents a quantity magnitude as an exact SI value before presentation conversion.</summary>
/// <param name="SiValue">The quantity magnitude expressed in SI units.</param>
/// <param name="Dimension">The physical dimension asserted by the quantity.</param>
/// <param name="Kind">The semantic role of the quantity relative to its physical dimension.</param>
public sealed record SemanticQuantity(
    double SiValue,
    PhysicalDimension Dimension,
    QuantityKind Kind)
{
    /// <summary>Adds two semantically compatible quantities.</summary>
    /// <param name="other">The right-hand operand.</param>
    public SemanticQuantity Add(SemanticQuantity other)
    {
        if (Dimension != other.Dimension)
            throw new UncertaintyException("SS5100", "Quantity dimensions do not match.");
        // A point plus a difference stays a point, because `with` keeps the left kind: 293.15 K
        // point + 10 K difference gives a 303.15 K point. The reverse order, difference + point,
        // reaches the next check with mismatched kinds and throws.
        if (Kind == QuantityKind.TemperaturePoint &&
            other.Kind == QuantityKind.TemperatureDifference)
            return this with { SiValue = SiValue + other.SiValue };
        // Two temperature points can never be added. All other kinds can be added only to the same
        // kind.
        if (Kind != other.Kind || Kind == QuantityKind.TemperaturePoint)
            throw new UncertaintyException(
                "SS5100", "Semantic quantity kinds are not additively interchangeable.");
        return this with { SiValue = SiValue + other.SiValue };
    }

    /// <summary>Subtracts a semantically compatible quantity from this quantity.</summary>
    /// <param name="other">The right-hand operand.</param>
    public SemanticQuantity Subtract(SemanticQuantity other)
    {
        if (Dimension != other.Dimension)
            throw new UncertaintyException("SS5100", "Quantity dimensions do not match.");
        // Subtracting two points gives a difference: 300 K − 290 K gives a 10 K
        // TemperatureDifference. The result is built new because its kind changes.
        if (Kind == QuantityKind.TemperaturePoint &&
            other.Kind == QuantityKind.TemperaturePoint)
            return new SemanticQuantity(
                SiValue - other.SiValue, Dimension, QuantityKind.TemperatureDifference);
        // A point minus a difference stays a point, for example 300 K − 10 K gives a 290 K point.
        if (Kind == QuantityKind.TemperaturePoint &&
            other.Kind == QuantityKind.TemperatureDifference)
            return this with { SiValue = SiValue - other.SiValue };
        // Every point-on-the-left case has already returned, so what remains, such as difference −
        // point, needs matching kinds and otherwise throws.
        if (Kind != other.Kind || Kind == QuantityKind.TemperaturePoint)
            throw new UncertaintyException(
                "SS5100", "Semantic quantity kinds are not subtractively interchangeable.");
        return this with { SiValue = SiValue - other.SiValue };
    }
}

/// <param name="Name">The coordinate frame identifier.</param>
public sealed record CoordinateFrame(string Name)
{
    /// <summary>Validates that the frame has a live identity.</summary>
    public CoordinateFrame Validate()
    {
        // Blank or whitespace-only names fail. On success the same instance is returned.
        if (string.IsNullOrWhiteSpace(Name))
            throw new UncertaintyException("SS5101", "Coordinate frame identity is required.");
        return this;
    }
}
