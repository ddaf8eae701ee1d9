/*
 * Provides the basic types of the symbolic math engine: an error carrying a code, sets of
 * variables assumed positive or non-zero, node and depth limits, expression nodes and
 * antiderivative results. Expressions compare, hash and print by canonical text produced by
 * SymbolicCalculus.Format, which runs again on every access.
 */
using System.Security.Cryptography;
using System.Text;

namespace SS.Compiler;

public enum SymbolicKind { Constant, Variable, Add, Multiply, Divide, Power, Negate, Sin, Cos, Exp, Log, Abs, UnevaluatedIntegral }

public sealed class SymbolicException(string code, string message) : Exception(message)
{
    public string Code { get; } = code;
}

public sealed record SymbolicAssumptions(
    IReadOnlySet<string> Positive = null,
    IReadOnlySet<string> NonZero = null)
{
    /// <summary>
    /// The cast selects the positional constructor over the record's copy constructor, leaving both
    /// sets null, meaning no assumptions.
    /// </summary>
    public static SymbolicAssumptions Empty { get; } = new((IReadOnlySet<string>)null);

    internal bool IsPositive(string name) => Positive?.Contains(name) ?? false;

    /// <summary>
    /// A positive variable also counts as non-zero, and a null set contains no names.
    /// </summary>
    internal bool IsNonZero(string name) => IsPositive(name) || (NonZero?.Contains(name) ?? false);
}

public sealed record SymbolicBudget(int MaximumNodes = 4096, int MaximumDepth = 128)
{
    /// <summary>
    /// Returns the same instance when both limits are at least 1, so it can be chained on
    /// construction.
    /// </summary>
    public SymbolicBudget Validate() => MaximumNodes <= 0 || MaximumDepth <= 0
        ? throw new ArgumentOutOfRangeException(nameof(MaximumNodes), "Symbolic budgets must be positive.")
        : this;
}

public sealed class SymbolicExpression : IEquatable<SymbolicExpression>
{
    internal SymbolicExpression(SymbolicKind kind, double value, string name, IReadOnlyList<SymbolicExpression> operands)
    {
        Kind = kind;
        Value = value;
        Name = name;
        Operands = operands;
    }

    public SymbolicKind Kind { get; }
    public double Value { get; }
    public string Name { get; }
    public IReadOnlyList<SymbolicExpression> Operands { get; }
    public string CanonicalText => SymbolicCalculus.Format(this);
    /// <summary>
    /// Lowercase hex of the SHA-256 of the UTF-8 canonical text, always 64 characters.
    /// </summary>
    public string Sha256 => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(CanonicalText))).ToLowerInvariant();

    /// <summary>
    /// Two expressions with different kinds or operands are equal whenever they format to the same
    /// text.
    /// </summary>
    public bool Equals(SymbolicExpression other) =>
        other is not null && CanonicalText == other.CanonicalText;
    public override bool Equals(object obj) => obj is SymbolicExpression other && Equals(other);
    /// <summary>
    /// Hashes the same text that Equals compares, keeping hashing consistent with equality.
    /// </summary>
    public override int GetHashCode() => StringComparer.Ordinal.GetHashCode(CanonicalText);
    public override string ToString() => CanonicalText;
}

public sealed record AntiderivativeResult(
    SymbolicExpression Expression,
    bool Evaluated,
    string Diagnostic);
