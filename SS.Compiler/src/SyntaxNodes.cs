/*
 * Defines the immutable expression nodes of the syntax tree, each storing its tokens and child
 * nodes and handing a source span to its base constructor. Most spans run from the start of the
 * first token or child to the end of the last, so a parent's span usually encloses its children's.
 * Where trailing parts are optional, the span ends at whichever closing token was actually given.
 * A few read-only properties derive facts such as checked context, inclusive range or join kind
 * from stored tokens rather than keeping a separate flag. Constructors are internal, so only code
 * in this assembly builds nodes.
 */
namespace SS.Compiler;

/// <summary>
/// Wraps a single literal token, and its span is exactly that token's span.
/// </summary>
public sealed class LiteralExpressionSyntax : ExpressionSyntax
{
    internal LiteralExpressionSyntax(SyntaxToken literalToken) : base(literalToken.Span)
    {
        LiteralToken = literalToken;
    }

    public SyntaxToken LiteralToken { get; }
}

public sealed class AssignmentExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the start of the target to the end of the value. The operator token is
    /// kept as written, so whichever assignment operator appeared stays available to later stages.
    /// </summary>
    internal AssignmentExpressionSyntax(ExpressionSyntax target, SyntaxToken operatorToken, ExpressionSyntax value)
        : base(new SourceSpan(target.Span.Start, value.Span.End))
    {
        Target = target;
        OperatorToken = operatorToken;
        Value = value;
    }

    public ExpressionSyntax Target { get; }
    public SyntaxToken OperatorToken { get; }
    public ExpressionSyntax Value { get; }
}

public sealed class TypeOfExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span covers the keyword through the closing parenthesis, so the parentheses fall inside
    /// the node even though only Type carries meaning.
    /// </summary>
    internal TypeOfExpressionSyntax
    (
        SyntaxToken keyword,
        SyntaxToken openParenthesis,
        TypeSyntax type,
        SyntaxToken closeParenthesis
    )
        : base(new SourceSpan(keyword.Span.Start, closeParenthesis.Span.End))
    {
        Keyword = keyword;
        OpenParenthesis = openParenthesis;
        Type = type;
        CloseParenthesis = closeParenthesis;
    }

    public SyntaxToken Keyword { get; }
    public SyntaxToken OpenParenthesis { get; }
    public TypeSyntax Type { get; }
    public SyntaxToken CloseParenthesis { get; }
}

public sealed class OverflowContextExpressionSyntax : ExpressionSyntax
{
    internal OverflowContextExpressionSyntax
    (
        SyntaxToken keyword,
        SyntaxToken openParenthesis,
        ExpressionSyntax expression,
        SyntaxToken closeParenthesis
    )
        : base(new SourceSpan(keyword.Span.Start, closeParenthesis.Span.End))
    {
        Keyword = keyword;
        OpenParenthesis = openParenthesis;
        Expression = expression;
        CloseParenthesis = closeParenthesis;
    }

    public SyntaxToken Keyword { get; }

    public SyntaxToken OpenParenthesis { get; }

    public ExpressionSyntax Expression { get; }

    public SyntaxToken CloseParenthesis { get; }

    /// <summary>
    /// Derived from the keyword alone: only a CheckedKeyword token gives true, and any other
    /// keyword kind stored here reads as unchecked.
    /// </summary>
    public bool IsChecked => Keyword.Kind == TokenKind.CheckedKeyword;
}

public sealed class InterpolatedStringExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The whole interpolated string is a single token, so the span is that token's span and its
    /// parts are kept as parallel lists. Alignments and Formats are nullable per entry, so null
    /// marks a hole that had none. The lists are stored as given without any count checks, so
    /// callers must keep them aligned by index.
    /// </summary>
    internal InterpolatedStringExpressionSyntax
    (
        SyntaxToken token,
        IReadOnlyList<string> textSegments,
        IReadOnlyList<ExpressionSyntax> expressions,
        IReadOnlyList<int?> alignments,
        IReadOnlyList<string?> formats
    )
        : base(token.Span)
    {
        Token = token;
        TextSegments = textSegments;
        Expressions = expressions;
        Alignments = alignments;
        Formats = formats;
    }

    public SyntaxToken Token { get; }
    public IReadOnlyList<string> TextSegments { get; }
    public IReadOnlyList<ExpressionSyntax> Expressions { get; }
    public IReadOnlyList<int?> Alignments { get; }
    public IReadOnlyList<string?> Formats { get; }
}

public sealed class ImaginaryLiteralExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the number token's start to the suffix token's end; for example, a number
    /// at 10..12 and a suffix at 12..13 give 10..13.
    /// </summary>
    internal ImaginaryLiteralExpressionSyntax(SyntaxToken number, SyntaxToken suffix)
        : base(new SourceSpan(number.Span.Start, suffix.Span.End))
    {
        NumberToken = number;
        SuffixToken = suffix;
    }

    public SyntaxToken NumberToken { get; }
    public SyntaxToken SuffixToken { get; }
}

public sealed class QuantityExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// terms[^1] reads the last unit term, so the list must hold at least one term, and an empty
    /// list fails at that index before the node exists. With the number at 0..3 and the last term
    /// ending at 9, the span is 0..9.
    /// </summary>
    internal QuantityExpressionSyntax(LiteralExpressionSyntax number, IReadOnlyList<UnitTermSyntax> terms)
        : base(new SourceSpan(number.Span.Start, terms[^1].Span.End))
    {
        Number = number;
        Terms = terms;
    }

    public LiteralExpressionSyntax Number { get; }

    public IReadOnlyList<UnitTermSyntax> Terms { get; }
}

public sealed class UnitTermSyntax : SyntaxNode
{
    /// <summary>
    /// Divides is kept only as a flag with no token of its own, so the span starts at the name. It
    /// ends at the exponent when one is present and otherwise at the name.
    /// </summary>
    internal UnitTermSyntax(bool divides, SyntaxToken name, SyntaxToken? exponent)
        : base(new SourceSpan(name.Span.Start, exponent?.Span.End ?? name.Span.End))
    {
        Divides = divides;
        Name = name;
        Exponent = exponent;
    }

    public bool Divides { get; }

    public SyntaxToken Name { get; }

    public SyntaxToken? Exponent { get; }
}

public sealed class NameExpressionSyntax : ExpressionSyntax
{
    internal NameExpressionSyntax(SyntaxToken identifierToken) : base(identifierToken.Span)
    {
        IdentifierToken = identifierToken;
    }

    public SyntaxToken IdentifierToken { get; }
}

public sealed class NewExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// Null initializer lists become empty lists, so readers never need null checks on Initializers
    /// or CollectionInitializers. The span ends at the close brace when one is passed, otherwise at
    /// the end of the call. The close brace is used only for the span and is not stored.
    /// </summary>
    internal NewExpressionSyntax
    (
        SyntaxToken keyword,
        CallExpressionSyntax call,
        IReadOnlyList<ObjectInitializerMemberSyntax>? initializers = null,
        IReadOnlyList<ExpressionSyntax>? collectionInitializers = null,
        SyntaxToken? closeBrace = null
    )
        : base(new SourceSpan(keyword.Span.Start, closeBrace?.Span.End ?? call.Span.End))
    {
        Keyword = keyword;
        Call = call;
        Initializers = initializers ?? [];
        CollectionInitializers = collectionInitializers ?? [];
    }

    public SyntaxToken Keyword { get; }

    public CallExpressionSyntax Call { get; }

    public IReadOnlyList<ObjectInitializerMemberSyntax> Initializers { get; }

    public IReadOnlyList<ExpressionSyntax> CollectionInitializers { get; }
}

public sealed class AnonymousObjectMemberSyntax
{
    /// <summary>
    /// This is not a SyntaxNode and has no span of its own. IsProjection is stored as passed and is
    /// not derived from whether EqualsToken is null, so the two are kept consistent only by whoever
    /// builds the member.
    /// </summary>
    internal AnonymousObjectMemberSyntax(SyntaxToken name, SyntaxToken? equalsToken, ExpressionSyntax expression, bool isProjection)
    {
        Name = name;
        EqualsToken = equalsToken;
        Expression = expression;
        IsProjection = isProjection;
    }

    public SyntaxToken Name { get; }

    public SyntaxToken? EqualsToken { get; }

    public ExpressionSyntax Expression { get; }

    public bool IsProjection { get; }
}

public sealed class AnonymousObjectCreationExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span covers the keyword through the closing brace, so an empty Members list still yields
    /// a valid span from the two tokens.
    /// </summary>
    internal AnonymousObjectCreationExpressionSyntax
    (
        SyntaxToken keyword,
        SyntaxToken openBrace,
        IReadOnlyList<AnonymousObjectMemberSyntax> members,
        SyntaxToken closeBrace
    )
        : base(new SourceSpan(keyword.Span.Start, closeBrace.Span.End))
    {
        Keyword = keyword;
        OpenBrace = openBrace;
        Members = members;
        CloseBrace = closeBrace;
    }

    public SyntaxToken Keyword { get; }

    public SyntaxToken OpenBrace { get; }

    public IReadOnlyList<AnonymousObjectMemberSyntax> Members { get; }

    public SyntaxToken CloseBrace { get; }
}

public sealed class NewArrayExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// HasInitializer comes from whether a close brace was passed, not from Elements, so an
    /// initializer written with no elements reports true while Elements is empty. The span ends at
    /// the close brace if present, otherwise at the close bracket. Length is required even when
    /// elements are given.
    /// </summary>
    internal NewArrayExpressionSyntax
    (
        SyntaxToken keyword,
        TypeSyntax elementType,
        SyntaxToken openBracket,
        ExpressionSyntax length,
        SyntaxToken closeBracket,
        IReadOnlyList<ExpressionSyntax>? elements = null,
        SyntaxToken? closeBrace = null
    )
        : base(new SourceSpan(keyword.Span.Start, closeBrace?.Span.End ?? closeBracket.Span.End))
    {
        Keyword = keyword;
        ElementType = elementType;
        OpenBracket = openBracket;
        Length = length;
        CloseBracket = closeBracket;
        Elements = elements ?? [];
        HasInitializer = closeBrace is not null;
    }

    public SyntaxToken Keyword { get; }

    public TypeSyntax ElementType { get; }

    public SyntaxToken OpenBracket { get; }

    public ExpressionSyntax Length { get; }

    public SyntaxToken CloseBracket { get; }

    public IReadOnlyList<ExpressionSyntax> Elements { get; }

    public bool HasInitializer { get; }
}

public sealed class DelegateCreationExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span covers the keyword through the closing parenthesis, with the target expression
    /// between the stored parentheses.
    /// </summary>
    internal DelegateCreationExpressionSyntax
    (
        SyntaxToken keyword,
        TypeSyntax delegateType,
        SyntaxToken open,
        ExpressionSyntax target,
        SyntaxToken close
    )
        : base(new SourceSpan(keyword.Span.Start, close.Span.End))
    {
        Keyword = keyword;
        DelegateType = delegateType;
        OpenParenthesis = open;
        Target = target;
        CloseParenthesis = close;
    }

    public SyntaxToken Keyword { get; }

    public TypeSyntax DelegateType { get; }

    public SyntaxToken OpenParenthesis { get; }

    public ExpressionSyntax Target { get; }

    public SyntaxToken CloseParenthesis { get; }
}

public sealed class ObjectInitializerMemberSyntax : SyntaxNode
{
    /// <summary>
    /// A SyntaxNode spanning the member name through its value; NewExpressionSyntax keeps these in
    /// its Initializers list.
    /// </summary>
    internal ObjectInitializerMemberSyntax(SyntaxToken name, SyntaxToken equalsToken, ExpressionSyntax value)
        : base(new SourceSpan(name.Span.Start, value.Span.End))
    {
        Name = name;
        EqualsToken = equalsToken;
        Value = value;
    }

    public SyntaxToken Name { get; }

    public SyntaxToken EqualsToken { get; }

    public ExpressionSyntax Value { get; }
}

public sealed class LambdaExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// Unlike most nodes, the span is taken as given rather than derived from parameters and body,
    /// so the caller must supply one covering the whole lambda. Both bodies are nullable and are
    /// stored without checking that exactly one is set. HasExplicitParameterList defaults to true,
    /// so a caller must pass false to record that no parameter list was written.
    /// </summary>
    internal LambdaExpressionSyntax
    (
        IReadOnlyList<ParameterSyntax> parameters,
        SyntaxToken arrow,
        ExpressionSyntax? expressionBody,
        BlockStatementSyntax? blockBody,
        SourceSpan span,
        bool hasExplicitParameterList = true)
        : base(span)
    {
        Parameters = parameters;
        Arrow = arrow;
        ExpressionBody = expressionBody;
        BlockBody = blockBody;
        HasExplicitParameterList = hasExplicitParameterList;
    }

    public IReadOnlyList<ParameterSyntax> Parameters { get; }
    public SyntaxToken Arrow { get; }
    public ExpressionSyntax? ExpressionBody { get; }
    public BlockStatementSyntax? BlockBody { get; }
    public bool HasExplicitParameterList { get; }
}

public sealed class QueryExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the from keyword to the end of the selector, so the select clause is the
    /// last part covered. Additional froms, lets and orderings are held in separate lists, so this
    /// node does not keep their relative order in the source. WhereKeyword with Predicate, and
    /// OrderByKeyword with Orderings, are stored independently and are not checked against each
    /// other.
    /// </summary>
    internal QueryExpressionSyntax
    (
        SyntaxToken fromKeyword,
        TypeSyntax? rangeType,
        SyntaxToken rangeVariable,
        SyntaxToken inKeyword,
        ExpressionSyntax source,
        SyntaxToken? whereKeyword,
        ExpressionSyntax? predicate,
        IReadOnlyList<QueryFromSyntax> additionalFroms,
        IReadOnlyList<QueryLetSyntax> lets,
        SyntaxToken? orderByKeyword,
        IReadOnlyList<QueryOrderingSyntax> orderings,
        SyntaxToken selectKeyword,
        ExpressionSyntax selector
    )
        : base(new SourceSpan(fromKeyword.Span.Start, selector.Span.End))
    {
        FromKeyword = fromKeyword;
        RangeType = rangeType;
        RangeVariable = rangeVariable;
        InKeyword = inKeyword;
        Source = source;
        WhereKeyword = whereKeyword;
        Predicate = predicate;
        AdditionalFroms = additionalFroms;
        Lets = lets;
        OrderByKeyword = orderByKeyword;
        Orderings = orderings;
        SelectKeyword = selectKeyword;
        Selector = selector;
    }

    public SyntaxToken FromKeyword { get; }
    public TypeSyntax? RangeType { get; }
    public SyntaxToken RangeVariable { get; }
    public SyntaxToken InKeyword { get; }
    public ExpressionSyntax Source { get; }
    public IReadOnlyList<QueryFromSyntax> AdditionalFroms { get; }
    public SyntaxToken? WhereKeyword { get; }
    public ExpressionSyntax? Predicate { get; }
    public IReadOnlyList<QueryLetSyntax> Lets { get; }
    public SyntaxToken? OrderByKeyword { get; }
    public IReadOnlyList<QueryOrderingSyntax> Orderings { get; }
    public SyntaxToken SelectKeyword { get; }
    public ExpressionSyntax Selector { get; }
}

public sealed class QueryFromSyntax
{
    /// <summary>
    /// Also models join clauses: the trailing parameters default to null, so a plain from clause
    /// passes only the first five, and a join adds the on, key and equals parts.
    /// </summary>
    internal QueryFromSyntax(
        SyntaxToken keyword,
        TypeSyntax? rangeType,
        SyntaxToken name,
        SyntaxToken inKeyword,
        ExpressionSyntax source,
        SyntaxToken? onKeyword = null,
        ExpressionSyntax? outerKey = null,
        SyntaxToken? equalsKeyword = null,
        ExpressionSyntax? innerKey = null,
        SyntaxToken? intoKeyword = null,
        SyntaxToken? groupVariable = null
    )
    {
        Keyword = keyword;
        RangeType = rangeType;
        Name = name;
        InKeyword = inKeyword;
        Source = source;
        OnKeyword = onKeyword;
        OuterKey = outerKey;
        EqualsKeyword = equalsKeyword;
        InnerKey = innerKey;
        IntoKeyword = intoKeyword;
        GroupVariable = groupVariable;
    }

    public SyntaxToken Keyword { get; }

    public TypeSyntax? RangeType { get; }

    public SyntaxToken Name { get; }

    public SyntaxToken InKeyword { get; }

    public ExpressionSyntax Source { get; }

    public SyntaxToken? OnKeyword { get; }

    public ExpressionSyntax? OuterKey { get; }

    public SyntaxToken? EqualsKeyword { get; }

    public ExpressionSyntax? InnerKey { get; }

    public SyntaxToken? IntoKeyword { get; }

    public SyntaxToken? GroupVariable { get; }

    /// <summary>
    /// A clause counts as a join only when an on keyword was given; OuterKey, EqualsKeyword and
    /// InnerKey are not consulted.
    /// </summary>
    public bool IsJoin => OnKeyword is not null;

    /// <summary>
    /// Derived from GroupVariable alone, not from IntoKeyword or IsJoin, so it is true whenever a
    /// group variable was passed, whether or not the clause is a join.
    /// </summary>
    public bool IsGroupJoin => GroupVariable is not null;
}

public sealed class QueryLetSyntax
{
    /// <summary>
    /// This is not a SyntaxNode and has no span; it holds the keyword, name, equals token and
    /// expression of one let clause.
    /// </summary>
    internal QueryLetSyntax(SyntaxToken keyword, SyntaxToken name, SyntaxToken equalsToken, ExpressionSyntax expression)
    {
        Keyword = keyword;
        Name = name;
        EqualsToken = equalsToken;
        Expression = expression;
    }

    public SyntaxToken Keyword { get; }
    public SyntaxToken Name { get; }
    public SyntaxToken EqualsToken { get; }
    public ExpressionSyntax Expression { get; }
}

public sealed class QueryOrderingSyntax
{
    /// <summary>
    /// A null direction token is allowed and means no direction word was written.
    /// </summary>
    internal QueryOrderingSyntax(ExpressionSyntax key, SyntaxToken? direction)
    {
        Key = key;
        Direction = direction;
    }

    public ExpressionSyntax Key { get; }

    public SyntaxToken? Direction { get; }

    /// <summary>
    /// Compares the token's text rather than its kind: only the exact text descending gives true,
    /// so a missing direction or any other word reads as not descending.
    /// </summary>
    public bool IsDescending => Direction?.Text == "descending";
}

public sealed class QueryGroupingExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the group keyword to the end of the key expression, covering the element
    /// and the by keyword between them.
    /// </summary>
    internal QueryGroupingExpressionSyntax(SyntaxToken groupKeyword, ExpressionSyntax element, SyntaxToken byKeyword, ExpressionSyntax key)
        : base(new SourceSpan(groupKeyword.Span.Start, key.Span.End))
    {
        GroupKeyword = groupKeyword;
        Element = element;
        ByKeyword = byKeyword;
        Key = key;
    }

    public SyntaxToken GroupKeyword { get; }
    public ExpressionSyntax Element { get; }
    public SyntaxToken ByKeyword { get; }
    public ExpressionSyntax Key { get; }
}

public sealed class UnaryExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span starts at the operator, so this node fits only operators written before their
    /// operand.
    /// </summary>
    internal UnaryExpressionSyntax(SyntaxToken operatorToken, ExpressionSyntax operand)
        : base(new SourceSpan(operatorToken.Span.Start, operand.Span.End))
    {
        OperatorToken = operatorToken;
        Operand = operand;
    }

    public SyntaxToken OperatorToken { get; }
    public ExpressionSyntax Operand { get; }
}

public sealed class IncrementExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// isPrefix decides the span's order: in the prefix form it runs from the operator's start to
    /// the operand's end, and in the postfix form from the operand's start to the operator's end.
    /// For example, an operand at 4..5 and an operator at 5..7 give 4..7 when postfix.
    /// </summary>
    internal IncrementExpressionSyntax(ExpressionSyntax operand, SyntaxToken operatorToken, bool isPrefix)
        : base(isPrefix
            ? new SourceSpan(operatorToken.Span.Start, operand.Span.End)
            : new SourceSpan(operand.Span.Start, operatorToken.Span.End))
    {
        Operand = operand;
        OperatorToken = operatorToken;
        IsPrefix = isPrefix;
    }

    public ExpressionSyntax Operand { get; }

    public SyntaxToken OperatorToken { get; }

    public bool IsPrefix { get; }
}

public sealed class NullAssertionExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The operator follows the operand, so the span runs from the operand's start to the
    /// operator's end.
    /// </summary>
    internal NullAssertionExpressionSyntax(ExpressionSyntax operand, SyntaxToken operatorToken)
        : base(new SourceSpan(operand.Span.Start, operatorToken.Span.End))
    {
        Operand = operand;
        OperatorToken = operatorToken;
    }

    public ExpressionSyntax Operand { get; }

    public SyntaxToken OperatorToken { get; }
}

public sealed class BinaryExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span covers the left start to the right end. Grouping is carried only by how nodes nest,
    /// for example a Left that is itself a BinaryExpressionSyntax.
    /// </summary>
    internal BinaryExpressionSyntax(ExpressionSyntax left, SyntaxToken operatorToken, ExpressionSyntax right)
        : base(new SourceSpan(left.Span.Start, right.Span.End))
    {
        Left = left;
        OperatorToken = operatorToken;
        Right = right;
    }

    public ExpressionSyntax Left { get; }
    public SyntaxToken OperatorToken { get; }
    public ExpressionSyntax Right { get; }
}

public sealed class TypeTestExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the start of the tested expression to the end of the target type, with
    /// the keyword between them.
    /// </summary>
    internal TypeTestExpressionSyntax(ExpressionSyntax expression, SyntaxToken keyword, TypeSyntax targetType)
        : base(new SourceSpan(expression.Span.Start, targetType.Span.End))
    {
        Expression = expression;
        Keyword = keyword;
        TargetType = targetType;
    }

    public ExpressionSyntax Expression { get; }

    public SyntaxToken Keyword { get; }

    public TypeSyntax TargetType { get; }
}

public sealed class SafeCastExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// Same layout as TypeTestExpressionSyntax but a distinct type, so later stages can tell the
    /// two forms apart by node type alone.
    /// </summary>
    internal SafeCastExpressionSyntax(ExpressionSyntax expression, SyntaxToken keyword, TypeSyntax targetType)
        : base(new SourceSpan(expression.Span.Start, targetType.Span.End))
    {
        Expression = expression;
        Keyword = keyword;
        TargetType = targetType;
    }

    public ExpressionSyntax Expression { get; }

    public SyntaxToken Keyword { get; }

    public TypeSyntax TargetType { get; }
}

public sealed class ConditionalExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the condition's start to WhenFalse's end, so a conditional nested in
    /// WhenFalse stretches this span to its own end.
    /// </summary>
    internal ConditionalExpressionSyntax
    (
        ExpressionSyntax condition,
        SyntaxToken question,
        ExpressionSyntax whenTrue,
        SyntaxToken colon,
        ExpressionSyntax whenFalse
    )
        : base(new SourceSpan(condition.Span.Start, whenFalse.Span.End))
    {
        Condition = condition;
        QuestionToken = question;
        WhenTrue = whenTrue;
        ColonToken = colon;
        WhenFalse = whenFalse;
    }

    public ExpressionSyntax Condition { get; }
    public SyntaxToken QuestionToken { get; }
    public ExpressionSyntax WhenTrue { get; }
    public SyntaxToken ColonToken { get; }
    public ExpressionSyntax WhenFalse { get; }
}

public sealed class RangeExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// Both ends are required expressions, and the span runs from Start's start to End's end.
    /// </summary>
    internal RangeExpressionSyntax(
        ExpressionSyntax start,
        SyntaxToken operatorToken,
        ExpressionSyntax end)
        : base(new SourceSpan(start.Span.Start, end.Span.End))
    {
        Start = start;
        OperatorToken = operatorToken;
        End = end;
    }

    public ExpressionSyntax Start { get; }

    public SyntaxToken OperatorToken { get; }

    public ExpressionSyntax End { get; }

    /// <summary>
    /// Only a DotDotEquals operator makes the range inclusive; any other operator token kind counts
    /// as exclusive.
    /// </summary>
    public bool IsInclusive => OperatorToken.Kind == TokenKind.DotDotEquals;
}

public sealed class ParenthesizedExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// Keeps the parentheses as tokens, so the span includes them rather than matching the inner
    /// expression's span.
    /// </summary>
    internal ParenthesizedExpressionSyntax(SyntaxToken openParenthesisToken, ExpressionSyntax expression, SyntaxToken closeParenthesisToken)
        : base(new SourceSpan(openParenthesisToken.Span.Start, closeParenthesisToken.Span.End))
    {
        OpenParenthesisToken = openParenthesisToken;
        Expression = expression;
        CloseParenthesisToken = closeParenthesisToken;
    }

    public SyntaxToken OpenParenthesisToken { get; }
    public ExpressionSyntax Expression { get; }
    public SyntaxToken CloseParenthesisToken { get; }
}

public sealed class TupleExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// Commas are stored apart from the elements, so n elements normally come with n - 1 commas,
    /// but the constructor checks neither count.
    /// </summary>
    internal TupleExpressionSyntax
    (
        SyntaxToken openParenthesis,
        IReadOnlyList<ExpressionSyntax> elements,
        IReadOnlyList<SyntaxToken> commas,
        SyntaxToken closeParenthesis
    )
        : base(new SourceSpan(openParenthesis.Span.Start, closeParenthesis.Span.End))
    {
        OpenParenthesis = openParenthesis;
        Elements = elements;
        CommaTokens = commas;
        CloseParenthesis = closeParenthesis;
    }

    public SyntaxToken OpenParenthesis { get; }
    public IReadOnlyList<ExpressionSyntax> Elements { get; }
    public IReadOnlyList<SyntaxToken> CommaTokens { get; }
    public SyntaxToken CloseParenthesis { get; }
}

public sealed class NestedDeconstructionTargetSyntax : ExpressionSyntax
{
    /// <summary>
    /// Same shape as a tuple. Targets are typed as ExpressionSyntax, so an entry can itself be
    /// another nested or declaration target.
    /// </summary>
    internal NestedDeconstructionTargetSyntax(
        SyntaxToken openParenthesis,
        IReadOnlyList<ExpressionSyntax> targets,
        IReadOnlyList<SyntaxToken> commas,
        SyntaxToken closeParenthesis)
        : base(new SourceSpan(openParenthesis.Span.Start, closeParenthesis.Span.End))
    {
        OpenParenthesis = openParenthesis;
        Targets = targets;
        CommaTokens = commas;
        CloseParenthesis = closeParenthesis;
    }

    public SyntaxToken OpenParenthesis { get; }
    public IReadOnlyList<ExpressionSyntax> Targets { get; }
    public IReadOnlyList<SyntaxToken> CommaTokens { get; }
    public SyntaxToken CloseParenthesis { get; }
}

public sealed class DeclarationDeconstructionTargetSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span starts at the first present of the inferred keyword, the explicit type's NameToken,
    /// or the identifier, so a keyword wins over a type if both are passed. For example, with no
    /// keyword, type T at 2..3 and identifier at 4..5, the span is 2..5.
    /// </summary>
    internal DeclarationDeconstructionTargetSyntax(
        SyntaxToken? inferredKeyword,
        TypeSyntax? explicitType,
        SyntaxToken identifier)
        : base(new SourceSpan((inferredKeyword ?? explicitType?.NameToken ?? identifier).Span.Start, identifier.Span.End))
    {
        InferredKeyword = inferredKeyword;
        ExplicitType = explicitType;
        Identifier = identifier;
    }

    public SyntaxToken? InferredKeyword { get; }
    public TypeSyntax? ExplicitType { get; }
    public SyntaxToken Identifier { get; }
}

public sealed class CastExpressionSyntax : ExpressionSyntax
{
    /// <summary>
    /// The span runs from the open parenthesis to the end of the operand, so the parenthesized
    /// target type comes before the expression being cast.
    /// </summary>
    internal CastExpressionSyntax(SyntaxToken open, TypeSyntax targetType, SyntaxToken close, ExpressionSyntax expression)
        : base(new SourceSpan(open.Span.Start, expression.Span.End))
    {
        OpenParenthesis = open;
        TargetType = targetType;
        CloseParenthesis = close;
        Expression = expression;
    }

    public SyntaxToken OpenParenthesis { get; }
    public TypeSyntax TargetType { get; }
    public SyntaxToken CloseParenthesis { get; }
    public ExpressionSyntax Expression { get; }
}
