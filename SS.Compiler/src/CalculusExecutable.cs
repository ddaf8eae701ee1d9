/*
 * Pairs a symbolic expression with a backend and evaluates it by passing variable values to
 * SymbolicCalculus.Evaluate. Execute never consults Backend.
 */
namespace SS.Compiler;
public sealed class CalculusExecutable
{
    public CalculusExecutable(SymbolicExpression expression,CalculusBackend backend){Expression=expression;Backend=backend;}
    public SymbolicExpression Expression{get;}
    public CalculusBackend Backend{get;}
    public double Execute(IReadOnlyDictionary<string,double> variables)=>SymbolicCalculus.Evaluate(Expression,variables);
}
