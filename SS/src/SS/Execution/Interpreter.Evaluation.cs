/*
 * Evaluates the interpreter's numeric, matrix, tensor, text and statistics built-ins over flat
 * row-major value lists whose shapes are passed separately. Matrix helpers read elements as
 * doubles through invariant-culture conversion and return new RuntimeArray values. Element-wise,
 * axis-sum and extrema helpers instead switch on the SemanticType to keep the source element type.
 * Tensor helpers decode each linear index into coordinates, remap axes and re-encode them against
 * the source shape. Instance methods report bad input through Failure with code SS4004 and the
 * call's source span, while static ones raise no Failure and rely on the shapes and types passed
 * in matching the values.
 */
using System.Globalization;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// Multiplies matching positions of two equal-length sequences. Each element is unboxed with
    /// the cast for the given element type, so the boxed values must already be exactly that type,
    /// and the product is boxed back in the same type.
    /// </summary>
    private RuntimeArray NumericHadamard(IReadOnlyList<object> left, IReadOnlyList<object> right, SemanticType type, SourceSpan span)
    {
        // Unequal lengths are reported as a runtime failure before any product is computed.
        if (left.Count != right.Count) throw Failure("SS4004", "Hadamard requires equal-length sequences.", span);
        var result = new List<object>(left.Count);
        for (int i = 0; i < left.Count; i++) result.Add(type switch
        {
            SemanticType.Int => (int)left[i] * (int)right[i],
            SemanticType.Long => (long)left[i] * (long)right[i],
            SemanticType.Float => (float)left[i] * (float)right[i],
            SemanticType.Double => (double)left[i] * (double)right[i],
            _ => throw new InvalidOperationException("Validated Hadamard received a non-numeric element type.")
        });
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Returns sqrt(left² + right²) without squaring the larger magnitude directly, so values near
    /// double's range do not overflow. For (3, 4): maximum 4, ratio 0.75, result 4 × sqrt(1.5625) =
    /// 5.
    /// </summary>
    private static double StableHypot(double left, double right)
    {
        double maximum = Math.Max(Math.Abs(left), Math.Abs(right));
        // Both inputs being zero would otherwise divide zero by zero.
        if (maximum == 0.0) return 0.0;
        double ratio = Math.Min(Math.Abs(left), Math.Abs(right)) / maximum;
        return maximum * Math.Sqrt(1.0 + ratio * ratio);
    }
    /// <summary>
    /// Reads entries at index × columns + index from a row-major matrix, stopping at the shorter
    /// side; a 2×3 matrix yields positions 0 and 4. The original boxed elements are returned
    /// unchanged.
    /// </summary>
    private static RuntimeArray MatrixDiagonal(IReadOnlyList<object> values, int rows, int columns)
    {
        var result = new List<object>();
        for (int index = 0; index < Math.Min(rows, columns); index++) result.Add(values[index * columns + index]);
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Solves the square system matrix × x = right by Gaussian elimination with partial pivoting
    /// followed by back substitution. It works on double copies so the inputs are untouched, and
    /// the result is always a list of doubles of length extent.
    /// </summary>
    private RuntimeArray MatrixSolve(IReadOnlyList<object> values, IReadOnlyList<object> right, int extent, SourceSpan span)
    {
        var matrix = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        var result = right.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        for (int pivot = 0; pivot < extent; pivot++)
        {
            // Picks the row with the largest magnitude in the pivot column to limit growth of
            // rounding error.
            int best = pivot;
            for (int row = pivot + 1; row < extent; row++)
                if (Math.Abs(matrix[row * extent + pivot]) > Math.Abs(matrix[best * extent + pivot])) best = row;
            double value = matrix[best * extent + pivot];
            // Only an exact zero or a non-finite pivot is rejected; a tiny nonzero pivot proceeds.
            if (value == 0.0 || !double.IsFinite(value)) throw Failure("SS4004", "Solve requires a finite nonsingular matrix.", span);
            if (best != pivot)
            {
                // Columns left of the pivot are already eliminated and are never read again, so
                // the swap starts at the pivot column. The right-hand side is swapped along with
                // the rows to keep each equation paired.
                for (int column = pivot; column < extent; column++)
                    (matrix[pivot * extent + column], matrix[best * extent + column]) = (matrix[best * extent + column], matrix[pivot * extent + column]);
                (result[pivot], result[best]) = (result[best], result[pivot]);
            }
            // Subtracts factor × pivot row from each lower row. The entry in the pivot column
            // itself is left stale because later steps only read columns to its right.
            for (int row = pivot + 1; row < extent; row++)
            {
                var factor = matrix[row * extent + pivot] / matrix[pivot * extent + pivot];
                for (int column = pivot + 1; column < extent; column++) matrix[row * extent + column] -= factor * matrix[pivot * extent + column];
                result[row] -= factor * result[pivot];
            }
        }
        // Back substitution runs from the last row upward, using the already solved entries to the
        // right of the diagonal.
        for (int row = extent - 1; row >= 0; row--)
        {
            for (int column = row + 1; column < extent; column++) result[row] -= matrix[row * extent + column] * result[column];
            result[row] /= matrix[row * extent + row];
        }
        return new RuntimeArray(result.Cast<object>().ToList());
    }
    /// <summary>
    /// Computes a row-major rows × columns matrix times a vector of length columns, producing rows
    /// doubles.
    /// </summary>
    private static RuntimeArray MatrixVectorMultiply(IReadOnlyList<object> values, IReadOnlyList<object> right, int rows, int columns)
    {
        var result = new List<object>(rows);
        for (int row = 0; row < rows; row++)
        {
            double sum = 0.0;
            for (int column = 0; column < columns; column++) sum += Convert.ToDouble(values[row * columns + column], CultureInfo.InvariantCulture) * Convert.ToDouble(right[column], CultureInfo.InvariantCulture);
            result.Add(sum);
        }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Left is rows × shared and right is shared × columns, both row-major. Each output entry is
    /// the dot product of a left row and a right column, accumulated in double.
    /// </summary>
    private static RuntimeArray MatrixMultiply(IReadOnlyList<object> left, IReadOnlyList<object> right, int rows, int shared, int columns)
    {
        var result = new List<object>(rows * columns);
        for (int row = 0; row < rows; row++)
            for (int column = 0; column < columns; column++)
            {
                double sum = 0.0;
                for (int index = 0; index < shared; index++) sum += Convert.ToDouble(left[row * shared + index], CultureInfo.InvariantCulture) * Convert.ToDouble(right[index * columns + column], CultureInfo.InvariantCulture);
                result.Add(sum);
            }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Builds the Kronecker product as a row-major (leftRows·rightRows) ×
    /// (leftColumns·rightColumns) matrix. The loop order leftRow, rightRow, leftColumn, rightColumn
    /// emits entries in exactly that row-major order, each being left[leftRow, leftColumn] ×
    /// right[rightRow, rightColumn].
    /// </summary>
    private static RuntimeArray MatrixKronecker(IReadOnlyList<object> left, IReadOnlyList<object> right, int leftRows, int leftColumns, int rightRows, int rightColumns)
    {
        // The checked product throws OverflowException instead of passing a wrapped capacity.
        var result = new List<object>(checked(leftRows * leftColumns * rightRows * rightColumns));
        for (int leftRow = 0; leftRow < leftRows; leftRow++)
            for (int rightRow = 0; rightRow < rightRows; rightRow++)
                for (int leftColumn = 0; leftColumn < leftColumns; leftColumn++)
                    for (int rightColumn = 0; rightColumn < rightColumns; rightColumn++)
                        result.Add(Convert.ToDouble(left[leftRow * leftColumns + leftColumn], CultureInfo.InvariantCulture) *
                            Convert.ToDouble(right[rightRow * rightColumns + rightColumn], CultureInfo.InvariantCulture));
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Raises a square matrix to an integer power by binary exponentiation; negative exponents
    /// start from MatrixInverse's result and use the absolute exponent. For exponent 5 (binary
    /// 101), result becomes B, the base squares twice to B⁴, then result becomes B × B⁴ = B⁵.
    /// </summary>
    private RuntimeArray MatrixPower(IReadOnlyList<object> values, int extent, int exponent, SourceSpan span)
    {
        var baseMatrix = exponent < 0 ? MatrixInverse(values, extent, span) : new RuntimeArray(values.Select(v => (object)Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToList());
        // Starts from the identity matrix as doubles, so exponent 0 returns the identity.
        var result = new RuntimeArray(Enumerable.Range(0, checked(extent * extent)).Select(index => (index / extent == index % extent) ? (object)1.0 : 0.0).ToList());
        // Widening to long before negating keeps int.MinValue from overflowing.
        long remaining = exponent < 0 ? -(long)exponent : exponent;
        while (remaining != 0)
        {
            if ((remaining & 1) != 0) result = MatrixMultiply(result.Values, baseMatrix.Values, extent, extent, extent);
            remaining >>= 1;
            // The final squaring is skipped once no bits remain, since its result would be unused.
            if (remaining != 0) baseMatrix = MatrixMultiply(baseMatrix.Values, baseMatrix.Values, extent, extent, extent);
        }
        return result;
    }
    /// <summary>
    /// Returns the lower-triangular factor L with L × Lᵀ equal to the input, after checking
    /// finiteness and symmetry. Entries above the diagonal stay zero from array initialisation.
    /// </summary>
    private RuntimeArray MatrixCholesky(IReadOnlyList<object> values, int extent, SourceSpan span)
    {
        var matrix = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        for (int row = 0; row < extent; row++)
            for (int column = 0; column < extent; column++)
            {
                double expected = matrix[row * extent + column];
                double actual = matrix[column * extent + row];
                // Symmetry is judged with a relative tolerance of 1e-12 times the larger
                // magnitude, never less than 1e-12 absolute, so rounding noise in symmetric input
                // is accepted.
                double tolerance = 1e-12 * Math.Max(1.0, Math.Max(Math.Abs(expected), Math.Abs(actual)));
                if (!double.IsFinite(expected) || Math.Abs(expected - actual) > tolerance)
                    throw Failure("SS4004", "Cholesky requires a finite symmetric positive-definite matrix.", span);
            }
        var lower = new double[checked(extent * extent)];
        // Factorises row by row: each entry subtracts the dot product of the already computed
        // parts of rows row and column.
        for (int row = 0; row < extent; row++)
            for (int column = 0; column <= row; column++)
            {
                double sum = matrix[row * extent + column];
                for (int index = 0; index < column; index++) sum -= lower[row * extent + index] * lower[column * extent + index];
                if (row == column)
                {
                    // A nonpositive or non-finite diagonal remainder means the matrix is not
                    // positive definite. For [[4,2],[2,3]]: L00 = 2, L10 = 2/2 = 1, L11 = sqrt(3 −
                    // 1) = √2.
                    if (sum <= 0.0 || !double.IsFinite(sum)) throw Failure("SS4004", "Cholesky requires a finite symmetric positive-definite matrix.", span);
                    lower[row * extent + column] = Math.Sqrt(sum);
                }
                else lower[row * extent + column] = sum / lower[column * extent + column];
            }
        return new RuntimeArray(lower.Cast<object>().ToList());
    }
    /// <summary>
    /// Counts pivots found by row reduction with partial pivoting. Columns whose best remaining
    /// entry falls within the tolerance are skipped without consuming a row, and the number of
    /// pivot rows used is the rank.
    /// </summary>
    private int MatrixRank(IReadOnlyList<object> values, int rows, int columns, SourceSpan span)
    {
        var matrix = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        if (matrix.Any(value => !double.IsFinite(value))) throw Failure("SS4004", "MatrixRank requires finite values.", span);
        // An empty or all-zero matrix has rank 0 and returns before the tolerance is formed.
        double scale = matrix.Length == 0 ? 0.0 : matrix.Max(value => Math.Abs(value));
        if (scale == 0.0) return 0;
        // Tolerance is max(rows, columns) × 2^-52 × the largest magnitude; for a 2×3 matrix with
        // largest entry 10 that is 3 × 2^-52 × 10.
        double tolerance = Math.Max(rows, columns) * 2.220446049250313e-16 * scale;
        int pivotRow = 0;
        // Stops once every row has a pivot, so the rank never exceeds rows or columns.
        for (int column = 0; column < columns && pivotRow < rows; column++)
        {
            int best = pivotRow;
            for (int row = pivotRow + 1; row < rows; row++)
                if (Math.Abs(matrix[row * columns + column]) > Math.Abs(matrix[best * columns + column])) best = row;
            if (Math.Abs(matrix[best * columns + column]) <= tolerance) continue;
            if (best != pivotRow)
                for (int index = 0; index < columns; index++)
                    (matrix[pivotRow * columns + index], matrix[best * columns + index]) = (matrix[best * columns + index], matrix[pivotRow * columns + index]);
            for (int row = pivotRow + 1; row < rows; row++)
            {
                double factor = matrix[row * columns + column] / matrix[pivotRow * columns + column];
                // Elimination starts at the current column because earlier columns in these rows
                // are already eliminated or below tolerance.
                for (int next = column; next < columns; next++) matrix[row * columns + next] -= factor * matrix[pivotRow * columns + next];
            }
            pivotRow++;
        }
        return pivotRow;
    }
    /// <summary>
    /// Keeps an entry when its offset column − row is at most diagonal for a lower triangle, or at
    /// least diagonal for an upper one, and places the caller's zero elsewhere. With diagonal 0 a
    /// lower triangle keeps column ≤ row; diagonal 1 also keeps the first superdiagonal.
    /// </summary>
    private static RuntimeArray MatrixTriangle(IReadOnlyList<object> values, int rows, int columns, int diagonal, bool lower, object zero)
    {
        var result = new List<object>(values.Count);
        for (int row = 0; row < rows; row++)
            for (int column = 0; column < columns; column++)
            {
                bool included = lower ? column - row <= diagonal : column - row >= diagonal;
                result.Add(included ? values[row * columns + column] : zero);
            }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Uses the same offset rule as MatrixTriangle and returns false at the first excluded entry
    /// whose double value is nonzero.
    /// </summary>
    private static bool IsMatrixTriangular(IReadOnlyList<object> values, int rows, int columns, int diagonal, bool lower)
    {
        for (int row = 0; row < rows; row++)
            for (int column = 0; column < columns; column++)
                if (((lower && column - row > diagonal) || (!lower && column - row < diagonal)) &&
                    Convert.ToDouble(values[row * columns + column], CultureInfo.InvariantCulture) != 0.0)
                    return false;
        return true;
    }
    /// <summary>
    /// Requires a square matrix and compares each upper entry with its mirror by exact double
    /// equality, with no tolerance.
    /// </summary>
    private static bool IsSymmetricMatrix(IReadOnlyList<object> values, int rows, int columns)
    {
        if (rows != columns) return false;
        for (int row = 0; row < rows; row++)
            for (int column = row + 1; column < columns; column++)
                if (Convert.ToDouble(values[row * columns + column], CultureInfo.InvariantCulture) !=
                    Convert.ToDouble(values[column * columns + row], CultureInfo.InvariantCulture)) return false;
        return true;
    }
    /// <summary>
    /// Returns the largest sum of absolute values over rows when byRow is set, else over columns;
    /// an empty matrix yields 0.
    /// </summary>
    private static double MatrixInducedNorm(IReadOnlyList<object> values, int rows, int columns, bool byRow)
    {
        double result = 0.0;
        int outer = byRow ? rows : columns;
        int inner = byRow ? columns : rows;
        for (int index = 0; index < outer; index++)
        {
            double aggregate = 0.0;
            for (int component = 0; component < inner; component++)
            {
                int row = byRow ? index : component;
                int column = byRow ? component : index;
                aggregate += Math.Abs(Convert.ToDouble(values[row * columns + column], CultureInfo.InvariantCulture));
            }
            result = Math.Max(result, aggregate);
        }
        return result;
    }
    /// <summary>
    /// Collects each row or column in order and passes it to NumericSum with the element type,
    /// giving one sum per row or column.
    /// </summary>
    private static RuntimeArray MatrixAxisSums(IReadOnlyList<object> values, int rows, int columns, bool byRow, SemanticType type)
    {
        int outer = byRow ? rows : columns;
        int inner = byRow ? columns : rows;
        var result = new List<object>(outer);
        for (int index = 0; index < outer; index++)
        {
            var projected = new List<object>(inner);
            for (int component = 0; component < inner; component++)
            {
                int row = byRow ? index : component;
                int column = byRow ? component : index;
                projected.Add(values[row * columns + column]);
            }
            result.Add(NumericSum(projected, type));
        }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Averages each row or column as doubles, so the result is always double whatever the element
    /// type.
    /// </summary>
    private static RuntimeArray MatrixAxisMeans(IReadOnlyList<object> values, int rows, int columns, bool byRow)
    {
        int outer = byRow ? rows : columns;
        int inner = byRow ? columns : rows;
        var result = new List<object>(outer);
        for (int index = 0; index < outer; index++)
        {
            double sum = 0.0;
            for (int component = 0; component < inner; component++)
            {
                int row = byRow ? index : component;
                int column = byRow ? component : index;
                sum += Convert.ToDouble(values[row * columns + column], CultureInfo.InvariantCulture);
            }
            result.Add(sum / inner);
        }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Seeds each row or column with its first element and replaces it only on a strictly smaller
    /// or larger candidate. Ties therefore keep the earliest element, and the original boxed value
    /// and type are returned.
    /// </summary>
    private static RuntimeArray MatrixAxisExtrema(IReadOnlyList<object> values, int rows, int columns, bool byRow, bool minimum, SemanticType type)
    {
        int outer = byRow ? rows : columns;
        int inner = byRow ? columns : rows;
        var result = new List<object>(outer);
        for (int index = 0; index < outer; index++)
        {
            int row0 = byRow ? index : 0;
            int column0 = byRow ? 0 : index;
            object current = values[row0 * columns + column0];
            for (int component = 1; component < inner; component++)
            {
                int row = byRow ? index : component;
                int column = byRow ? component : index;
                object candidate = values[row * columns + column];
                // Comparisons use the element type's own ordering. With float or double NaN every
                // comparison is false, so NaN never replaces a seed and a NaN seed is never
                // replaced.
                bool better = type switch
                {
                    SemanticType.Int => minimum ? (int)candidate < (int)current : (int)candidate > (int)current,
                    SemanticType.Long => minimum ? (long)candidate < (long)current : (long)candidate > (long)current,
                    SemanticType.Float => minimum ? (float)candidate < (float)current : (float)candidate > (float)current,
                    SemanticType.Double => minimum ? (double)candidate < (double)current : (double)candidate > (double)current,
                    _ => throw new InvalidOperationException("Validated matrix axis extreme received a non-numeric element type.")
                };
                if (better) current = candidate;
            }
            result.Add(current);
        }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Finds the first ordinal match and converts its UTF-16 offset to a count of Unicode scalars
    /// before it. In "a😀b", "b" sits at UTF-16 offset 3 but scalar index 2, since the emoji is one
    /// scalar in two code units.
    /// </summary>
    private static int ScalarIndexOf(string text, string value)
    {
        int offset = text.IndexOf(value, StringComparison.Ordinal);
        return offset < 0 ? -1 : text[..offset].EnumerateRunes().Count();
    }
    /// <summary>
    /// Applies the same scalar-count conversion as ScalarIndexOf to the last ordinal match.
    /// </summary>
    private static int ScalarLastIndexOf(string text, string value)
    {
        int offset = text.LastIndexOf(value, StringComparison.Ordinal);
        return offset < 0 ? -1 : text[..offset].EnumerateRunes().Count();
    }
    /// <summary>
    /// Uses object.Equals on boxed values, so a boxed int never equals a boxed long holding the
    /// same number.
    /// </summary>
    private static int LastIndexOfCollection(IReadOnlyList<object> values, object target)
    {
        for (int index = values.Count - 1; index >= 0; index--) if (Equals(values[index], target)) return index;
        return -1;
    }
    private static int IndexOfCollection(IReadOnlyList<object> values, object target)
    {
        for (int index = 0; index < values.Count; index++) if (Equals(values[index], target)) return index;
        return -1;
    }
    /// <summary>
    /// An empty old text is rejected here because ordinal string.Replace throws on it. Matches are
    /// replaced left to right without overlap.
    /// </summary>
    private string ReplaceText(string text, string oldValue, string newValue, SourceSpan span)
    {
        if (oldValue.Length == 0) throw Failure("SS4004", "Replace requires non-empty old text.", span);
        return text.Replace(oldValue, newValue, StringComparison.Ordinal);
    }
    /// <summary>
    /// Keeps empty pieces: "a,,b" split on "," gives "a", "", "b", and empty text gives one empty
    /// string.
    /// </summary>
    private RuntimeArray SplitText(string text, string separator, SourceSpan span)
    {
        if (separator.Length == 0) throw Failure("SS4004", "Split requires a non-empty separator.", span);
        return new RuntimeArray(text.Split(separator, StringSplitOptions.None).Cast<object>().ToList());
    }
    /// <summary>
    /// Indexes by Unicode scalar rather than UTF-16 unit, so a surrogate pair is never cut in half;
    /// "a😀b" from 1 with length 1 yields "😀".
    /// </summary>
    private string ScalarSubstring(string text, int start, int length, SourceSpan span)
    {
        var scalars = text.EnumerateRunes().Select(rune => rune.ToString()).ToArray();
        // Comparing start with Length − length avoids the int overflow that start + length could
        // hit.
        if (start < 0 || length < 0 || start > scalars.Length - length)
            throw Failure("SS4004", "Substring range is outside the Unicode scalar sequence.", span);
        return string.Concat(scalars.AsSpan(start, length));
    }
    /// <summary>
    /// Counts beyond the sequence are clamped, so taking too many returns everything and skipping
    /// too many returns an empty array; only negative counts fail.
    /// </summary>
    private RuntimeArray WindowCollection(IReadOnlyList<object> values, int count, bool skip, SourceSpan span)
    {
        if (count < 0) throw Failure("SS4004", "Take and Skip counts must be non-negative.", span);
        int actual = Math.Min(count, values.Count);
        return new RuntimeArray((skip ? values.Skip(actual) : values.Take(actual)).ToList());
    }
    /// <summary>
    /// Unlike Take and Skip, a range running past the end fails instead of being clamped. The check
    /// avoids computing start + length.
    /// </summary>
    private RuntimeArray SliceCollection(IReadOnlyList<object> values, int start, int length, SourceSpan span)
    {
        if (start < 0 || length < 0 || start > values.Count - length) throw Failure("SS4004", "Slice range is outside the sequence.", span);
        return new RuntimeArray(values.Skip(start).Take(length).ToList());
    }
    /// <summary>
    /// Walks columns in the outer loop so the output is the row-major columns × rows transpose; a
    /// 2×3 input [a,b,c,d,e,f] yields [a,d,b,e,c,f].
    /// </summary>
    private static RuntimeArray TransposeCollection(IReadOnlyList<object> values, int rows, int columns)
    {
        var result = new List<object>(values.Count);
        for (int column = 0; column < columns; column++)
            for (int row = 0; row < rows; row++)
                result.Add(values[row * columns + column]);
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Builds the tensor with its axis order reversed, a generalised transpose. Each output linear
    /// index is decoded into coordinates from the last axis, each coordinate is stored under source
    /// axis rank − axis − 1, and the source index is re-encoded row-major. For shape [2,3], output
    /// index 1 is output (0,1), source (1,0), source index 3.
    /// </summary>
    private static RuntimeArray ReverseTensorAxes(IReadOnlyList<object> values, IReadOnlyList<int> shape)
    {
        int rank = shape.Count;
        int[] outputShape = shape.Reverse().ToArray();
        var result = new List<object>(values.Count);
        for (int outputLinear = 0; outputLinear < values.Count; outputLinear++)
        {
            int remaining = outputLinear;
            var outputCoordinates = new int[rank];
            for (int axis = rank - 1; axis >= 0; axis--)
            {
                int coordinate = remaining % outputShape[axis];
                remaining /= outputShape[axis];
                int sourceAxis = rank - axis - 1;
                outputCoordinates[sourceAxis] = coordinate;
            }
            int sourceLinear = 0;
            for (int axis = 0; axis < rank; axis++) sourceLinear = sourceLinear * shape[axis] + outputCoordinates[axis];
            result.Add(values[sourceLinear]);
        }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Permutes axes so that output axis k has extent shape[order[k]] and its coordinate is stored
    /// under source axis order[k]; order must name each source axis exactly once. Source
    /// coordinates are then encoded row-major against the original shape.
    /// </summary>
    private static RuntimeArray PermuteTensorAxes(
        IReadOnlyList<object> values,
        IReadOnlyList<int> shape,
        IReadOnlyList<int> order)
    {
        int rank = shape.Count;
        int[] outputShape = order.Select(axis => shape[axis]).ToArray();
        var result = new List<object>(values.Count);
        for (int outputLinear = 0; outputLinear < values.Count; outputLinear++)
        {
            int remaining = outputLinear;
            var outputCoordinates = new int[rank];
            for (int axis = rank - 1; axis >= 0; axis--)
            {
                int coordinate = remaining % outputShape[axis];
                remaining /= outputShape[axis];
                outputCoordinates[order[axis]] = coordinate;
            }
            int sourceLinear = 0;
            for (int axis = 0; axis < rank; axis++)
                sourceLinear = sourceLinear * shape[axis] + outputCoordinates[axis];
            result.Add(values[sourceLinear]);
        }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Sums along one axis by sending each element to the bucket at its index in the reduced shape,
    /// then summing each bucket with NumericSum. For shape [2,3] along axis 0, element 4 is at
    /// (1,1) and goes to bucket 1.
    /// </summary>
    private static RuntimeArray SumTensorAlong(
        IReadOnlyList<object> values,
        IReadOnlyList<int> shape,
        int axis,
        SemanticType type)
    {
        int outputCount = values.Count / shape[axis];
        var buckets = Enumerable.Range(0, outputCount).Select(_ => new List<object>()).ToList();
        for (int index = 0; index < values.Count; index++)
            buckets[ReducedTensorIndex(index, shape, axis)].Add(values[index]);
        return new RuntimeArray(buckets.Select(bucket => NumericSum(bucket, type)).Cast<object>().ToList());
    }
    /// <summary>
    /// Keeps the elements whose coordinate on axis equals index, in their original row-major order.
    /// The coordinate is (linear / suffix) % shape[axis], where suffix is the product of the later
    /// extents; for shape [2,3,4] on axis 1, linear 13 gives 13/4 = 3, then 3 % 3 = 0.
    /// </summary>
    private static RuntimeArray SliceTensorAlong(
        IReadOnlyList<object> values,
        IReadOnlyList<int> shape,
        int axis,
        int index)
    {
        var result = new List<object>(values.Count / shape[axis]);
        int suffix = shape.Skip(axis + 1).Aggregate(1, (product, extent) => product * extent);
        for (int linear = 0; linear < values.Count; linear++)
            if ((linear / suffix) % shape[axis] == index) result.Add(values[linear]);
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Joins two tensors along axis; their shapes must agree on every other axis. Each output index
    /// is decoded against the combined shape, coordinates below the left extent read the left
    /// tensor, and the rest are shifted down and read the right. For shapes [2,2] and [2,1] on axis
    /// 1, output index 2 is (0,2), which maps to right index 0.
    /// </summary>
    private static RuntimeArray ConcatTensorsAlong(
        IReadOnlyList<object> left,
        IReadOnlyList<object> right,
        IReadOnlyList<int> leftShape,
        IReadOnlyList<int> rightShape,
        int axis)
    {
        int[] outputShape = leftShape.ToArray();
        outputShape[axis] += rightShape[axis];
        var result = new List<object>(left.Count + right.Count);
        int outputLinear = 0;
        while (outputLinear < left.Count + right.Count)
        {
            int remaining = outputLinear;
            var coordinates = new int[outputShape.Length];
            for (int index = outputShape.Length - 1; index >= 0; index--)
            {
                coordinates[index] = remaining % outputShape[index];
                remaining /= outputShape[index];
            }
            bool fromLeft = coordinates[axis] < leftShape[axis];
            if (!fromLeft) coordinates[axis] -= leftShape[axis];
            var source = fromLeft ? left : right;
            var sourceShape = fromLeft ? leftShape : rightShape;
            int sourceLinear = 0;
            for (int index = 0; index < sourceShape.Count; index++)
                sourceLinear = sourceLinear * sourceShape[index] + coordinates[index];
            result.Add(source[sourceLinear]);
            outputLinear++;
        }
        return new RuntimeArray(result);
    }
    /// <summary>
    /// Maps a source linear index to its row-major index in the shape with removedAxis dropped. It
    /// decodes coordinates from the last axis and builds strides only from the kept axes. For shape
    /// [2,3,4] without axis 1, linear 13 is (1,0,1) and maps to 1 × 4 + 1 = 5.
    /// </summary>
    private static int ReducedTensorIndex(int sourceLinear, IReadOnlyList<int> shape, int removedAxis)
    {
        int remaining = sourceLinear;
        int output = 0;
        int outputStride = 1;
        for (int axis = shape.Count - 1; axis >= 0; axis--)
        {
            int coordinate = remaining % shape[axis];
            remaining /= shape[axis];
            if (axis != removedAxis)
            {
                output += coordinate * outputStride;
                outputStride *= shape[axis];
            }
        }
        return output;
    }
    /// <summary>
    /// Sorts double copies and returns the middle value, or the mean of the two middle values for
    /// even counts; [3,1,4,2] sorts to 1,2,3,4 and yields 2.5. The result is always double.
    /// </summary>
    private object NumericMedian(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "Median is undefined for an empty collection.", span);
        var ordered = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).Order().ToArray();
        int middle = ordered.Length / 2;
        return ordered.Length % 2 == 0 ? (ordered[middle - 1] + ordered[middle]) / 2.0 : ordered[middle];
    }
    /// <summary>
    /// Uses Welford's one-pass update of the mean and squared deviation, then divides by count,
    /// giving the population variance. For [2,4]: after 2 the mean is 2 and moment 0; next delta is
    /// 2, mean 3, moment 2 × 1 = 2, so the variance is 1.
    /// </summary>
    private object NumericVariance(IReadOnlyList<object> values, SourceSpan span, bool standardDeviation)
    {
        if (values.Count == 0) throw Failure("SS4004", "Variance is undefined for an empty collection.", span);
        double mean = 0.0;
        double moment = 0.0;
        long count = 0;
        foreach (var item in values)
        {
            double value = Convert.ToDouble(item, CultureInfo.InvariantCulture);
            count++;
            double delta = value - mean;
            mean += delta / count;
            moment += delta * (value - mean);
        }
        double variance = moment / count;
        return standardDeviation ? Math.Sqrt(variance) : variance;
    }
    /// <summary>
    /// Computes the mean with an incremental update, then averages absolute deviations in a second
    /// pass; [1,3,8] has mean 4, deviations 3, 1 and 4, and result 8/3.
    /// </summary>
    private double MeanAbsoluteDeviation(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "MeanAbsoluteDeviation is undefined for an empty collection.", span);
        double mean = 0.0;
        for (int index = 0; index < values.Count; index++)
            mean += (Convert.ToDouble(values[index], CultureInfo.InvariantCulture) - mean) / (index + 1);
        double sum = 0.0;
        foreach (var item in values) sum += Math.Abs(Convert.ToDouble(item, CultureInfo.InvariantCulture) - mean);
        return sum / values.Count;
    }
    /// <summary>
    /// Averages natural logarithms and exponentiates, avoiding the overflow a direct product could
    /// reach; [2,8] gives (ln 2 + ln 8)/2 = ln 4, so the result is 4.
    /// </summary>
    private double GeometricMean(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "GeometricMean is undefined for an empty collection.", span);
        double logarithmicSum = 0.0;
        foreach (var item in values)
        {
            double value = Convert.ToDouble(item, CultureInfo.InvariantCulture);
            // Zero, negative, infinite and NaN values are rejected because their logarithm would
            // be undefined or non-finite.
            if (value <= 0.0 || !double.IsFinite(value)) throw Failure("SS4004", "GeometricMean requires finite positive values.", span);
            logarithmicSum += Math.Log(value);
        }
        double result = Math.Exp(logarithmicSum / values.Count);
        if (!double.IsFinite(result)) throw Failure("SS4004", "GeometricMean produced a non-finite result.", span);
        return result;
    }
}
