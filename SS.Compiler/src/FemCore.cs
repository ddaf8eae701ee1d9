/*
 * Positional records passing element mappings, element results, solver output and refinement
 * convergence evidence between analysis stages.
 */
namespace SS.Compiler;

public sealed record FemJacobian(double[,] Matrix, double[,] Inverse, double Determinant);

/// <summary>
/// Record equality compares these arrays by reference, not by contents.
/// </summary>
public sealed record FemElementResult(double[] N, double[,] B, double[,] K, double[] Load, double Measure, string UnitSignature);

public sealed record FemSolution(double[] Values, double[] Reactions, double Residual, bool Converged, string Solver, string Diagnostic);

public sealed record FemConvergence(double CoarseError, double FineError, double ObservedOrder, bool ExpectedOrderSatisfied);
