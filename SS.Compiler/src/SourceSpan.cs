/*
 * Holds a half-open range of source text. The constructor checks that the end does not come before
 * the start.
 */
namespace SS.Compiler;

/// <summary>
/// Represents a contiguous section of source code defined by a start and end position. The span is half-open: the start
/// is inclusive and the end is exclusive.
/// </summary>
public readonly record struct SourceSpan : IEquatable<SourceSpan>
{
    public SourceSpan(SourcePosition start, SourcePosition end)
    {
        // Only offsets are compared, so equal offsets give an empty span of Length 0, and line and
        // column values are not checked against each other.
        if (end.Offset < start.Offset)
            throw new ArgumentException("A source span cannot end before it starts.", nameof(end));

        // With a start offset of 4 and an end offset of 9, Length is 5 and covers the characters
        // at offsets 4 through 8.
        Start = start;
        End = end;
    }

    /// <summary>
    /// Gets the starting position within the source span.
    /// </summary>
    public SourcePosition Start { get; }

    /// <summary>
    /// Gets the ending position of the current span.
    /// </summary>
    public SourcePosition End { get; }

    /// <summary>
    /// Gets the length of the source span, measured in characters.
    /// </summary>
    public int Length => End.Offset - Start.Offset;
}
