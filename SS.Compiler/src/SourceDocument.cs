/*
 * Pairs a document name with its full source text, and checks both when the document is created.
 */
namespace SS.Compiler;

/// <summary>
/// Represents a source code document containing a name and its full text content.
/// </summary>
public sealed class SourceDocument
{
    /// <param name="name">The name of the source document. Cannot be null, empty, or consist only of white-space characters.</param>
    /// <param name="text">The full source text of the document. Cannot be null.</param>
    public SourceDocument(string name, string text)
    {
        // Rejects null, empty and white-space-only names such as "   ".
        ArgumentException.ThrowIfNullOrWhiteSpace(name);
        Name = name;
        // Only null is rejected here, so empty source text is accepted, unlike an empty name.
        Text = text ?? throw new ArgumentNullException(nameof(text));
    }

    public string Name { get; }

    public string Text { get; }
}
