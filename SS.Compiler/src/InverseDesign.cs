/*
 * Finds inputs whose forward-model outputs match scaled targets, using a bounded Gauss-Newton
 * iteration with an optional damping term. Solve projects each iterate into the input bounds,
 * rounding discrete inputs, and builds a central-difference Jacobian. It scales that Jacobian by
 * the target scales, checks its rank and conditioning, and takes a normal-equation step with a
 * halving line search. MultiStart and SolveBatch run Solve from many starting points, and
 * AssessFeasibility scores one fixed point against bounds and caller constraints. The solver's
 * helpers share no state.
 */
using System.Diagnostics;

namespace SS.Compiler;

/// <summary>
/// Every failure in this file uses the code SS4902, so the message is the only thing that tells the
/// cases apart.
/// </summary>
public sealed class InverseDesignException(string code, string message) : Exception(message) { public string Code { get; } = code; }
/// <summary>
/// MultiStart always sets GlobalOptimalityProven to false, and Solve leaves it at its default of
/// false.
/// </summary>
public sealed record BacksolveResult(double[] Inputs, double[] Outputs, double Objective, double ResidualNorm, int Iterations, int JacobianRank, double ConditionEstimate, InverseStatus Status, string Diagnostic, long Seed, bool GlobalOptimalityProven = false);
public static class InverseDesign
{
    /// <summary>
    /// Returns a row-major outputs-by-inputs matrix, so the entry for output r and input c is at r
    /// * inputCount + c.
    /// </summary>
    public static double[] Jacobian(Func<double[], double[]> forward, double[] point, double relativeStep = 1e-6)
    {
        if (point.Length == 0 || relativeStep <= 0 || !double.IsFinite(relativeStep)) throw new InverseDesignException("SS4902", "Jacobian point and step are invalid.");
        var center = forward((double[])point.Clone());
        EnsureFinite(center);
        var result = new double[center.Length * point.Length];
        for (var column = 0; column < point.Length; column++)
        {
            // The step is relative for large inputs and absolute near zero: an input of 250 gets a
            // step of 2.5e-4, and an input of 0.3 gets 1e-6.
            var step = relativeStep * Math.Max(1, Math.Abs(point[column]));
            var plus = (double[])point.Clone(); var minus = (double[])point.Clone(); plus[column] += step; minus[column] -= step;
            var positive = forward(plus); var negative = forward(minus);
            // The matrix width is fixed by the center evaluation, so a perturbed output of a
            // different length would misalign the rows.
            if (positive.Length != center.Length || negative.Length != center.Length) throw new InverseDesignException("SS4902", "Forward output shape changed during differentiation.");
            EnsureFinite(positive); EnsureFinite(negative);
            for (var row = 0; row < center.Length; row++) result[row * point.Length + column] = (positive[row] - negative[row]) / (2 * step);
        }
        return result;
    }
    public static BacksolveResult Solve(BacksolveModel model, Func<double[], double[]> forward, double[] initial, int maximumIterations = 100, double tolerance = 1e-9)
    {
        model.Validate(); ValidateControls(initial, model.Inputs.Count, maximumIterations, tolerance);
        // The first point is projected, so the first forward call already lies within bounds.
        // previous is never reassigned, so the regularization term in the objective measures
        // distance from this projected start.
        var point = Project(model, initial); var previous = (double[])point.Clone(); int rank = 0; double condition = double.PositiveInfinity;
        // The loop runs maximumIterations + 1 times so that the final point is still evaluated and
        // reported before the budget status is returned.
        for (var iteration = 0; iteration <= maximumIterations; iteration++)
        {
            var outputs = forward((double[])point.Clone()); var scaled = Residual(model, outputs); var norm = Norm(scaled);
            var objective = 0.5 * norm * norm + 0.5 * model.Regularization * SquaredDistance(point, previous);
            // If the start already converges, no Jacobian has been computed yet, so the smaller of
            // the output and input counts is reported as the rank.
            if (norm <= tolerance) return Finish(model, point, outputs, objective, norm, iteration, rank == 0 ? Math.Min(outputs.Length, point.Length) : rank, condition, InverseStatus.Converged, "Scaled target residual tolerance satisfied.", 0);
            if (iteration == maximumIterations) return Finish(model, point, outputs, objective, norm, iteration, rank, condition, InverseStatus.Nonconverged, "Backsolve reached the iteration budget.", 0);
            var jacobian = Jacobian(forward, point);
            // Dividing each row by its target scale makes the Jacobian match the scaled residual
            // that the step is solved against.
            for (var row = 0; row < outputs.Length; row++) for (var column = 0; column < point.Length; column++) jacobian[row * point.Length + column] /= model.Targets[row].Scale;
            (rank, condition) = RankAndCondition(jacobian, outputs.Length, point.Length);
            // More inputs than outputs always means a rank below the input count. Without
            // regularization, J^T J is then singular, so the solve stops as nonunique instead of
            // stepping.
            if (point.Length > outputs.Length || rank < point.Length)
            {
                if (model.Regularization == 0) return Finish(model, point, outputs, objective, norm, iteration, rank, condition, InverseStatus.Nonunique, "Inverse Jacobian is rank deficient; add prior information or regularization.", 0);
            }
            var step = NormalStep(jacobian, scaled, outputs.Length, point.Length, model.Regularization);
            if (step.Length == 0) return Finish(model, point, outputs, objective, norm, iteration, rank, condition, InverseStatus.IllConditioned, "Regularized normal equations are singular.", 0);
            var accepted = false; double scale = 1;
            for (var line = 0; line < 30; line++)
            {
                // Each candidate is projected, so a step can be cut off at a bound or rounded for
                // discrete inputs before it is judged.
                var candidate = point.Select((value, index) => value + scale * step[index]).ToArray(); candidate = Project(model, candidate);
                var candidateNorm = Norm(Residual(model, forward(candidate)));
                // Only the scaled residual norm is compared, not the regularized objective. The
                // first strictly smaller norm is accepted.
                if (candidateNorm < norm) { point = candidate; accepted = true; break; }
                // Thirty halvings shrink the step to about 2^-29 of its full length before the
                // search gives up.
                scale *= 0.5;
            }
            // The reported count includes the failed step.
            if (!accepted) return Finish(model, point, outputs, objective, norm, iteration + 1, rank, condition, InverseStatus.Nonconverged, "Backsolve line search stagnated.", 0);
        }
        throw new UnreachableException();
    }
    public static BacksolveResult MultiStart(BacksolveModel model, Func<double[], double[]> forward, int starts, long seed, int maximumIterations = 100, double tolerance = 1e-9)
    {
        if (starts <= 0 || seed <= 0) throw new InverseDesignException("SS4902", "Multistart count and seed must be positive.");
        // The long seed is cut to 32 bits, so the same seed reproduces the same sequence of
        // starts.
        var random = new Random(unchecked((int)seed)); BacksolveResult? best = null;
        for (var start = 0; start < starts; start++)
        {
            // Starts are drawn uniformly inside each input's bounds. Solve then projects them,
            // which rounds discrete inputs.
            var initial = model.Inputs.Select(v => v.Lower + random.NextDouble() * (v.Upper - v.Lower)).ToArray();
            // Solve always reports seed 0, so the multistart seed is stamped onto every run.
            var current = Solve(model, forward, initial, maximumIterations, tolerance) with { Seed = seed };
            // The best run is chosen by objective, not by status, so a nonconverged run can win
            // over a converged one with a larger objective.
            if (best is null || current.Objective < best.Objective) best = current;
        }
        return best! with { Diagnostic = $"{best.Diagnostic} Seeded multistart does not prove global optimality.", GlobalOptimalityProven = false };
    }
    public static BacksolveResult AssessFeasibility(BacksolveModel model, double[] point, Func<double[], double[]> forward, IReadOnlyList<Func<double[], double>> equalities, IReadOnlyList<Func<double[], double>> inequalities, double tolerance = 1e-9)
    {
        // An iteration count of 1 is passed only to satisfy the shared validation, because no
        // iteration happens here.
        model.Validate(); ValidateControls(point, model.Inputs.Count, 1, tolerance);
        var bounds = point.Select((value, i) => value >= model.Inputs[i].Lower - tolerance && value <= model.Inputs[i].Upper + tolerance).All(x => x);
        // Equalities count their absolute value. Inequalities count only positive values, so g(x)
        // <= 0 is treated as satisfied.
        var violation = equalities.Sum(h => Math.Abs(h(point))) + inequalities.Sum(g => Math.Max(0, g(point)));
        // Discrete inputs add their distance to the nearest integer. For example, 2.3 adds 0.3.
        violation += point.Select((value, i) => model.Inputs[i].Discrete ? Math.Abs(value - Math.Round(value)) : 0).Sum();
        var outputs = forward((double[])point.Clone()); var residual = Norm(Residual(model, outputs));
        var feasible = bounds && violation <= tolerance;
        // The objective adds the raw violation to half the squared residual. Rank and condition
        // are reported as 0 because no Jacobian is formed.
        return Finish(model, point, outputs, 0.5 * residual * residual + violation, residual, 0, 0, 0, feasible ? InverseStatus.Converged : InverseStatus.Infeasible, feasible ? "All bound, equality and inequality constraints are feasible." : "Candidate violates declared constraints.", 0);
    }
    public static BacksolveResult[] SolveBatch(BacksolveModel model, Func<double[], double[]> forward, IReadOnlyList<double[]> initialPoints, bool parallel, int maximumIterations = 100, double tolerance = 1e-9)
    {
        if (initialPoints.Count == 0) throw new InverseDesignException("SS4902", "Inverse batch cannot be empty.");
        var results = new BacksolveResult[initialPoints.Count];
        // Each index writes only its own slot, so the results keep input order. In parallel mode,
        // forward is called from several threads at once.
        if (parallel) Parallel.For(0, initialPoints.Count, i => results[i] = Solve(model, forward, initialPoints[i], maximumIterations, tolerance));
        else for (var i = 0; i < initialPoints.Count; i++) results[i] = Solve(model, forward, initialPoints[i], maximumIterations, tolerance);
        return results;
    }
    /// <summary>
    /// The arrays are cloned so that the returned result does not share buffers with the solver's
    /// working arrays.
    /// </summary>
    private static BacksolveResult Finish(BacksolveModel model, double[] point, double[] outputs, double objective, double norm, int iterations, int rank, double condition, InverseStatus status, string diagnostic, long seed) => new((double[])point.Clone(), (double[])outputs.Clone(), objective, norm, iterations, rank, condition, status, diagnostic, seed);
    private static double[] Residual(BacksolveModel model, double[] outputs) { if (outputs.Length != model.Targets.Count) throw new InverseDesignException("SS4902", "Forward output shape does not match target shape."); EnsureFinite(outputs); return outputs.Select((value, i) => (value - model.Targets[i].Value) / model.Targets[i].Scale).ToArray(); }
    /// <summary>
    /// The second clamp keeps a rounded value inside the bounds. Math.Round rounds halves to even
    /// by default, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    private static double[] Project(BacksolveModel model, double[] point) => point.Select((value, i) => { var bounded = Math.Clamp(value, model.Inputs[i].Lower, model.Inputs[i].Upper); return model.Inputs[i].Discrete ? Math.Clamp(Math.Round(bounded), model.Inputs[i].Lower, model.Inputs[i].Upper) : bounded; }).ToArray();
    private static void ValidateControls(double[] point, int size, int iterations, double tolerance) { if (point.Length != size || point.Any(x => !double.IsFinite(x)) || iterations <= 0 || tolerance <= 0 || !double.IsFinite(tolerance)) throw new InverseDesignException("SS4902", "Inverse point shape or solver controls are invalid."); }
    private static void EnsureFinite(double[] values) { if (values.Length == 0 || values.Any(x => !double.IsFinite(x))) throw new InverseDesignException("SS4902", "Forward model returned empty or nonfinite output."); }
    private static double Norm(double[] x) => Math.Sqrt(x.Sum(v => v * v));
    private static double SquaredDistance(double[] a, double[] b) => a.Select((v, i) => (v - b[i]) * (v - b[i])).Sum();
    /// <summary>
    /// Builds J^T J and eliminates it with partial pivoting. Rank counts pivots above 1e-12 times
    /// the largest pivot seen so far. Condition is the ratio of the largest to the smallest
    /// accepted pivot.
    /// </summary>
    private static (int Rank, double Condition) RankAndCondition(double[] j, int rows, int cols)
    {
        var matrix = new double[cols, cols]; for (var i = 0; i < cols; i++) for (var k = 0; k < cols; k++) for (var r = 0; r < rows; r++) matrix[i, k] += j[r * cols + i] * j[r * cols + k];
        double maximum = 0, minimum = double.PositiveInfinity; int rank = 0;
        // A skipped pivot still raises maximum but adds no elimination for that column.
        for (var i = 0; i < cols; i++) { var p = i; for (var r = i + 1; r < cols; r++) if (Math.Abs(matrix[r, i]) > Math.Abs(matrix[p, i])) p = r; for (var k = 0; k < cols; k++) (matrix[i, k], matrix[p, k]) = (matrix[p, k], matrix[i, k]); var pivot = Math.Abs(matrix[i, i]); maximum = Math.Max(maximum, pivot); if (pivot <= 1e-12 * Math.Max(1, maximum)) continue; rank++; minimum = Math.Min(minimum, pivot); for (var r = i + 1; r < cols; r++) { var f = matrix[r, i] / matrix[i, i]; for (var k = i; k < cols; k++) matrix[r, k] -= f * matrix[i, k]; } }
        return (rank, rank == 0 || minimum == 0 ? double.PositiveInfinity : maximum / minimum);
    }
    /// <summary>
    /// Solves (J^T J + regularization * I) step = -J^T residual by Gaussian elimination and back
    /// substitution. It returns an empty array when a pivot falls below 1e-14 in absolute value.
    /// </summary>
    private static double[] NormalStep(double[] j, double[] residual, int rows, int cols, double regularization)
    {
        var m = new double[cols, cols]; var b = new double[cols];
        for (var i = 0; i < cols; i++) { for (var k = 0; k < cols; k++) { for (var r = 0; r < rows; r++) m[i, k] += j[r * cols + i] * j[r * cols + k]; if (i == k) m[i, k] += regularization; } for (var r = 0; r < rows; r++) b[i] -= j[r * cols + i] * residual[r]; }
        for (var i = 0; i < cols; i++)
        {
            var p = i; for (var r = i + 1; r < cols; r++) if (Math.Abs(m[r, i]) > Math.Abs(m[p, i])) p = r; if (Math.Abs(m[p, i]) < 1e-14) return [];
            for (var k = i; k < cols; k++) (m[i, k], m[p, k]) = (m[p, k], m[i, k]); (b[i], b[p]) = (b[p], b[i]);
            for (var r = i + 1; r < cols; r++) { var f = m[r, i] / m[i, i]; for (var k = i; k < cols; k++) m[r, k] -= f * m[i, k]; b[r] -= f * b[i]; }
        }
        // Back substitution runs from the last row upward, using the components already solved
        // below.
        var candidate = new double[cols]; for (var i = cols - 1; i >= 0; i--) { var value = b[i]; for (var k = i + 1; k < cols; k++) value -= m[i, k] * candidate[k]; candidate[i] = value / m[i, i]; }
        return candidate;
    }
}
