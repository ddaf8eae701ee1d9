/*
 * Finds a root of a square nonlinear system by damped Newton iteration. Each step solves the
 * Jacobian system for an increment with pivoted Gaussian elimination, then halves the step until
 * the residual norm strictly drops. Iteration history, the final point and the final residual go
 * into a result record, and failures carry SS500x codes. The overload that takes symbolic
 * residuals wraps one differentiator call in a single-entry cache, so the residual and Jacobian
 * callbacks share one evaluation per point.
 */
namespace SS.Compiler;

public sealed record NonlinearIteration(int Iteration, double ResidualNorm, double IncrementNorm, double StepScale);
public sealed record NonlinearSolverResult(bool Converged, IReadOnlyList<double> Solution, IReadOnlyList<double> Residual, IReadOnlyList<NonlinearIteration> Iterations, string? FailureCode, string? FailureMessage);

/// <summary>Solves a dense nonlinear system with analytic Jacobians, pivoting, line search, and bounded fixed iteration.</summary>
public sealed class NonlinearSystemSolver
{
    public NonlinearSolverResult Solve(IReadOnlyList<double> initial, Func<IReadOnlyList<double>, IReadOnlyList<double>> residual, Func<IReadOnlyList<double>, double[,]> jacobian, NonlinearSolverOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(initial);
        ArgumentNullException.ThrowIfNull(residual);
        ArgumentNullException.ThrowIfNull(jacobian);
        options ??= new NonlinearSolverOptions(1e-10, 1e-10, 50, 16, 1e-14);
        ValidateOptions(options);
        if (initial.Count == 0) throw new ArgumentException("A nonlinear system requires at least one unknown.", nameof(initial));
        var x = initial.ToArray();
        if (x.Any(value => !double.IsFinite(value))) throw new ArgumentException("Initial values must be finite.", nameof(initial));
        var iterations = new List<NonlinearIteration>();
        var r = EvaluateResidual(residual, x);
        if (r.Length != x.Length) return Failure("SS5001", "The residual count must equal the unknown count.", x, r, iterations);
        var norm = Norm(r);
        // The tolerance is fixed once from the starting norm. For example, a starting norm of 100
        // with both tolerances at 1e-10 gives 1e-10 + 1e-8 = 1.01e-8.
        var tolerance = options.AbsoluteTolerance + options.RelativeTolerance * norm;
        if (norm <= tolerance) return Success(x, r, iterations);
        // Convergence is reported as soon as a step brings the norm within tolerance, when the
        // line search can no longer reduce the norm, or after the last iteration.
        for (var iteration = 1; iteration <= options.MaximumIterations; iteration++)
        {
            var jacobianValue = jacobian(x);
            if (jacobianValue.GetLength(0) != x.Length || jacobianValue.GetLength(1) != x.Length) return Failure("SS5001", "The Jacobian must be square and match the unknown count.", x, r, iterations);
            if (!AllFinite(jacobianValue)) return Failure("SS5002", "The Jacobian contains a non-finite value.", x, r, iterations);
            // Solves J·delta = -r, giving the full Newton increment.
            if (!TrySolve(jacobianValue, r.Select(value => -value).ToArray(), options.MinimumPivot, out var delta)) return Failure("SS5003", "The Jacobian is singular or ill-conditioned at the current iterate.", x, r, iterations);
            var currentNorm = Norm(r);
            var scale = 1.0;
            var candidate = Array.Empty<double>();
            var candidateResidual = Array.Empty<double>();
            var improved = false;
            // Tries MaximumLineSearchSteps + 1 scales: 1, 0.5, 0.25 and so on. A limit of 16 ends
            // at 2^-16.
            for (var attempt = 0; attempt <= options.MaximumLineSearchSteps; attempt++)
            {
                candidate = x.Zip(delta, (value, change) => value + scale * change).ToArray();
                candidateResidual = EvaluateResidual(residual, candidate);
                if (candidateResidual.Length != x.Length) return Failure("SS5001", "The residual count changed during solution.", x, r, iterations);
                // The decrease must be strict, so a step that leaves the norm unchanged counts as
                // a failed attempt.
                if (Norm(candidateResidual) < currentNorm) { improved = true; break; }
                scale *= 0.5;
            }
            if (!improved)
            {
                // A converged iterate may have no further strict decrease left in floating point,
                // so this still counts as success.
                if (currentNorm <= tolerance) return Success(x, r, iterations);
                return Failure("SS5004", "Line search could not find a residual-reducing Newton step.", x, r, iterations);
            }
            x = candidate;
            r = candidateResidual;
            var nextNorm = Norm(r);
            // The scale is positive, so this equals the Euclidean length of the step actually
            // taken.
            var incrementNorm = Norm(delta) * scale;
            iterations.Add(new NonlinearIteration(iteration, nextNorm, incrementNorm, scale));
            if (nextNorm <= tolerance) return Success(x, r, iterations);
        }
        return Norm(r) <= tolerance
            ? Success(x, r, iterations)
            : Failure("SS5005", $"Nonlinear solve did not converge in {options.MaximumIterations} iterations.", x, r, iterations);
    }

    public NonlinearSolverResult Solve(IReadOnlyList<MathematicalFunction> residuals, IReadOnlyList<double> initial, AutomaticDifferentiator differentiator, NonlinearSolverOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(residuals);
        ArgumentNullException.ThrowIfNull(differentiator);
        // A single-entry cache. The solver asks for the residual at a point and then for the
        // Jacobian at that same point, so only one differentiator call is made per point.
        double[]? cachedArguments = null;
        (double[]? Values, double[,]? Jacobian) cached = default;
        (double[]? Values, double[,]? Jacobian) Evaluate(IReadOnlyList<double> values)
        {
            // Matching is exact element-wise equality. The arguments are copied so that later
            // changes to the caller's list cannot make a stale entry look current.
            if (cachedArguments is null || !cachedArguments.SequenceEqual(values)) {
                cachedArguments = values.ToArray();
                cached = differentiator.Jacobian(residuals, values);
            }
            return cached;
        }
        return Solve(initial, values => Evaluate(values).Values!, values => Evaluate(values).Jacobian!, options);
    }
    /// <summary>
    /// The condition is written as a negated conjunction so that NaN values fail every comparison
    /// and are rejected.
    /// </summary>
    private static void ValidateOptions(NonlinearSolverOptions options) { if (!(options.AbsoluteTolerance > 0 && options.RelativeTolerance >= 0 && options.MaximumIterations > 0 && options.MaximumLineSearchSteps >= 0 && options.MinimumPivot > 0)) throw new ArgumentOutOfRangeException(nameof(options), "Solver tolerances, iteration limits, and pivot threshold must be valid."); }
    private static double[] EvaluateResidual(Func<IReadOnlyList<double>, IReadOnlyList<double>> function, double[] values)
    {
        // Returning null or any non-finite value throws rather than returning a coded failure, and
        // this also applies to candidate points during the line search.
        var result = (function(values) ?? throw new InvalidOperationException("Residual function returned null.")).ToArray();
        if (result.Any(value => !double.IsFinite(value))) throw new ArithmeticException("Residual evaluation produced a non-finite value.");
        return result;
    }
    /// <summary>
    /// Gaussian elimination with partial pivoting on copies, so the caller's matrix and right-hand
    /// side are left unchanged.
    /// </summary>
    private static bool TrySolve(double[,] source, double[] right, double minimumPivot, out double[] solution)
    {
        var n = right.Length; var matrix = (double[,])source.Clone(); solution = (double[])right.Clone();
        for (var column = 0; column < n; column++)
        {
            var pivot = column;
            for (var row = column + 1; row < n; row++) if (Math.Abs(matrix[row, column]) > Math.Abs(matrix[pivot, column])) pivot = row;
            // The pivot threshold is absolute, not scaled by the matrix entries. A best pivot at
            // or below it means the system is treated as singular.
            if (Math.Abs(matrix[pivot, column]) <= minimumPivot) return false;
            // Entries to the left of the current column are already eliminated, so the swap only
            // needs to cover columns from here onward. For [[0,1],[1,0]], row 1 becomes the pivot
            // for column 0.
            if (pivot != column) { for (var item = column; item < n; item++) (matrix[column, item], matrix[pivot, item]) = (matrix[pivot, item], matrix[column, item]); (solution[column], solution[pivot]) = (solution[pivot], solution[column]); }
            for (var row = column + 1; row < n; row++)
            {
                var factor = matrix[row, column] / matrix[column, column];
                for (var item = column; item < n; item++) matrix[row, item] -= factor * matrix[column, item];
                solution[row] -= factor * solution[column];
            }
        }
        // Back substitution on the upper-triangular result, working from the last row upward.
        for (var row = n - 1; row >= 0; row--)
        {
            for (var item = row + 1; item < n; item++) solution[row] -= matrix[row, item] * solution[item];
            solution[row] /= matrix[row, row];
        }
        // Catches overflow during elimination that the pivot test alone would miss.
        return solution.All(double.IsFinite);
    }
    private static bool AllFinite(double[,] values) { foreach (var value in values) if (!double.IsFinite(value)) return false; return true; }
    /// <summary>
    /// Euclidean (L2) norm.
    /// </summary>
    private static double Norm(IEnumerable<double> values) => Math.Sqrt(values.Sum(value => value * value));
    /// <summary>
    /// The outputs are read-only wrappers around the solver's final arrays and history list.
    /// </summary>
    private static NonlinearSolverResult Success(double[] x, double[] r, List<NonlinearIteration> history) => new(true, Array.AsReadOnly(x), Array.AsReadOnly(r), history.AsReadOnly(), null, null);
    private static NonlinearSolverResult Failure(string code, string message, double[] x, double[] r, List<NonlinearIteration> history) => new(false, Array.AsReadOnly(x), Array.AsReadOnly(r), history.AsReadOnly(), code, message);
}
