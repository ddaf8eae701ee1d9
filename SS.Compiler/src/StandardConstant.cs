/*
 * Describes one named constant: its value, its dimension, whether it is exact, and an optional
 * uncertainty and edition. It derives a dotted qualified name and the type that the compiler gives
 * the constant.
 */
namespace SS.Compiler;

/// <summary>
/// Represents a standard constant definition, including its name, numeric value, physical dimension, and optional
/// metadata. This record is used to define physical and mathematical constants with associated units and uncertainties.
/// </summary>
/// <remarks>StandardConstant records are typically used in scientific or engineering computations where precise
/// constants and their uncertainties are required. The record is immutable, and all values are set at initialization.
/// The physical dimension defines the unit of measurement for the constant, following the PhysicalDimension
/// enumeration. Optional metadata properties allow for additional context regarding the certainty or origin of the
/// constant.</remarks>
public sealed record StandardConstant(
    string Namespace,
    string Name,
    double Value,
    PhysicalDimension Dimension,
    bool IsExact,
    double? StandardUncertainty,
    string? SourceEdition)
{
    /// <summary>
    /// Joins the two names with one dot, so Namespace "Physics" and Name "Gravity" give
    /// "Physics.Gravity".
    /// </summary>
    public string QualifiedName => Namespace + "." + Name;

    /// <summary>
    /// Dimensionless constants take the plain Double type rather than a quantity type, and every
    /// other dimension becomes a quantity of that dimension.
    /// </summary>
    public TypeSymbol Type => Dimension == PhysicalDimension.Dimensionless
        ? TypeSymbol.Double
        : TypeSymbol.Quantity(Dimension);
}
