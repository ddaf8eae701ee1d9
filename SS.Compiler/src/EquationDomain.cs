/*
 * Describes an equation's domain and its initial or boundary conditions. Each Validate method
 * throws EquationException on bad input and otherwise returns the same instance, so calls can be
 * chained.
 */
using System.Text.Json;
using SS.Compiler;

namespace SS.Compiler;

public sealed record EquationDomain(double Lower,double Upper,string Coordinate,string Unit)
{
    /// <summary>
    /// An empty interval fails: Upper must be strictly greater than Lower, and both must be finite.
    /// </summary>
    public EquationDomain Validate(){if(!double.IsFinite(Lower)||!double.IsFinite(Upper)||Upper<=Lower) throw new EquationException("SS4701","Equation-domain bounds must be finite and strictly increasing.");if(string.IsNullOrWhiteSpace(Coordinate)||string.IsNullOrWhiteSpace(Unit))throw new EquationException("SS4701","Equation-domain coordinate and unit are required.");return this;}
}
/// <summary>Checked mathematical condition.</summary>
public sealed record EquationCondition(string Kind,string Variable,double Coordinate,double Value,string Unit)
{
    /// <summary>
    /// Kind must exactly match one of three lowercase strings, and both Coordinate and Value must
    /// be finite.
    /// </summary>
    public EquationCondition Validate(){if(Kind is not ("initial" or "dirichlet" or "neumann"))throw new EquationException("SS4702","Condition kind must be initial, dirichlet, or neumann.");if(string.IsNullOrWhiteSpace(Variable)||string.IsNullOrWhiteSpace(Unit)||!double.IsFinite(Coordinate)||!double.IsFinite(Value))throw new EquationException("SS4702","Condition metadata and values must be finite and complete.");return this;}
}
