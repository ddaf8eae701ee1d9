/*
 * Produces descriptive StandardApi entries for everything the language offers without a user
 * declaration: top-level output functions, the Math namespace, constants grouped by namespace, and
 * members available on strings, arrays, views, scientific containers and quantities. The prelude
 * and Math lists are built once during type initialization, and the Math list is sorted by name.
 * Constant and collection entries are built fresh on each request from StandardConstants or a
 * receiver TypeSymbol. Lookups scan the lists by exact ordinal name, and Members streams Math
 * functions first, then converted constants. Collection members are chosen by receiver kind,
 * element kind, container kind and shape, with extents written into their return-type strings.
 */
using System.Text;

namespace SS.Compiler;

/// <summary>
/// All shared state is fixed when the type initializes; CollectionMembers, ConstantApi and Members
/// create new entries on every call and cache nothing between calls.
/// </summary>
public static class StandardLibrary
{
    /// <summary>
    /// Static field initializers run in textual order, so this field must stay above the property
    /// that copies it; declared below, the property would capture null. Both the field and the
    /// property then refer to the same list instance.
    /// </summary>
    private static readonly IReadOnlyList<StandardApi> preludeFunctions = CreatePreludeFunctions();
    public static IReadOnlyList<StandardApi> PreludeFunctions { get; } = preludeFunctions;
    /// <summary>
    /// The same ordering rule holds here and again below: mathFunctions must be assigned before
    /// MathFunctions, and MathFunctions before Namespaces, which reads it during initialization.
    /// Reordering these declarations would hand a null source to Select and make type
    /// initialization fail.
    /// </summary>
    private static readonly IReadOnlyList<StandardApi> mathFunctions = CreateMathFunctions();

    public static IReadOnlyList<StandardApi> MathFunctions { get; } = mathFunctions;

    /// <summary>
    /// Collects every namespace that Members can serve: the single Math namespace used by all math
    /// entries, plus each constant's namespace. It is deduplicated and sorted with ordinal
    /// comparison, so the result is case-sensitive and deterministic; for example, constants in B
    /// and Math give ["B", "Math"]. Prelude functions use an empty namespace, and this list never
    /// includes them.
    /// </summary>
    public static IReadOnlyList<string> Namespaces { get; } = MathFunctions.Select(item => item.Namespace)
        .Concat(StandardConstants.All.Select(item => item.Namespace))
        .Distinct(StringComparer.Ordinal)
        .OrderBy(item => item, StringComparer.Ordinal)
        .ToArray();

    /// <summary>
    /// Does a linear scan with case-sensitive ordinal equality over the name-sorted math list, and
    /// the first match wins. When nothing matches, api is left null despite its non-nullable type,
    /// because the null-forgiving operator hides the default. Callers must test the return value
    /// before touching api.
    /// </summary>
    public static bool TryGetMathFunction(string name, out StandardApi api)
    {
        api = MathFunctions.FirstOrDefault(item => item.Name == name)!;
        return api is not null;
    }

    /// <summary>
    /// Uses the same scan over the four prelude entries. println and printLine are separate
    /// entries, so each name resolves on its own even though they describe the same behaviour.
    /// </summary>
    public static bool TryGetPreludeFunction(string name, out StandardApi api)
    {
        api = PreludeFunctions.FirstOrDefault(item => item.Name == name)!;
        return api is not null;
    }

    /// <summary>
    /// This is a lazy iterator: nothing runs until enumeration, and each enumeration re-reads the
    /// lists and converts the constants again. For "Math" it yields every math function, then any
    /// constants whose namespace is also Math. Any other name yields only its constants. An unknown
    /// or differently cased name yields nothing, because both tests use ordinal equality.
    /// </summary>
    public static IEnumerable<StandardApi> Members(string namespaceName)
    {
        if (namespaceName == "Math")
        {
            foreach (var api in MathFunctions)
            {
                yield return api;
            }
        }
        // Runs for every namespace, Math included, so constants in the Math namespace follow the
        // functions instead of being skipped.
        foreach (var constant in StandardConstants.All.Where(item => item.Namespace == namespaceName))
        {
            yield return ConstantApi(constant);
        }
    }

    /// <summary>
    /// Builds the member list a receiver type offers, returning an empty array for any kind other
    /// than array, view, string or quantity. Quantities return early with three unit-based members.
    /// Other receivers get entries appended in groups guarded by receiver kind, element kind,
    /// container kind and shape, then sorted once by name. OrderBy is stable, so same-name
    /// overloads such as the two Multiply or LowerTriangle entries keep their insertion order.
    /// </summary>
    public static IReadOnlyList<StandardApi> CollectionMembers(TypeSymbol receiver)
    {
        // Arrays and views share the contiguous member set. Only arrays later get the mutating
        // members, and only views get dispose.
        var isContiguous = receiver.Kind is SemanticType.Array or SemanticType.View;
        var isArray = receiver.Kind == SemanticType.Array;
        var isString = receiver.Kind == SemanticType.String;
        var isQuantity = receiver.Kind == SemanticType.Quantity;
        if (!isContiguous && !isString && !isQuantity)
        {
            return Array.Empty<StandardApi>();
        }
        // receiverName serves as the namespace of every entry and appears in its availability
        // note. It is also reused as a parameter or return type wherever an operand must match the
        // receiver type exactly, as in Covariance or ConcatAlong.
        var receiverName = receiver.ToString();
        // Receivers without an element type, such as strings, fall back to "string" so that
        // element is never null. String signatures below spell out "string" directly, so element
        // matters mainly for arrays and views.
        var element = receiver.ElementType?.ToString() ?? "string";
        var result = new List<StandardApi>();
        // All three quantity members take a unit symbol that must be a compile-time constant.
        // ValueIn returns the element type when the quantity has one, otherwise double. The early
        // return skips every generic member, length included.
        if (isQuantity)
        {
            Add("ValueIn", receiver.ElementType?.ToString() ?? "double", "Returns the numeric magnitude in a compatible named unit.", new StandardParameter("unit", "string", "A compile-time constant compatible unit symbol."));
            Add("Format", "string", "Formats the magnitude and compatible unit deterministically.", new StandardParameter("unit", "string", "A compile-time constant compatible unit symbol."));
            Add("Serialize", "string", "Serializes the magnitude and compatible unit deterministically.", new StandardParameter("unit", "string", "A compile-time constant compatible unit symbol."));
            return result.OrderBy(item => item.Name, StringComparer.Ordinal).ToArray();
        }
        // length and lowercase contains are shared by strings and contiguous receivers. For
        // strings, contains takes a substring; for arrays and views, it takes a value of the
        // element type.
        Add("length", "int", "Returns the number of elements or Unicode scalar values.");
        Add("contains", "bool", "Tests whether the receiver contains the requested value.", new StandardParameter("value", isString ? "string" : element, "The value or substring to find."));
        // String positions are counted in Unicode scalar values, per these descriptions, and not
        // in UTF-16 units. Both contains and Contains are added for strings. The final ordinal
        // sort places every PascalCase name, "Contains" included, before every lowercase name such
        // as contains or length.
        if (isString)
        {
            Add("Contains", "bool", "Tests whether the text contains an ordinal substring.", new StandardParameter("value", "string", "The substring to find."));
            Add("StartsWith", "bool", "Tests whether the text begins with an ordinal prefix.", new StandardParameter("prefix", "string", "The prefix to test."));
            Add("EndsWith", "bool", "Tests whether the text ends with an ordinal suffix.", new StandardParameter("suffix", "string", "The suffix to test."));
            // Substring, Insert and Remove all take scalar indices. For "héllo", Substring(1, 3)
            // covers the three scalars "éll" whether é is stored precomposed or not only when it
            // is one scalar; a decomposed é counts as two.
            Add("Substring", "string", "Returns a checked substring indexed by Unicode scalar values.", new StandardParameter("start", "int", "The zero-based scalar start index."), new StandardParameter("length", "int", "The scalar length."));
            Add("IndexOf", "int", "Returns the Unicode scalar index of an ordinal substring, or -1.", new StandardParameter("value", "string", "The substring to locate."));
            Add("LastIndexOf", "int", "Returns the last Unicode scalar index of an ordinal substring, or -1.", new StandardParameter("value", "string", "The substring to locate."));
            // Replace, Split and CountOccurrences require non-empty search text, and Split keeps
            // empty fields. Per its description, splitting "a,,b" on "," gives ["a", "", "b"].
            Add("Replace", "string", "Replaces every non-overlapping occurrence of non-empty ordinal text.", new StandardParameter("oldValue", "string", "The non-empty text to replace."), new StandardParameter("newValue", "string", "The replacement text."));
            Add("Split", "string[]", "Splits on a non-empty ordinal separator while preserving empty fields.", new StandardParameter("separator", "string", "The non-empty separator."));
            Add("Reverse", "string", "Reverses text by Unicode scalar value.");
            Add("Repeat", "string", "Repeats text a non-negative number of times.", new StandardParameter("count", "int", "The non-negative repetition count."));
            Add("Insert", "string", "Inserts text at a checked Unicode scalar boundary.", new StandardParameter("index", "int", "The scalar insertion index."), new StandardParameter("value", "string", "The text to insert."));
            Add("Remove", "string", "Removes a checked Unicode scalar range.", new StandardParameter("start", "int", "The scalar start index."), new StandardParameter("length", "int", "The scalar count to remove."));
            Add("CountOccurrences", "int", "Counts non-overlapping ordinal substring occurrences.", new StandardParameter("value", "string", "The non-empty substring to count."));
            // Padding takes exactly one scalar, so the target width is reached exactly.
            // PadLeft("7", 3) with padding "0" yields "007".
            Add("PadLeft", "string", "Pads on the left to a Unicode scalar width.", new StandardParameter("width", "int", "The non-negative target scalar width."), new StandardParameter("padding", "string", "Exactly one Unicode scalar."));
            Add("PadRight", "string", "Pads on the right to a Unicode scalar width.", new StandardParameter("width", "int", "The non-negative target scalar width."), new StandardParameter("padding", "string", "Exactly one Unicode scalar."));
        }
        // Everything in this block applies to arrays and views of any element type, scientific
        // containers included. Later guards narrow it by element kind and container kind.
        if (isContiguous)
        {
            // Copying a view yields a plain element array, because the copy no longer borrows the
            // view's storage; copying an array keeps the receiver's own type. deepCopy always
            // returns the receiver's type, even for views.
            Add("copy", receiver.Kind == SemanticType.View ? element + "[]" : receiverName, "Returns a detached shallow copy.");
            Add("deepCopy", receiverName, "Returns an ownership-safe recursive copy.");
            // Tensor-only shape members. Return types that depend on compile-time arguments use
            // the placeholder text dimensions, permuted, rank-1 and combined, because this catalog
            // cannot know those extents until the arguments are known.
            if (receiver.ScientificContainer == ScientificContainerKind.Tensor)
            {
                Add("Flatten", element + "[]", "Returns a detached row-major array of every tensor element.");
                // ReverseAxes reverses the extents. A shape of [2,3,4] joins to "4,3,2", so the
                // return type reads Tensor<element>[4,3,2].
                var reversedShape = string.Join(",", receiver.Shape.Reverse());
                Add("ReverseAxes", $"Tensor<{element}>[{reversedShape}]", "Returns a detached tensor whose axis order and coordinates are reversed.");
                Add("Reshape", "Tensor<" + element + ">[dimensions]", "Returns a detached tensor with compile-time extents and unchanged row-major values.",
                    new StandardParameter("dimensions", "int[]", "A compile-time positive shape with unchanged cardinality."));
                Add("PermuteAxes", "Tensor<" + element + ">[permuted]", "Returns a detached tensor with axes reordered by a compile-time permutation.",
                    new StandardParameter("order", "int[]", "A compile-time permutation of every axis index."));
                Add("SumAlong", "Tensor<" + element + ">[rank-1]", "Sums values along a compile-time axis while preserving remaining axis order.",
                    new StandardParameter("axis", "int", "The compile-time zero-based axis."));
                Add("SliceAlong", "Tensor<" + element + ">[rank-1]", "Returns a detached slice at one checked index of a compile-time axis.",
                    new StandardParameter("axis", "int", "The compile-time zero-based axis."),
                    new StandardParameter("index", "int", "The checked compile-time index."));
                Add("ConcatAlong", "Tensor<" + element + ">[combined]", "Concatenates compatible tensors along a compile-time axis.",
                    new StandardParameter("other", receiverName, "A tensor with matching non-concatenated extents."),
                    new StandardParameter("axis", "int", "The compile-time zero-based axis."));
            }
            // These are higher-order members. TResult and TKey appear only as text inside the
            // signature strings; nothing here binds them to a concrete type.
            Add("Filter", element + "[]", "Returns elements satisfying a typed predicate without mutating the receiver.",
                new StandardParameter("predicate", "Func<" + element + ", bool>", "The predicate evaluated once per element in source order."));
            Add("Map", "TResult[]", "Projects elements through a typed selector without mutating the receiver.",
                new StandardParameter("selector", "Func<" + element + ", TResult>", "The selector evaluated once per element in source order."));
            Add("DistinctBy", element + "[]", "Returns first-occurrence-distinct elements by a projected key.",
                new StandardParameter("selector", "Func<" + element + ", TKey>", "The key selector evaluated once per element in source order."));
            Add("OrderBy", element + "[]", "Returns a stable ascending ordering by a projected key.",
                new StandardParameter("selector", "Func<" + element + ", TKey>", "The comparable key selector."));
            Add("MinBy", element, "Returns the first element with the least projected key.",
                new StandardParameter("selector", "Func<" + element + ", TKey>", "The comparable key selector."));
            Add("MaxBy", element, "Returns the first element with the greatest projected key.",
                new StandardParameter("selector", "Func<" + element + ", TKey>", "The comparable key selector."));
            // Reduce and Scan use a reducer of type (accumulated, next) → element. Scan over
            // [1,2,3] with addition yields [1,3,6], and Reduce yields only the last value, 6.
            Add("Reduce", element, "Reduces a non-empty sequence from left to right.",
                new StandardParameter("reducer", $"Func<{element}, {element}, {element}>", "Combines the accumulated and next values in source order."));
            Add("Scan", element + "[]", "Returns every intermediate value of a non-empty left reduction.",
                new StandardParameter("reducer", $"Func<{element}, {element}, {element}>", "Combines the accumulated and next values in source order."));
            Add("Any", "bool", "Tests whether at least one element satisfies a typed predicate with short-circuit evaluation.",
                new StandardParameter("predicate", "Func<" + element + ", bool>", "The predicate evaluated in source order until true."));
            Add("All", "bool", "Tests whether every element satisfies a typed predicate with short-circuit evaluation.",
                new StandardParameter("predicate", "Func<" + element + ", bool>", "The predicate evaluated in source order until false."));
            Add("CountWhere", "int", "Counts elements satisfying a typed predicate.",
                new StandardParameter("predicate", "Func<" + element + ", bool>", "The predicate evaluated once per element in source order."));
            Add("FindIndex", "int", "Returns the first index satisfying a typed predicate, or -1.",
                new StandardParameter("predicate", "Func<" + element + ", bool>", "The predicate evaluated in source order until true."));
            Add("TakeWhile", element + "[]", "Returns leading elements satisfying a typed predicate.",
                new StandardParameter("predicate", "Func<" + element + ", bool>", "The predicate evaluated until its first false result."));
            Add("SkipWhile", element + "[]", "Skips leading elements satisfying a typed predicate.",
                new StandardParameter("predicate", "Func<" + element + ", bool>", "The predicate evaluated until its first false result."));
            Add("First", element, "Returns the first element of a non-empty sequence.");
            Add("Last", element, "Returns the final element of a non-empty sequence.");
            Add("Reverse", element + "[]", "Returns a detached reversed sequence without mutating the receiver.");
            // Per the description, shift 1 on [1,2,3] gives [3,1,2] and shift -1 gives [2,3,1].
            Add("Rotate", element + "[]", "Returns a detached cyclic right rotation; negative shifts rotate left.",
                new StandardParameter("shift", "int", "The signed cyclic shift."));
            // Take and Skip accept counts beyond the length. Take(5) on three elements returns all
            // three, per "up to".
            Add("Take", element + "[]", "Returns up to a non-negative number of leading elements as a detached sequence.",
                new StandardParameter("count", "int", "The non-negative maximum number of elements."));
            Add("Skip", element + "[]", "Returns elements after a non-negative leading count as a detached sequence.",
                new StandardParameter("count", "int", "The non-negative number of elements to skip."));
            // Slice checks its range: start and length must describe a span inside the receiver,
            // unlike Take and Skip, which clamp.
            Add("Slice", element + "[]", "Returns a checked detached range.",
                new StandardParameter("start", "int", "The zero-based start index."),
                new StandardParameter("length", "int", "The non-negative range length."));
            Add("IndexOf", "int", "Returns the first zero-based index of a value, or -1.",
                new StandardParameter("value", element, "The value to locate."));
            Add("LastIndexOf", "int", "Returns the last zero-based index of a value, or -1.",
                new StandardParameter("value", element, "The value to locate."));
            Add("Distinct", element + "[]", "Returns first-occurrence-distinct elements without mutating the receiver.");
            Add("Concat", element + "[]", "Returns a detached concatenation in receiver-then-argument order.",
                new StandardParameter("other", element + "[]", "The compatible sequence appended to the receiver."));
            Add("Interleave", element + "[]", "Alternates elements from compatible sequences and appends any remainder.",
                new StandardParameter("other", element + "[]", "The compatible sequence to interleave."));
            // Chunk and Window differ in overlap. With size 2 over [1,2,3], Chunk gives
            // [[1,2],[3]] and Window gives [[1,2],[2,3]]. Window returns no windows when size
            // exceeds the length, because every window must be exactly that size.
            Add("Chunk", element + "[][]", "Partitions the receiver into detached non-empty chunks.",
                new StandardParameter("size", "int", "The strictly positive maximum chunk size."));
            Add("Window", element + "[][]", "Returns every overlapping detached window of an exact positive size.",
                new StandardParameter("size", "int", "The strictly positive window size."));
            Add("SequenceEqual", "bool", "Tests equal length and ordered element equality.",
                new StandardParameter("other", element + "[]", "The compatible sequence to compare."));
            Add("CountOccurrences", "int", "Counts elements equal to a supplied value.",
                new StandardParameter("value", element, "The value to count."));
            // In [2,1,1,2], both values occur twice. 2 appears first, so Mode returns 2.
            Add("Mode", element, "Returns the most frequent element; ties select the earliest first occurrence.");
            // The set members compare distinct values and ignore order and repeats. [1,1,2]
            // IsProperSubsetOf [1,2,3] is true, but against [2,1] it is false, because the
            // distinct sets are equal.
            Add("SetEquals", "bool", "Tests distinct-value equality while ignoring order and duplicates.",
                new StandardParameter("other", element + "[]", "The compatible sequence to compare as a set."));
            Add("Overlaps", "bool", "Tests whether the sequences share a value.",
                new StandardParameter("other", element + "[]", "The compatible sequence to compare as a set."));
            Add("IsSubsetOf", "bool", "Tests whether every distinct receiver value occurs in the other sequence.",
                new StandardParameter("other", element + "[]", "The candidate superset."));
            Add("IsProperSubsetOf", "bool", "Tests strict distinct-value subset inclusion.",
                new StandardParameter("other", element + "[]", "The candidate strict superset."));
            Add("IsSupersetOf", "bool", "Tests whether every distinct other value occurs in the receiver.",
                new StandardParameter("other", element + "[]", "The candidate subset."));
            Add("IsProperSupersetOf", "bool", "Tests strict distinct-value superset inclusion.",
                new StandardParameter("other", element + "[]", "The candidate strict subset."));
            // The set operations are stable: results keep first-occurrence order. Union of [3,1]
            // and [1,2] gives [3,1,2], and SymmetricDifference gives [3,2].
            Add("Union", element + "[]", "Returns stable distinct values occurring in either sequence.",
                new StandardParameter("other", element + "[]", "The compatible right sequence."));
            Add("Intersect", element + "[]", "Returns stable distinct receiver values occurring in the other sequence.",
                new StandardParameter("other", element + "[]", "The compatible right sequence."));
            Add("Except", element + "[]", "Returns stable distinct receiver values absent from the other sequence.",
                new StandardParameter("other", element + "[]", "The compatible right sequence."));
            Add("SymmetricDifference", element + "[]", "Returns stable distinct values occurring in exactly one sequence.",
                new StandardParameter("other", element + "[]", "The compatible right sequence."));
            // Join appears only when the element kind is String. A null element type fails the
            // test, because ?. yields null, which matches no kind.
            if (receiver.ElementType?.Kind == SemanticType.String)
            {
                Add("Join", "string", "Joins every string element with a separator.",
                    new StandardParameter("separator", "string", "The separator placed between adjacent elements."));
            }
            // The numeric group covers int, long, float and double elements; decimal is left out
            // here even though sort accepts it below. Reductions such as Sum, Min and Clamp keep
            // the element type, while statistics and norms return double.
            if (receiver.ElementType?.Kind is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double)
            {
                Add("Sum", element, "Returns the additive reduction; an empty sequence returns numeric zero.");
                Add("Product", element, "Returns the multiplicative reduction; an empty sequence returns numeric one.");
                // Scientific containers keep their own type for cumulative results, while plain
                // arrays and views get element[]. Cumulative minimum and maximum are offered only
                // to plain sequences and vectors, not to matrices or tensors.
                Add("CumulativeSum", receiver.IsScientificContainer ? receiverName : element + "[]", "Returns inclusive prefix sums.");
                Add("CumulativeProduct", receiver.IsScientificContainer ? receiverName : element + "[]", "Returns inclusive prefix products.");
                if (!receiver.IsScientificContainer || receiver.ScientificContainer == ScientificContainerKind.Vector)
                {
                    Add("CumulativeMinimum", receiver.IsScientificContainer ? receiverName : element + "[]", "Returns inclusive prefix minima; empty input returns empty.");
                    Add("CumulativeMaximum", receiver.IsScientificContainer ? receiverName : element + "[]", "Returns inclusive prefix maxima; empty input returns empty.");
                }
                Add("PeakToPeak", element, "Returns maximum minus minimum for a non-empty sequence.");
                if (!receiver.IsScientificContainer || receiver.ScientificContainer == ScientificContainerKind.Vector)
                {
                    // Differences shortens the sequence by one, so a vector of shape [5] returns
                    // Vector<element>[4]. Math.Max keeps the extent from reaching -1 when the
                    // shape is [0] or absent, since ElementAtOrDefault reads a missing extent as
                    // 0.
                    var differenceReturn = receiver.IsScientificContainer
                        ? $"Vector<{element}>[{Math.Max(0, receiver.Shape.ElementAtOrDefault(0) - 1)}]"
                        : element + "[]";
                    Add("Differences", differenceReturn, "Returns consecutive differences value[i+1]-value[i].");
                }
                Add("Average", "double", "Returns the arithmetic mean of a non-empty numeric sequence.");
                Add("Min", element, "Returns the least value of a non-empty numeric sequence.");
                Add("Max", element, "Returns the greatest value of a non-empty numeric sequence.");
                Add("ArgMin", "int", "Returns the first index of the least value in a non-empty numeric sequence.");
                Add("ArgMax", "int", "Returns the first index of the greatest value in a non-empty numeric sequence.");
                Add("Order", element + "[]", "Returns a detached ascending ordering without mutating the receiver.");
                Add("Median", "double", "Returns the median of a non-empty numeric sequence.");
                Add("Variance", "double", "Returns the population variance of a non-empty numeric sequence.");
                Add("StandardDeviation", "double", "Returns the population standard deviation of a non-empty numeric sequence.");
                Add("MeanAbsoluteDeviation", "double", "Returns mean absolute deviation about the arithmetic mean.");
                // GeometricMean and HarmonicMean accept only finite positive values. For [1,4],
                // the geometric mean is 2 and the harmonic mean is 2/(1+0.25) = 1.6.
                Add("GeometricMean", "double", "Returns the log-stabilized geometric mean of finite positive values.");
                Add("HarmonicMean", "double", "Returns the harmonic mean of finite positive values.");
                Add("Skewness", "double", "Returns the uncorrected population third standardized central moment.");
                Add("ExcessKurtosis", "double", "Returns the uncorrected population fourth standardized central moment minus three.");
                // The moving averages are offered only to plain arrays and views, never to
                // scientific containers. With alpha 0.5 on [2,4], the exponential average seeds
                // with 2, then computes 0.5·4 + 0.5·2 = 3, giving [2,3].
                if (!receiver.IsScientificContainer)
                {
                    Add("MovingAverage", "double[]", "Returns trailing fixed-window arithmetic means.",
                        new StandardParameter("window", "int", "The positive window size, no greater than a non-empty input length."));
                    Add("ExponentialMovingAverage", "double[]", "Returns a first-sample-seeded exponential moving average.",
                        new StandardParameter("alpha", "double", "The smoothing factor in (0, 1]."));
                }
                // R7 interpolates at position (n−1)·p. For [1,2,3,4] and p = 0.5, the position is
                // 1.5, which lies halfway between 2 and 3, so the result is 2.5.
                Add("Quantile", "double", "Returns the R7 linearly interpolated quantile of a non-empty sequence.",
                    new StandardParameter("probability", "double", "The inclusive probability in [0, 1]."));
                // Every binary statistic types its operand as receiverName. The other sequence
                // must therefore have exactly the receiver's type, including a vector's extent,
                // not merely the same element type.
                Add("Covariance", "double", "Returns stable population covariance with an equal-length non-empty sequence.",
                    new StandardParameter("other", receiverName, "The equal-length numeric sequence."));
                Add("Correlation", "double", "Returns Pearson correlation with an equal-length nonconstant numeric sequence.",
                    new StandardParameter("other", receiverName, "The equal-length numeric sequence."));
                Add("Distance", "double", "Returns stable Euclidean distance to an equal-length numeric sequence.",
                    new StandardParameter("other", receiverName, "The equal-length numeric sequence."));
                Add("ManhattanDistance", "double", "Returns Manhattan distance to an equal-length numeric sequence.",
                    new StandardParameter("other", receiverName, "The equal-length numeric sequence."));
                Add("ChebyshevDistance", "double", "Returns maximum-coordinate distance to an equal-length numeric sequence.",
                    new StandardParameter("other", receiverName, "The equal-length numeric sequence."));
                Add("MeanAbsoluteError", "double", "Returns mean absolute error against an equal-length non-empty numeric sequence.",
                    new StandardParameter("other", receiverName, "The equal-length non-empty numeric sequence."));
                Add("MeanSquaredError", "double", "Returns mean squared error against an equal-length non-empty numeric sequence.",
                    new StandardParameter("other", receiverName, "The equal-length non-empty numeric sequence."));
                Add("CosineSimilarity", "double", "Returns scale-safe cosine similarity with a nonzero equal-length numeric sequence.",
                    new StandardParameter("other", receiverName, "The equal-length numeric sequence."));
                Add("Hadamard", receiverName, "Returns elementwise products with a shape-compatible numeric sequence.",
                    new StandardParameter("other", receiverName, "The compatible right operand."));
                Add("Norm", "double", "Returns the Euclidean norm using stable scaled accumulation.");
                Add("L1Norm", "double", "Returns the sum of absolute magnitudes; empty input returns zero.");
                Add("InfinityNorm", "double", "Returns the greatest absolute magnitude; empty input returns zero.");
                Add("RootMeanSquare", "double", "Returns the stable root-mean-square magnitude of a non-empty sequence.");
                // Vector receivers keep their extent with double elements, so Vector<int>[3] maps
                // to Vector<double>[3]. Every other receiver, matrices and tensors included, gets
                // a plain double[] from Normalize, Center, Standardize and Softmax.
                var vectorResult = receiver.IsScientificContainer && receiver.ScientificContainer == ScientificContainerKind.Vector
                    ? $"Vector<double>[{receiver.Shape.ElementAtOrDefault(0)}]" : "double[]";
                Add("Normalize", vectorResult, "Returns a detached unit-length sequence; zero and empty sequences are rejected.");
                Add("Center", vectorResult, "Returns values centered about their arithmetic mean; empty input is rejected.");
                Add("Standardize", vectorResult, "Returns population z-scores; empty and constant inputs are rejected.");
                // Softmax is computed stably, which is typically done by shifting by the maximum
                // before exponentiating. [0,0] yields [0.5,0.5], and LogSumExp of [0,0] is ln 2.
                Add("Softmax", vectorResult, "Returns stable normalized exponentials; empty and non-finite inputs are rejected.");
                Add("LogSumExp", "double", "Returns the stable logarithm of summed exponentials for finite non-empty input.");
                // The Clamp bounds are typed as the element type, not double, so an int array is
                // clamped with int bounds.
                Add("Clamp", receiver.IsScientificContainer ? receiverName : element + "[]", "Returns a detached sequence clamped to an inclusive range.",
                    new StandardParameter("minimum", element, "The inclusive lower bound."),
                    new StandardParameter("maximum", element, "The inclusive upper bound."));
                // Dot is available to plain sequences and vectors. Inner, which computes the same
                // product, appears only for vectors.
                if (!receiver.IsScientificContainer || receiver.ScientificContainer == ScientificContainerKind.Vector)
                {
                    Add("Dot", element, "Returns the inner product with an equal-length numeric sequence.",
                        new StandardParameter("other", receiverName, "The equal-length right operand."));
                }
                if (receiver.ScientificContainer == ScientificContainerKind.Vector)
                {
                    Add("Inner", element, "Returns the inner product with an equal-length real vector.",
                        new StandardParameter("other", receiverName, "The equal-length right vector."));
                    // Outer uses the receiver length for rows and leaves columns as a placeholder,
                    // taken from the other vector's length. Shape [3] against a length-2 vector
                    // describes a 3×2 result.
                    Add("Outer", $"Matrix<double>[{receiver.Shape.ElementAtOrDefault(0)},columns]", "Returns the row-major outer product with another real vector.",
                        new StandardParameter("other", "Vector<" + element + ">[columns]", "The right vector; its length becomes the result column count."));
                    Add("ProjectionOnto", vectorResult, "Returns the orthogonal projection onto a compatible nonzero vector.",
                        new StandardParameter("axis", receiverName, "The nonzero projection axis."));
                    Add("RejectionFrom", vectorResult, "Returns the component orthogonal to a compatible nonzero vector.",
                        new StandardParameter("axis", receiverName, "The nonzero rejection axis."));
                    Add("AngleTo", "double", "Returns the unsigned angle in radians to a compatible nonzero vector.",
                        new StandardParameter("other", receiverName, "The nonzero comparison vector."));
                }
                // Count is tested first, so Shape[0] is read only when exactly one extent exists.
                // Cross therefore appears only for vectors of length 3.
                if (receiver.ScientificContainer == ScientificContainerKind.Vector && receiver.Shape.Count == 1 && receiver.Shape[0] == 3)
                {
                    Add("Cross", "Vector<double>[3]", "Returns the right-handed three-dimensional cross product.", new StandardParameter("other", receiverName, "The three-component right operand."));
                }
            }
            // The matrix block is not nested in the numeric-element check, so these members appear
            // for any matrix element type. The shape is read as [rows, columns], and missing
            // extents print as 0. For shape [2,3]: Transpose gives [3,2], Row gives Vector[3],
            // Column gives Vector[2], and Diagonal gives Vector[min(2,3)] = Vector[2].
            if (receiver.ScientificContainer == ScientificContainerKind.Matrix)
            {
                Add("Transpose", $"Matrix<{element}>[{receiver.Shape.ElementAtOrDefault(1)},{receiver.Shape.ElementAtOrDefault(0)}]", "Returns a detached row-major matrix with rows and columns exchanged.");
                Add("Row", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(1)}]", "Returns a checked detached matrix row.", new StandardParameter("index", "int", "The zero-based row index."));
                Add("Column", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(0)}]", "Returns a checked detached matrix column.", new StandardParameter("index", "int", "The zero-based column index."));
                Add("Diagonal", $"Vector<{element}>[{Math.Min(receiver.Shape.ElementAtOrDefault(0), receiver.Shape.ElementAtOrDefault(1))}]", "Returns the detached main diagonal.");
                // The vector overload requires a right-hand length equal to the column count and
                // yields one value per row. The matrix overload requires the right matrix's row
                // count to equal this column count, and its columns stay a placeholder.
                Add("Multiply", $"Vector<double>[{receiver.Shape.ElementAtOrDefault(0)}]", "Multiplies the matrix by a compatible vector.", new StandardParameter("right", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(1)}]", "The right-hand vector."));
                Add("Multiply", "Matrix<double>[rows,columns]", "Multiplies the matrix by a shape-compatible matrix.", new StandardParameter("right", $"Matrix<{element}>[{receiver.Shape.ElementAtOrDefault(1)},columns]", "The right-hand matrix."));
                Add("Kronecker", "Matrix<double>[rows,columns]", "Returns the block-ordered Kronecker product with another matrix.", new StandardParameter("right", "Matrix<real>[rows,columns]", "The right-hand dense real matrix."));
                Add("MatrixRank", "int", "Returns deterministic tolerance-based numerical rank using pivoted elimination.");
                // Nullity counts columns minus rank. A 3×4 matrix of rank 2 has nullity 4 − 2 = 2.
                Add("Nullity", "int", "Returns the column nullity, Columns - MatrixRank().");
                Add("LowerTriangle", $"Matrix<{element}>[{receiver.Shape.ElementAtOrDefault(0)},{receiver.Shape.ElementAtOrDefault(1)}]", "Returns a detached matrix with entries above the main diagonal cleared.");
                // The diagonal offset selects which diagonal bounds the kept triangle, and 0 means
                // the main diagonal. Each triangle member is offered both with and without the
                // offset, and the no-argument form sorts first.
                Add("LowerTriangle", $"Matrix<{element}>[{receiver.Shape.ElementAtOrDefault(0)},{receiver.Shape.ElementAtOrDefault(1)}]", "Returns a detached matrix with entries above the selected diagonal cleared.", new StandardParameter("diagonal", "int", "The diagonal offset; zero selects the main diagonal."));
                Add("UpperTriangle", $"Matrix<{element}>[{receiver.Shape.ElementAtOrDefault(0)},{receiver.Shape.ElementAtOrDefault(1)}]", "Returns a detached matrix with entries below the main diagonal cleared.");
                Add("UpperTriangle", $"Matrix<{element}>[{receiver.Shape.ElementAtOrDefault(0)},{receiver.Shape.ElementAtOrDefault(1)}]", "Returns a detached matrix with entries below the selected diagonal cleared.", new StandardParameter("diagonal", "int", "The diagonal offset; zero selects the main diagonal."));
                Add("IsLowerTriangular", "bool", "Tests whether every entry above the main diagonal is zero.");
                Add("IsLowerTriangular", "bool", "Tests whether every entry above the selected diagonal is zero.", new StandardParameter("diagonal", "int", "The diagonal offset; zero selects the main diagonal."));
                Add("IsUpperTriangular", "bool", "Tests whether every entry below the main diagonal is zero.");
                Add("IsUpperTriangular", "bool", "Tests whether every entry below the selected diagonal is zero.", new StandardParameter("diagonal", "int", "The diagonal offset; zero selects the main diagonal."));
                Add("IsSymmetric", "bool", "Tests exact equality with the transpose; rectangular matrices return false.");
                Add("IsDiagonal", "bool", "Tests whether every off-diagonal entry is exactly zero.");
                Add("FrobeniusNorm", "double", "Returns the scale-safe square root of the sum of squared entries.");
                Add("MatrixOneNorm", "double", "Returns the maximum absolute column sum.");
                Add("MatrixInfinityNorm", "double", "Returns the maximum absolute row sum.");
                Add("RowSums", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(0)}]", "Returns one exact sum per row.");
                Add("ColumnSums", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(1)}]", "Returns one exact sum per column.");
                Add("RowMeans", $"Vector<double>[{receiver.Shape.ElementAtOrDefault(0)}]", "Returns one arithmetic mean per row.");
                Add("ColumnMeans", $"Vector<double>[{receiver.Shape.ElementAtOrDefault(1)}]", "Returns one arithmetic mean per column.");
                Add("RowMinima", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(0)}]", "Returns one minimum per row.");
                Add("ColumnMinima", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(1)}]", "Returns one minimum per column.");
                Add("RowMaxima", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(0)}]", "Returns one maximum per row.");
                Add("ColumnMaxima", $"Vector<{element}>[{receiver.Shape.ElementAtOrDefault(1)}]", "Returns one maximum per column.");
                // Both checks run before indexing, so Shape[0] and Shape[1] exist and are equal.
                // Only square matrices get power, Cholesky, trace, determinant, inverse and Solve.
                // MatrixPower(0) returns the identity, and negative exponents go through the
                // inverse.
                if (receiver.Shape.Count == 2 && receiver.Shape[0] == receiver.Shape[1])
                {
                    Add("MatrixPower", $"Matrix<double>[{receiver.Shape[0]},{receiver.Shape[1]}]", "Raises the matrix to an integer power; zero returns identity and negative powers invert.", new StandardParameter("exponent", "int", "The integer exponent."));
                    Add("Cholesky", $"Matrix<double>[{receiver.Shape[0]},{receiver.Shape[1]}]", "Returns the lower-triangular Cholesky factor of a symmetric positive-definite matrix.");
                    Add("Trace", "double", "Returns the diagonal sum of a square matrix.");
                    Add("Determinant", "double", "Returns the determinant using partial-pivot elimination.");
                    Add("Inverse", $"Matrix<double>[{receiver.Shape[0]},{receiver.Shape[1]}]", "Returns the inverse using partial-pivot Gauss-Jordan elimination; singular matrices are rejected.");
                    Add("Solve", $"Vector<double>[{receiver.Shape[0]}]", "Solves A*x=b using partial-pivot elimination.", new StandardParameter("right", $"Vector<{element}>[{receiver.Shape[0]}]", "The right-hand-side vector."));
                }
            }
        }
        // Views borrow storage, so dispose ends that borrow. It is the only member specific to
        // views.
        if (receiver.Kind == SemanticType.View)
        {
            Add("dispose", "unit", "Ends the borrowed view lifetime.");
        }
        // The mutating members change the array in place and return unit, except where the removed
        // or tested value is useful as a result.
        if (isArray)
        {
            Add("append", "unit", "Appends one element to the mutable array.", new StandardParameter("value", element, "The appended element."));
            Add("addRange", "unit", "Appends every element of a detached compatible sequence in order.", new StandardParameter("values", element + "[]", "The values to append."));
            Add("insert", "unit", "Inserts one element at an index.", new StandardParameter("index", "int", "The insertion index."), new StandardParameter("value", element, "The inserted element."));
            Add("insertRange", "unit", "Inserts every element of a detached compatible sequence at an index.", new StandardParameter("index", "int", "The insertion index."), new StandardParameter("values", element + "[]", "The values to insert."));
            Add("removeRange", "unit", "Removes a checked contiguous range.", new StandardParameter("index", "int", "The first removal index."), new StandardParameter("count", "int", "The number of elements to remove."));
            // sort and binarySearch accept decimal and string elements, unlike the numeric
            // statistics group. A miss returns the bitwise complement of the insertion point:
            // searching 4 in [1,3,5] inserts at 2 and returns ~2 = −3.
            if (receiver.ElementType?.Kind is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Decimal or SemanticType.String)
            {
                Add("sort", "unit", "Sorts the owned array in natural ascending order.");
                Add("binarySearch", "int", "Searches a naturally sorted array; absence returns the complemented insertion index.", new StandardParameter("value", element, "The value to locate."));
            }
            Add("removeAt", element, "Removes and returns the element at an index.", new StandardParameter("index", "int", "The removal index."));
            Add("pop", element, "Removes and returns the final element.");
            Add("peek", element, "Returns the final element without mutation.");
            Add("clear", "unit", "Removes every element while retaining owned capacity.");
            Add("addUnique", "bool", "Appends an absent element and reports whether mutation occurred.", new StandardParameter("value", element, "The candidate element."));
            Add("reserve", "unit", "Ensures at least the requested capacity.", new StandardParameter("capacity", "int", "The minimum capacity."));
            Add("capacity", "int", "Returns the owned array capacity.");
            // view returns a borrowed view<element>, which is the receiver kind that later gets
            // dispose.
            Add("view", "view<" + element + ">", "Creates a checked borrowed view.", new StandardParameter("start", "int", "The first index."), new StandardParameter("length", "int", "The view length."));
        }
        // Sorts once across all groups with ordinal comparison, so the output order does not
        // depend on which guards added which entries.
        return result.OrderBy(item => item.Name, StringComparer.Ordinal).ToArray();

        // Closes over result and receiverName. Each entry gets the receiver type as its namespace,
        // and its example is built from the parameter names: Slice yields "let result =
        // receiver.Slice(start, length)", while a member without parameters yields
        // "receiver.First()".
        void Add(string name, string returnType, string description, params StandardParameter[] parameters)
            => result.Add(new StandardApi(receiverName, name, StandardApiKind.Function, returnType, description, parameters,
                "Available for `" + receiverName + "` receivers under the collection ownership contract.",
                $"let result = receiver.{name}({string.Join(", ", parameters.Select(item => item.Name))})"));
    }

    /// <summary>
    /// Converts one constant into a parameterless entry in its own namespace. The value uses G17,
    /// which gives enough digits for a double to round-trip. The uncertainty is shown to six
    /// significant digits, or as "exact". The example reads the constant through its qualified
    /// name.
    /// </summary>
    public static StandardApi ConstantApi(StandardConstant constant)
    {
        var dimension = constant.Dimension == PhysicalDimension.Dimensionless ? "dimensionless" : constant.Dimension.ToString();
        var uncertainty = constant.IsExact ? "exact" : $"standard uncertainty {constant.StandardUncertainty:G6}";
        return new StandardApi(constant.Namespace, constant.Name, StandardApiKind.Constant, constant.Type.ToString(),
            $"{Humanize(constant.Name)}. Value {constant.Value:G17}; {dimension}; {uncertainty}. Source: {constant.SourceEdition}.",
            Array.Empty<StandardParameter>(), "Available as an SI-coherent constant.", "let value = " + constant.QualifiedName);
    }

    /// <summary>
    /// The four prelude entries have an empty namespace, so they never appear in Namespaces or in a
    /// Members call for a real namespace; only TryGetPreludeFunction reaches them. Unlike the math
    /// list, they keep the order written here. The parameter type "any..." marks a variadic list of
    /// printable values, all evaluated before output starts.
    /// </summary>
    private static IReadOnlyList<StandardApi> CreatePreludeFunctions()
    {
        return new[]
        {
            new StandardApi("", "print", StandardApiKind.Function, "unit",
                "Writes invariant, space-separated values without a trailing newline.",
                [new StandardParameter("values", "any...", "Zero or more expressions, evaluated left to right before output begins.")],
                "All printable SS values.", "print(\"progress\", 0.5)"),
            new StandardApi("", "printLine", StandardApiKind.Function, "unit",
                "Writes invariant, space-separated values followed by exactly one newline.",
                [new StandardParameter("values", "any...", "Zero or more expressions, evaluated left to right before output begins.")],
                "All printable SS values.", "printLine(\"complete\")"),
            new StandardApi("", "println", StandardApiKind.Function, "unit",
                "Exact alias of printLine.",
                [new StandardParameter("values", "any...", "Zero or more expressions, evaluated left to right before output begins.")],
                "All printable SS values.", "println(\"complete\")"),
            new StandardApi("", "reportProgress", StandardApiKind.Function, "unit",
                "Reports one normalized progress value through a strongly typed callback.",
                [new StandardParameter("callback", "Action<double>", "The observer invoked synchronously in reporting order."),
                new StandardParameter("value", "double", "The progress value chosen by the operation.")],
                "The callback controls dispatch; UI applications may marshal it to their synchronization context.",
                "reportProgress(progress, 0.5)")
        };
    }

    /// <summary>
    /// The local helpers funnel into Api, which forces every parameter and the return type to
    /// double. Entries that need int, bool, tuple or complex types are built directly as
    /// StandardApi with a MathOperation. Aliases reuse an existing operation and differ only by
    /// name and text, and the finished list is sorted by ordinal name.
    /// </summary>
    private static IReadOnlyList<StandardApi> CreateMathFunctions()
    {
        var result = new List<StandardApi>();

        void AddFunctionUnary(string name, MathOperation op, string parameter, string parameterDescription, string description, string domain, string example)
        {
            result.Add(Api(name, op, description, domain, example, (parameter, parameterDescription)));
        }
        // Gives unary doubles a generic finite-value parameter, a finite-result domain and the
        // example "let y = name(value)", so sinh yields "let y = sinh(value)".
        void AddUnaryDouble(string name, MathOperation op, string description)
        {
            AddFunctionUnary(name, op, "value", "A finite dimensionless number.", description, "The result must be finite.", "let y = " + name + "(value)");
        }
        // Angle functions take their input in radians and share one description pattern. The noun
        // completes "Returns the … of an angle".
        void AddAngle(string name, MathOperation op, string noun, string example)
        {
            AddFunctionUnary(name, op, "angle", "An angle in radians.", "Returns the " + noun + " of an angle.", "The angle is dimensionless and interpreted in radians; the result must be finite.", example);
        }
        void AddTrigInverse(string name, MathOperation op, string noun, string domain, string example)
        {
            AddFunctionUnary(name, op, "value", "A dimensionless numeric value.", "Returns the principal " + noun + " in radians.", domain, example);
        }
        void AddPair(string name, MathOperation op, string first, string second, string description, string domain, string example)
        {
            result.Add(Api(name, op, description, domain, example, (first, "The " + first + " operand."), (second, "The " + second + " operand.")));
        }
        // Predicates return bool and accept any double, NaN and infinities included, because
        // classifying such values is their purpose.
        void AddPredicate(string name, MathOperation op, string description)
        {
            result.Add(new StandardApi("Math", name, StandardApiKind.Function, "bool", description,
                [new StandardParameter("value", "double", "The value to classify.")],
                "Accepts any double value.", "let result = " + name + "(value)", op));
        }

        AddFunctionUnary("square", MathOperation.Square, "value", "The value to multiply by itself.", "Returns the square of a number or dimensioned quantity.", "All finite values; absolute temperature points are excluded.", "let area = square(3.0)");
        AddFunctionUnary("sqrt", MathOperation.SquareRoot, "value", "The value whose principal square root is required.", "Returns the principal square root.", "The value must be non-negative and a dimensioned value must have even exponents.", "let side = sqrt(9.0)");
        AddFunctionUnary("cbrt", MathOperation.CubeRoot, "value", "The value whose cube root is required.", "Returns the real cube root.", "All finite values; dimension exponents must admit a cube root.", "let side = cbrt(8.0)");
        // pow with a dimensioned base needs an integral exponent known at compile time: a length
        // squared is a valid area, but a non-integral exponent has no defined dimension.
        AddPair("pow", MathOperation.Power, "value", "exponent", "Raises a value to a power.", "A dimensioned base requires a compile-time integral exponent.", "let cube = pow(2.0, 3.0)");
        AddPair("hypot", MathOperation.Hypotenuse, "x", "y", "Returns sqrt(x*x + y*y) with stable scaling.", "Arguments must be finite numbers.", "let diagonal = hypot(3.0, 4.0)");

        AddAngle("sin", MathOperation.Sin, "sine", "let y = Math.sin(Math.pi / 4)");
        AddAngle("cos", MathOperation.Cos, "cosine", "let y = Math.cos(0.0)");
        AddAngle("tan", MathOperation.Tan, "tangent", "let y = Math.tan(Math.pi / 4)");
        AddTrigInverse("asin", MathOperation.Asin, "arcsine", "[-1, 1]", "let angle = asin(0.5)");
        AddTrigInverse("acos", MathOperation.Acos, "arccosine", "[-1, 1]", "let angle = acos(0.5)");
        AddTrigInverse("atan", MathOperation.Atan, "arctangent", "all finite numbers", "let angle = atan(1.0)");
        // atan2 takes y first, then x. atan2(1, −1) lands in the second quadrant at 3π/4, which
        // atan(−1) alone cannot distinguish.
        AddPair("atan2", MathOperation.Atan2, "y", "x", "Returns the quadrant-aware angle in radians.", "Arguments must be finite and must not both be zero.", "let angle = atan2(y, x)");

        AddUnaryDouble("sinh", MathOperation.Sinh, "Returns the hyperbolic sine.");
        AddUnaryDouble("cosh", MathOperation.Cosh, "Returns the hyperbolic cosine.");
        AddUnaryDouble("tanh", MathOperation.Tanh, "Returns the hyperbolic tangent.");
        AddUnaryDouble("asinh", MathOperation.Asinh, "Returns the inverse hyperbolic sine.");
        AddFunctionUnary("acosh", MathOperation.Acosh, "value", "A dimensionless number greater than or equal to one.", "Returns the inverse hyperbolic cosine.", "value >= 1", "let y = acosh(1.0)");
        AddFunctionUnary("atanh", MathOperation.Atanh, "value", "A dimensionless number strictly between minus one and one.", "Returns the inverse hyperbolic tangent.", "-1 < value < 1", "let y = atanh(0.5)");
        AddUnaryDouble("exp", MathOperation.Exp, "Returns e raised to the supplied power.");
        AddUnaryDouble("expm1", MathOperation.ExpMinusOne, "Accurately returns exp(value) - 1 for values near zero.");
        AddFunctionUnary("log", MathOperation.Log, "value", "A positive dimensionless number.", "Returns the natural logarithm.", "value > 0", "let y = log(Math.e)");
        AddFunctionUnary("log10", MathOperation.Log10, "value", "A positive dimensionless number.", "Returns the base-ten logarithm.", "value > 0", "let y = log10(100.0)");
        AddFunctionUnary("log2", MathOperation.Log2, "value", "A positive dimensionless number.", "Returns the base-two logarithm.", "value > 0", "let y = log2(8.0)");
        AddFunctionUnary("log1p", MathOperation.LogOnePlus, "value", "A dimensionless number greater than minus one.", "Accurately returns log(1 + value) near zero.", "value > -1", "let y = log1p(0.01)");

        AddUnaryDouble("abs", MathOperation.Abs, "Returns the absolute magnitude.");
        AddUnaryDouble("sign", MathOperation.Sign, "Returns -1, 0, or 1 for the value's sign.");
        AddPair("min", MathOperation.Min, "left", "right", "Returns the smaller value.", "Finite numeric arguments.", "let low = min(a, b)");
        AddPair("max", MathOperation.Max, "left", "right", "Returns the larger value.", "Finite numeric arguments.", "let high = max(a, b)");
        // clamp is added through Api directly because none of the helpers takes three operands.
        // clamp(1.5, 0.0, 1.0) returns 1.0.
        result.Add(Api("clamp", MathOperation.Clamp, "Returns value constrained to the inclusive range [minimum, maximum].", "minimum must not exceed maximum.", "let bounded = clamp(value, 0.0, 1.0)",
            ("value", "The value to constrain."), ("minimum", "The inclusive lower bound."), ("maximum", "The inclusive upper bound.")));
        AddUnaryDouble("floor", MathOperation.Floor, "Rounds downward to an integral-valued double.");
        AddUnaryDouble("ceil", MathOperation.Ceiling, "Rounds upward to an integral-valued double.");
        AddUnaryDouble("round", MathOperation.Round, "Rounds to the nearest integer using ties-to-even.");
        AddUnaryDouble("trunc", MathOperation.Truncate, "Rounds toward zero to an integral-valued double.");

        AddPair("remainder", MathOperation.Remainder, "value", "divisor", "Returns the IEEE 754 remainder.", "The divisor must be non-zero.", "let r = remainder(5.0, 2.0)");
        AddPair("mod", MathOperation.Modulus, "value", "divisor", "Returns the truncating remainder.", "The divisor must be non-zero.", "let r = mod(5.0, 2.0)");
        AddPredicate("isFinite", MathOperation.IsFinite, "Tests whether a number is finite.");
        AddPredicate("isNaN", MathOperation.IsNaN, "Tests whether a number is not-a-number.");
        AddPredicate("isInfinity", MathOperation.IsInfinity, "Tests whether a number is positive or negative infinity.");
        // getExponent returns int, so it bypasses Api. Since 8.0 = 1·2³, the example returns 3.
        result.Add(new StandardApi("Math", "getExponent", StandardApiKind.Function, "int", "Returns the unbiased binary exponent of a double.",
            [new StandardParameter("value", "double", "The value to decompose.")],
            "Accepts every double value.", "let exponent = Math.getExponent(8.0)", MathOperation.GetExponent));
        result.Add(new StandardApi("Math", "scaleB", StandardApiKind.Function, "double", "Multiplies a value by an exact integral power of two.",
            [new StandardParameter("value", "double", "The value to scale."),
            new StandardParameter("exponent", "int", "The binary exponent adjustment.")],
            "The resulting double may be finite, subnormal, zero, or infinite.", "let scaled = Math.scaleB(0.75, 4)", MathOperation.ScaleB));
        AddPair("copySign", MathOperation.CopySign, "magnitude", "sign", "Returns the first magnitude with the second value's sign bit.", "Accepts every double value, including signed zero.", "let signed = Math.copySign(3.5, -0.0)");
        AddPair("nextAfter", MathOperation.NextAfter, "value", "direction", "Returns the adjacent representable value toward the direction.", "Accepts every double value.", "let adjacent = Math.nextAfter(1.0, 2.0)");
        AddUnaryDouble("nextUp", MathOperation.NextUp, "Returns the adjacent representable value toward positive infinity.");
        AddUnaryDouble("nextDown", MathOperation.NextDown, "Returns the adjacent representable value toward negative infinity.");
        // ulp gives the spacing at the value's magnitude. At 1.0 that spacing is 2⁻⁵², which is
        // double epsilon.
        AddUnaryDouble("ulp", MathOperation.Ulp, "Returns the positive spacing to the next larger magnitude at the value.");
        result.Add(Api("fma", MathOperation.FusedMultiplyAdd, "Returns x*y+addend with one final binary rounding.", "Accepts finite doubles; overflow is reported by the mathematical runtime contract.", "let value = Math.fma(x, y, addend)",
            ("x", "The first factor."), ("y", "The second factor."), ("addend", "The addend.")));
        // fma and fusedMultiplyAdd share one operation and one parameter list; only the name and
        // example differ.
        result.Add(Api("fusedMultiplyAdd", MathOperation.FusedMultiplyAdd, "Exact descriptive alias of fma; returns x*y+addend with one final binary rounding.", "Accepts finite doubles; overflow is reported by the mathematical runtime contract.", "let value = Math.fusedMultiplyAdd(x, y, addend)",
            ("x", "The first factor."), ("y", "The second factor."), ("addend", "The addend.")));
        AddPair("minMagnitude", MathOperation.MinMagnitude, "left", "right", "Returns the operand with lesser absolute magnitude, using numeric order to break ties.", "Accepts finite doubles, including signed zero.", "let nearer = Math.minMagnitude(left, right)");
        AddPair("maxMagnitude", MathOperation.MaxMagnitude, "left", "right", "Returns the operand with greater absolute magnitude, using numeric order to break ties.", "Accepts finite doubles, including signed zero.", "let farther = Math.maxMagnitude(left, right)");
        // Per its domain text, finite nonzero inputs give −1074 through 1023, and ilogb(8.0) is 3
        // like getExponent.
        result.Add(new StandardApi("Math", "ilogb", StandardApiKind.Function, "int", "Returns the normalized integral binary exponent.",
            [new StandardParameter("value", "double", "The value to decompose.")],
            "Finite nonzero doubles return exponents from -1074 through 1023; host IEEE sentinel values are returned for zero and non-finite inputs.",
            "let exponent = Math.ilogb(8.0)", MathOperation.ILogB));
        // rint maps to the same operation as round. Ties go to the even neighbour, so rint(2.5) is
        // 2.0.
        AddFunctionUnary("rint", MathOperation.Round, "value", "A finite double.", "Returns the nearest integral-valued double using ties-to-even.", "The result must be finite.", "let nearest = Math.rint(2.5)");
        // frexp returns a fraction and an exponent. 12.0 decomposes as 0.75·2⁴, giving (0.75, 4),
        // and scaleB(0.75, 4) rebuilds 12.0.
        result.Add(new StandardApi("Math", "frexp", StandardApiKind.Function, "(double,int)", "Returns a normalized binary fraction and integral exponent whose exact product reconstructs the value.",
            [new StandardParameter("value", "double", "The value to decompose.")],
            "Finite doubles are supported; zero returns a signed zero fraction and exponent zero.", "let (fraction, exponent) = Math.frexp(12.0)", MathOperation.Frexp));
        // ldexp is scaleB under a second name and shares the ScaleB operation; only the parameter
        // names differ.
        result.Add(new StandardApi("Math", "ldexp", StandardApiKind.Function, "double", "Exact conventional alias of scaleB; multiplies by an integral power of two.",
            [new StandardParameter("fraction", "double", "The binary fraction."), new StandardParameter("exponent", "int", "The binary exponent.")],
            "The resulting double may be normal, subnormal, zero, or infinite.", "let value = Math.ldexp(fraction, exponent)", MathOperation.ScaleB));
        AddUnaryDouble("signum", MathOperation.Signum, "Returns -1 or +1 by sign and preserves signed zero and NaN.");
        // The three names degreesToRadians, toRadians and radians share one operation, as do the
        // three reverse conversions below. degreesToRadians(180) gives π.
        AddUnaryDouble("degreesToRadians", MathOperation.DegreesToRadians, "Converts a scalar angle from degrees to radians.");
        AddUnaryDouble("toRadians", MathOperation.DegreesToRadians, "Java-compatible alias that converts degrees to radians.");
        AddUnaryDouble("radians", MathOperation.DegreesToRadians, "Python-compatible alias that converts degrees to radians.");
        AddUnaryDouble("radiansToDegrees", MathOperation.RadiansToDegrees, "Converts a scalar angle from radians to degrees.");
        AddUnaryDouble("toDegrees", MathOperation.RadiansToDegrees, "Java-compatible alias that converts radians to degrees.");
        AddUnaryDouble("degrees", MathOperation.RadiansToDegrees, "Python-compatible alias that converts radians to degrees.");
        result.Add(new StandardApi("Math", "sinCos", StandardApiKind.Function, "(double,double)", "Returns sine and cosine of one radian angle as a tuple.",
            [new StandardParameter("angle", "double", "The angle in radians.")], "The angle must be finite.", "let (sine, cosine) = Math.sinCos(angle)", MathOperation.SinCos));
        // bitXor is typed int, not double. bitXor(6, 3) gives 0b110 ^ 0b011 = 0b101, which is 5.
        result.Add(new StandardApi("Math", "bitXor", StandardApiKind.Function, "int", "Returns the bitwise exclusive-or of two integers.",
            [new StandardParameter("left", "int", "The first integer."), new StandardParameter("right", "int", "The second integer.")],
            "Both arguments must be int.", "let bits = bitXor(6, 3)", MathOperation.BitwiseXor));
        // The complex entries spell their types as complex<f64> and f64 rather than double. real
        // and imag keep a quantity's dimension, and arg returns radians in (−π, π].
        result.Add(new StandardApi("Math", "complex", StandardApiKind.Function, "complex<f64>", "Constructs a complex scalar from real and imaginary components.",
            [new StandardParameter("real", "f64", "The real component."), new StandardParameter("imaginary", "f64", "The imaginary component.")],
            "Components must share real precision, or be compatible linear quantities.", "let z = complex(3.0, 4.0)", MathOperation.ComplexConstruct));
        result.Add(new StandardApi("Math", "real", StandardApiKind.Function, "f64", "Returns the real component while preserving a quantity's dimension.",
            [new StandardParameter("value", "complex<f64>", "The complex value.")], "One complex scalar or complex quantity.", "let x = real(z)", MathOperation.RealPart));
        result.Add(new StandardApi("Math", "imag", StandardApiKind.Function, "f64", "Returns the imaginary component while preserving a quantity's dimension.",
            [new StandardParameter("value", "complex<f64>", "The complex value.")], "One complex scalar or complex quantity.", "let y = imag(z)", MathOperation.ImaginaryPart));
        result.Add(new StandardApi("Math", "arg", StandardApiKind.Function, "f64", "Returns the principal argument in radians in (-pi, pi].",
            [new StandardParameter("value", "complex<f64>", "The complex value.")], "One complex scalar or complex quantity.", "let phase = arg(z)", MathOperation.Argument));
        result.Add(new StandardApi("Math", "conj", StandardApiKind.Function, "complex<f64>", "Returns the complex conjugate.",
            [new StandardParameter("value", "complex<f64>", "The complex value.")], "One complex scalar or complex quantity.", "let mirrored = conj(z)", MathOperation.Conjugate));
        result.Add(new StandardApi("Math", "conjugate", StandardApiKind.Function, "complex<f64>", "Exact alias of conj.",
            [new StandardParameter("value", "complex<f64>", "The complex value.")], "One complex scalar or complex quantity.", "let mirrored = conjugate(z)", MathOperation.Conjugate));
        // Every math name starts in lowercase, so the ordinal order is alphabetical with byte-wise
        // tie-breaks: "log10" sorts before "log1p" because '0' precedes 'p'.
        return result.OrderBy(item => item.Name, StringComparer.Ordinal).ToArray();
    }

    /// <summary>
    /// Every parameter is typed double, the return is double and the namespace is Math. Entries
    /// built here therefore cannot express int or bool signatures.
    /// </summary>
    private static StandardApi Api(string name, MathOperation operation, string description, string domain, string example,
        params (string Name, string Description)[] parameters)
        => new("Math", name, StandardApiKind.Function, "double", description,
            parameters.Select(item => new StandardParameter(item.Name, "double", item.Description)).ToArray(), domain, example, operation);

    /// <summary>
    /// Turns a camel-case name into words by inserting a space before each uppercase letter after
    /// the first, then uppercasing the first character. "speedOfLight" becomes "Speed Of Light",
    /// and a run of capitals splits per letter, so "ABC" becomes "A B C".
    /// </summary>
    private static string Humanize(string name)
    {
        var builder = new StringBuilder();
        foreach (var character in name)
        {
            // The Length test skips the first character, so a leading capital never gets a space
            // in front of it.
            if (builder.Length > 0 && char.IsUpper(character))
            {
                builder.Append(' ');
            }
            builder.Append(character);
        }
        // The name must be non-empty, because builder[0] needs at least one character. The first
        // character is uppercased with invariant rules, and the rest is copied unchanged from the
        // second character on.
        return char.ToUpperInvariant(builder[0]) + builder.ToString()[1..];
    }
}
