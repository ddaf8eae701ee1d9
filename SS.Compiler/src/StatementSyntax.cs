/*
 * Defines the immutable syntax nodes the parser builds for declarations, type references and
 * statements. Each constructor stores the tokens and child nodes it is given, and either computes
 * its SourceSpan from the first present leading token to the end of the last present trailing
 * part, or takes a span from the caller when the last part varies. Lists are stored by reference
 * as passed, so their order and contents are whatever the parser built. Keyword lookups such as
 * AccessKeyword or IsStatic are computed on every access by scanning Modifiers, not cached.
 * Classes deriving from StatementSyntax can sit in statement lists such as
 * BlockStatementSyntax.Statements and SwitchArmSyntax.Statements; the others appear only as parts
 * of larger nodes.
 */
namespace SS.Compiler;

public sealed class FieldDeclarationSyntax : SyntaxNode
{
    /// <summary>
    /// The span starts at the first modifier, or at the type when there are no modifiers, and ends
    /// at the initializer, or at the name when there is none. For example, no modifiers, a type
    /// starting at 10, a name ending at 17 and an initializer ending at 25 give the span 10..25;
    /// without the initializer it is 10..17.
    /// </summary>
    internal FieldDeclarationSyntax(IReadOnlyList<SyntaxToken> modifiers, TypeSyntax type, SyntaxToken name, ExpressionSyntax? initializer = null)
        : base(new SourceSpan((modifiers.Count == 0 ? type.Span : modifiers[0].Span).Start, (initializer is not null ? initializer.Span : name.Span).End))
    {
        Modifiers = modifiers;
        Type = type;
        Name = name;
        Initializer = initializer;
    }

    public IReadOnlyList<SyntaxToken> Modifiers { get; }
    /// <summary>
    /// Returns the first access modifier in source order, so if several are written only the first
    /// is reported; with none, the result is FirstOrDefault's default.
    /// </summary>
    public SyntaxToken? AccessKeyword => Modifiers.FirstOrDefault(token => token.Kind is TokenKind.PublicKeyword or TokenKind.PrivateKeyword or TokenKind.ProtectedKeyword or TokenKind.InternalKeyword);
    /// <summary>
    /// Like the lookups below, this scans the whole Modifiers list on each access, so modifier
    /// order does not matter.
    /// </summary>
    public SyntaxToken? MutableKeyword => Modifiers.FirstOrDefault(token => token.Kind == TokenKind.MutableKeyword);
    public SyntaxToken? ReadOnlyKeyword => Modifiers.FirstOrDefault(token => token.Kind == TokenKind.ReadOnlyKeyword);
    public SyntaxToken? StaticKeyword => Modifiers.FirstOrDefault(token => token.Kind == TokenKind.StaticKeyword);
    public TypeSyntax Type { get; }
    public SyntaxToken Name { get; }
    public ExpressionSyntax? Initializer { get; }
}

public sealed class InterfaceMemberSyntax : SyntaxNode
{
    /// <summary>
    /// The caller supplies the span because the member can end at its parameter list or at an
    /// optional return type; ReturnType is null when no return type was parsed.
    /// </summary>
    internal InterfaceMemberSyntax(SyntaxToken? access, SyntaxToken? functionKeyword, SyntaxToken name, IReadOnlyList<ParameterSyntax> parameters, TypeSyntax? returnType, SourceSpan span)
        : base(span)
    {
        AccessKeyword = access;
        FunctionKeyword = functionKeyword;
        Name = name;
        Parameters = parameters;
        ReturnType = returnType;
    }

    public SyntaxToken? AccessKeyword { get; }
    public SyntaxToken? FunctionKeyword { get; }
    public SyntaxToken Name { get; }
    public IReadOnlyList<ParameterSyntax> Parameters { get; }
    public TypeSyntax? ReturnType { get; }
}

public sealed class MethodDeclarationSyntax : SyntaxNode
{
    /// <summary>
    /// The span starts at the first modifier, or at sourceName when there are no modifiers, and
    /// ends where the function ends. The null-forgiving operator only silences the compiler, so a
    /// call with no modifiers must pass a non-null sourceName or span construction throws; with
    /// modifiers present, sourceName may be null.
    /// </summary>
    internal MethodDeclarationSyntax(IReadOnlyList<SyntaxToken> modifiers, SyntaxToken? sourceName, FunctionDeclarationSyntax function)
        : base(new SourceSpan((modifiers.Count == 0 ? sourceName!.Span : modifiers[0].Span).Start, function.Span.End))
    {
        Modifiers = modifiers;
        SourceName = sourceName;
        Function = function;
    }

    public IReadOnlyList<SyntaxToken> Modifiers { get; }
    public SyntaxToken? SourceName { get; }
    public FunctionDeclarationSyntax Function { get; }
    /// <summary>
    /// True when any modifier is the static keyword, wherever it appears in the list.
    /// </summary>
    public bool IsStatic => Modifiers.Any(token => token.Kind == TokenKind.StaticKeyword);
}

public sealed class PropertyAccessorSyntax : SyntaxNode
{
    /// <summary>
    /// The span runs from the first modifier, or the accessor keyword, to the end of the body; with
    /// a null body it ends at the keyword, so a bodiless accessor covers only its modifiers and
    /// keyword.
    /// </summary>
    internal PropertyAccessorSyntax(IReadOnlyList<SyntaxToken> modifiers, SyntaxToken keyword, BlockStatementSyntax? body)
        : base(new SourceSpan((modifiers.Count == 0 ? keyword.Span : modifiers[0].Span).Start, (body is not null ? body.Span : keyword.Span).End))
    {
        Modifiers = modifiers;
        Keyword = keyword;
        Body = body;
    }

    public IReadOnlyList<SyntaxToken> Modifiers { get; }

    public SyntaxToken Keyword { get; }
    public BlockStatementSyntax? Body { get; }
}

public sealed class PropertyDeclarationSyntax : SyntaxNode
{
    /// <summary>
    /// The span comes from the caller because the declaration may end at an accessor, an
    /// initializer or the name, depending on which parts were parsed; Getter, Setter and
    /// Initializer are each independently optional here.
    /// </summary>
    internal PropertyDeclarationSyntax(IReadOnlyList<SyntaxToken> modifiers, TypeSyntax type, SyntaxToken name, PropertyAccessorSyntax? getter, PropertyAccessorSyntax? setter, ExpressionSyntax? initializer, SourceSpan span)
        : base(span)
    {
        Modifiers = modifiers;
        Type = type;
        Name = name;
        Getter = getter;
        Setter = setter;
        Initializer = initializer;
    }

    public IReadOnlyList<SyntaxToken> Modifiers { get; }
    public TypeSyntax Type { get; }
    public SyntaxToken Name { get; }
    public PropertyAccessorSyntax? Getter { get; }
    public PropertyAccessorSyntax? Setter { get; }
    public ExpressionSyntax? Initializer { get; }
}

public sealed class EventDeclarationSyntax : SyntaxNode
{
    /// <summary>
    /// The span runs from the first modifier, or the event keyword, to the name, which is always
    /// the last stored part.
    /// </summary>
    internal EventDeclarationSyntax(IReadOnlyList<SyntaxToken> modifiers, SyntaxToken eventKeyword, TypeSyntax type, SyntaxToken name)
        : base(new SourceSpan((modifiers.Count == 0 ? eventKeyword.Span : modifiers[0].Span).Start, name.Span.End))
    {
        Modifiers = modifiers;
        EventKeyword = eventKeyword;
        Type = type;
        Name = name;
    }

    public IReadOnlyList<SyntaxToken> Modifiers { get; }
    public SyntaxToken EventKeyword { get; }
    public TypeSyntax Type { get; }
    public SyntaxToken Name { get; }
}

public sealed class TypeDeclarationSyntax : StatementSyntax
{
    /// <summary>
    /// Members are sorted by kind into separate lists, so the relative source order between, for
    /// example, a method and a field is not recorded in this node; only the order within each list
    /// is kept. EnumMembers are bare name tokens with no values, HasPrimaryConstructor is only a
    /// flag with no parameters stored, and the span is given by the caller.
    /// </summary>
    internal TypeDeclarationSyntax(SyntaxToken? exportKeyword, IReadOnlyList<SyntaxToken> modifiers, SyntaxToken kindKeyword, SyntaxToken name, IReadOnlyList<TypeParameterSyntax> typeParameters, IReadOnlyList<TypeSyntax> interfaces, IReadOnlyList<InterfaceMemberSyntax> members, IReadOnlyList<MethodDeclarationSyntax> methods, IReadOnlyList<PropertyDeclarationSyntax> properties, IReadOnlyList<EventDeclarationSyntax> events, IReadOnlyList<FieldDeclarationSyntax> fields, IReadOnlyList<SyntaxToken> enumMembers, bool hasPrimaryConstructor, SourceSpan span)
        : base(span)
    {
        ExportKeyword = exportKeyword;
        Modifiers = modifiers;
        KindKeyword = kindKeyword;
        Name = name;
        TypeParameters = typeParameters;
        Interfaces = interfaces;
        Members = members;
        Methods = methods;
        Properties = properties;
        Events = events;
        Fields = fields;
        EnumMembers = enumMembers;
        HasPrimaryConstructor = hasPrimaryConstructor;
    }

    public SyntaxToken? ExportKeyword { get; }
    public IReadOnlyList<SyntaxToken> Modifiers { get; }
    /// <summary>
    /// Same lookup as FieldDeclarationSyntax.AccessKeyword: the first access modifier found in
    /// Modifiers, or the default when none is present.
    /// </summary>
    public SyntaxToken? AccessKeyword => Modifiers.FirstOrDefault(token => token.Kind is TokenKind.PublicKeyword or TokenKind.PrivateKeyword or TokenKind.ProtectedKeyword or TokenKind.InternalKeyword);
    public SyntaxToken KindKeyword { get; }
    public SyntaxToken Name { get; }
    public IReadOnlyList<TypeParameterSyntax> TypeParameters { get; }
    public IReadOnlyList<TypeSyntax> Interfaces { get; }
    public IReadOnlyList<InterfaceMemberSyntax> Members { get; }
    public IReadOnlyList<MethodDeclarationSyntax> Methods { get; }
    public IReadOnlyList<PropertyDeclarationSyntax> Properties { get; }
    public IReadOnlyList<EventDeclarationSyntax> Events { get; }
    public IReadOnlyList<FieldDeclarationSyntax> Fields { get; }
    public IReadOnlyList<SyntaxToken> EnumMembers { get; }
    public bool HasPrimaryConstructor { get; }
}

public sealed class UnitDeclarationSyntax : StatementSyntax
{
    /// <summary>
    /// The span runs from the keyword to the end of the definition expression; the identifier and
    /// equals token lie inside it.
    /// </summary>
    internal UnitDeclarationSyntax(SyntaxToken keyword, SyntaxToken identifier, SyntaxToken equalsToken, ExpressionSyntax definition)
        : base(new SourceSpan(keyword.Span.Start, definition.Span.End))
    {
        Keyword = keyword;
        Identifier = identifier;
        EqualsToken = equalsToken;
        Definition = definition;
    }

    public SyntaxToken Keyword { get; }
    public SyntaxToken Identifier { get; }
    public SyntaxToken EqualsToken { get; }
    public ExpressionSyntax Definition { get; }
}

public sealed class VariableDeclarationSyntax : StatementSyntax
{
    /// <summary>
    /// The span starts at the first non-null of the export keyword, modifier keyword and let
    /// keyword, falling back to the declared type; at least one of these four must be present or
    /// the null-forgiving access throws. For example, a let keyword at 0 and an initializer ending
    /// at 9 give the span 0..9, and with only a declared type starting at 4 the span starts at 4.
    /// </summary>
    internal VariableDeclarationSyntax(SyntaxToken? exportKeyword, SyntaxToken? modifierKeyword, SyntaxToken? letKeyword, TypeSyntax? declaredType, SyntaxToken identifier, SyntaxToken equalsToken, ExpressionSyntax initializer)
        : base(new SourceSpan((exportKeyword ?? modifierKeyword ?? letKeyword)?.Span.Start ?? declaredType!.Span.Start, initializer.Span.End))
    {
        ExportKeyword = exportKeyword;
        ModifierKeyword = modifierKeyword;
        LetKeyword = letKeyword;
        DeclaredType = declaredType;
        Identifier = identifier;
        EqualsToken = equalsToken;
        Initializer = initializer;
    }

    public SyntaxToken? ExportKeyword { get; }
    public SyntaxToken? ModifierKeyword { get; }
    public SyntaxToken? LetKeyword { get; }
    /// <summary>
    /// An alias for LetKeyword, shared in name with DestructuringDeclarationSyntax so code handling
    /// both can read the declarator the same way.
    /// </summary>
    public SyntaxToken? DeclaratorKeyword => LetKeyword;
    /// <summary>
    /// The name token of the declared type, or null when no type was written.
    /// </summary>
    public SyntaxToken? TypeToken => DeclaredType?.NameToken;
    public TypeSyntax? DeclaredType { get; }
    public SyntaxToken Identifier { get; }
    public SyntaxToken EqualsToken { get; }
    public ExpressionSyntax Initializer { get; }
}

public sealed class ReferenceVariableDeclarationSyntax : StatementSyntax
{
    /// <summary>
    /// The span always starts at the ref keyword and ends at the initializer; the optional readonly
    /// keyword, declared type and ref keyword before the initializer lie inside it.
    /// </summary>
    internal ReferenceVariableDeclarationSyntax(SyntaxToken refKeyword, SyntaxToken? readOnlyKeyword, TypeSyntax? declaredType, SyntaxToken identifier, SyntaxToken equalsToken, SyntaxToken? initializerRefKeyword, ExpressionSyntax initializer)
        : base(new SourceSpan(refKeyword.Span.Start, initializer.Span.End))
    {
        RefKeyword = refKeyword;
        ReadOnlyKeyword = readOnlyKeyword;
        DeclaredType = declaredType;
        Identifier = identifier;
        EqualsToken = equalsToken;
        InitializerRefKeyword = initializerRefKeyword;
        Initializer = initializer;
    }

    public SyntaxToken RefKeyword { get; }
    public SyntaxToken? ReadOnlyKeyword { get; }
    public TypeSyntax? DeclaredType { get; }
    public SyntaxToken Identifier { get; }
    public SyntaxToken EqualsToken { get; }
    public SyntaxToken? InitializerRefKeyword { get; }
    public ExpressionSyntax Initializer { get; }
}

public sealed class DestructuringDeclarationSyntax : StatementSyntax
{
    /// <summary>
    /// Names and commas are kept as separate lists of tokens; the span runs from the let keyword to
    /// the end of the initializer.
    /// </summary>
    internal DestructuringDeclarationSyntax(
        SyntaxToken letKeyword,
        SyntaxToken openParenthesis,
        IReadOnlyList<SyntaxToken> names,
        IReadOnlyList<SyntaxToken> commas,
        SyntaxToken closeParenthesis,
        SyntaxToken equalsToken,
        ExpressionSyntax initializer)
        : base(new SourceSpan(letKeyword.Span.Start, initializer.Span.End))
    {
        LetKeyword = letKeyword;
        OpenParenthesis = openParenthesis;
        Names = names;
        CommaTokens = commas;
        CloseParenthesis = closeParenthesis;
        EqualsToken = equalsToken;
        Initializer = initializer;
    }

    public SyntaxToken LetKeyword { get; }
    public SyntaxToken? DeclaratorKeyword => LetKeyword;
    public SyntaxToken OpenParenthesis { get; }
    public IReadOnlyList<SyntaxToken> Names { get; }
    public IReadOnlyList<SyntaxToken> CommaTokens { get; }
    public SyntaxToken CloseParenthesis { get; }
    public SyntaxToken EqualsToken { get; }
    public ExpressionSyntax Initializer { get; }
}

public sealed class DestructuringAssignmentSyntax : StatementSyntax
{
    /// <summary>
    /// Targets are full expressions rather than name tokens, so each can be any assignable form the
    /// parser accepts; the span runs from the open parenthesis to the end of the right-hand
    /// expression.
    /// </summary>
    internal DestructuringAssignmentSyntax(
        SyntaxToken openParenthesis,
        IReadOnlyList<ExpressionSyntax> targets,
        IReadOnlyList<SyntaxToken> commas,
        SyntaxToken closeParenthesis,
        SyntaxToken equalsToken,
        ExpressionSyntax expression)
        : base(new SourceSpan(openParenthesis.Span.Start, expression.Span.End))
    {
        OpenParenthesis = openParenthesis;
        Targets = targets;
        CommaTokens = commas;
        CloseParenthesis = closeParenthesis;
        EqualsToken = equalsToken;
        Expression = expression;
    }

    public SyntaxToken OpenParenthesis { get; }
    public IReadOnlyList<ExpressionSyntax> Targets { get; }
    public IReadOnlyList<SyntaxToken> CommaTokens { get; }
    public SyntaxToken CloseParenthesis { get; }
    public SyntaxToken EqualsToken { get; }
    public ExpressionSyntax Expression { get; }
}

public sealed class TypeSyntax : SyntaxNode
{
    /// <summary>
    /// The span end is chosen in priority order: the nullable token, else the last close bracket,
    /// else the end of the last type argument, else the name. For example, a name at 0..4 with one
    /// type argument ending at 9, two bracket pairs whose last close bracket ends at 13, and no
    /// nullable token gives 0..13. No token for any delimiter closing the type arguments is stored,
    /// so when arguments come last the span stops at the last argument's end.
    /// </summary>
    internal TypeSyntax(SyntaxToken nameToken, IReadOnlyList<TypeSyntax> typeArguments, IReadOnlyList<SyntaxToken> openBrackets, IReadOnlyList<SyntaxToken> closeBrackets, SyntaxToken? nullableToken = null)
        : base(new SourceSpan(nameToken.Span.Start, nullableToken?.Span.End ?? (closeBrackets.Count > 0 ? closeBrackets[^1].Span.End : typeArguments.Count > 0 ? typeArguments[^1].Span.End : nameToken.Span.End)))
    {
        NameToken = nameToken;
        TypeArguments = typeArguments;
        OpenBracketTokens = openBrackets;
        CloseBracketTokens = closeBrackets;
        NullableToken = nullableToken;
    }

    public SyntaxToken NameToken { get; }
    public IReadOnlyList<TypeSyntax> TypeArguments { get; }
    public IReadOnlyList<SyntaxToken> OpenBracketTokens { get; }
    public IReadOnlyList<SyntaxToken> CloseBracketTokens { get; }
    public SyntaxToken? NullableToken { get; }

    public bool IsNullable => NullableToken is not null;
    /// <summary>
    /// Counts open bracket tokens only, so a type written with two bracket pairs reports 2 and a
    /// non-array type reports 0; the close bracket list is not consulted.
    /// </summary>
    public int ArrayRank => OpenBracketTokens.Count;
}

public sealed class ResourceScopeStatementSyntax : StatementSyntax
{
    /// <summary>
    /// Pairs a single variable declaration with the block it applies to; the span runs from the
    /// keyword to the end of the block.
    /// </summary>
    internal ResourceScopeStatementSyntax(SyntaxToken keyword, VariableDeclarationSyntax declaration, BlockStatementSyntax body)
        : base(new SourceSpan(keyword.Span.Start, body.Span.End))
    {
        Keyword = keyword;
        Declaration = declaration;
        Body = body;
    }

    public SyntaxToken Keyword { get; }
    public VariableDeclarationSyntax Declaration { get; }
    public BlockStatementSyntax Body { get; }
}

public sealed class TryStatementSyntax : StatementSyntax
{
    /// <summary>
    /// The span ends at the last block present, checked as finally body, then catch body, then try
    /// body. For example, a try body ending at 20 and a finally body ending at 40 give an end of 40
    /// even without a catch. The catch's name, filter and message tokens are each stored as
    /// optional tokens, independently of one another.
    /// </summary>
    internal TryStatementSyntax(SyntaxToken keyword, BlockStatementSyntax body, SyntaxToken? catchKeyword, SyntaxToken? codeName, SyntaxToken? codeFilter, SyntaxToken? messageName, BlockStatementSyntax? catchBody, SyntaxToken? finallyKeyword, BlockStatementSyntax? finallyBody)
        : base(new SourceSpan(keyword.Span.Start, (finallyBody ?? catchBody ?? body).Span.End))
    {
        Keyword = keyword;
        Body = body;
        CatchKeyword = catchKeyword;
        CodeName = codeName;
        CodeFilter = codeFilter;
        MessageName = messageName;
        CatchBody = catchBody;
        FinallyKeyword = finallyKeyword;
        FinallyBody = finallyBody;
    }

    public SyntaxToken Keyword { get; }
    public BlockStatementSyntax Body { get; }
    public SyntaxToken? CatchKeyword { get; }
    public SyntaxToken? CodeName { get; }
    public SyntaxToken? CodeFilter { get; }
    public SyntaxToken? MessageName { get; }
    public BlockStatementSyntax? CatchBody { get; }
    public SyntaxToken? FinallyKeyword { get; }
    public BlockStatementSyntax? FinallyBody { get; }
}

public sealed class ThrowStatementSyntax : StatementSyntax
{
    /// <summary>
    /// The span ends at the message when one is present and otherwise at the end of the keyword;
    /// Code and Comma do not affect it.
    /// </summary>
    internal ThrowStatementSyntax(SyntaxToken keyword, ExpressionSyntax? code, SyntaxToken? comma, ExpressionSyntax? message)
        : base(new SourceSpan(keyword.Span.Start, (message?.Span ?? keyword.Span).End))
    {
        Keyword = keyword;
        Code = code;
        Comma = comma;
        Message = message;
    }

    public SyntaxToken Keyword { get; }
    public ExpressionSyntax? Code { get; }
    public SyntaxToken? Comma { get; }
    public ExpressionSyntax? Message { get; }
}

public sealed class AssignmentStatementSyntax : StatementSyntax
{
    /// <summary>
    /// The target is a single identifier token; indexed and member targets use the separate node
    /// types below. OperatorToken records which assignment operator was written, and the span runs
    /// from the identifier to the end of the expression.
    /// </summary>
    internal AssignmentStatementSyntax(SyntaxToken identifier, SyntaxToken operatorToken, ExpressionSyntax expression, SyntaxToken? refKeyword = null)
        : base(new SourceSpan(identifier.Span.Start, expression.Span.End))
    {
        Identifier = identifier;
        OperatorToken = operatorToken;
        Expression = expression;
        RefKeyword = refKeyword;
    }

    public SyntaxToken Identifier { get; }
    public SyntaxToken OperatorToken { get; }
    public ExpressionSyntax Expression { get; }
    public SyntaxToken? RefKeyword { get; }
}

public sealed class IndexAssignmentStatementSyntax : StatementSyntax
{
    /// <summary>
    /// Same shape as AssignmentStatementSyntax, but the target is an index expression, so the span
    /// starts where that expression starts.
    /// </summary>
    internal IndexAssignmentStatementSyntax(IndexExpressionSyntax target, SyntaxToken operatorToken, ExpressionSyntax expression)
        : base(new SourceSpan(target.Span.Start, expression.Span.End))
    {
        Target = target;
        OperatorToken = operatorToken;
        Expression = expression;
    }

    public IndexExpressionSyntax Target { get; }
    public SyntaxToken OperatorToken { get; }
    public ExpressionSyntax Expression { get; }
}

public sealed class MemberAssignmentStatementSyntax : StatementSyntax
{
    /// <summary>
    /// Same shape again, with a member access target; the span starts at the start of the target
    /// expression.
    /// </summary>
    internal MemberAssignmentStatementSyntax(MemberAccessExpressionSyntax target, SyntaxToken operatorToken, ExpressionSyntax expression)
        : base(new SourceSpan(target.Span.Start, expression.Span.End))
    {
        Target = target;
        OperatorToken = operatorToken;
        Expression = expression;
    }

    public MemberAccessExpressionSyntax Target { get; }
    public SyntaxToken OperatorToken { get; }
    public ExpressionSyntax Expression { get; }
}

public sealed class ExpressionStatementSyntax : StatementSyntax
{
    /// <summary>
    /// Wraps an expression used as a statement; the span is exactly the expression's span.
    /// </summary>
    internal ExpressionStatementSyntax(ExpressionSyntax expression)
        : base(expression.Span)
    {
        Expression = expression;
    }

    public ExpressionSyntax Expression { get; }
}

public sealed class BlockStatementSyntax : StatementSyntax
{
    /// <summary>
    /// The span includes both braces, so an empty block with no statements still covers its two
    /// brace tokens.
    /// </summary>
    internal BlockStatementSyntax(SyntaxToken openBraceToken, IReadOnlyList<StatementSyntax> statements, SyntaxToken closeBraceToken)
        : base(new SourceSpan(openBraceToken.Span.Start, closeBraceToken.Span.End))
    {
        OpenBraceToken = openBraceToken;
        Statements = statements;
        CloseBraceToken = closeBraceToken;
    }

    public SyntaxToken OpenBraceToken { get; }
    public IReadOnlyList<StatementSyntax> Statements { get; }
    public SyntaxToken CloseBraceToken { get; }
}

public sealed class GpuStatementSyntax : StatementSyntax
{
    internal GpuStatementSyntax(SyntaxToken keyword, IReadOnlyList<GpuOptionSyntax> options, BlockStatementSyntax body)
        : base(new SourceSpan(keyword.Span.Start, body.Span.End))
    {
        Keyword = keyword;
        Options = options;
        Body = body;
    }

    public SyntaxToken Keyword { get; }
    /// <summary>
    /// Derived from the keyword's kind: the parallel keyword gives Parallel, the accelerate keyword
    /// gives Accelerate, and every other kind falls through to Gpu.
    /// </summary>
    public ExecutionIntent Intent => Keyword.Kind switch
    {
        TokenKind.ParallelKeyword => ExecutionIntent.Parallel,
        TokenKind.AccelerateKeyword => ExecutionIntent.Accelerate,
        _ => ExecutionIntent.Gpu
    };
    public IReadOnlyList<GpuOptionSyntax> Options { get; }
    public BlockStatementSyntax Body { get; }
}

public sealed class GpuOptionSyntax : SyntaxNode
{
    /// <summary>
    /// Each option is a single name = value triple whose value is one token, not an expression; the
    /// span runs from the name to the value.
    /// </summary>
    internal GpuOptionSyntax(SyntaxToken name, SyntaxToken equalsToken, SyntaxToken value)
        : base(new SourceSpan(name.Span.Start, value.Span.End))
    {
        Name = name;
        EqualsToken = equalsToken;
        Value = value;
    }

    public SyntaxToken Name { get; }
    public SyntaxToken EqualsToken { get; }
    public SyntaxToken Value { get; }
}

public sealed class IfStatementSyntax : StatementSyntax
{
    /// <summary>
    /// ThenBlock must be a block, while ElseStatement is any statement, so an else branch can hold
    /// another IfStatementSyntax to form a chain. The span ends at the else statement when present,
    /// otherwise at the then block.
    /// </summary>
    internal IfStatementSyntax(SyntaxToken keyword, ExpressionSyntax condition, BlockStatementSyntax thenBlock, SyntaxToken? elseKeyword, StatementSyntax? elseStatement)
        : base(new SourceSpan(keyword.Span.Start, (elseStatement ?? thenBlock).Span.End))
    {
        Keyword = keyword;
        Condition = condition;
        ThenBlock = thenBlock;
        ElseKeyword = elseKeyword;
        ElseStatement = elseStatement;
    }

    public SyntaxToken Keyword { get; }
    public ExpressionSyntax Condition { get; }
    public BlockStatementSyntax ThenBlock { get; }
    public SyntaxToken? ElseKeyword { get; }
    public StatementSyntax? ElseStatement { get; }
}

public sealed class WhileStatementSyntax : StatementSyntax
{
    /// <summary>
    /// The span runs from the keyword to the end of the body block.
    /// </summary>
    internal WhileStatementSyntax(SyntaxToken keyword, ExpressionSyntax condition, BlockStatementSyntax body)
        : base(new SourceSpan(keyword.Span.Start, body.Span.End))
    {
        Keyword = keyword;
        Condition = condition;
        Body = body;
    }

    public SyntaxToken Keyword { get; }
    public ExpressionSyntax Condition { get; }
    public BlockStatementSyntax Body { get; }
}

public sealed class ForStatementSyntax : StatementSyntax
{
    /// <summary>
    /// Binds one identifier per iteration over the collection expression; the span runs from the
    /// keyword to the end of the body.
    /// </summary>
    internal ForStatementSyntax(SyntaxToken keyword, SyntaxToken identifier, SyntaxToken inKeyword, ExpressionSyntax collection, BlockStatementSyntax body)
        : base(new SourceSpan(keyword.Span.Start, body.Span.End))
    {
        Keyword = keyword;
        Identifier = identifier;
        InKeyword = inKeyword;
        Collection = collection;
        Body = body;
    }

    public SyntaxToken Keyword { get; }
    public SyntaxToken Identifier { get; }
    public SyntaxToken InKeyword { get; }
    public ExpressionSyntax Collection { get; }
    public BlockStatementSyntax Body { get; }
}

public sealed class CStyleForStatementSyntax : StatementSyntax
{
    /// <summary>
    /// Initializer, condition and increment are each optional, and the initializer and increment
    /// are statements rather than expressions. Only the keyword and body fix the span, so it is the
    /// same whichever header parts are missing.
    /// </summary>
    internal CStyleForStatementSyntax(SyntaxToken keyword, StatementSyntax? initializer, ExpressionSyntax? condition, StatementSyntax? increment, BlockStatementSyntax body)
        : base(new SourceSpan(keyword.Span.Start, body.Span.End))
    {
        Keyword = keyword;
        Initializer = initializer;
        Condition = condition;
        Increment = increment;
        Body = body;
    }

    public SyntaxToken Keyword { get; }
    public StatementSyntax? Initializer { get; }
    public ExpressionSyntax? Condition { get; }
    public StatementSyntax? Increment { get; }
    public BlockStatementSyntax Body { get; }
}

public sealed class SwitchArmSyntax : SyntaxNode
{
    /// <summary>
    /// Label may be null, and the statements list may be empty, so the caller supplies the span
    /// rather than deriving it from the last statement.
    /// </summary>
    internal SwitchArmSyntax(SyntaxToken keyword, ExpressionSyntax? label, IReadOnlyList<StatementSyntax> statements, SourceSpan span)
        : base(span)
    {
        Keyword = keyword;
        Label = label;
        Statements = statements;
    }

    public SyntaxToken Keyword { get; }
    public ExpressionSyntax? Label { get; }
    public IReadOnlyList<StatementSyntax> Statements { get; }
}

public sealed class SwitchStatementSyntax : StatementSyntax
{
    /// <summary>
    /// The span runs from the keyword to the closing brace, so it covers all arms even when there
    /// are none.
    /// </summary>
    internal SwitchStatementSyntax(SyntaxToken keyword, ExpressionSyntax expression, IReadOnlyList<SwitchArmSyntax> arms, SyntaxToken closeBrace)
        : base(new SourceSpan(keyword.Span.Start, closeBrace.Span.End))
    {
        Keyword = keyword;
        Expression = expression;
        Arms = arms;
        CloseBrace = closeBrace;
    }

    public SyntaxToken Keyword { get; }
    public ExpressionSyntax Expression { get; }
    public IReadOnlyList<SwitchArmSyntax> Arms { get; }
    public SyntaxToken CloseBrace { get; }
}

public sealed class LoopControlStatementSyntax : StatementSyntax
{
    /// <summary>
    /// A single keyword forms the whole statement and its span; the keyword's kind is the only
    /// thing telling one loop control statement from another.
    /// </summary>
    internal LoopControlStatementSyntax(SyntaxToken keyword)
        : base(keyword.Span)
    {
        Keyword = keyword;
    }

    public SyntaxToken Keyword { get; }
}

public sealed class ReturnStatementSyntax : StatementSyntax
{
    /// <summary>
    /// With no values the span is just the keyword; otherwise it ends at the last value. For
    /// example, a keyword at 0..6 and two values, the last ending at 15, give 0..15.
    /// </summary>
    internal ReturnStatementSyntax(SyntaxToken keyword, IReadOnlyList<ExpressionSyntax> values, IReadOnlyList<SyntaxToken> commas)
        : base(new SourceSpan(keyword.Span.Start, values.Count == 0 ? keyword.Span.End : values[^1].Span.End))
    {
        Keyword = keyword;
        Values = values;
        CommaTokens = commas;
    }

    public SyntaxToken Keyword { get; }
    public IReadOnlyList<ExpressionSyntax> Values { get; }
    public IReadOnlyList<SyntaxToken> CommaTokens { get; }
}

public sealed class ParameterSyntax : SyntaxNode
{
    /// <summary>
    /// The span starts at the optional mode keyword when present, otherwise at the type, and ends
    /// at the identifier.
    /// </summary>
    internal ParameterSyntax(TypeSyntax type, SyntaxToken identifier, SyntaxToken? modeKeyword = null)
        : base(new SourceSpan((modeKeyword?.Span ?? type.Span).Start, identifier.Span.End))
    {
        Type = type;
        Identifier = identifier;
        ModeKeyword = modeKeyword;
    }

    public SyntaxToken? ModeKeyword { get; }
    public TypeSyntax Type { get; }
    public SyntaxToken Identifier { get; }
}

public sealed class TypeParameterSyntax : SyntaxNode
{
    /// <summary>
    /// The constraint is a single optional token; the span ends at it when present, otherwise at
    /// the name.
    /// </summary>
    internal TypeParameterSyntax(SyntaxToken name, SyntaxToken? constraint)
        : base(new SourceSpan(name.Span.Start, (constraint?.Span ?? name.Span).End))
    {
        Name = name;
        Constraint = constraint;
    }

    public SyntaxToken Name { get; }
    public SyntaxToken? Constraint { get; }
}

public sealed class ExtensionDeclarationSyntax : StatementSyntax
{
    /// <summary>
    /// Holds the receiver type and name together with the methods, properties and indexers declared
    /// for it; the span is supplied by the caller because the declaration's last part varies.
    /// </summary>
    internal ExtensionDeclarationSyntax(
        SyntaxToken? exportKeyword,
        SyntaxToken extensionKeyword,
        IReadOnlyList<TypeParameterSyntax> typeParameters,
        TypeSyntax receiverType,
        SyntaxToken receiverName,
        IReadOnlyList<MethodDeclarationSyntax> methods,
        IReadOnlyList<PropertyDeclarationSyntax> properties,
        IReadOnlyList<ExtensionIndexerDeclarationSyntax> indexers,
        SourceSpan span)
        : base(span)
    {
        ExportKeyword = exportKeyword;
        ExtensionKeyword = extensionKeyword;
        TypeParameters = typeParameters;
        ReceiverType = receiverType;
        ReceiverName = receiverName;
        Methods = methods;
        Properties = properties;
        Indexers = indexers;
    }

    public SyntaxToken? ExportKeyword { get; }
    public SyntaxToken ExtensionKeyword { get; }
    public IReadOnlyList<TypeParameterSyntax> TypeParameters { get; }
    public TypeSyntax ReceiverType { get; }
    public SyntaxToken ReceiverName { get; }
    public IReadOnlyList<MethodDeclarationSyntax> Methods { get; }
    public IReadOnlyList<PropertyDeclarationSyntax> Properties { get; }
    public IReadOnlyList<ExtensionIndexerDeclarationSyntax> Indexers { get; }
}
