namespace SS.Compiler;

/// <summary>
/// Tolerances and limits for the nonlinear solver.
/// </summary>
public sealed record NonlinearSolverOptions(double AbsoluteTolerance = 1E-10,
    double RelativeTolerance = 1E-10, int MaximumIterations = 50,
    int MaximumLineSearchSteps = 16, double MinimumPivot = 1E-14);
