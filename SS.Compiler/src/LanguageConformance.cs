/*
 * Holds a fixed list of the standards the language follows, each paired with how it is applied and
 * a qualification gate code, and exposes that list read-only.
 */
namespace SS.Compiler;

public sealed record NormativeReference(string Identity, string Treatment, string QualificationGate);
public static class LanguageConformance
{
    /// <summary>
    /// The list is wrapped in Array.AsReadOnly, so callers of NormativeReferences cannot replace
    /// its entries.
    /// </summary>
    private static readonly IReadOnlyList<NormativeReference> normativeReferences = Array.AsReadOnly<NormativeReference>([
        new("ISO/IEC 23271:2012", "Common Language Infrastructure libraries and extended numerics/arrays", "L16"),
        new("ISO 80000-2", "Quantities, units, mathematical signs and scientific symbols", "L06"),
        new("ISO/IEC 2382", "Information-technology terminology", "L18"),
        new("ISO/IEC 60559:2020", "Floating-point representation, arithmetic and special values", "L06"),
        new("Unicode Standard", "Unicode source text, identifiers and strings", "L04")]);
    public static IReadOnlyList<NormativeReference> NormativeReferences => normativeReferences;
}
