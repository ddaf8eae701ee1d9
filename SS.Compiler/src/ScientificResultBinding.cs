/*
 * Immutable records for one named result value and for the origin of a result, each checked when
 * it is built, including during JSON deserialization.
 */
using System.Text.Json.Serialization;

namespace SS.Compiler;

public sealed class ScientificResultValue
{
    [JsonConstructor]
    public ScientificResultValue(string name, string type, string value, string? unit)
    {
        // The value is stored as text with its type name, and the unit may be null.
        if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("A result value name is required.", nameof(name));
        if (string.IsNullOrWhiteSpace(type)) throw new ArgumentException("A result value type is required.", nameof(type));
        ArgumentNullException.ThrowIfNull(value);
        Name = name; Type = type; Value = value; Unit = unit;
    }
    public string Name { get; }
    public string Type { get; }
    public string Value { get; }
    public string? Unit { get; }
}

public sealed class ScientificProvenance
{
    [JsonConstructor]
    public ScientificProvenance(string source, string sourceSha256, string? independentReference)
    {
        if (string.IsNullOrWhiteSpace(source)) throw new ArgumentException("A provenance source is required.", nameof(source));
        // The hash must be exactly 64 hexadecimal characters in either case. It is stored in
        // lowercase, so "AB12…" and "ab12…" end up equal.
        if (sourceSha256.Length != 64 || sourceSha256.Any(character => !Uri.IsHexDigit(character)))
            throw new ArgumentException("Source SHA-256 must contain 64 hexadecimal characters.", nameof(sourceSha256));
        Source = source; SourceSha256 = sourceSha256.ToLowerInvariant(); IndependentReference = independentReference;
    }
    public string Source { get; }
    public string SourceSha256 { get; }
    public string? IndependentReference { get; }
}
