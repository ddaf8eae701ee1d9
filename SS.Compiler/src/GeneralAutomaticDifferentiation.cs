/*
 * Records each arithmetic result as a graph node holding its operands and local partial
 * derivatives, then differentiates in reverse mode. Hessian and Jacobian are built on repeated
 * Reverse calls, so the user function re-runs for every column or row, each time on a fresh graph.
 */
namespace SS.Compiler;

/// <summary>Scalar reverse-mode AD value.</summary>
public sealed class AdScalar
{
    /// <summary>
    /// Each entry pairs an operand with this node's partial derivative by it; the reverse pass
    /// multiplies these weights by the node's adjoint.
    /// </summary>
    private readonly List<(AdScalar Parent, double Weight)> parents = new();

    private AdScalar(double value, int input = -1) { Value = value; Input = input; }
    public double Value { get; }
    internal int Input { get; }
    internal IReadOnlyList<(AdScalar Parent, double Weight)> Parents => parents;
    public static AdScalar Variable(double value, int index) => new(value, index);
    public static AdScalar Constant(double value) => new(value);
    public static AdScalar operator +(AdScalar left, AdScalar right) => Create(left.Value + right.Value, (left, 1), (right, 1));
    public static AdScalar operator -(AdScalar left, AdScalar right) => Create(left.Value - right.Value, (left, 1), (right, -1));
    /// <summary>
    /// Product rule: for 3 * 4 the left operand gets weight 4 and the right gets 3.
    /// </summary>
    public static AdScalar operator *(AdScalar left, AdScalar right) => Create(left.Value * right.Value, (left, right.Value), (right, left.Value));
    public static AdScalar operator /(AdScalar left, AdScalar right)
    {
        if (right.Value == 0) throw new UncertaintyException("SS5120", "AD division by zero is undefined.");
        // For 6 / 2 the weights are 1/2 = 0.5 for the numerator and -6/4 = -1.5 for the
        // denominator.
        return Create(left.Value / right.Value, (left, 1 / right.Value), (right, -left.Value / (right.Value * right.Value)));
    }
    public static AdScalar Sin(AdScalar value) => Create(Math.Sin(value.Value), (value, Math.Cos(value.Value)));
    public static AdScalar Custom(AdScalar value, Func<double, double> primal, Func<double,double> derivative)
    { var y = primal(value.Value); var d = derivative(value.Value); if (!double.IsFinite(y) || !double.IsFinite(d)) throw new UncertaintyException("SS5120", "Custom AD rule produced a non-finite value."); return Create(y, (value, d)); }
    private static AdScalar Create(double value, params (AdScalar, double)[] parents)
    { var r = new AdScalar(value); r.parents.AddRange(parents); return r; }
}

public sealed record AdResult(double Value, double[] Gradient, int TapeNodes, int CheckpointInterval);

/// <summary>Reverse-mode AD, vector Jacobians, Hessians, implicit derivatives, and a generalized absolute value.</summary>
public static class GeneralAutomaticDifferentiation
{
    public static AdResult Reverse(Func<AdScalar[], AdScalar> function, double[] values, int checkpointInterval = 0)
    {
        if (values.Length == 0 || values.Any(v => !double.IsFinite(v)) || checkpointInterval < 0)
            throw new UncertaintyException("SS5120", "AD inputs and checkpoint interval are invalid.");
        var inputs = values.Select(AdScalar.Variable).ToArray();
        var output = function(inputs);
        var order = new List<AdScalar>(); var visited = new HashSet<AdScalar>();
        // Post-order: a node enters the list only after its operands, and the visited set keeps
        // shared subexpressions to one entry.
        void visit(AdScalar node) { if (!visited.Add(node)) return; foreach (var p in node.Parents) visit(p.Parent); order.Add(node); }
        visit(output);
        var adjoints = new Dictionary<AdScalar, double> { [output] = 1.0 };
        // Walking backwards finishes each adjoint before passing it on; for x * x at x = 3 the two
        // weights of 3 sum to 6.
        for (var i = order.Count - 1; i >= 0; i--)
        {
            var node = order[i]; var seed = adjoints.GetValueOrDefault(node);
            foreach (var (parent, weight) in node.Parents) adjoints[parent] = adjoints.GetValueOrDefault(parent) + seed * weight;
        }
        // Inputs the output never reaches keep adjoint 0. The checkpoint interval is only
        // range-checked and returned.
        return new AdResult(output.Value, inputs.Select(input => adjoints.GetValueOrDefault(input)).ToArray(), order.Count, checkpointInterval);
    }

    public static double[,] Hessian(Func<AdScalar[], AdScalar> function, double[] values, double relativeStep = 1e-5)
    {
        if (!(relativeStep > 0)) throw new UncertaintyException("SS5120", "Hessian step must be positive.");
        var n = values.Length; var result = new double[n, n];
        for (var j = 0; j < n; j++)
        {
            // h scales with the coordinate but never drops below relativeStep: x = 200 gives 2e-3
            // by default, x = 0.5 gives 1e-5.
            var h = relativeStep * Math.Max(1.0, Math.Abs(values[j])); var plus = (double[])values.Clone(); var minus = (double[])values.Clone(); plus[j] += h; minus[j] -= h;
            var gp = Reverse(function, plus).Gradient; var gm = Reverse(function, minus).Gradient;
            for (var i = 0; i < n; i++) result[i,j] = (gp[i]-gm[i])/(2*h);
        }
        return result;
    }

    public static double[,] Jacobian(Func<AdScalar[], AdScalar[]> function, double[] values)
    {
        // This first call only sizes the result; each row below re-runs the function on its own
        // fresh inputs.
        var inputs = values.Select(AdScalar.Variable).ToArray(); var outputs = function(inputs);
        if (outputs.Length == 0) throw new UncertaintyException("SS5120", "Vector AD output cannot be empty.");
        var result = new double[outputs.Length, values.Length];
        for (var o = 0; o < outputs.Length; o++)
        {
            var captured = o;
            // Row o is the gradient of output o alone.
            var g = Reverse(input => function(input)[captured], values).Gradient;
            for (var j = 0; j < values.Length; j++) result[o,j] = g[j];
        }
        return result;
    }

    /// <summary>
    /// Returns -1 below zero, 1 above, and the whole range -1 to 1 at the corner at zero.
    /// </summary>
    public static ScientificInterval AbsoluteGeneralizedDerivative(double value) => value < 0 ? new(-1,-1) : value > 0 ? new(1,1) : new(-1,1);

    public static double Implicit(double derivativeByState, double derivativeByParameter)
    {
        // For F(x, p) = 0 this is dx/dp = -F_p / F_x; F_x = 2 and F_p = 4 give -2.
        if (!double.IsFinite(derivativeByState) || !double.IsFinite(derivativeByParameter) || Math.Abs(derivativeByState) < 1e-14) throw new UncertaintyException("SS5121", "Implicit derivative requires a finite nonsingular state Jacobian.");
        return -derivativeByParameter / derivativeByState;
    }
}
