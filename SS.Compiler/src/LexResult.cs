/*
 * Holds the read-only token and diagnostic lists from one Lexer run. Only this assembly can
 * construct it, and IsSuccessful is true only when no diagnostic of any severity was reported.
 */
namespace SS.Compiler;

/// <summary>
/// Provides immutable token and diagnostic inventories for a lexed source file.
/// </summary>
public sealed class LexResult
{
    internal LexResult(
        IReadOnlyList<SyntaxToken> tokens,
        IReadOnlyList<Diagnostic> diagnostics)
    {
        Tokens = tokens ?? throw new ArgumentNullException(nameof(tokens));
        Diagnostics = diagnostics ?? throw new ArgumentNullException(nameof(diagnostics));
    }

    public IReadOnlyList<SyntaxToken> Tokens { get; }
    public IReadOnlyList<Diagnostic> Diagnostics { get; }

    public bool IsSuccessful => Diagnostics.Count == 0;
}
