/*
 * Carries out one validated built-in call on an array, view or string and returns the result as an
 * object. The receiver is evaluated first. The operation, together with the receiver's runtime
 * type, then picks a case, and only that case evaluates the remaining arguments. Numeric, set,
 * reshaping and matrix cases first turn the receiver into a flat value list through
 * CollectionValues. Those cases read dimensions from the static ResolvedType.Shape, not from the
 * runtime value. List-editing cases such as Append, Insert, RemoveAt, Clear and Reserve match only
 * a RuntimeArray receiver, and any combination not matched throws InvalidOperationException.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// The result comes from a single switch expression over the operation. Where an arm has a when
    /// clause, the receiver's runtime type also decides the arm, so Contains acts differently on
    /// arrays, views and strings. Further arguments are evaluated only inside the chosen arm, and
    /// results come back boxed: Count yields an int, and for a string it counts runes, so "a😀"
    /// gives 2. Integer arguments are unboxed with (int) casts. Shapes come from the argument
    /// expressions' resolved types, so the runtime values must already match them. Unmatched cases,
    /// such as Append on a string, reach the last arm and throw.
    /// </summary>
    private object EvaluateCollectionCall(BoundCollectionCall expression)
    {
        // A null result, reported as unit, is rejected here because many arms, such as DeepCopy,
        // Sum or Reverse, have no type guard and would otherwise receive null. Failing at this
        // point raises one clear InvalidOperationException before any other argument is evaluated.
        object collection = Evaluate(expression.Arguments[0]) ?? throw new InvalidOperationException("Validated collection operation received unit.");
        // Arm order matters. A guarded arm such as Reverse on a string must stay above the
        // unguarded Reverse, or the text would go through CollectionValues instead of being
        // reversed by runes. Sum2D and Slice2D take a shortcut when the shape has one axis, and
        // Slice2D then indexes with the third argument and never evaluates the second. Nullity is
        // Shape[1] minus the rank, so shape [3, 4] with rank 2 gives 2. Kurtosis subtracts 3, so a
        // fourth moment of 3 gives 0. Triangle operations use offset 0 when only the matrix is
        // given.
        return expression.Operation switch
        {
            CollectionOperation.Length when collection is RuntimeArray array => array.Values.Count,
            CollectionOperation.Length when collection is RuntimeView view => ViewLength(view, expression.Span),
            CollectionOperation.Length when collection is string text => text.EnumerateRunes().Count(),
            CollectionOperation.Copy when collection is RuntimeArray array => new RuntimeArray(array.Values.ToList()),
            CollectionOperation.Copy when collection is RuntimeView view => CopyView(view, expression.Span),
            CollectionOperation.DeepCopy => DeepCopy(collection, expression.Span),
            CollectionOperation.Append when collection is RuntimeArray array => Append(array, Evaluate(expression.Arguments[1])),
            CollectionOperation.AddRange when collection is RuntimeArray array => AddRange(array, CollectionValues(Evaluate(expression.Arguments[1]), expression.Span)),
            CollectionOperation.Contains when collection is RuntimeArray array => array.Values.Contains(Evaluate(expression.Arguments[1])),
            CollectionOperation.Contains when collection is RuntimeView view => ViewContains(view, Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.Contains when collection is string text => text.Contains((string)Evaluate(expression.Arguments[1])!, StringComparison.Ordinal),
            CollectionOperation.Insert when collection is RuntimeArray array =>
                Insert(array, (int)Evaluate(expression.Arguments[1])!, Evaluate(expression.Arguments[2]), expression.Span),
            CollectionOperation.Insert when collection is string text =>
                InsertText(text, (int)Evaluate(expression.Arguments[1])!, (string)Evaluate(expression.Arguments[2])!, expression.Span),
            CollectionOperation.InsertRange when collection is RuntimeArray array =>
                InsertRange(array, (int)Evaluate(expression.Arguments[1])!, CollectionValues(Evaluate(expression.Arguments[2]), expression.Span), expression.Span),
            CollectionOperation.RemoveRange when collection is RuntimeArray array =>
                RemoveRange(array, (int)Evaluate(expression.Arguments[1])!, (int)Evaluate(expression.Arguments[2])!, expression.Span),
            CollectionOperation.RemoveAt when collection is RuntimeArray array => RemoveAt(array, (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Pop when collection is RuntimeArray array => RemoveAt(array, array.Values.Count - 1, expression.Span),
            CollectionOperation.Peek when collection is RuntimeArray array => Peek(array, expression.Span),
            CollectionOperation.Clear when collection is RuntimeArray array => Clear(array),
            CollectionOperation.AddUnique when collection is RuntimeArray array => AddUnique(array, Evaluate(expression.Arguments[1])),
            CollectionOperation.Reserve when collection is RuntimeArray array => Reserve(array, (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Capacity when collection is RuntimeArray array => array.Values.Capacity,
            CollectionOperation.View when collection is RuntimeArray array => CreateView(array, (int)Evaluate(expression.Arguments[1])!, (int)Evaluate(expression.Arguments[2])!, expression.Span),
            CollectionOperation.Dispose when collection is RuntimeView view => DisposeView(view),
            CollectionOperation.Sum => NumericSum(CollectionValues(collection, expression.Span), expression.ResolvedType.Kind),
            CollectionOperation.Product => NumericProduct(CollectionValues(collection, expression.Span), expression.ResolvedType.Kind),
            CollectionOperation.CumulativeSum =>
                NumericCumulativeSum(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.CumulativeProduct =>
                NumericCumulativeProduct(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.CumulativeMaximum =>
                NumericCumulativeExtreme(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.ElementType.Kind, false),
            CollectionOperation.CumulativeMinimum =>
                NumericCumulativeExtreme(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.ElementType.Kind, true),
            CollectionOperation.PeakToPeak =>
                NumericPeakToPeak(CollectionValues(collection, expression.Span), expression.ResolvedType.Kind, expression.Span),
            CollectionOperation.Differences =>
                NumericDifferences(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.Average => NumericAverage(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Max => NumericExtreme(CollectionValues(collection, expression.Span), expression.ResolvedType.Kind, false, expression.Span),
            CollectionOperation.Min => NumericExtreme(CollectionValues(collection, expression.Span), expression.ResolvedType.Kind, true, expression.Span),
            CollectionOperation.ArgMax => NumericExtremeIndex(CollectionValues(collection, expression.Span), false, expression.Span),
            CollectionOperation.ArgMin => NumericExtremeIndex(CollectionValues(collection, expression.Span), true, expression.Span),
            CollectionOperation.Mode => CollectionMode(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Sort when collection is RuntimeArray array => SortArray(array, expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.BinarySearch when collection is RuntimeArray array => BinarySearchArray(array, Evaluate(expression.Arguments[1]), expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.Dot =>
                NumericDot(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.ResolvedType.Kind, expression.Span),
            CollectionOperation.Outer =>
                NumericOuter(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span)),
            CollectionOperation.ProjectionOnto =>
                VectorComponents(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), false, expression.Span),
            CollectionOperation.RejectionFrom =>
                VectorComponents(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), true, expression.Span),
            CollectionOperation.AngleTo =>
                VectorAngle(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Span),
            CollectionOperation.Filter =>
                FilterCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.Map =>
                MapCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.DistinctBy =>
                DistinctByCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.OrderBy =>
                OrderByCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.MaxBy =>
                ExtremeByCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span, false),
            CollectionOperation.MinBy =>
                ExtremeByCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span, true),
            CollectionOperation.Reduce =>
                ReduceCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.Scan =>
                ScanCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.Order =>
                OrderCollection(CollectionValues(collection, expression.Span), expression.ResolvedType.ElementType.Kind),
            CollectionOperation.Any =>
                AnyCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span, false),
            CollectionOperation.All =>
                AnyCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span, true),
            CollectionOperation.CountWhere =>
                CountWhere(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.FindIndex =>
                FindIndex(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span),
            CollectionOperation.TakeWhile =>
                WhileCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span, true),
            CollectionOperation.SkipWhile =>
                WhileCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), expression.Span, false),
            CollectionOperation.First =>
                SequenceEnd(CollectionValues(collection, expression.Span), true, expression.Span),
            CollectionOperation.Last =>
                SequenceEnd(CollectionValues(collection, expression.Span), false, expression.Span),
            CollectionOperation.Reverse when collection is string text =>
                string.Concat(text.EnumerateRunes().Reverse().Select(rune => rune.ToString())),
            CollectionOperation.Reverse =>
                new RuntimeArray(CollectionValues(collection, expression.Span).Reverse().ToList()),
            CollectionOperation.Rotate =>
                RotateCollection(CollectionValues(collection, expression.Span), (int)Evaluate(expression.Arguments[1])!),
            CollectionOperation.StartsWith when collection is string text => text.StartsWith((string)Evaluate(expression.Arguments[1])!, StringComparison.Ordinal),
            CollectionOperation.EndsWith when collection is string text => text.EndsWith((string)Evaluate(expression.Arguments[1])!, StringComparison.Ordinal),
            CollectionOperation.Substring when collection is string text =>
                ScalarSubstring(text, (int)Evaluate(expression.Arguments[1])!, (int)Evaluate(expression.Arguments[2])!, expression.Span),
            CollectionOperation.Take =>
                WindowCollection(CollectionValues(collection, expression.Span), (int)Evaluate(expression.Arguments[1])!, false, expression.Span),
            CollectionOperation.Skip =>
                WindowCollection(CollectionValues(collection, expression.Span), (int)Evaluate(expression.Arguments[1])!, true, expression.Span),
            CollectionOperation.Slice =>
                SliceCollection(CollectionValues(collection, expression.Span), (int)Evaluate(expression.Arguments[1])!, (int)Evaluate(expression.Arguments[2])!, expression.Span),
            CollectionOperation.Transpose =>
                TransposeCollection(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1]),
            CollectionOperation.Flatten =>
                new RuntimeArray(CollectionValues(collection, expression.Span).ToList()),
            CollectionOperation.ReverseAxes =>
                ReverseTensorAxes(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape),
            CollectionOperation.Reshape =>
                new RuntimeArray(CollectionValues(collection, expression.Span).ToList()),
            CollectionOperation.PermuteAxes =>
                PermuteTensorAxes(
                    CollectionValues(collection, expression.Span),
                    expression.Arguments[0].ResolvedType.Shape,
                    CollectionValues(Evaluate(expression.Arguments[1]), expression.Span).Select(value => (int)value!).ToArray()),
            CollectionOperation.SumAlong when expression.Arguments[0].ResolvedType.Shape.Count is 1 =>
                NumericSum(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.SumAlong =>
                SumTensorAlong(
                    CollectionValues(collection, expression.Span),
                    expression.Arguments[0].ResolvedType.Shape,
                    (int)Evaluate(expression.Arguments[1])!,
                    expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.SliceAlong when expression.Arguments[0].ResolvedType.Shape.Count is 1 =>
                CollectionValues(collection, expression.Span)[(int)Evaluate(expression.Arguments[2])!],
            CollectionOperation.SliceAlong =>
                SliceTensorAlong(
                    CollectionValues(collection, expression.Span),
                    expression.Arguments[0].ResolvedType.Shape,
                    (int)Evaluate(expression.Arguments[1])!,
                    (int)Evaluate(expression.Arguments[2])!),
            CollectionOperation.ConcatAlong =>
                ConcatTensorsAlong(
                    CollectionValues(collection, expression.Span),
                    CollectionValues(Evaluate(expression.Arguments[1]), expression.Span),
                    expression.Arguments[0].ResolvedType.Shape,
                    expression.Arguments[1].ResolvedType.Shape,
                    (int)Evaluate(expression.Arguments[2])!),
            CollectionOperation.Median =>
                NumericMedian(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Variance =>
                NumericVariance(CollectionValues(collection, expression.Span), expression.Span, false),
            CollectionOperation.StandardDeviation =>
                NumericVariance(CollectionValues(collection, expression.Span), expression.Span, true),
            CollectionOperation.MeanAbsoluteDeviation =>
                MeanAbsoluteDeviation(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.GeometricMean =>
                GeometricMean(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.HarmonicMean =>
                HarmonicMean(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Skewness =>
                StandardizedMoment(CollectionValues(collection, expression.Span), 3, expression.Span),
            CollectionOperation.ExcessKurtosis =>
                StandardizedMoment(CollectionValues(collection, expression.Span), 4, expression.Span) - 3d,
            CollectionOperation.MovingAverage =>
                MovingAverage(CollectionValues(collection, expression.Span), (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.ExponentialMovingAverage =>
                ExponentialMovingAverage(
                    CollectionValues(collection, expression.Span),
                    Convert.ToDouble(Evaluate(expression.Arguments[1]), CultureInfo.InvariantCulture),
                    expression.Span),
            CollectionOperation.IndexOf when collection is string text =>
                ScalarIndexOf(text, (string)Evaluate(expression.Arguments[1])!),
            CollectionOperation.IndexOf =>
                IndexOfCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1])),
            CollectionOperation.LastIndexOf when collection is string text =>
                ScalarLastIndexOf(text, (string)Evaluate(expression.Arguments[1])!),
            CollectionOperation.LastIndexOf =>
                LastIndexOfCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1])),
            CollectionOperation.Distinct =>
                new RuntimeArray(CollectionValues(collection, expression.Span).Distinct().ToList()),
            CollectionOperation.Replace when collection is string text =>
                ReplaceText(text, (string)Evaluate(expression.Arguments[1])!, (string)Evaluate(expression.Arguments[2])!, expression.Span),
            CollectionOperation.Split when collection is string text =>
                SplitText(text, (string)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Join =>
                string.Join((string)Evaluate(expression.Arguments[1])!,
                    CollectionValues(collection, expression.Span).Select(value => (string)value!)),
            CollectionOperation.Norm =>
                NumericNorm(CollectionValues(collection, expression.Span)),
            CollectionOperation.L1Norm =>
                NumericL1Norm(CollectionValues(collection, expression.Span)),
            CollectionOperation.InfinityNorm =>
                NumericInfinityNorm(CollectionValues(collection, expression.Span)),
            CollectionOperation.RootMeanSquare =>
                NumericRootMeanSquare(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Normalize =>
                NormalizeCollection(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Center =>
                CenterCollection(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Standardize =>
                StandardizeCollection(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Softmax =>
                SoftmaxCollection(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.LogSumExp =>
                LogSumExp(CollectionValues(collection, expression.Span), expression.Span),
            CollectionOperation.Clamp =>
                ClampCollection(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1]), Evaluate(expression.Arguments[2]), expression.Span),
            CollectionOperation.Trace =>
                MatrixTrace(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0]),
            CollectionOperation.Cross =>
                CrossProduct(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span)),
            CollectionOperation.Determinant =>
                MatrixDeterminant(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0]),
            CollectionOperation.Inverse =>
                MatrixInverse(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Span),
            CollectionOperation.Concat =>
                new RuntimeArray(CollectionValues(collection, expression.Span).Concat(CollectionValues(Evaluate(expression.Arguments[1]), expression.Span)).ToList()),
            CollectionOperation.Interleave =>
                InterleaveCollection(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span)),
            CollectionOperation.Chunk =>
                ChunkCollection(CollectionValues(collection, expression.Span), (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Window =>
                WindowCollection(CollectionValues(collection, expression.Span), (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.SequenceEqual =>
                CollectionValues(collection, expression.Span).SequenceEqual(CollectionValues(Evaluate(expression.Arguments[1]), expression.Span)),
            CollectionOperation.IsSubsetOf =>
                SetRelation(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.IsSubsetOf),
            CollectionOperation.IsSupersetOf =>
                SetRelation(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.IsSupersetOf),
            CollectionOperation.IsProperSubsetOf =>
                SetRelation(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.IsProperSubsetOf),
            CollectionOperation.IsProperSupersetOf =>
                SetRelation(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.IsProperSupersetOf),
            CollectionOperation.Overlaps =>
                SetRelation(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.Overlaps),
            CollectionOperation.SetEquals =>
                SetRelation(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.SetEquals),
            CollectionOperation.Union =>
                SetAlgebra(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.Union),
            CollectionOperation.Intersect =>
                SetAlgebra(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.Intersect),
            CollectionOperation.Except =>
                SetAlgebra(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.Except),
            CollectionOperation.SymmetricDifference =>
                SetAlgebra(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), CollectionOperation.SymmetricDifference),
            CollectionOperation.Repeat when collection is string text =>
                RepeatText(text, (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Remove when collection is string text =>
                RemoveText(text, (int)Evaluate(expression.Arguments[1])!, (int)Evaluate(expression.Arguments[2])!, expression.Span),
            CollectionOperation.CountOccurrences when collection is string text =>
                CountOccurrences(text, (string)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.CountOccurrences =>
                CountCollectionOccurrences(CollectionValues(collection, expression.Span), Evaluate(expression.Arguments[1])),
            CollectionOperation.PadLeft when collection is string text =>
                PadText(text, (int)Evaluate(expression.Arguments[1])!, (string)Evaluate(expression.Arguments[2])!, true, expression.Span),
            CollectionOperation.PadRight when collection is string text =>
                PadText(text, (int)Evaluate(expression.Arguments[1])!, (string)Evaluate(expression.Arguments[2])!, false, expression.Span),
            CollectionOperation.Quantile =>
                NumericQuantile(CollectionValues(collection, expression.Span), Convert.ToDouble(Evaluate(expression.Arguments[1]), CultureInfo.InvariantCulture), expression.Span),
            CollectionOperation.Covariance =>
                NumericCovariance(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Span),
            CollectionOperation.Correlation =>
                NumericCorrelation(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Span),
            CollectionOperation.Row =>
                MatrixRow(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Column =>
                MatrixColumn(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Distance =>
                NumericDistance(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Span),
            CollectionOperation.ManhattanDistance =>
                NumericManhattanDistance(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Span),
            CollectionOperation.ChebyshevDistance =>
                NumericChebyshevDistance(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Span),
            CollectionOperation.MeanAbsoluteError =>
                NumericMeanError(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), false, expression.Span),
            CollectionOperation.MeanSquaredError =>
                NumericMeanError(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), true, expression.Span),
            CollectionOperation.CosineSimilarity =>
                NumericCosineSimilarity(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Span),
            CollectionOperation.Hadamard =>
                NumericHadamard(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Arguments[0].ResolvedType.ElementType.Kind, expression.Span),
            CollectionOperation.Diagonal =>
                MatrixDiagonal(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1]),
            CollectionOperation.Solve =>
                MatrixSolve(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Span),
            CollectionOperation.Multiply =>
                expression.Arguments[1].ResolvedType.ScientificContainer == ScientificContainerKind.Vector
                    ? MatrixVectorMultiply(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1])
                    : MatrixMultiply(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Arguments[1].ResolvedType.Shape[1]),
            CollectionOperation.Kronecker =>
                MatrixKronecker(CollectionValues(collection, expression.Span), CollectionValues(Evaluate(expression.Arguments[1]), expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Arguments[1].ResolvedType.Shape[0], expression.Arguments[1].ResolvedType.Shape[1]),
            CollectionOperation.MatrixPower =>
                MatrixPower(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], (int)Evaluate(expression.Arguments[1])!, expression.Span),
            CollectionOperation.Cholesky =>
                MatrixCholesky(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Span),
            CollectionOperation.MatrixRank =>
                MatrixRank(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Span),
            CollectionOperation.Nullity =>
                expression.Arguments[0].ResolvedType.Shape[1] - MatrixRank(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Span),
            CollectionOperation.UpperTriangle =>
                MatrixTriangle(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Arguments.Count == 2 ? (int)Evaluate(expression.Arguments[1])! : 0, true, DefaultValue(expression.ResolvedType.ElementType)),
            CollectionOperation.LowerTriangle =>
                MatrixTriangle(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Arguments.Count == 2 ? (int)Evaluate(expression.Arguments[1])! : 0, false, DefaultValue(expression.ResolvedType.ElementType)),
            CollectionOperation.IsUpperTriangular =>
                IsMatrixTriangular(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Arguments.Count == 2 ? (int)Evaluate(expression.Arguments[1])! : 0, true),
            CollectionOperation.IsLowerTriangular =>
                IsMatrixTriangular(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], expression.Arguments.Count == 2 ? (int)Evaluate(expression.Arguments[1])! : 0, false),
            CollectionOperation.IsSymmetric =>
                IsSymmetricMatrix(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1]),
            CollectionOperation.IsDiagonal =>
                IsMatrixTriangular(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], 0, true)
                && IsMatrixTriangular(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], 0, false),
            CollectionOperation.FrobeniusNorm =>
                NumericNorm(CollectionValues(collection, expression.Span)),
            CollectionOperation.MatrixOneNorm =>
                MatrixInducedNorm(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], false),
            CollectionOperation.MatrixInfinityNorm =>
                MatrixInducedNorm(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], true),
            CollectionOperation.RowSums =>
                MatrixAxisSums(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], true, expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.ColumnSums =>
                MatrixAxisSums(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], false, expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.RowMeans =>
                MatrixAxisMeans(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], true),
            CollectionOperation.ColumnMeans =>
                MatrixAxisMeans(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], false),
            CollectionOperation.RowMaxima =>
                MatrixAxisExtrema(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], true, true, expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.ColumnMaxima =>
                MatrixAxisExtrema(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], false, true, expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.RowMinima =>
                MatrixAxisExtrema(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], true, false, expression.Arguments[0].ResolvedType.ElementType.Kind),
            CollectionOperation.ColumnMinima =>
                MatrixAxisExtrema(CollectionValues(collection, expression.Span), expression.Arguments[0].ResolvedType.Shape[0], expression.Arguments[0].ResolvedType.Shape[1], false, false, expression.Arguments[0].ResolvedType.ElementType.Kind),
            _ => throw new InvalidOperationException("Validated collection operation has incompatible arguments.")
        };
    }
}
