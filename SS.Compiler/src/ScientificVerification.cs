/*
 * Immutable, JSON-constructible contracts for a model's variable domains, variables, equations and
 * constraints. Each constructor rejects invalid values, so a loaded contract always meets its
 * rules. A variable contract may carry one domain, which must name that same variable.
 */
using System.Text.Json.Serialization;

namespace SS.Compiler;

/// <summary>
/// Either bound may be null to leave that side open. The inclusive flags say whether each bound
/// itself is part of the domain.
/// </summary>
public sealed class ScientificDomainContract
{
    [JsonConstructor]
    public ScientificDomainContract(string variable, double? lower, double? upper, bool lowerInclusive,
        bool upperInclusive, string? unit)
    {
        if (string.IsNullOrWhiteSpace(variable)) throw new ArgumentException("A domain variable is required.", nameof(variable));
        // Infinity and NaN are rejected, so an open side has to be written as null.
        if (lower is { } lowerValue && !double.IsFinite(lowerValue)) throw new ArgumentOutOfRangeException(nameof(lower));
        if (upper is { } upperValue && !double.IsFinite(upperValue)) throw new ArgumentOutOfRangeException(nameof(upper));
        // A lifted comparison is false when either bound is null, so the order is checked only
        // when both are present. Lower 5 with upper 2 throws, and lower 2 with upper 2 is
        // accepted.
        if (lower > upper) throw new ArgumentException("The lower domain bound cannot exceed the upper bound.");
        Variable = variable; Lower = lower; Upper = upper;
        LowerInclusive = lowerInclusive; UpperInclusive = upperInclusive; Unit = unit;
    }
    public string Variable { get; }
    public double? Lower { get; }
    public double? Upper { get; }
    public bool LowerInclusive { get; }
    public bool UpperInclusive { get; }
    public string? Unit { get; }
}

public sealed class ScientificVariableContract
{
    [JsonConstructor]
    public ScientificVariableContract(string name, ScientificValueRole role, string type,
        ScientificPrecision precision, ScientificShape shape, string? unit, ScientificDomainContract? domain)
    {
        if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("A variable name is required.", nameof(name));
        if (string.IsNullOrWhiteSpace(type)) throw new ArgumentException("A variable type is required.", nameof(type));
        ArgumentNullException.ThrowIfNull(shape);
        // The domain's variable name must match this variable's name exactly under ordinal
        // comparison.
        if (domain is not null && !string.Equals(domain.Variable, name, StringComparison.Ordinal))
            throw new ArgumentException("A variable domain must name its owning variable.", nameof(domain));
        Name = name; Role = role; Type = type; Precision = precision; Shape = shape; Unit = unit; Domain = domain;
    }
    public string Name { get; }
    public ScientificValueRole Role { get; }
    public string Type { get; }
    public ScientificPrecision Precision { get; }
    public ScientificShape Shape { get; }
    public string? Unit { get; }
    public ScientificDomainContract? Domain { get; }
}

public sealed class ScientificEquationContract
{
    [JsonConstructor]
    public ScientificEquationContract(string id, string relationship, ScientificRelationshipStatus status, string? limitation)
    {
        if (string.IsNullOrWhiteSpace(id)) throw new ArgumentException("An equation id is required.", nameof(id));
        if (string.IsNullOrWhiteSpace(relationship)) throw new ArgumentException("An equation relationship is required.", nameof(relationship));
        // Only UnsupportedGraph needs a limitation text. Other statuses accept null.
        if (status == ScientificRelationshipStatus.UnsupportedGraph && string.IsNullOrWhiteSpace(limitation))
            throw new ArgumentException("An unsupported equation requires a limitation.", nameof(limitation));
        Id = id; Relationship = relationship; Status = status; Limitation = limitation;
    }
    public string Id { get; }
    public string Relationship { get; }
    public ScientificRelationshipStatus Status { get; }
    public string? Limitation { get; }
}

public sealed class ScientificConstraintContract
{
    [JsonConstructor]
    public ScientificConstraintContract(string id, ScientificConstraintKind kind, string relationship, double tolerance)
    {
        if (string.IsNullOrWhiteSpace(id)) throw new ArgumentException("A constraint id is required.", nameof(id));
        if (string.IsNullOrWhiteSpace(relationship)) throw new ArgumentException("A constraint relationship is required.", nameof(relationship));
        // Tolerance must be finite and at least zero. Zero is allowed, and NaN fails the IsFinite
        // test.
        if (!double.IsFinite(tolerance) || tolerance < 0) throw new ArgumentOutOfRangeException(nameof(tolerance));
        Id = id; Kind = kind; Relationship = relationship; Tolerance = tolerance;
    }
    public string Id { get; }
    public ScientificConstraintKind Kind { get; }
    public string Relationship { get; }
    public double Tolerance { get; }
}
