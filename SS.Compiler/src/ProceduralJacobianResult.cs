/*
 * Bundles residual values with a row-major flattened Jacobian and its dimensions.
 */
namespace SS.Compiler;

/// <summary>
/// RowMajorJacobian holds RowCount rows of ColumnCount entries; the partial of output i with
/// respect to active element j sits at i * ColumnCount + j. Jacobian gives the same entries as a
/// RowCount by ColumnCount matrix.
/// </summary>
public sealed record ProceduralJacobianResult(
    IReadOnlyList<double> Residual,
    IReadOnlyList<double> RowMajorJacobian,
    int RowCount,
    int ColumnCount)
{
    public double[,] Jacobian
    {
        get { var matrix = new double[RowCount, ColumnCount]; for (var i = 0; i < RowCount; i++) for (var j = 0; j < ColumnCount; j++) matrix[i, j] = RowMajorJacobian[i * ColumnCount + j]; return matrix; }
    }
}
