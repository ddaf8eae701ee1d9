/*
 * Defines immutable syntax-tree nodes for extension indexer and function declarations, built by
 * the compiler through internal constructors and exposing each part as a read-only property. The
 * indexer node takes its source span as given, while the function node computes its own span from
 * the tokens it holds. That span runs from the first leading keyword present to either the native
 * library token or the end of the body.
 */
namespace SS.Compiler;
public sealed class ExtensionIndexerDeclarationSyntax : SyntaxNode
{
    /// <summary>
    /// Stores the parts exactly as passed, so the caller supplies the span and decides whether the
    /// getter or setter may be absent.
    /// </summary>
    internal ExtensionIndexerDeclarationSyntax(
        IReadOnlyList<SyntaxToken> modifiers,
        TypeSyntax type,
        IReadOnlyList<ParameterSyntax> parameters,
        PropertyAccessorSyntax getter,
        PropertyAccessorSyntax setter,
        SourceSpan span)
        : base(span)
    {
        Modifiers = modifiers;
        Type = type;
        Parameters = parameters;
        Getter = getter;
        Setter = setter;
    }

    public IReadOnlyList<SyntaxToken> Modifiers { get; }
    public TypeSyntax Type { get; }
    public IReadOnlyList<ParameterSyntax> Parameters { get; }
    public PropertyAccessorSyntax Getter { get; }
    public PropertyAccessorSyntax Setter { get; }
}

public sealed class FunctionDeclarationSyntax : StatementSyntax
{
    /// <summary>
    /// The optional trailing parameters let callers omit the constructor initializer, async keyword
    /// and extension keyword.
    /// </summary>
    internal FunctionDeclarationSyntax(
        SyntaxToken exportKeyword,
        SyntaxToken externKeyword,
        SyntaxToken keyword,
        SyntaxToken identifier,
        IReadOnlyList<TypeParameterSyntax> typeParameters,
        IReadOnlyList<ParameterSyntax> parameters,
        TypeSyntax returnType,
        IReadOnlyList<TypeSyntax> tupleReturnTypes,
        SyntaxToken nativeLibrary,
        BlockStatementSyntax body,
        CallExpressionSyntax constructorInitializer = null,
        SyntaxToken asyncKeyword = null,
        SyntaxToken extensionKeyword = null)
        : base(new SourceSpan((exportKeyword ?? externKeyword ?? asyncKeyword ?? extensionKeyword ?? keyword).Span.Start, nativeLibrary == null ? body.Span.End : nativeLibrary.Span.End))
    {
        ExportKeyword = exportKeyword;
        ExternKeyword = externKeyword;
        Keyword = keyword;
        Identifier = identifier;
        TypeParameters = typeParameters;
        Parameters = parameters;
        ReturnType = returnType;
        TupleReturnTypes = tupleReturnTypes;
        NativeLibrary = nativeLibrary;
        Body = body;
        ConstructorInitializer = constructorInitializer;
        AsyncKeyword = asyncKeyword;
        ExtensionKeyword = extensionKeyword;
    }

    public SyntaxToken ExportKeyword { get; }

    public SyntaxToken ExternKeyword { get; }

    public SyntaxToken AsyncKeyword { get; }

    public SyntaxToken ExtensionKeyword { get; }

    public SyntaxToken Keyword { get; }

    public SyntaxToken Identifier { get; }

    public IReadOnlyList<TypeParameterSyntax> TypeParameters { get; }
    public IReadOnlyList<ParameterSyntax> Parameters { get; }
    public TypeSyntax ReturnType { get; }
    public IReadOnlyList<TypeSyntax> TupleReturnTypes { get; }
    /// <summary>
    /// When present, this token ends the declaration's span instead of the body.
    /// </summary>
    public SyntaxToken NativeLibrary { get; }

    public BlockStatementSyntax Body { get; }
    public CallExpressionSyntax ConstructorInitializer { get; }
}
