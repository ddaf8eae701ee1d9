/*
 * Defines immutable syntax-tree node classes for calls, indexing, member access, await, bracketed
 * lists, defaults, throws and switch expressions, plus the helper classes that make up a switch
 * expression's arms. Each node class computes its source span in the constructor from the first
 * and last tokens or child nodes it holds, and passes it to the ExpressionSyntax base.
 * Constructors are internal, so nodes are built only inside this assembly, and every property is
 * get-only. The switch helper classes carry no span of their own.
 */
using System.Collections.Generic;

namespace SS.Compiler;

public sealed class CallExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the callee's start to the close parenthesis's end: for f(a, b) with f at
    /// offset 10 and ) ending at 17, the span is 10..17. The three lists are stored as given, and
    /// the constructor does not check that their lengths agree.
    /// </summary>
    internal CallExpressionSyntax(
        ExpressionSyntax callee,
        SyntaxToken openParenthesisToken,
        IReadOnlyList<ExpressionSyntax> arguments,
        IReadOnlyList<SyntaxToken> argumentModes,
        IReadOnlyList<SyntaxToken> commaTokens,
        SyntaxToken closeParenthesisToken)
        : base(new SourceSpan(callee.Span.Start, closeParenthesisToken.Span.End))
    {
        this.Callee = callee;
        this.OpenParenthesisToken = openParenthesisToken;
        this.Arguments = arguments;
        this.ArgumentModes = argumentModes;
        this.CommaTokens = commaTokens;
        this.CloseParenthesisToken = closeParenthesisToken;
    }

    public ExpressionSyntax Callee { get; }

    public SyntaxToken OpenParenthesisToken { get; }

    public IReadOnlyList<ExpressionSyntax> Arguments { get; }

    public IReadOnlyList<SyntaxToken> ArgumentModes { get; }

    public IReadOnlyList<SyntaxToken> CommaTokens { get; }

    public SyntaxToken CloseParenthesisToken { get; }
}

public sealed class IndexExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span starts at the target and ends at the close bracket, so it covers the whole indexed
    /// expression. Both flags default to false and neither changes the span; they are only stored.
    /// </summary>
    internal IndexExpressionSyntax(ExpressionSyntax target, SyntaxToken openBracketToken, ExpressionSyntax index, SyntaxToken closeBracketToken, bool isConditional = false, bool isFromEnd = false)
        : base(new SourceSpan(target.Span.Start, closeBracketToken.Span.End))
    {
        this.Target = target;
        this.OpenBracketToken = openBracketToken;
        this.Index = index;
        this.CloseBracketToken = closeBracketToken;
        this.IsConditional = isConditional;
        this.IsFromEnd = isFromEnd;
    }

    public ExpressionSyntax Target { get; }

    public SyntaxToken OpenBracketToken { get; }

    public ExpressionSyntax Index { get; }

    public SyntaxToken CloseBracketToken { get; }

    public bool IsConditional { get; }

    public bool IsFromEnd { get; }
}

public sealed class MemberAccessExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span ends at the name token, so the dot lies inside it. The member name is a raw token,
    /// not an expression node.
    /// </summary>
    internal MemberAccessExpressionSyntax(ExpressionSyntax target, SyntaxToken dotToken, SyntaxToken name, bool isConditional = false)
        : base(new SourceSpan(target.Span.Start, name.Span.End))
    {
        this.Target = target;
        this.DotToken = dotToken;
        this.Name = name;
        this.IsConditional = isConditional;
    }

    public ExpressionSyntax Target { get; }

    public SyntaxToken DotToken { get; }

    public SyntaxToken Name { get; }

    public bool IsConditional { get; }
}

public sealed class AwaitExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the keyword's start to the operand's end, so it includes everything the
    /// operand covers.
    /// </summary>
    internal AwaitExpressionSyntax(SyntaxToken keyword, ExpressionSyntax operand)
        : base(new SourceSpan(keyword.Span.Start, operand.Span.End))
    {
        this.Keyword = keyword;
        this.Operand = operand;
    }

    public SyntaxToken Keyword { get; }

    public ExpressionSyntax Operand { get; }
}

public sealed class BracketedExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span comes from the brackets alone, so an empty Elements list still gives a span
    /// covering the two bracket tokens.
    /// </summary>
    internal BracketedExpressionSyntax(SyntaxToken openBracketToken, IReadOnlyList<ExpressionSyntax> elements, IReadOnlyList<SyntaxToken> commaTokens, SyntaxToken closeBracketToken)
        : base(new SourceSpan(openBracketToken.Span.Start, closeBracketToken.Span.End))
    {
        this.OpenBracketToken = openBracketToken;
        this.Elements = elements;
        this.CommaTokens = commaTokens;
        this.CloseBracketToken = closeBracketToken;
    }

    public SyntaxToken OpenBracketToken { get; }

    public IReadOnlyList<ExpressionSyntax> Elements { get; }

    public IReadOnlyList<SyntaxToken> CommaTokens { get; }

    public SyntaxToken CloseBracketToken { get; }
}

public sealed class ErrorExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The node wraps a single token and reuses that token's span unchanged.
    /// </summary>
    internal ErrorExpressionSyntax(SyntaxToken token)
        : base(token.Span) => this.Token = token;

    public SyntaxToken Token { get; }
}

public sealed class DefaultValueExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// When the closing parenthesis is absent, the span stops at the keyword's end and does not
    /// reach the Type node: a keyword at 4..11 with no parentheses gives 4..11. With parentheses,
    /// the span ends at the closing one.
    /// </summary>
    internal DefaultValueExpressionSyntax(SyntaxToken keyword, SyntaxToken? openParenthesis, TypeSyntax? type, SyntaxToken? closeParenthesis)
        : base(new SourceSpan(keyword.Span.Start, closeParenthesis is not null ? closeParenthesis.Span.End : keyword.Span.End))
    {
        this.Keyword = keyword;
        this.OpenParenthesis = openParenthesis;
        this.Type = type;
        this.CloseParenthesis = closeParenthesis;
    }

    public SyntaxToken Keyword { get; }

    public TypeSyntax? Type { get; }

    public SyntaxToken? OpenParenthesis { get; }

    public SyntaxToken? CloseParenthesis { get; }
}

public sealed class SwitchPropertyPatternSyntax
{
    /// <summary>
    /// This is not a syntax node and has no span. Nested holds further patterns of the same type,
    /// so property patterns form a tree that can be walked recursively.
    /// </summary>
    internal SwitchPropertyPatternSyntax(SyntaxToken name, SyntaxToken colon, ExpressionSyntax value, IReadOnlyList<SwitchPropertyPatternSyntax> nested)
    {
        this.Name = name;
        this.Colon = colon;
        this.Value = value;
        this.Nested = nested;
    }

    public SyntaxToken Name { get; }
    public SyntaxToken Colon { get; }
    public ExpressionSyntax Value { get; }
    public IReadOnlyList<SwitchPropertyPatternSyntax> Nested { get; }
}

public sealed class SwitchLogicalPatternTermSyntax
{
    /// <summary>
    /// Negation and the relational operator are both optional. With neither present, the term is
    /// just Value.
    /// </summary>
    internal SwitchLogicalPatternTermSyntax(SyntaxToken? negation, SyntaxToken? relationalOperator, ExpressionSyntax value)
    {
        this.Negation = negation;
        this.RelationalOperator = relationalOperator;
        this.Value = value;
    }

    public SyntaxToken? Negation { get; }
    public SyntaxToken? RelationalOperator { get; }
    public ExpressionSyntax Value { get; }
}

public sealed class SwitchExpressionArmSyntax
{
    /// <summary>
    /// HasPositionalPattern is stored apart from PositionalPatterns, so an arm with an empty
    /// positional list can be told apart from one that has none. LogicalAlternatives is a list of
    /// term lists.
    /// </summary>
    internal SwitchExpressionArmSyntax(SyntaxToken? relationalOperator, ExpressionSyntax? pattern, TypeSyntax? declarationType, bool hasPositionalPattern, IReadOnlyList<ExpressionSyntax> positionalPatterns, IReadOnlyList<SwitchPropertyPatternSyntax> properties, IReadOnlyList<IReadOnlyList<SwitchLogicalPatternTermSyntax>> logicalAlternatives, SyntaxToken? declarationName, SyntaxToken arrow, ExpressionSyntax value)
    {
        this.RelationalOperator = relationalOperator;
        this.Pattern = pattern;
        this.DeclarationType = declarationType;
        this.HasPositionalPattern = hasPositionalPattern;
        this.PositionalPatterns = positionalPatterns;
        this.Properties = properties;
        this.LogicalAlternatives = logicalAlternatives;
        this.DeclarationName = declarationName;
        this.Arrow = arrow;
        this.Value = value;
    }

    public SyntaxToken? RelationalOperator { get; }
    public ExpressionSyntax? Pattern { get; }
    public TypeSyntax? DeclarationType { get; }
    public IReadOnlyList<ExpressionSyntax> PositionalPatterns { get; }
    public bool HasPositionalPattern { get; }
    public IReadOnlyList<SwitchPropertyPatternSyntax> Properties { get; }
    public IReadOnlyList<IReadOnlyList<SwitchLogicalPatternTermSyntax>> LogicalAlternatives { get; }
    public SyntaxToken? DeclarationName { get; }
    /// <summary>
    /// True only when Pattern and DeclarationType are null and LogicalAlternatives is empty.
    /// RelationalOperator, positional patterns, properties and DeclarationName are not consulted,
    /// so an arm holding only those still counts as a fallback.
    /// </summary>
    public bool IsFallback => this.Pattern is null && this.DeclarationType is null && this.LogicalAlternatives.Count == 0;
    public SyntaxToken Arrow { get; }
    public ExpressionSyntax Value { get; }
}

public sealed class SwitchExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span starts at the subject, which comes before the keyword, and ends at the closing
    /// brace, so it covers every arm.
    /// </summary>
    internal SwitchExpressionSyntax(ExpressionSyntax subject, SyntaxToken keyword, SyntaxToken openBrace, IReadOnlyList<SwitchExpressionArmSyntax> arms, SyntaxToken closeBrace)
        : base(new SourceSpan(subject.Span.Start, closeBrace.Span.End))
    {
        this.Subject = subject;
        this.Keyword = keyword;
        this.OpenBrace = openBrace;
        this.Arms = arms;
        this.CloseBrace = closeBrace;
    }

    public ExpressionSyntax Subject { get; }
    public SyntaxToken Keyword { get; }
    public IReadOnlyList<SwitchExpressionArmSyntax> Arms { get; }
    public SyntaxToken OpenBrace { get; }
    public SyntaxToken CloseBrace { get; }
}

public sealed class ThrowExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the keyword to the end of Message. Code and Message are both required
    /// expressions, joined by a required comma token.
    /// </summary>
    internal ThrowExpressionSyntax(SyntaxToken keyword, ExpressionSyntax code, SyntaxToken comma, ExpressionSyntax message)
        : base(new SourceSpan(keyword.Span.Start, message.Span.End))
    {
        this.Keyword = keyword; this.Code = code; this.Comma = comma; this.Message = message;
    }
    public SyntaxToken Keyword { get; }
    public ExpressionSyntax Code { get; }
    public SyntaxToken Comma { get; }
    public ExpressionSyntax Message { get; }
}
