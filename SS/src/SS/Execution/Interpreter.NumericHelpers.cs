namespace SS.Execution;

using SS.Compiler;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Immutable;
using System.Globalization;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

/// <summary>Numeric, collection, matrix, and text helper operations.</summary>
public sealed partial class Interpreter
{
    /// <summary>
    /// Folds every element into one running value through StableHypot, starting from zero, so an
    /// empty list yields 0.0. RootMeanSquare, Normalize and CosineSimilarity all use this result as
    /// the vector's norm.
    /// </summary>
    private static double NumericNorm(IReadOnlyList<object> values)
    {
        double pairwise = 0.0;
        foreach (object value in values)
        {
            pairwise = StableHypot(pairwise, Convert.ToDouble(value, CultureInfo.InvariantCulture));
        }
        return pairwise;
    }

    /// <summary>
    /// Sums absolute values, so an empty list gives 0.0. Example: [3, -4] gives 7.
    /// </summary>
    private static double NumericL1Norm(IReadOnlyList<object> values)
    {
        double norm = 0.0;
        foreach (object value in values)
        {
            norm += Math.Abs(Convert.ToDouble(value, CultureInfo.InvariantCulture));
        }
        return norm;
    }

    /// <summary>
    /// Keeps the largest magnitude seen, starting from 0.0, so an empty list returns 0.0. Example:
    /// [-5, 2] gives 5.
    /// </summary>
    private static double NumericInfinityNorm(IReadOnlyList<object> values)
    {
        double norm = 0.0;
        foreach (object value in values)
        {
            norm = Math.Max(norm, Math.Abs(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
        }
        return norm;
    }

    private double NumericRootMeanSquare(IReadOnlyList<object> values, SourceSpan span)
    {
        // Checked first because an empty list has norm 0.0, and 0 / Math.Sqrt(0) would give NaN
        // instead of a script error.
        if (values.Count == 0) throw Failure("SS4004", "RootMeanSquare is undefined for an empty collection.", span);
        // Divides the norm from NumericNorm by the square root of the count. Example: a norm of 5
        // over two elements gives about 3.54.
        return NumericNorm(values) / Math.Sqrt(values.Count);
    }

    private RuntimeArray NormalizeCollection(IReadOnlyList<object> values, SourceSpan span)
    {
        double norm = NumericNorm(values);
        // An empty list has norm 0.0 and so fails here too. The finiteness check stops an infinite
        // norm from turning every result into zero, and stops NaN from spreading.
        if (norm == 0.0 || !double.IsFinite(norm)) throw Failure("SS4004", "Normalize requires a finite non-zero norm.", span);
        return new(values.Select(value => (object)(Convert.ToDouble(value, CultureInfo.InvariantCulture) / norm)).ToList());
    }

    private RuntimeArray CenterCollection(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "Center is undefined for an empty collection.", span);
        double mean = 0.0;
        for (int index = 0; index < values.Count; index++)
        {
            // Running mean: after each step, mean holds the average of the first index+1 values,
            // without first building a large sum. Example: 2 then 4 gives 2, then 2 + (4 - 2) / 2
            // = 3.
            mean += (Convert.ToDouble(values[index], CultureInfo.InvariantCulture) - mean) / (index + 1);
        }
        return new(values.Select(value => (object)(Convert.ToDouble(value, CultureInfo.InvariantCulture) - mean)).ToList());
    }

    private RuntimeArray StandardizeCollection(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "Standardize requires a non-empty nonconstant sequence.", span);
        // Welford's method: mean is the running mean and m2 the running sum of squared deviations
        // from it.
        double mean = 0.0, m2 = 0.0;
        for (int index = 0; index < values.Count; index++)
        {
            double value = Convert.ToDouble(values[index], CultureInfo.InvariantCulture);
            double delta = value - mean;
            mean += delta / (index + 1);
            // Multiplying delta by the deviation from the updated mean keeps m2 exact. Example:
            // for 1 then 3, mean goes 1 then 2, and m2 = 0 + 2 * (3 - 2) = 2.
            m2 += delta * (value - mean);
        }
        // Dividing by n, not n - 1, gives the population deviation. For 1 and 3 this is sqrt(2 /
        // 2) = 1, so the results are -1 and 1.
        double deviation = Math.Sqrt(m2 / values.Count);
        // A constant list, including a single element, has zero deviation and is refused here.
        // Non-finite input also lands here.
        if (deviation == 0.0 || !double.IsFinite(deviation)) throw Failure("SS4004", "Standardize requires a non-empty nonconstant sequence.", span);
        return new(values.Select(value => (object)((Convert.ToDouble(value, CultureInfo.InvariantCulture) - mean) / deviation)).ToList());
    }

    private RuntimeArray SoftmaxCollection(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "Softmax requires a non-empty finite sequence.", span);
        double[] converted = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        // Non-finite inputs are refused because subtracting an infinite maximum would give NaN.
        if (converted.Any(value => !double.IsFinite(value))) throw Failure("SS4004", "Softmax requires a non-empty finite sequence.", span);
        // Subtracting the maximum keeps every exponent at or below zero, so Math.Exp cannot
        // overflow. The largest term becomes exactly 1, so the sum is at least 1. Example: [1, 2]
        // gives about 0.269 and 0.731.
        double maximum = converted.Max();
        double[] exponentials = converted.Select(value => Math.Exp(value - maximum)).ToArray();
        double sum = exponentials.Sum();
        return new(exponentials.Select(value => (object)(value / sum)).ToList());
    }

    private double LogSumExp(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "LogSumExp requires a non-empty finite sequence.", span);
        double[] converted = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        if (converted.Any(value => !double.IsFinite(value))) throw Failure("SS4004", "LogSumExp requires a non-empty finite sequence.", span);
        double maximum = converted.Max();
        // Uses the same shift as Softmax: max + log(sum of exp(x - max)) stays finite for large
        // inputs. Example: [1000, 1000] gives 1000 + log 2.
        return maximum + Math.Log(converted.Sum(value => Math.Exp(value - maximum)));
    }

    private RuntimeArray ClampCollection(IReadOnlyList<object> values, object minimum, object maximum, SourceSpan span)
    {
        double lower = Convert.ToDouble(minimum, CultureInfo.InvariantCulture);
        double upper = Convert.ToDouble(maximum, CultureInfo.InvariantCulture);
        if (lower > upper) throw Failure("SS4004", "Clamp minimum cannot exceed maximum.", span);
        List<object> result = new(values.Count);
        foreach (object value in values)
        {
            double converted = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            // Returns the original minimum, maximum or element object rather than the converted
            // double, so in-range values keep their script type. An element equal to a bound is
            // kept as itself.
            result.Add(converted < lower ? minimum : converted > upper ? maximum : value);
        }
        return new(result);
    }

    /// <summary>
    /// Adds the diagonal of a row-major extent-by-extent matrix, where the element at row i and
    /// column i sits at i * extent + i. An extent of 0 gives 0.0.
    /// </summary>
    private static double MatrixTrace(IReadOnlyList<object> values, int extent)
    {
        double sum = 0.0;
        for (int index = 0; index < extent; index++) sum += Convert.ToDouble(values[index * extent + index], CultureInfo.InvariantCulture);
        return sum;
    }

    /// <summary>
    /// Reads only the first three elements of each list. Example: [1, 0, 0] and [0, 1, 0] give [0,
    /// 0, 1].
    /// </summary>
    private static RuntimeArray CrossProduct(IReadOnlyList<object> left, IReadOnlyList<object> right)
    {
        double ax = Convert.ToDouble(left[0], CultureInfo.InvariantCulture), ay = Convert.ToDouble(left[1], CultureInfo.InvariantCulture), az = Convert.ToDouble(left[2], CultureInfo.InvariantCulture);
        double bx = Convert.ToDouble(right[0], CultureInfo.InvariantCulture), by = Convert.ToDouble(right[1], CultureInfo.InvariantCulture), bz = Convert.ToDouble(right[2], CultureInfo.InvariantCulture);
        List<object> values = [ay * bz - az * by, az * bx - ax * bz, ax * by - ay * bx];
        return new(values);
    }

    /// <summary>
    /// Runs Gaussian elimination with partial pivoting on a double copy, multiplying the pivots
    /// together as it goes. Each row swap flips the sign.
    /// </summary>
    private static double MatrixDeterminant(IReadOnlyList<object> values, int extent)
    {
        double[] matrix = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        double determinant = 1.0;
        for (int column = 0; column < extent; column++)
        {
            int pivot = column;
            // Picks the row with the largest magnitude in this column, which avoids dividing by
            // tiny pivots.
            for (int row = column + 1; row < extent; row++) if (Math.Abs(matrix[row * extent + column]) > Math.Abs(matrix[pivot * extent + column])) pivot = row;
            // If even the largest candidate is zero, the column has no pivot, so the matrix is
            // singular and the determinant is exactly zero.
            if (matrix[pivot * extent + column] == 0.0) return 0.0;
            if (pivot != column)
            {
                // Only this column and later ones are swapped, because earlier columns of both
                // rows are never read again.
                for (int item = column; item < extent; item++)
                {
                    ref double first = ref matrix[column * extent + item];
                    ref double second = ref matrix[pivot * extent + item];
                    double oldFirst = matrix[column * extent + item], oldSecond = matrix[pivot * extent + item];
                    first = oldSecond; second = oldFirst;
                }
                determinant = -determinant;
            }
            // After any swap the pivot sits on the diagonal, and the product of the diagonal
            // pivots is the determinant. Example: [[0,1],[2,3]] swaps rows (sign -1), then
            // multiplies by 2 and 1, giving -2.
            determinant *= matrix[column * extent + column];
            for (int row = column + 1; row < extent; row++)
            {
                // Entries below the pivot are not zeroed in memory because they are never read
                // again; only the columns to the right are updated.
                double factor = matrix[row * extent + column] / matrix[column * extent + column];
                for (int item = column + 1; item < extent; item++) matrix[row * extent + item] -= factor * matrix[column * extent + item];
            }
        }
        return determinant;
    }

    /// <summary>
    /// Gauss-Jordan elimination: the same row operations go to a copy of the matrix and to an
    /// identity matrix. Once the copy becomes the identity, the second array holds the inverse.
    /// </summary>
    private RuntimeArray MatrixInverse(IReadOnlyList<object> values, int extent, SourceSpan span)
    {
        double[] matrix = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        double[] inverse = new double[extent * extent];
        for (int index = 0; index < extent; index++) inverse[index * extent + index] = 1.0;
        for (int column = 0; column < extent; column++)
        {
            int pivot = column;
            for (int row = column + 1; row < extent; row++) if (Math.Abs(matrix[row * extent + column]) > Math.Abs(matrix[pivot * extent + column])) pivot = row;
            double value = matrix[pivot * extent + column];
            // A zero or non-finite value, even after choosing the largest candidate, leaves no
            // usable pivot, so the matrix counts as singular.
            if (value == 0.0 || !double.IsFinite(value)) throw Failure("SS4004", "Inverse requires a finite nonsingular matrix.", span);
            // Whole rows are swapped here, in both arrays, because elimination below reads and
            // updates every column.
            if (pivot != column)
                for (int item = 0; item < extent; item++)
                {
                    (matrix[column * extent + item], matrix[pivot * extent + item]) = (matrix[pivot * extent + item], matrix[column * extent + item]);
                    (inverse[column * extent + item], inverse[pivot * extent + item]) = (inverse[pivot * extent + item], inverse[column * extent + item]);
                }
            // Read again from the diagonal because, after a swap, that is where the chosen pivot
            // now sits.
            value = matrix[column * extent + column];
            // Scales the pivot row in both arrays so that the pivot becomes 1.
            for (int item = 0; item < extent; item++) { matrix[column * extent + item] /= value; inverse[column * extent + item] /= value; }
            // Clears this column from every other row, above and below. Example: [[2,0],[0,4]]
            // ends as the identity, while the inverse side becomes [[0.5,0],[0,0.25]].
            for (int row = 0; row < extent; row++) if (row != column)
            {
                double factor = matrix[row * extent + column];
                for (int item = 0; item < extent; item++) { matrix[row * extent + item] -= factor * matrix[column * extent + item]; inverse[row * extent + item] -= factor * inverse[column * extent + item]; }
            }
        }
        return new(inverse.Cast<object>().ToList());
    }

    private RuntimeArray ChunkCollection(IReadOnlyList<object> values, int size, SourceSpan span)
    {
        if (size <= 0) throw Failure("SS4004", "Chunk size must be positive.", span);
        List<object> chunks = [];
        // Steps through the list by size, and the last chunk holds whatever is left. Example: five
        // items with size 2 give [[a,b],[c,d],[e]]. An empty list gives no chunks.
        for (int start = 0; start < values.Count; start += size) chunks.Add(new RuntimeArray(values.Skip(start).Take(Math.Min(size, values.Count - start)).ToList()));
        return new(chunks);
    }

    private static RuntimeArray InterleaveCollection(IReadOnlyList<object> left, IReadOnlyList<object> right)
    {
        List<object> values = new(left.Count + right.Count);
        // Alternates left and right while both have items, then appends the tail of the longer
        // list. Example: [1,2,3] and [a] give [1,a,2,3].
        for (int index = 0; index < Math.Max(left.Count, right.Count); index++)
        {
            if (index < left.Count) values.Add(left[index]);
            if (index < right.Count) values.Add(right[index]);
        }
        return new(values);
    }

    private static bool SetRelation(IReadOnlyList<object> left, IReadOnlyList<object> right, CollectionOperation operation)
    {
        // HashSet conversion drops order and duplicates, comparing with each object's Equals and
        // GetHashCode. Example: [1,1,2] is set-equal to [2,1].
        HashSet<object> leftSet = left.ToHashSet(), rightSet = right.ToHashSet();
        return operation switch
        {
            CollectionOperation.SetEquals => leftSet.SetEquals(rightSet),
            CollectionOperation.Overlaps => leftSet.Overlaps(rightSet),
            CollectionOperation.IsSubsetOf => leftSet.IsSubsetOf(rightSet),
            CollectionOperation.IsProperSubsetOf => leftSet.IsProperSubsetOf(rightSet),
            CollectionOperation.IsSupersetOf => leftSet.IsSupersetOf(rightSet),
            CollectionOperation.IsProperSupersetOf => leftSet.IsProperSupersetOf(rightSet),
            _ => throw new InvalidOperationException("Validated set relation is unsupported."),
        };
    }

    private static RuntimeArray SetAlgebra(IReadOnlyList<object> left, IReadOnlyList<object> right, CollectionOperation operation)
    {
        HashSet<object> leftSet = left.ToHashSet(), rightSet = right.ToHashSet();
        // Builds the result from the original lists rather than the sets, so the output keeps the
        // left-then-right input order.
        IEnumerable<object> source = operation switch
        {
            CollectionOperation.Union => left.Concat(right),
            CollectionOperation.Intersect => left.Where(rightSet.Contains),
            CollectionOperation.Except => left.Where(value => !rightSet.Contains(value)),
            CollectionOperation.SymmetricDifference => left.Where(value => !rightSet.Contains(value)).Concat(right.Where(value => !leftSet.Contains(value))),
            _ => throw new InvalidOperationException("Validated set algebra operation is unsupported.")
        };
        // seen.Add returns false for a value already kept, so only the first occurrence of each
        // value survives. Example: the union of [1,2,2] and [2,3] is [1,2,3].
        HashSet<object> seen = new();
        return new(source.Where(seen.Add).ToList());
    }

    private RuntimeArray WindowCollection(IReadOnlyList<object> values, int size, SourceSpan span)
    {
        if (size <= 0) throw Failure("SS4004", "Window size must be positive.", span);
        List<object> windows = [];
        // Windows slide forward by one element. A list shorter than size gives none, and four
        // items with size 2 give three windows.
        for (int start = 0; start + size <= values.Count; start++) windows.Add(new RuntimeArray(values.Skip(start).Take(size).ToList()));
        return new(windows);
    }

    private string RepeatText(string text, int count, SourceSpan span)
    {
        if (count < 0) throw Failure("SS4004", "Repeat count must be non-negative.", span);
        // A count of zero, or empty text, yields an empty string.
        return string.Concat(Enumerable.Repeat(text, count));
    }

    private string InsertText(string text, int index, string value, SourceSpan span)
    {
        // Splitting into runes makes the index count Unicode scalars, so a surrogate pair counts
        // once and is never split. An index equal to the count appends.
        List<string> scalars = text.EnumerateRunes().Select(rune => rune.ToString()).ToList();
        if (index < 0 || index > scalars.Count) throw Failure("SS4004", "Insert index is outside the Unicode scalar sequence.", span);
        scalars.Insert(index, value);
        return string.Concat(scalars);
    }

    private string RemoveText(string text, int start, int length, SourceSpan span)
    {
        List<string> scalars = text.EnumerateRunes().Select(rune => rune.ToString()).ToList();
        // Written as start > count - length so a huge length cannot overflow int addition.
        // Example: with five scalars, start 3 and length 2 is allowed and removes the last two.
        if (start < 0 || length < 0 || start > scalars.Count - length) throw Failure("SS4004", "Remove range is outside the Unicode scalar sequence.", span);
        scalars.RemoveRange(start, length);
        return string.Concat(scalars);
    }

    private double NumericQuantile(IReadOnlyList<object> values, double probability, SourceSpan span)
    {
        // The finiteness check also rejects NaN, which the range comparisons alone would let
        // through.
        if (values.Count == 0 || probability < 0.0 || probability > 1.0 || !double.IsFinite(probability))
            throw Failure("SS4004", "Quantile requires a non-empty sequence and a finite probability in [0, 1].", span);
        double[] ordered = [.. values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).Order()];
        // Interpolates linearly between the nearest ranks. Example: for [1,2,3,4] at probability
        // 0.5, position is 1.5, so the result is 2 + 0.5 * (3 - 2) = 2.5. Probability 1 lands
        // exactly on the last index.
        double position = probability * (ordered.Length - 1);
        int lower = (int)Math.Floor(position), upper = (int)Math.Ceiling(position);
        return ordered[lower] + (position - lower) * (ordered[upper] - ordered[lower]);
    }

    private double NumericCovariance(IReadOnlyList<object> left, IReadOnlyList<object> right, SourceSpan span)
    {
        if (left.Count == 0 || left.Count != right.Count) throw Failure("SS4004", "Covariance requires equal-length non-empty sequences.", span);
        double leftMean = 0.0, rightMean = 0.0, result = 0.0;
        for (int index = 0; index < left.Count; index++)
        {
            double x = Convert.ToDouble(left[index], CultureInfo.InvariantCulture), y = Convert.ToDouble(right[index], CultureInfo.InvariantCulture);
            // One-pass co-moment: the x deviation from the old mean times the y deviation from the
            // new mean builds the sum of cross products.
            double weight = index + 1;
            double leftDelta = x - leftMean; leftMean += leftDelta / weight; double rightDelta = y - rightMean; rightMean += rightDelta / weight;
            result += leftDelta * (y - rightMean);
        }
        // Dividing by n gives population covariance. Example: [1,2] and [2,4] accumulate 0 then 1,
        // so the result is 0.5.
        return result / left.Count;
    }

    private double NumericCorrelation(IReadOnlyList<object> left, IReadOnlyList<object> right, SourceSpan span)
    {
        if (left.Count == 0 || left.Count != right.Count) throw Failure("SS4004", "Correlation requires equal-length non-empty sequences.", span);
        double leftMean = 0.0, rightMean = 0.0, covariance = 0.0, leftM2 = 0.0, rightM2 = 0.0;
        for (int index = 0; index < left.Count; index++)
        {
            double x = Convert.ToDouble(left[index], CultureInfo.InvariantCulture), y = Convert.ToDouble(right[index], CultureInfo.InvariantCulture), weight = index + 1;
            double leftDelta = x - leftMean, rightDelta = y - rightMean; leftMean += leftDelta / weight; rightMean += rightDelta / weight;
            // Combines the Covariance and Standardize updates. The shared n divisors cancel in the
            // final ratio, so none is applied.
            covariance += leftDelta * (y - rightMean); leftM2 += leftDelta * (x - leftMean); rightM2 += rightDelta * (y - rightMean);
        }
        // A constant sequence has no spread, so the correlation would divide by zero.
        if (leftM2 == 0.0 || rightM2 == 0.0) throw Failure("SS4004", "Correlation requires nonconstant sequences.", span);
        // Example: [1,2] and [2,4] give a cross sum of 1 and M2 values of 0.5 and 2, so the result
        // is 1 / sqrt(1) = 1.
        return covariance / Math.Sqrt(leftM2 * rightM2);
    }

    private string PadText(string value, int width, string padding, bool left, SourceSpan span)
    {
        string[] scalars = value.EnumerateRunes().Select(rune => rune.ToString()).ToArray();
        string[] paddingScalars = padding.EnumerateRunes().Select(rune => rune.ToString()).ToArray();
        // Width is counted in Unicode scalars, and the padding must be exactly one scalar, so a
        // filler such as an emoji counts as one.
        if (width < 0 || paddingScalars.Length != 1) throw Failure("SS4004", "Padding requires a non-negative width and exactly one Unicode scalar.", span);
        // Text already at or beyond width gets no filler and is never cut. Example: 'ab'
        // left-padded to width 4 with '*' gives '**ab'.
        string filler = string.Concat(Enumerable.Repeat(paddingScalars[0], Math.Max(0, width - scalars.Length)));
        return left ? filler + value : value + filler;
    }

    private int CountOccurrences(string value, string target, SourceSpan span)
    {
        // An empty target is refused because IndexOf would match at the same index forever, and
        // the loop would never advance.
        if (target.Length == 0) throw Failure("SS4004", "CountOccurrences requires non-empty text.", span);
        int count = 0;
        // Advancing by the target length counts non-overlapping ordinal matches. Example: 'aaaa'
        // holds 'aa' twice.
        for (int index = 0; (index = value.IndexOf(target, index, StringComparison.Ordinal)) >= 0; index += target.Length) count++;
        return count;
    }

    /// <summary>
    /// Static object.Equals lets null match null and compares values through their own Equals.
    /// </summary>
    private static int CountCollectionOccurrences(IReadOnlyList<object> values, object target) =>
        values.Count(value => Equals(value, target));

    private object CollectionMode(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0) throw Failure("SS4004", "Mode is undefined for an empty collection.", span);
        // Each distinct value is counted at its first appearance. The strict greater-than keeps
        // the earliest value on ties, so [b, a, a, b] returns b.
        object best = values[0];
        int bestCount = 0;
        for (int index = 0; index < values.Count; index++)
        {
            // Skips a value already seen earlier, so each distinct value is counted only once.
            if (values.Take(index).Any(value => Equals(value, values[index]))) continue;
            int count = CountCollectionOccurrences(values, values[index]);
            if (count > bestCount) { best = values[index]; bestCount = count; }
        }
        return best;
    }

    private RuntimeArray MatrixRow(IReadOnlyList<object> values, int rows, int columns, int index, SourceSpan span)
    {
        if (index < 0 || index >= rows) throw Failure("SS4004", "Row index is outside the matrix shape.", span);
        // index * columns is the row's start in row-major order. Example: in a 2-by-3 matrix, row
        // 1 is elements 3 to 5.
        return new(values.Skip(index * columns).Take(columns).ToList());
    }

    private RuntimeArray MatrixColumn(IReadOnlyList<object> values, int rows, int columns, int index, SourceSpan span)
    {
        if (index < 0 || index >= columns) throw Failure("SS4004", "Column index is outside the matrix shape.", span);
        List<object> result = new();
        // Steps by columns from the chosen column. Example: column 1 of a 2-by-3 matrix reads
        // indices 1 and 4.
        for (int row = 0; row < rows; row++) result.Add(values[row * columns + index]);
        return new(result);
    }
    private double NumericDistance(IReadOnlyList<object> left, IReadOnlyList<object> right, SourceSpan span)
    {
        if (left.Count != right.Count) throw Failure("SS4004", "Distance requires equal-length sequences.", span);
        double sum = 0.0;
        // Feeds each pairwise difference into StableHypot, in the same way NumericNorm handles
        // single values. Empty lists give 0.0.
        for (int index = 0; index < left.Count; index++)
            sum = StableHypot(sum, Convert.ToDouble(left[index], CultureInfo.InvariantCulture) - Convert.ToDouble(right[index], CultureInfo.InvariantCulture));
        return sum;
    }

    private double NumericManhattanDistance(IReadOnlyList<object> left, IReadOnlyList<object> right, SourceSpan span)
    {
        if (left.Count != right.Count) throw Failure("SS4004", "ManhattanDistance requires equal-length sequences.", span);
        double sum = 0.0;
        for (int index = 0; index < left.Count; index++)
            sum += Math.Abs(Convert.ToDouble(left[index], CultureInfo.InvariantCulture) - Convert.ToDouble(right[index], CultureInfo.InvariantCulture));
        return sum;
    }

    private double NumericChebyshevDistance(IReadOnlyList<object> left, IReadOnlyList<object> right, SourceSpan span)
    {
        if (left.Count != right.Count) throw Failure("SS4004", "ChebyshevDistance requires equal-length sequences.", span);
        double result = 0.0;
        for (int index = 0; index < left.Count; index++)
            result = Math.Max(result, Math.Abs(Convert.ToDouble(left[index], CultureInfo.InvariantCulture) - Convert.ToDouble(right[index], CultureInfo.InvariantCulture)));
        return result;
    }

    private double NumericMeanError(IReadOnlyList<object> left, IReadOnlyList<object> right, bool squared, SourceSpan span)
    {
        if (left.Count == 0 || left.Count != right.Count)
            throw Failure("SS4004", (squared ? "MeanSquaredError" : "MeanAbsoluteError") + " requires equal-length non-empty sequences.", span);
        double sum = 0.0;
        for (int index = 0; index < left.Count; index++)
        {
            double difference = Convert.ToDouble(left[index], CultureInfo.InvariantCulture) - Convert.ToDouble(right[index], CultureInfo.InvariantCulture);
            // squared chooses mean squared error, otherwise mean absolute error. Example:
            // differences 1 and -3 give 5 or 2.
            sum += squared ? difference * difference : Math.Abs(difference);
        }
        return sum / left.Count;
    }

    private double NumericCosineSimilarity(IReadOnlyList<object> left, IReadOnlyList<object> right, SourceSpan span)
    {
        if (left.Count != right.Count) throw Failure("SS4004", "CosineSimilarity requires equal-length sequences.", span);
        double leftNorm = NumericNorm(left), rightNorm = NumericNorm(right);
        // Zero or non-finite norms are refused because the divisions below would then yield NaN or
        // infinity.
        if (leftNorm == 0.0 || rightNorm == 0.0 || !double.IsFinite(leftNorm) || !double.IsFinite(rightNorm))
            throw Failure("SS4004", "CosineSimilarity requires finite nonzero norms.", span);
        double dot = 0.0;
        // Each element is divided by its norm before multiplying, so the products stay within [-1,
        // 1] instead of growing with large raw values.
        for (int index = 0; index < left.Count; index++)
            dot += Convert.ToDouble(left[index], CultureInfo.InvariantCulture) / leftNorm * (Convert.ToDouble(right[index], CultureInfo.InvariantCulture) / rightNorm);
        // Rounding can push the sum just past ±1, so the result is clamped into [-1, 1].
        return Math.Max(-1.0, Math.Min(1.0, dot));
    }
}
