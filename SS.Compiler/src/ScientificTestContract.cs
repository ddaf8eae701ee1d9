/*
 * Checks that a test declaration is well formed: a name and source, a one-based position, at least
 * one assertion, and options that pass their own check. Only the missing-assertion case raises a
 * coded, positioned ScientificVerificationException; the other failures throw ordinary argument
 * exceptions.
 */
namespace SS.Compiler;

public sealed record ScientificTestContract(
    string Name,
    string Source,
    int Line,
    int Column,
    int AssertionCount,
    ScientificTestOptions Options)
{
    /// <summary>
    /// Checks run in order and the first failure wins; returning this lets a caller validate and
    /// use the contract in one expression.
    /// </summary>
    public ScientificTestContract Validate()
    {
        if (string.IsNullOrWhiteSpace(Name) || string.IsNullOrWhiteSpace(Source))
            throw new ArgumentException("A scientific test requires a name and source.");
        if (Line <= 0 || Column <= 0)
            throw new ArgumentOutOfRangeException(nameof(Line), "Source positions are one-based.");
        if (AssertionCount <= 0)
            throw new ScientificVerificationException("SS4701", Source, Line, Column, "A scientific test must execute at least one assertion.");
        Options.Validate();
        return this;
    }
}

public sealed class ScientificVerificationException : Exception
{
    public ScientificVerificationException(string code, string source, int line, int column, string message) : base(message)
    {
        Code = code;
        SourceName = source;
        Line = line;
        Column = column;
    }
    public string Code { get; }
    public string SourceName { get; }
    public int Line { get; }
    public int Column { get; }
}
