/*
 * Marks one point in source text. Offset counts from zero, while line and column count from one.
 */
namespace SS.Compiler;

public readonly record struct SourcePosition : IEquatable<SourcePosition>
{
    public SourcePosition(int offset, int line, int column)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(offset);

        ArgumentOutOfRangeException.ThrowIfLessThan(line, 1);

        ArgumentOutOfRangeException.ThrowIfLessThan(column, 1);

        Offset = offset;

        Line = line;

        Column = column;
    }

    public int Offset { get; }

    public int Line { get; }

    public int Column { get; }
}
