namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
}
