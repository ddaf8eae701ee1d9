/*
 * Turns a function declaration whose body is a single one-value return into a tree of
 * MathematicalNode records. Build checks that shape first, then BuildNode walks the bound
 * expression recursively: literals become constant nodes, variables become named nodes, operators
 * become unary or binary nodes, and square root or non-external calls become call nodes. Each node
 * keeps the resolved type and span of the bound expression it came from, and conversions add no
 * node of their own.
 */
namespace SS.Compiler;

public enum MathematicalNodeKind { Constant, Variable, Unary, Binary, Call }

/// <summary>
/// Inputs keep source order: one operand for unary, left then right for binary, and argument order
/// for calls. Constants and variables have an empty list.
/// </summary>
public sealed record MathematicalNode(MathematicalNodeKind Kind, TypeSymbol Type, SourceSpan Span,
    string? Name, TokenKind? Operator, double? Constant,
    System.Collections.Generic.IReadOnlyList<MathematicalNode> Inputs);

public sealed record MathematicalFunction(string Name, System.Collections.Generic.IReadOnlyList<VariableSymbol> Parameters,
    TypeSymbol ResultType, MathematicalNode Expression, SourceSpan Span);

public sealed class MathematicalGraphBuilder
{
    public MathematicalFunction Build(BoundFunctionDeclaration declaration)
    {
        System.ArgumentNullException.ThrowIfNull(declaration);
        var returns = declaration.Body.Statements.OfType<BoundReturn>().ToArray();
        // The check rejects any body with more than one statement, even if one of them is the
        // return, and any return with zero or several values.
        if (declaration.Body.Statements.Count != 1 || returns.Length != 1 || returns[0].Values.Count != 1)
        {
            throw new System.ArgumentException("A mathematical function currently requires one top-level scalar return expression.", nameof(declaration));
        }

        MathematicalNode expression = BuildNode(returns[0].Values[0]);
        return new MathematicalFunction(declaration.Function.Name, declaration.Function.Parameters,
            declaration.Function.ReturnType, expression, declaration.Span);
    }

    /// <summary>
    /// A conversion builds its inner node and then replaces that node's type and span with the
    /// conversion's own. The target type is carried without any wrapper node. The only math call
    /// accepted is square root, and external function calls are not accepted. Anything unmatched
    /// throws.
    /// </summary>
    private MathematicalNode BuildNode(BoundExpression expression) => expression switch
    {
        BoundQuantityLiteral literal => Node(MathematicalNodeKind.Constant, expression, constant: literal.CoherentValue),
        BoundLiteral { Value: int value } => Node(MathematicalNodeKind.Constant, expression, constant: value),
        BoundLiteral { Value: long value } => Node(MathematicalNodeKind.Constant, expression, constant: value),
        BoundLiteral { Value: float value } => Node(MathematicalNodeKind.Constant, expression, constant: value),
        BoundLiteral { Value: double value } => Node(MathematicalNodeKind.Constant, expression, constant: value),
        BoundLiteral { Value: decimal value } => Node(MathematicalNodeKind.Constant, expression, constant: (double)value),
        BoundVariable variable => Node(MathematicalNodeKind.Variable, expression, name: variable.Variable.Name),
        BoundConversion conversion => BuildNode(conversion.Expression) with { Type = conversion.ResolvedType, Span = conversion.Span },
        BoundUnary unary => Node(MathematicalNodeKind.Unary, expression, operation: unary.OperatorKind, inputs: [BuildNode(unary.Operand)]),
        BoundBinary binary => Node(MathematicalNodeKind.Binary, expression, operation: binary.OperatorKind, inputs: [BuildNode(binary.Left), BuildNode(binary.Right)]),
        BoundMathCall { Operation: MathOperation.SquareRoot } call => Node(MathematicalNodeKind.Call, expression, name: "sqrt", inputs: [BuildNode(call.Argument)]),
        BoundFunctionCall { Function.IsExternal: false } call => Node(MathematicalNodeKind.Call, expression, name: call.Function.Name, inputs: call.Arguments.Select(BuildNode).ToArray()),
        _ => throw new System.ArgumentException($"Expression '{expression.GetType().Name}' is not a supported scalar mathematical relationship.")
    };

    /// <summary>
    /// Type and span always come from the bound expression, and a null input list becomes an empty
    /// array, so Inputs is never null.
    /// </summary>
    private static MathematicalNode Node(MathematicalNodeKind kind, BoundExpression expression, string? name = null,
        TokenKind? operation = null, double? constant = null, System.Collections.Generic.IReadOnlyList<MathematicalNode>? inputs = null)
        => new(kind, expression.ResolvedType, expression.Span, name, operation, constant,
            inputs ?? System.Array.Empty<MathematicalNode>());
}
