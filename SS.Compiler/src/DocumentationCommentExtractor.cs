/*
 * Holds what documentation-comment extraction produces: one entry per documented declaration with
 * its XML and Markdown text, and a result bundling those entries, the diagnostics and the combined
 * XML.
 */
using System.Security.Cryptography;

namespace SS.Compiler;

public sealed record DocumentationCommentEntry
(
    string Id,
    string Name,
    string Kind,
    SourceSpan DeclarationSpan,
    string Xml,
    string Markdown
);

public sealed class DocumentationCommentResult
{
    internal DocumentationCommentResult
    (
        IReadOnlyList<DocumentationCommentEntry> entries,
        IReadOnlyList<Diagnostic> diagnostics,
        string xml
    )
    {
        Entries = entries;
        Diagnostics = diagnostics;
        Xml = xml;
    }

    public IReadOnlyList<DocumentationCommentEntry> Entries { get; }

    public IReadOnlyList<Diagnostic> Diagnostics { get; }

    public string Xml { get; }

    /// <summary>
    /// True only when no diagnostic is an error, so warnings alone, or an empty list, still count
    /// as success.
    /// </summary>
    public bool IsSuccessful => Diagnostics.All(item => item.Severity != DiagnosticSeverity.Error);
}
