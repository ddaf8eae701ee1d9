/*
 * The inverse-design problem statement: bounded, optionally discrete inputs, target outputs with
 * the scale each residual is divided by, and an optional damping weight. Validate checks the
 * statement before InverseDesign reads it and returns the same model, so calls can chain.
 */
namespace SS.Compiler;

public enum InverseStatus
{
    Converged,
    Nonconverged,
    Nonunique,
    IllConditioned,
    Infeasible,
}

public sealed record BacksolveInput(string Name, double Lower, double Upper, bool Discrete = false);
public sealed record BacksolveTarget(string Name, double Value, double Scale = 1);
public sealed record BacksolveModel(IReadOnlyList<BacksolveInput> Inputs, IReadOnlyList<BacksolveTarget> Targets, double Regularization = 0)
{
    /// <summary>
    /// Needs at least one input and one target, finite ordered bounds, finite target values, a
    /// positive finite scale (it divides the residual) and a finite nonnegative regularization.
    /// </summary>
    public BacksolveModel Validate()
    {
        if (Inputs is null || Targets is null || Inputs.Count == 0 || Targets.Count == 0) throw new InverseDesignException("SS4902", "Backsolve needs at least one input and one target.");
        if (Inputs.Any(i => !double.IsFinite(i.Lower) || !double.IsFinite(i.Upper) || i.Lower > i.Upper)) throw new InverseDesignException("SS4902", "Backsolve input bounds must be finite and ordered.");
        if (Targets.Any(t => !double.IsFinite(t.Value) || !double.IsFinite(t.Scale) || t.Scale <= 0)) throw new InverseDesignException("SS4902", "Backsolve targets need finite values and positive scales.");
        if (!double.IsFinite(Regularization) || Regularization < 0) throw new InverseDesignException("SS4902", "Backsolve regularization must be finite and nonnegative.");
        return this;
    }
}
