/*
 * Bundles residual values with a row-major flattened Jacobian and its dimensions.
 */
namespace SS.Compiler;

public sealed record ProceduralJacobianResult(
    IReadOnlyList<double> Residual,
    IReadOnlyList<double> RowMajorJacobian,
    int RowCount,
    int ColumnCount);
