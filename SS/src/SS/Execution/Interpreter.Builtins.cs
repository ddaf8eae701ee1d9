/*
 * Implements the interpreter's collection and statistics builtins as private helpers that work on
 * an IReadOnlyList<object> of boxed element values, which CollectionValues produces from a runtime
 * array or view. Helpers that take a predicate, selector or reducer call it through InvokeCallable
 * once per element in input order, and unbox predicate results as bool. Numeric helpers either
 * convert every element to double with the invariant culture, or switch on the SemanticType so
 * that arithmetic and results stay in the element's own type. Domain errors such as empty input or
 * bad parameters raise SS4004 failures at the caller's span, while element types that reach a
 * switch default throw InvalidOperationException.
 */
using System.Linq;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// Computes n divided by the sum of reciprocals, so [1, 2, 4] gives a reciprocal sum of 1.75
    /// and a result of 3 / 1.75 ≈ 1.714.
    /// </summary>
    private double HarmonicMean(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", "HarmonicMean is undefined for an empty collection.", span);
        double reciprocalSum = 0;
        foreach (object item in values)
        {
            double value = Convert.ToDouble(item, System.Globalization.CultureInfo.InvariantCulture);
            // Writing the test as !(value > 0) also rejects NaN, because every comparison with NaN
            // is false. Infinity passes the first test, so the IsFinite check is the one that
            // catches it.
            if (!(value > 0) || !double.IsFinite(value))
                throw Failure("SS4004", "HarmonicMean requires finite positive values.", span);
            reciprocalSum += 1 / value;
        }
        // Both the element count and reciprocalSum are positive here, because empty input and
        // nonpositive values were already rejected, so the division cannot be by zero.
        return values.Count / reciprocalSum;
    }

    /// <summary>
    /// Returns the mean of ((x − mean) / sd)^order using the population standard deviation, which
    /// divides by n rather than n − 1. Order 3 gives skewness and order 4 gives kurtosis without
    /// subtracting 3. Order 2 always yields 1.
    /// </summary>
    private double StandardizedMoment(IReadOnlyList<object> values, int order, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", "Standardized moments are undefined for an empty collection.", span);
        double mean = 0;
        // Builds an incremental mean, mean += (x − mean) / (i + 1), instead of summing first and
        // then dividing. For [2, 4, 6] the running value goes 2, then 3, then 4.
        for (int i = 0; i < values.Count; i++)
            mean += (Convert.ToDouble(values[i], System.Globalization.CultureInfo.InvariantCulture) - mean) / (i + 1);
        double squareSum = 0;
        foreach (object item in values)
        {
            double centered = Convert.ToDouble(item, System.Globalization.CultureInfo.InvariantCulture) - mean;
            squareSum += centered * centered;
        }
        double standardDeviation = Math.Sqrt(squareSum / values.Count);
        // A constant input such as [5, 5] gives sd = 0, which would make the division below
        // produce NaN or infinity. The same negated comparison also rejects NaN.
        if (!(standardDeviation > 0) || !double.IsFinite(standardDeviation))
            throw Failure("SS4004", "Standardized moments require finite nonconstant values.", span);
        double sum = 0;
        foreach (object item in values)
            sum += Math.Pow((Convert.ToDouble(item, System.Globalization.CultureInfo.InvariantCulture) - mean) / standardDeviation, order);
        return sum / values.Count;
    }

    /// <summary>
    /// Produces a simple moving average with a running window sum, giving n − window + 1 outputs.
    /// For [1, 2, 3, 4] with window 2 the sums are 3, 5 and 7, so the result is [1.5, 2.5, 3.5].
    /// </summary>
    private RuntimeArray MovingAverage(IReadOnlyList<object> values, int window, SourceSpan span)
    {
        // An empty input passes validation for any positive window and returns an empty array. A
        // non-empty input needs 1 ≤ window ≤ Count, which keeps the capacity below at least 1.
        if (window <= 0 || (values.Count > 0 && window > values.Count))
            throw Failure("SS4004", "MovingAverage requires a positive window no greater than the non-empty input length.", span);
        if (values.Count == 0)
            return new([]);

        List<object> output = new(values.Count - window + 1);
        double sum = 0;
        for (int i = 0; i < values.Count; i++)
        {
            sum += Convert.ToDouble(values[i], System.Globalization.CultureInfo.InvariantCulture);
            // Once the window is full, the element that has just left it is subtracted, so each
            // step costs O(1) instead of re-summing the whole window.
            if (i >= window)
                sum -= Convert.ToDouble(values[i - window], System.Globalization.CultureInfo.InvariantCulture);
            // Emits output only from the first index where a full window exists.
            if (i >= window - 1)
                output.Add(sum / window);
        }
        return new(output);
    }

    /// <summary>
    /// The first output equals the first input converted to double. Each later output is alpha·x +
    /// (1 − alpha)·previous, so [10, 20] with alpha 0.5 gives [10, 15]. With alpha 1 the result is
    /// the input converted to double.
    /// </summary>
    private RuntimeArray ExponentialMovingAverage(IReadOnlyList<object> values, double alpha, SourceSpan span)
    {
        // Checks that alpha lies in (0, 1]. The negated range test also rejects NaN.
        if (!(alpha > 0 && alpha <= 1) || !double.IsFinite(alpha))
            throw Failure("SS4004", "ExponentialMovingAverage requires a finite alpha in (0, 1].", span);
        if (values.Count == 0)
            return new([]);

        List<object> output = new(values.Count)
        {
            Convert.ToDouble(values[0], System.Globalization.CultureInfo.InvariantCulture),
        };
        double smoothed = (double)output[0];
        for (int i = 1; i < values.Count; i++)
        {
            smoothed = alpha * Convert.ToDouble(values[i], System.Globalization.CultureInfo.InvariantCulture) + (1 - alpha) * smoothed;
            output.Add(smoothed);
        }
        return new(output);
    }

    /// <summary>
    /// Serves both the any and the all builtin. It stops at the first true element when all is
    /// false, or at the first false element when all is true. For an empty input it returns the all
    /// flag, so any yields false and all yields true.
    /// </summary>
    private bool AnyCollection(IReadOnlyList<object> values, object predicate, SourceSpan span, bool all)
    {
        foreach (object value in values)
        {
            bool result = (bool)InvokeCallable(predicate, [value], span);
            if (!all && result)
                return true;
            if (all && !result)
                return false;
        }
        return all;
    }

    private int CountWhere(IReadOnlyList<object> values, object predicate, SourceSpan span)
    {
        int count = 0;
        foreach (object value in values)
            if ((bool)InvokeCallable(predicate, [value], span))
                count++;
        return count;
    }

    /// <summary>
    /// Returns the index of the first element that satisfies the predicate, or −1 if none does. The
    /// predicate is not called on elements after the match.
    /// </summary>
    private int FindIndex(IReadOnlyList<object> values, object predicate, SourceSpan span)
    {
        for (int i = 0; i < values.Count; i++)
            if ((bool)InvokeCallable(predicate, [values[i]], span))
                return i;
        return -1;
    }

    /// <summary>
    /// Finds the length of the leading run that satisfies the predicate, then returns that run
    /// (take) or everything after it (skip). For [1, 2, 5, 1] with x &lt; 3, cut is 2, so take
    /// gives [1, 2] and skip gives [5, 1]. The predicate is called on the first failing element but
    /// on nothing after it.
    /// </summary>
    private RuntimeArray WhileCollection(IReadOnlyList<object> values, object predicate, SourceSpan span, bool take)
    {
        int cut = 0;
        while (cut < values.Count && (bool)InvokeCallable(predicate, [values[cut]], span))
            cut++;
        return new((take ? values.Take(cut) : values.Skip(cut)).ToList());
    }

    private object SequenceEnd(IReadOnlyList<object> values, bool first, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", $"{(first ? "First" : "Last")} is undefined for an empty collection.", span);
        return values[first ? 0 : values.Count - 1];
    }

    /// <summary>
    /// Rotates to the right by shift positions, so [a, b, c] with shift 1 becomes [c, a, b].
    /// </summary>
    private static RuntimeArray RotateCollection(IReadOnlyList<object> values, int shift)
    {
        if (values.Count == 0)
            return new([]);
        // C#'s % keeps the sign of the dividend, so the value is reduced, shifted into the
        // positive range and reduced again. A shift of −1 on three elements gives ((−1 % 3) + 3) %
        // 3 = 2, which produces [b, c, a].
        int normalized = ((shift % values.Count) + values.Count) % values.Count;
        return new(values.Skip(values.Count - normalized).Concat(values.Take(values.Count - normalized)).ToList());
    }

    private RuntimeArray FilterCollection(IReadOnlyList<object> values, object predicate, SourceSpan span)
    {
        List<object> output = [];
        foreach (object value in values)
            if ((bool)InvokeCallable(predicate, [value], span))
                output.Add(value);
        return new(output);
    }

    private RuntimeArray MapCollection(IReadOnlyList<object> values, object selector, SourceSpan span)
    {
        List<object> output = new(values.Count);
        foreach (object value in values)
            output.Add(InvokeCallable(selector, [value], span)!);
        return new(output);
    }

    /// <summary>
    /// Keeps the first element for each distinct key, in input order. Keys are matched with
    /// List.Contains, so equality follows the key object's Equals. The selector runs once for every
    /// element.
    /// </summary>
    private RuntimeArray DistinctByCollection(IReadOnlyList<object> values, object selector, SourceSpan span)
    {
        List<object> keys = [], elements = [];
        foreach (object value in values)
        {
            object key = InvokeCallable(selector, [value], span)!;
            if (!keys.Contains(key))
            {
                keys.Add(key);
                elements.Add(value);
            }
        }
        return new(elements);
    }

    /// <summary>
    /// Each key is computed once and stored with the element's original position. List.Sort is not
    /// stable, so the position tiebreak makes elements with equal keys keep their input order. Keys
    /// must implement IComparable.
    /// </summary>
    private RuntimeArray OrderByCollection(IReadOnlyList<object> values, object selector, SourceSpan span)
    {
        List<(object Value, object Key, int Position)> items = [];
        for (int i = 0; i < values.Count; i++)
            items.Add((values[i], InvokeCallable(selector, [values[i]], span)!, i));
        items.Sort((left, right) =>
        {
            int comparison = ((IComparable)left.Key).CompareTo(right.Key);
            return comparison == 0 ? left.Position.CompareTo(right.Position) : comparison;
        });
        return new(items.Select(item => item.Value).ToList());
    }

    /// <summary>
    /// Because the comparison is strict, the earliest element wins among equal keys. The selector
    /// runs once per element, and the winner's key is cached.
    /// </summary>
    private object ExtremeByCollection(IReadOnlyList<object> values, object selector, SourceSpan span, bool minimum)
    {
        if (values.Count == 0)
            throw Failure("SS4004", $"{(minimum ? "MinBy" : "MaxBy")} is undefined for an empty collection.", span);
        object winner = values[0];
        object winnerKey = InvokeCallable(selector, [winner], span)!;
        for (int i = 1; i < values.Count; i++)
        {
            object key = InvokeCallable(selector, [values[i]], span)!;
            int comparison = ((IComparable)key).CompareTo(winnerKey);
            if (minimum ? comparison < 0 : comparison > 0)
            {
                winner = values[i];
                winnerKey = key;
            }
        }
        return winner;
    }

    /// <summary>
    /// Uses the first element as the seed, so [1, 2, 3] with addition evaluates (1 + 2) + 3 = 6. A
    /// single-element input is returned without calling the reducer.
    /// </summary>
    private object ReduceCollection(IReadOnlyList<object> values, object reducer, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", "Reduce is undefined for an empty collection.", span);
        object accumulator = values[0];
        for (int i = 1; i < values.Count; i++)
            accumulator = InvokeCallable(reducer, [accumulator, values[i]], span)!;
        return accumulator;
    }

    /// <summary>
    /// Records every intermediate value of the same fold that ReduceCollection performs. Each step
    /// feeds the previous output, output[^1], back to the reducer, so [1, 2, 3] with addition gives
    /// [1, 3, 6].
    /// </summary>
    private RuntimeArray ScanCollection(IReadOnlyList<object> values, object reducer, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", "Scan is undefined for an empty collection.", span);
        List<object> output = new(values.Count) { values[0] };
        for (int i = 1; i < values.Count; i++)
            output.Add(InvokeCallable(reducer, [output[^1], values[i]], span)!);
        return new(output);
    }

    /// <summary>
    /// Cast&lt;T&gt; unboxes each element, so every boxed value must be exactly that primitive
    /// type. Enumerable.OrderBy is stable and uses the default comparer, which places NaN before
    /// all other floating-point values.
    /// </summary>
    private static RuntimeArray OrderCollection(IReadOnlyList<object> values, SemanticType type)
    {
        List<object> ordered = type switch
        {
            SemanticType.Int => values.Cast<int>().OrderBy(value => value).Cast<object>().ToList(),
            SemanticType.Long => values.Cast<long>().OrderBy(value => value).Cast<object>().ToList(),
            SemanticType.Float => values.Cast<float>().OrderBy(value => value).Cast<object>().ToList(),
            SemanticType.Double => values.Cast<double>().OrderBy(value => value).Cast<object>().ToList(),
            _ => throw new InvalidOperationException("Validated ordered collection has an unsupported element type."),
        };
        return new(ordered);
    }

    /// <summary>
    /// For a view, view.Validate runs first, so the range is read only after validation. The slice
    /// is taken from Offset for Count elements of the owner's values.
    /// </summary>
    private IReadOnlyList<object> CollectionValues(object? value, SourceSpan span)
    {
        if (value is RuntimeArray array) return array.Values;
        if (value is not RuntimeView view)
            throw new InvalidOperationException("Validated numeric collection operation received a non-sequence value.");
        view.Validate(span, this);
        return view.Owner.Values.GetRange(view.Offset, view.Count);
    }

    /// <summary>
    /// Each branch seeds with a zero of the element type, so an empty input returns 0, 0L, 0f, 0d
    /// or decimal zero, boxed as that type.
    /// </summary>
    private static object NumericSum(IReadOnlyList<object> values, SemanticType type) => type switch
    {
        SemanticType.Int => values.Aggregate(0, (sum, value) => sum + (int)value),
        SemanticType.Long => values.Aggregate(0L, (sum, value) => sum + (long)value),
        SemanticType.Float => values.Aggregate(0f, (sum, value) => sum + (float)value),
        SemanticType.Double => values.Aggregate(0d, (sum, value) => sum + (double)value),
        SemanticType.Decimal => values.Aggregate(decimal.Zero, (sum, value) => sum + (decimal)value),
        _ => throw new InvalidOperationException("Validated numeric collection has an unsupported element type."),
    };

    /// <summary>
    /// Seeds with one of the element type, so an empty input yields 1 of that type.
    /// </summary>
    private static object NumericProduct(IReadOnlyList<object> values, SemanticType type) => type switch
    {
        SemanticType.Int => values.Aggregate(1, (product, value) => product * (int)value),
        SemanticType.Long => values.Aggregate(1L, (product, value) => product * (long)value),
        SemanticType.Float => values.Aggregate(1f, (product, value) => product * (float)value),
        SemanticType.Double => values.Aggregate(1d, (product, value) => product * (double)value),
        _ => throw new InvalidOperationException("Validated product received a non-numeric element type."),
    };

    private static RuntimeArray NumericCumulativeSum(IReadOnlyList<object> values, SemanticType type)
    {
        List<object> output = new(values.Count);
        // The running value starts as zero of the element type so that the casts in the loop unbox
        // to the matching type.
        object sum = type switch
        {
            SemanticType.Int => (object)0,
            SemanticType.Long => 0L,
            SemanticType.Float => 0f,
            SemanticType.Double => 0d,
            _ => 0d,
        };
        foreach (object value in values)
        {
            // Every step unboxes the running value and the element, adds them in the element type
            // and boxes the result again. Each output entry is therefore the prefix sum, so [1, 2,
            // 3] gives [1, 3, 6].
            sum = type switch
            {
                SemanticType.Int => (object)((int)sum + (int)value),
                SemanticType.Long => (long)sum + (long)value,
                SemanticType.Float => (float)sum + (float)value,
                SemanticType.Double => (double)sum + (double)value,
                _ => throw new InvalidOperationException("Validated CumulativeSum received a non-numeric element type."),
            };
            output.Add(sum);
        }
        return new(output);
    }

    private static RuntimeArray NumericCumulativeProduct(IReadOnlyList<object> values, SemanticType type)
    {
        List<object> output = new(values.Count);
        // Starts from one of the element type. The loop then records prefix products, so [2, 3, 4]
        // gives [2, 6, 24].
        object product = type switch
        {
            SemanticType.Int => (object)1,
            SemanticType.Long => 1L,
            SemanticType.Float => 1f,
            SemanticType.Double => 1d,
            _ => 1d,
        };
        foreach (object value in values)
        {
            product = type switch
            {
                SemanticType.Int => (object)((int)product * (int)value),
                SemanticType.Long => (long)product * (long)value,
                SemanticType.Float => (float)product * (float)value,
                SemanticType.Double => (double)product * (double)value,
                _ => throw new InvalidOperationException("Validated CumulativeProduct received a non-numeric element type."),
            };
            output.Add(product);
        }
        return new(output);
    }

    /// <summary>
    /// Records the running minimum or maximum. A strict comparison means a tie leaves the earlier
    /// element in place. For [3, 1, 2] with minimum set, the output is [3, 1, 1].
    /// </summary>
    private static RuntimeArray NumericCumulativeExtreme(IReadOnlyList<object> values, SemanticType type, bool minimum)
    {
        if (values.Count == 0)
            return new([]);
        List<object> output = new(values.Count) { values[0] };
        object extreme = values[0];
        for (int i = 1; i < values.Count; i++)
        {
            object value = values[i];
            bool selected = type switch
            {
                SemanticType.Int => minimum ? (int)value < (int)extreme : (int)value > (int)extreme,
                SemanticType.Long => minimum ? (long)value < (long)extreme : (long)value > (long)extreme,
                SemanticType.Float => minimum ? (float)value < (float)extreme : (float)value > (float)extreme,
                SemanticType.Double => minimum ? (double)value < (double)extreme : (double)value > (double)extreme,
                _ => throw new InvalidOperationException("Validated cumulative extreme received a non-numeric element type."),
            };
            if (selected)
                extreme = value;
            output.Add(extreme);
        }
        return new(output);
    }

    /// <summary>
    /// Finds the minimum and the maximum in two separate passes through NumericExtreme, then
    /// subtracts them in the element type. For [4, 9, 1] the result is 9 − 1 = 8.
    /// </summary>
    private object NumericPeakToPeak(IReadOnlyList<object> values, SemanticType type, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", "PeakToPeak is undefined for an empty collection.", span);
        object minimum = NumericExtreme(values, type, true, span);
        object maximum = NumericExtreme(values, type, false, span);
        return type switch
        {
            SemanticType.Int => (int)maximum - (int)minimum,
            SemanticType.Long => (long)maximum - (long)minimum,
            SemanticType.Float => (float)maximum - (float)minimum,
            SemanticType.Double => (double)maximum - (double)minimum,
            _ => throw new InvalidOperationException("Validated PeakToPeak received a non-numeric element type."),
        };
    }

    private static RuntimeArray NumericDifferences(IReadOnlyList<object> values, SemanticType type)
    {
        // Math.Max keeps the capacity at zero for an empty input, where Count − 1 would be −1. The
        // output holds adjacent differences, so [1, 4, 9] gives [3, 5], and a single element gives
        // an empty array.
        List<object> output = new(Math.Max(0, values.Count - 1));
        for (int i = 1; i < values.Count; i++)
            output.Add(type switch
            {
                SemanticType.Int => (int)values[i] - (int)values[i - 1],
                SemanticType.Long => (long)values[i] - (long)values[i - 1],
                SemanticType.Float => (float)values[i] - (float)values[i - 1],
                SemanticType.Double => (double)values[i] - (double)values[i - 1],
                _ => throw new InvalidOperationException("Validated Differences received a non-numeric element type."),
            });
        return new(output);
    }

    /// <summary>
    /// Always returns a boxed double, whatever the element type, because every element is converted
    /// to double before summing.
    /// </summary>
    private object NumericAverage(IReadOnlyList<object> values, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", "Average is undefined for an empty collection.", span);
        double sum = 0;
        foreach (object value in values)
            sum += Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        return sum / values.Count;
    }

    private object NumericExtreme(IReadOnlyList<object> values, SemanticType type, bool minimum, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", $"{(minimum ? "Min" : "Max")} is undefined for an empty collection.", span);
        // Returns the extreme as a boxed value of the element type, using LINQ Min or Max on the
        // unboxed values.
        return type switch
        {
            SemanticType.Int => minimum ? values.Min(value => (int)value)! : values.Max(value => (int)value)!,
            SemanticType.Long => minimum ? values.Min(value => (long)value)! : values.Max(value => (long)value)!,
            SemanticType.Float => minimum ? values.Min(value => (float)value)! : values.Max(value => (float)value)!,
            SemanticType.Double => minimum ? values.Min(value => (double)value)! : values.Max(value => (double)value)!,
            SemanticType.Decimal => minimum ? values.Min(value => (decimal)value)! : values.Max(value => (decimal)value)!,
            _ => throw new InvalidOperationException("Validated numeric collection has an unsupported element type."),
        };
    }

    /// <summary>
    /// Compares values as doubles and replaces the winner only on a strict improvement, so ties
    /// return the earliest index. NaN never replaces the current extreme, because comparisons with
    /// NaN are false.
    /// </summary>
    private int NumericExtremeIndex(IReadOnlyList<object> values, bool minimum, SourceSpan span)
    {
        if (values.Count == 0)
            throw Failure("SS4004", $"{(minimum ? "ArgMin" : "ArgMax")} is undefined for an empty collection.", span);
        int winner = 0;
        double extreme = Convert.ToDouble(values[0], System.Globalization.CultureInfo.InvariantCulture);
        for (int i = 1; i < values.Count; i++)
        {
            double value = Convert.ToDouble(values[i], System.Globalization.CultureInfo.InvariantCulture);
            if (minimum ? value < extreme : value > extreme)
            {
                extreme = value;
                winner = i;
            }
        }
        return winner;
    }

    /// <summary>
    /// Requires equal lengths and multiplies elements pairwise in the element type. Two empty
    /// operands produce zero of that type.
    /// </summary>
    private object NumericDot(IReadOnlyList<object> left, IReadOnlyList<object> right, SemanticType type, SourceSpan span)
    {
        if (left.Count != right.Count)
            throw Failure("SS4004", "Dot operands must have identical lengths.", span);
        return type switch
        {
            SemanticType.Int => Enumerable.Range(0, left.Count).Aggregate(0, (sum, index) => sum + (int)left[index] * (int)right[index]),
            SemanticType.Long => Enumerable.Range(0, left.Count).Aggregate(0L, (sum, index) => sum + (long)left[index] * (long)right[index]),
            SemanticType.Float => Enumerable.Range(0, left.Count).Aggregate(0f, (sum, index) => sum + (float)left[index] * (float)right[index]),
            SemanticType.Double => Enumerable.Range(0, left.Count).Aggregate(0d, (sum, index) => sum + (double)left[index] * (double)right[index]),
            SemanticType.Decimal => Enumerable.Range(0, left.Count).Aggregate(decimal.Zero, (sum, index) => sum + (decimal)left[index] * (decimal)right[index]),
            _ => throw new InvalidOperationException("Validated numeric collection has an unsupported element type."),
        };
    }

    /// <summary>
    /// Returns a flat, row-major list of doubles with left.Count × right.Count entries, so [1, 2]
    /// and [3, 4] give [3, 4, 6, 8]. The checked multiplication throws OverflowException when the
    /// count exceeds int range.
    /// </summary>
    private static RuntimeArray NumericOuter(IReadOnlyList<object> left, IReadOnlyList<object> right)
    {
        List<object> products = new(checked(left.Count * right.Count));
        foreach (object lhs in left)
            foreach (object rhs in right)
                products.Add(Convert.ToDouble(lhs, System.Globalization.CultureInfo.InvariantCulture)
                    * Convert.ToDouble(rhs, System.Globalization.CultureInfo.InvariantCulture));
        return new(products);
    }

    /// <summary>
    /// Returns the projection of vector onto axis, or, when rejection is set, the rejection vector
    /// − projection, as an array of doubles.
    /// </summary>
    private object VectorComponents(IReadOnlyList<object> vector, IReadOnlyList<object> axis, bool rejection, SourceSpan span)
    {
        if (vector.Count != axis.Count)
            throw Failure("SS4004", "Vector projection operands must have identical lengths.", span);
        double axisNorm = NumericNorm(axis);
        if (!(axisNorm > 0) || !double.IsFinite(axisNorm))
            throw Failure("SS4004", "Vector projection requires a finite nonzero axis.", span);
        double vectorDot = 0;
        // Each factor is divided by axisNorm before multiplying, so vectorDot equals (vector ·
        // axis) / axisNorm². The loop runs over vector's length and indexes axis at the same
        // positions.
        for (int i = 0; i < vector.Count; i++)
            vectorDot += (Convert.ToDouble(vector[i], System.Globalization.CultureInfo.InvariantCulture) / axisNorm)
                * (Convert.ToDouble(axis[i], System.Globalization.CultureInfo.InvariantCulture) / axisNorm);
        List<object> output = new(vector.Count);
        for (int i = 0; i < vector.Count; i++)
        {
            // Scales each axis component by that coefficient. For vector [3, 4] and axis [1, 0]
            // with norm 1, the projection is [3, 0] and the rejection is [0, 4].
            double component = vectorDot * Convert.ToDouble(axis[i], System.Globalization.CultureInfo.InvariantCulture);
            output.Add(rejection
                ? Convert.ToDouble(vector[i], System.Globalization.CultureInfo.InvariantCulture) - component
                : component);
        }
        return new RuntimeArray(output);
    }

    /// <summary>
    /// Returns the angle in radians, in the range [0, π], as the arccosine of the dot product of
    /// the two vectors after each is divided by its own norm.
    /// </summary>
    private double VectorAngle(IReadOnlyList<object> left, IReadOnlyList<object> right, SourceSpan span)
    {
        double leftNorm = NumericNorm(left);
        double rightNorm = NumericNorm(right);
        if (left.Count != right.Count)
            throw Failure("SS4004", "Vector angle operands must have identical lengths.", span);
        if (!(leftNorm > 0) || !(rightNorm > 0) || !double.IsFinite(leftNorm) || !double.IsFinite(rightNorm))
            throw Failure("SS4004", "Vector angle requires finite nonzero vectors.", span);
        double dot = 0;
        for (int i = 0; i < left.Count; i++)
            dot += (Convert.ToDouble(left[i], System.Globalization.CultureInfo.InvariantCulture) / leftNorm)
                * (Convert.ToDouble(right[i], System.Globalization.CultureInfo.InvariantCulture) / rightNorm);
        // Rounding can push the normalized dot product slightly past ±1, and Math.Acos returns NaN
        // outside [−1, 1]. Clamping first keeps parallel vectors at 0 and opposite vectors at π.
        return Math.Acos(Math.Clamp(dot, -1, 1));
    }
}
