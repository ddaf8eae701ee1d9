/*
 * Pairs a parsed syntax root with its diagnostics, and counts the parse as successful only when
 * the diagnostic list is empty.
 */
namespace SS.Compiler;

public sealed class ParseResult
{
    internal ParseResult(CompilationUnitSyntax root,
        IReadOnlyList<Diagnostic> diagnostics)
    {
        Root = root;
        Diagnostics = diagnostics;
    }

    public CompilationUnitSyntax Root { get; }

    public IReadOnlyList<Diagnostic> Diagnostics { get; }

    public bool IsSuccessful => Diagnostics.Count == 0;
}
