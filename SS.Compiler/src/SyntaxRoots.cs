/*
 * Defines the root of a parsed source file and the two directives that may open it: an optional
 * `module Name` and any number of `import Name [as Alias]`. Like the other syntax nodes, each
 * constructor is internal, stores what the parser hands it and computes its span from its tokens.
 */
namespace SS.Compiler;

public sealed class CompilationUnitSyntax : SyntaxNode
{
    /// <summary>
    /// The span runs from the start of the file (offset 0, line 1, column 1) to the end-of-file
    /// token, so it covers every directive and statement.
    /// </summary>
    internal CompilationUnitSyntax(ModuleDeclarationSyntax? moduleDeclaration, IReadOnlyList<ImportDirectiveSyntax> imports, IReadOnlyList<StatementSyntax> statements, SyntaxToken endOfFileToken)
        : base(new SourceSpan(new SourcePosition(0, 1, 1), endOfFileToken.Span.End))
    {
        ModuleDeclaration = moduleDeclaration;
        Imports = imports;
        Statements = statements;
        EndOfFileToken = endOfFileToken;
    }

    public ModuleDeclarationSyntax? ModuleDeclaration { get; }
    public IReadOnlyList<ImportDirectiveSyntax> Imports { get; }
    public IReadOnlyList<StatementSyntax> Statements { get; }
    public SyntaxToken EndOfFileToken { get; }
}

public sealed class ModuleDeclarationSyntax : SyntaxNode
{
    /// <summary>The span runs from the module keyword to the end of the name.</summary>
    internal ModuleDeclarationSyntax(SyntaxToken keyword, SyntaxToken name)
        : base(new SourceSpan(keyword.Span.Start, name.Span.End))
    {
        Keyword = keyword;
        Name = name;
    }

    public SyntaxToken Keyword { get; }
    public SyntaxToken Name { get; }
}

public sealed class ImportDirectiveSyntax : SyntaxNode
{
    /// <summary>
    /// The span ends at the alias name when one is written, else at the module name. Alias is the
    /// alias-name token, not the `as` keyword.
    /// </summary>
    internal ImportDirectiveSyntax(SyntaxToken keyword, SyntaxToken name, SyntaxToken? asKeyword, SyntaxToken? aliasName)
        : base(new SourceSpan(keyword.Span.Start, (aliasName ?? name).Span.End))
    {
        Keyword = keyword;
        Name = name;
        AsKeyword = asKeyword;
        Alias = aliasName;
    }

    public SyntaxToken Keyword { get; }
    public SyntaxToken Name { get; }
    public SyntaxToken? AsKeyword { get; }
    public SyntaxToken? Alias { get; }
    /// <summary>The name the importing file sees the module's exports under: the alias when given, else the module name.</summary>
    public string BindingName => (Alias ?? Name).Text;
}
