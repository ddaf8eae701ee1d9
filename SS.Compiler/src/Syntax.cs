/*
 * Defines the abstract syntax-tree bases, each node keeping its source span, and an immutable
 * token holding kind, text, span, an optional value text and a missing flag.
 */
namespace SS.Compiler;
public abstract class SyntaxNode { protected SyntaxNode(SourceSpan span){Span=span;} public SourceSpan Span{get;} }
public abstract class StatementSyntax:SyntaxNode { protected StatementSyntax(SourceSpan span):base(span){} }
public abstract class ExpressionSyntax:SyntaxNode { protected ExpressionSyntax(SourceSpan span):base(span){} }
public sealed class SyntaxToken
{
    internal SyntaxToken(TokenKind kind,string text,SourceSpan span,string? valueText=null,bool isMissing=false){Kind=kind;Text=text;Span=span;ValueText=valueText;IsMissing=isMissing;}
    public TokenKind Kind{get;} public string Text{get;} public SourceSpan Span{get;} public string? ValueText{get;} public bool IsMissing{get;}
}
