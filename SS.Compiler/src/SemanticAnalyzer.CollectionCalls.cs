/*
 * Binds a call to a named built-in over strings, arrays, views and fixed-shape vectors, matrices
 * and tensors, and yields either a typed BoundCollectionCall or a BoundError after reporting a
 * diagnostic. Quantity-related names go to BindQuantityCall first. Every other name is mapped to a
 * CollectionOperation and its argument count is checked. A chain of guarded branches then tests
 * the operation against the receiver's type, and the first branch that matches decides the result
 * type. Branches convert index, count and value arguments in place through BindConversion before
 * building the node. Shape facts travel inside the receiver's TypeSymbol, so shape-changing
 * operations compute new extents at compile time, and any negative extent fails the
 * constructor-known checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Works on a list of argument expressions in which arguments[0] is the receiver, so Length
    /// takes one argument and Substring takes three. The method may overwrite entries of that list
    /// with converted expressions. The returned BoundCollectionCall wraps the same list through
    /// AsReadOnly, so the caller's list and the bound node see the same converted arguments. Each
    /// failure branch here reports one diagnostic and returns a BoundError over the whole call
    /// span.
    /// </summary>
    private BoundExpression BindCollectionCall(SyntaxToken name, List<BoundExpression> arguments, SourceSpan span)
    {
        // Quantity names are checked before the operation table, in both lowercase and capitalized
        // spellings, so they never reach the collection rules below. Whatever BindQuantityCall
        // returns is passed back unchanged.
        if (NameEquals(name.Text, "valueIn") || NameEquals(name.Text, "formatQuantity") || NameEquals(name.Text, "serializeQuantity") ||
            NameEquals(name.Text, "ValueIn") || NameEquals(name.Text, "Format") || NameEquals(name.Text, "Serialize"))
        {
            return BindQuantityCall(name, arguments, span);
        }
        // Maps the call name to an operation with one exact-name test per entry and falls to null
        // when nothing matches. Contains and Insert each accept a lowercase and a capitalized
        // spelling. Inner maps to the same Dot operation, so Inner(a, b) goes through exactly the
        // Dot checks and gets the Dot result type. A name added here also needs a place in the
        // arity table below, or it defaults to two arguments.
        var operation = NameEquals(name.Text, "length") ? CollectionOperation.Length
            : NameEquals(name.Text, "append") ? CollectionOperation.Append
            : NameEquals(name.Text, "addRange") ? CollectionOperation.AddRange
            : NameEquals(name.Text, "contains") || NameEquals(name.Text, "Contains") ? CollectionOperation.Contains
            : NameEquals(name.Text, "copy") ? CollectionOperation.Copy
            : NameEquals(name.Text, "deepCopy") ? CollectionOperation.DeepCopy
            : NameEquals(name.Text, "insert") || NameEquals(name.Text, "Insert") ? CollectionOperation.Insert
            : NameEquals(name.Text, "insertRange") ? CollectionOperation.InsertRange
            : NameEquals(name.Text, "removeRange") ? CollectionOperation.RemoveRange
            : NameEquals(name.Text, "removeAt") ? CollectionOperation.RemoveAt
            : NameEquals(name.Text, "pop") ? CollectionOperation.Pop
            : NameEquals(name.Text, "peek") ? CollectionOperation.Peek
            : NameEquals(name.Text, "clear") ? CollectionOperation.Clear
            : NameEquals(name.Text, "addUnique") ? CollectionOperation.AddUnique
            : NameEquals(name.Text, "reserve") ? CollectionOperation.Reserve
            : NameEquals(name.Text, "capacity") ? CollectionOperation.Capacity
            : NameEquals(name.Text, "view") ? CollectionOperation.View
            : NameEquals(name.Text, "dispose") ? CollectionOperation.Dispose
            : NameEquals(name.Text, "Sum") ? CollectionOperation.Sum
            : NameEquals(name.Text, "Product") ? CollectionOperation.Product
            : NameEquals(name.Text, "CumulativeSum") ? CollectionOperation.CumulativeSum
            : NameEquals(name.Text, "CumulativeProduct") ? CollectionOperation.CumulativeProduct
            : NameEquals(name.Text, "CumulativeMinimum") ? CollectionOperation.CumulativeMinimum
            : NameEquals(name.Text, "CumulativeMaximum") ? CollectionOperation.CumulativeMaximum
            : NameEquals(name.Text, "PeakToPeak") ? CollectionOperation.PeakToPeak
            : NameEquals(name.Text, "Differences") ? CollectionOperation.Differences
            : NameEquals(name.Text, "Average") ? CollectionOperation.Average
            : NameEquals(name.Text, "Min") ? CollectionOperation.Min
            : NameEquals(name.Text, "Max") ? CollectionOperation.Max
            : NameEquals(name.Text, "ArgMin") ? CollectionOperation.ArgMin
            : NameEquals(name.Text, "ArgMax") ? CollectionOperation.ArgMax
            : NameEquals(name.Text, "Mode") ? CollectionOperation.Mode
            : NameEquals(name.Text, "Dot") ? CollectionOperation.Dot
            : NameEquals(name.Text, "Inner") ? CollectionOperation.Dot
            : NameEquals(name.Text, "Outer") ? CollectionOperation.Outer
            : NameEquals(name.Text, "ProjectionOnto") ? CollectionOperation.ProjectionOnto
            : NameEquals(name.Text, "RejectionFrom") ? CollectionOperation.RejectionFrom
            : NameEquals(name.Text, "AngleTo") ? CollectionOperation.AngleTo
            : NameEquals(name.Text, "Order") ? CollectionOperation.Order
            : NameEquals(name.Text, "sort") ? CollectionOperation.Sort
            : NameEquals(name.Text, "binarySearch") ? CollectionOperation.BinarySearch
            : NameEquals(name.Text, "First") ? CollectionOperation.First
            : NameEquals(name.Text, "Last") ? CollectionOperation.Last
            : NameEquals(name.Text, "Reverse") ? CollectionOperation.Reverse
            : NameEquals(name.Text, "Rotate") ? CollectionOperation.Rotate
            : NameEquals(name.Text, "StartsWith") ? CollectionOperation.StartsWith
            : NameEquals(name.Text, "EndsWith") ? CollectionOperation.EndsWith
            : NameEquals(name.Text, "Substring") ? CollectionOperation.Substring
            : NameEquals(name.Text, "Take") ? CollectionOperation.Take
            : NameEquals(name.Text, "Skip") ? CollectionOperation.Skip
            : NameEquals(name.Text, "Slice") ? CollectionOperation.Slice
            : NameEquals(name.Text, "Transpose") ? CollectionOperation.Transpose
            : NameEquals(name.Text, "Flatten") ? CollectionOperation.Flatten
            : NameEquals(name.Text, "ReverseAxes") ? CollectionOperation.ReverseAxes
            : NameEquals(name.Text, "Reshape") ? CollectionOperation.Reshape
            : NameEquals(name.Text, "PermuteAxes") ? CollectionOperation.PermuteAxes
            : NameEquals(name.Text, "SumAlong") ? CollectionOperation.SumAlong
            : NameEquals(name.Text, "SliceAlong") ? CollectionOperation.SliceAlong
            : NameEquals(name.Text, "ConcatAlong") ? CollectionOperation.ConcatAlong
            : NameEquals(name.Text, "Median") ? CollectionOperation.Median
            : NameEquals(name.Text, "Variance") ? CollectionOperation.Variance
            : NameEquals(name.Text, "StandardDeviation") ? CollectionOperation.StandardDeviation
            : NameEquals(name.Text, "MeanAbsoluteDeviation") ? CollectionOperation.MeanAbsoluteDeviation
            : NameEquals(name.Text, "GeometricMean") ? CollectionOperation.GeometricMean
            : NameEquals(name.Text, "HarmonicMean") ? CollectionOperation.HarmonicMean
            : NameEquals(name.Text, "Skewness") ? CollectionOperation.Skewness
            : NameEquals(name.Text, "ExcessKurtosis") ? CollectionOperation.ExcessKurtosis
            : NameEquals(name.Text, "MovingAverage") ? CollectionOperation.MovingAverage
            : NameEquals(name.Text, "ExponentialMovingAverage") ? CollectionOperation.ExponentialMovingAverage
            : NameEquals(name.Text, "IndexOf") ? CollectionOperation.IndexOf
            : NameEquals(name.Text, "LastIndexOf") ? CollectionOperation.LastIndexOf
            : NameEquals(name.Text, "Distinct") ? CollectionOperation.Distinct
            : NameEquals(name.Text, "Replace") ? CollectionOperation.Replace
            : NameEquals(name.Text, "Split") ? CollectionOperation.Split
            : NameEquals(name.Text, "Join") ? CollectionOperation.Join
            : NameEquals(name.Text, "Norm") ? CollectionOperation.Norm
            : NameEquals(name.Text, "L1Norm") ? CollectionOperation.L1Norm
            : NameEquals(name.Text, "InfinityNorm") ? CollectionOperation.InfinityNorm
            : NameEquals(name.Text, "RootMeanSquare") ? CollectionOperation.RootMeanSquare
            : NameEquals(name.Text, "Normalize") ? CollectionOperation.Normalize
            : NameEquals(name.Text, "Center") ? CollectionOperation.Center
            : NameEquals(name.Text, "Standardize") ? CollectionOperation.Standardize
            : NameEquals(name.Text, "Softmax") ? CollectionOperation.Softmax
            : NameEquals(name.Text, "LogSumExp") ? CollectionOperation.LogSumExp
            : NameEquals(name.Text, "Clamp") ? CollectionOperation.Clamp
            : NameEquals(name.Text, "Trace") ? CollectionOperation.Trace
            : NameEquals(name.Text, "Cross") ? CollectionOperation.Cross
            : NameEquals(name.Text, "Determinant") ? CollectionOperation.Determinant
            : NameEquals(name.Text, "Inverse") ? CollectionOperation.Inverse
            : NameEquals(name.Text, "Concat") ? CollectionOperation.Concat
            : NameEquals(name.Text, "Interleave") ? CollectionOperation.Interleave
            : NameEquals(name.Text, "Chunk") ? CollectionOperation.Chunk
            : NameEquals(name.Text, "Window") ? CollectionOperation.Window
            : NameEquals(name.Text, "SequenceEqual") ? CollectionOperation.SequenceEqual
            : NameEquals(name.Text, "SetEquals") ? CollectionOperation.SetEquals
            : NameEquals(name.Text, "Overlaps") ? CollectionOperation.Overlaps
            : NameEquals(name.Text, "IsSubsetOf") ? CollectionOperation.IsSubsetOf
            : NameEquals(name.Text, "IsProperSubsetOf") ? CollectionOperation.IsProperSubsetOf
            : NameEquals(name.Text, "IsSupersetOf") ? CollectionOperation.IsSupersetOf
            : NameEquals(name.Text, "IsProperSupersetOf") ? CollectionOperation.IsProperSupersetOf
            : NameEquals(name.Text, "Union") ? CollectionOperation.Union
            : NameEquals(name.Text, "Intersect") ? CollectionOperation.Intersect
            : NameEquals(name.Text, "Except") ? CollectionOperation.Except
            : NameEquals(name.Text, "SymmetricDifference") ? CollectionOperation.SymmetricDifference
            : NameEquals(name.Text, "Repeat") ? CollectionOperation.Repeat
            : NameEquals(name.Text, "Remove") ? CollectionOperation.Remove
            : NameEquals(name.Text, "CountOccurrences") ? CollectionOperation.CountOccurrences
            : NameEquals(name.Text, "PadLeft") ? CollectionOperation.PadLeft
            : NameEquals(name.Text, "PadRight") ? CollectionOperation.PadRight
            : NameEquals(name.Text, "Quantile") ? CollectionOperation.Quantile
            : NameEquals(name.Text, "Covariance") ? CollectionOperation.Covariance
            : NameEquals(name.Text, "Correlation") ? CollectionOperation.Correlation
            : NameEquals(name.Text, "Row") ? CollectionOperation.Row
            : NameEquals(name.Text, "Column") ? CollectionOperation.Column
            : NameEquals(name.Text, "Distance") ? CollectionOperation.Distance
            : NameEquals(name.Text, "ManhattanDistance") ? CollectionOperation.ManhattanDistance
            : NameEquals(name.Text, "ChebyshevDistance") ? CollectionOperation.ChebyshevDistance
            : NameEquals(name.Text, "MeanAbsoluteError") ? CollectionOperation.MeanAbsoluteError
            : NameEquals(name.Text, "MeanSquaredError") ? CollectionOperation.MeanSquaredError
            : NameEquals(name.Text, "CosineSimilarity") ? CollectionOperation.CosineSimilarity
            : NameEquals(name.Text, "Hadamard") ? CollectionOperation.Hadamard
            : NameEquals(name.Text, "Diagonal") ? CollectionOperation.Diagonal
            : NameEquals(name.Text, "Solve") ? CollectionOperation.Solve
            : NameEquals(name.Text, "Multiply") ? CollectionOperation.Multiply
            : NameEquals(name.Text, "Kronecker") ? CollectionOperation.Kronecker
            : NameEquals(name.Text, "MatrixPower") ? CollectionOperation.MatrixPower
            : NameEquals(name.Text, "Cholesky") ? CollectionOperation.Cholesky
            : NameEquals(name.Text, "MatrixRank") ? CollectionOperation.MatrixRank
            : NameEquals(name.Text, "Nullity") ? CollectionOperation.Nullity
            : NameEquals(name.Text, "LowerTriangle") ? CollectionOperation.LowerTriangle
            : NameEquals(name.Text, "UpperTriangle") ? CollectionOperation.UpperTriangle
            : NameEquals(name.Text, "IsLowerTriangular") ? CollectionOperation.IsLowerTriangular
            : NameEquals(name.Text, "IsUpperTriangular") ? CollectionOperation.IsUpperTriangular
            : NameEquals(name.Text, "IsSymmetric") ? CollectionOperation.IsSymmetric
            : NameEquals(name.Text, "IsDiagonal") ? CollectionOperation.IsDiagonal
            : NameEquals(name.Text, "FrobeniusNorm") ? CollectionOperation.FrobeniusNorm
            : NameEquals(name.Text, "MatrixOneNorm") ? CollectionOperation.MatrixOneNorm
            : NameEquals(name.Text, "MatrixInfinityNorm") ? CollectionOperation.MatrixInfinityNorm
            : NameEquals(name.Text, "RowSums") ? CollectionOperation.RowSums
            : NameEquals(name.Text, "ColumnSums") ? CollectionOperation.ColumnSums
            : NameEquals(name.Text, "RowMeans") ? CollectionOperation.RowMeans
            : NameEquals(name.Text, "ColumnMeans") ? CollectionOperation.ColumnMeans
            : NameEquals(name.Text, "RowMinima") ? CollectionOperation.RowMinima
            : NameEquals(name.Text, "ColumnMinima") ? CollectionOperation.ColumnMinima
            : NameEquals(name.Text, "RowMaxima") ? CollectionOperation.RowMaxima
            : NameEquals(name.Text, "ColumnMaxima") ? CollectionOperation.ColumnMaxima
            : (CollectionOperation?)null;
        // A name that is neither a quantity function nor in the table is reported with SS3009 at
        // the name token's own span. Every later diagnostic points at the whole call span or at
        // one argument.
        if (operation is null)
        {
            Report("SS3009", $"Unknown function '{name.Text}'.", name.Span);
            return new BoundError(span);
        }
        // Arity counts the receiver. The four triangle operations take an optional second
        // argument: when exactly two arguments are passed the expected count becomes 2, otherwise
        // 1, so a call with three arguments is reported as expecting 1. The long second list takes
        // only the receiver and the third list takes three. Every remaining operation, such as
        // Dot, Take or MovingAverage, takes two. For example, Substring(s, 2) fails with "expects
        // 3 argument(s), but received 2".
        var expected = operation is CollectionOperation.LowerTriangle or CollectionOperation.UpperTriangle or CollectionOperation.IsLowerTriangular or CollectionOperation.IsUpperTriangular ? (arguments.Count == 2 ? 2 : 1)
            : operation is CollectionOperation.Length or CollectionOperation.Copy or CollectionOperation.DeepCopy or CollectionOperation.Pop or CollectionOperation.Peek or CollectionOperation.Clear or CollectionOperation.Capacity or CollectionOperation.Dispose or CollectionOperation.Sum or CollectionOperation.Product or CollectionOperation.CumulativeSum or CollectionOperation.CumulativeProduct or CollectionOperation.CumulativeMinimum or CollectionOperation.CumulativeMaximum or CollectionOperation.PeakToPeak or CollectionOperation.Differences or CollectionOperation.Average or CollectionOperation.Min or CollectionOperation.Max or CollectionOperation.ArgMin or CollectionOperation.ArgMax or CollectionOperation.Mode or CollectionOperation.Order or CollectionOperation.Sort or CollectionOperation.First or CollectionOperation.Last or CollectionOperation.Reverse or CollectionOperation.Transpose or CollectionOperation.Flatten or CollectionOperation.ReverseAxes or CollectionOperation.Median or CollectionOperation.Variance or CollectionOperation.StandardDeviation or CollectionOperation.MeanAbsoluteDeviation or CollectionOperation.GeometricMean or CollectionOperation.HarmonicMean or CollectionOperation.Skewness or CollectionOperation.ExcessKurtosis or CollectionOperation.Distinct or CollectionOperation.Norm or CollectionOperation.L1Norm or CollectionOperation.InfinityNorm or CollectionOperation.RootMeanSquare or CollectionOperation.Normalize or CollectionOperation.Center or CollectionOperation.Standardize or CollectionOperation.Softmax or CollectionOperation.LogSumExp or CollectionOperation.Trace or CollectionOperation.Determinant or CollectionOperation.Inverse or CollectionOperation.Diagonal or CollectionOperation.Cholesky or CollectionOperation.MatrixRank or CollectionOperation.Nullity or CollectionOperation.IsSymmetric or CollectionOperation.IsDiagonal or CollectionOperation.FrobeniusNorm or CollectionOperation.MatrixOneNorm or CollectionOperation.MatrixInfinityNorm or CollectionOperation.RowSums or CollectionOperation.ColumnSums or CollectionOperation.RowMeans or CollectionOperation.ColumnMeans or CollectionOperation.RowMinima or CollectionOperation.ColumnMinima or CollectionOperation.RowMaxima or CollectionOperation.ColumnMaxima ? 1
            : operation is CollectionOperation.Insert or CollectionOperation.InsertRange or CollectionOperation.RemoveRange or CollectionOperation.View or CollectionOperation.Substring or CollectionOperation.Slice or CollectionOperation.SliceAlong or CollectionOperation.ConcatAlong or CollectionOperation.Replace or CollectionOperation.Clamp or CollectionOperation.Remove or CollectionOperation.PadLeft or CollectionOperation.PadRight ? 3
            : 2;
        // Arity is settled before any type test, which lets the branches below index arguments[1]
        // and arguments[2] without their own bounds checks.
        if (arguments.Count != expected)
        {
            Report("SS3011", $"'{name.Text}' expects {expected} argument(s), but received {arguments.Count}.", span);
            return new BoundError(span);
        }
        // The receiver's resolved type decides every branch that follows. An empty list would fall
        // back to the error type.
        var firstType = arguments.Count == 0 ? TypeSymbol.Error : arguments[0].ResolvedType;
        // Real-numeric group. Every operation listed here either returns inside this block or
        // reports an error, so none of them reaches the later string, matrix or mutation branches.
        // Checks run in a fixed order: receiver kind and element type first, then the
        // per-operation shape and operand rules, then argument conversions, then result typing.
        if (operation is CollectionOperation.Sum or CollectionOperation.Product or CollectionOperation.CumulativeSum or CollectionOperation.CumulativeProduct or CollectionOperation.CumulativeMinimum or CollectionOperation.CumulativeMaximum or CollectionOperation.PeakToPeak or CollectionOperation.Differences or CollectionOperation.Average or CollectionOperation.Min or CollectionOperation.Max or CollectionOperation.ArgMin or CollectionOperation.ArgMax or CollectionOperation.Dot or CollectionOperation.Outer or CollectionOperation.ProjectionOnto or CollectionOperation.RejectionFrom or CollectionOperation.AngleTo or CollectionOperation.Order or CollectionOperation.Median or CollectionOperation.Variance or CollectionOperation.StandardDeviation or CollectionOperation.MeanAbsoluteDeviation or CollectionOperation.GeometricMean or CollectionOperation.HarmonicMean or CollectionOperation.Skewness or CollectionOperation.ExcessKurtosis or CollectionOperation.MovingAverage or CollectionOperation.ExponentialMovingAverage or CollectionOperation.Norm or CollectionOperation.L1Norm or CollectionOperation.InfinityNorm or CollectionOperation.RootMeanSquare or CollectionOperation.Normalize or CollectionOperation.Center or CollectionOperation.Standardize or CollectionOperation.Softmax or CollectionOperation.LogSumExp or CollectionOperation.Clamp or CollectionOperation.Cross or CollectionOperation.Quantile or CollectionOperation.Covariance or CollectionOperation.Correlation or CollectionOperation.Distance or CollectionOperation.ManhattanDistance or CollectionOperation.ChebyshevDistance or CollectionOperation.MeanAbsoluteError or CollectionOperation.MeanSquaredError or CollectionOperation.CosineSimilarity or CollectionOperation.Hadamard)
        {
            // The receiver must be an array or view whose element kind is Int, Long, Float or
            // Double, so arrays of Decimal or String fail here. Scientific containers that pass
            // this gate are narrowed further by the container checks that follow.
            if (firstType.Kind is not SemanticType.Array and not SemanticType.View ||
                firstType.ElementType?.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double))
            {
                Report("SS3011", $"'{name.Text}' requires a real numeric array or view receiver.", span);
                return new BoundError(span);
            }
            // Differences accepts plain arrays and views. Among scientific containers only vectors
            // pass, because the result typing below builds a one-extent vector from Shape[0].
            if (operation == CollectionOperation.Differences && firstType.IsScientificContainer && firstType.ScientificContainer != ScientificContainerKind.Vector)
            {
                Report("SS3011", "'Differences' requires a numeric array, view, or vector receiver.", span);
                return new BoundError(span);
            }
            // Cumulative minimum and maximum follow the same rule. CumulativeSum and
            // CumulativeProduct are not restricted here, and their result keeps any scientific
            // receiver type unchanged.
            if (operation is CollectionOperation.CumulativeMinimum or CollectionOperation.CumulativeMaximum && firstType.IsScientificContainer && firstType.ScientificContainer != ScientificContainerKind.Vector)
            {
                Report("SS3011", $"'{name.Text}' requires a numeric array, view, or vector receiver.", span);
                return new BoundError(span);
            }
            // Dot compares the two resolved types with Equals and applies no conversion, so an Int
            // array against a Double array is rejected. A scientific operand must also be a
            // vector. No result type is chosen here: control falls through to the default at the
            // end of the result chain, which gives the element type.
            if (operation is CollectionOperation.Dot)
            {
                var right = arguments[1].ResolvedType;
                if (!firstType.Equals(right) || (firstType.IsScientificContainer && firstType.ScientificContainer != ScientificContainerKind.Vector))
                {
                    Report("SS3011", "'Dot' requires identical numeric arrays, views, or rank-one vectors.", span);
                    return new BoundError(span);
                }
            }
            if (operation is CollectionOperation.Outer)
            {
                var right = arguments[1].ResolvedType;
                // Outer needs both operands to be rank-one vectors with non-negative,
                // constructor-known extents, because the shape of the result matrix is read
                // straight from them.
                var scalarVectors = firstType.ScientificContainer == ScientificContainerKind.Vector && right.ScientificContainer == ScientificContainerKind.Vector
                    && firstType.Shape.Count == 1 && right.Shape.Count == 1 && firstType.Shape[0] >= 0 && right.Shape[0] >= 0;
                // Only the right element kind is tested here, because the left one already passed
                // the real-numeric gate. The two element types must then also be equal.
                var realPair = right.ElementType?.Kind is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double;
                if (!scalarVectors || !realPair || !firstType.ElementType!.Equals(right.ElementType!))
                {
                    Report("SS3011", "'Outer' requires constructor-known real vectors with matching element types.", span);
                    return new BoundError(span);
                }
                // The result is always a Double matrix of shape [m, n], whatever the element type.
                // A 3-element Int vector and a 4-element Int vector give a 3 by 4 Double matrix.
                var outer = TypeSymbol.ScientificArrayOf(TypeSymbol.Double,
                    ScientificContainerKind.Matrix, [firstType.Shape[0], right.Shape[0]]);
                return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), outer, span);
            }
            // ProjectionOnto, RejectionFrom and AngleTo require equal operand types and a vector
            // receiver. Plain arrays and views are rejected here even when their types are equal.
            if (operation is CollectionOperation.ProjectionOnto or CollectionOperation.RejectionFrom or CollectionOperation.AngleTo)
            {
                var right = arguments[1].ResolvedType;
                if (!firstType.Equals(right) || firstType.ScientificContainer != ScientificContainerKind.Vector)
                {
                    Report("SS3011", $"'{name.Text}' requires identical constructor-known real vector types.", span);
                    return new BoundError(span);
                }
                // AngleTo yields a single Double. The other two keep the receiver's shape as a
                // Double vector, so an Int vector of shape [3] projects to a Double vector of
                // shape [3].
                var vectorResult = operation == CollectionOperation.AngleTo ? TypeSymbol.Double : TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Vector, firstType.Shape);
                return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), vectorResult, span);
            }
            // Cross is only checked here and then falls through to the result chain, which gives a
            // Double vector of fixed shape [3]. A vector of shape [2] or [4], or one whose extent
            // is not known, is rejected.
            if (operation == CollectionOperation.Cross)
            {
                var right = arguments[1].ResolvedType;
                if (!firstType.Equals(right) || firstType.ScientificContainer != ScientificContainerKind.Vector || firstType.Shape.Count != 1 || firstType.Shape[0] != 3)
                {
                    Report("SS3011", "'Cross' requires identical three-component real numeric vectors.", span);
                    return new BoundError(span);
                }
            }
            // Covariance and Correlation need two equal operand types and apply no conversion.
            // Their result is Double, from the chain below.
            if (operation is CollectionOperation.Covariance or CollectionOperation.Correlation && !firstType.Equals(arguments[1].ResolvedType))
            {
                Report("SS3011", $"'{name.Text}' requires identical real numeric array, view, or vector operand types.", span);
                return new BoundError(span);
            }
            // The distance, error and similarity measures and Hadamard share the same equal-type
            // rule. All of them except Hadamard yield Double. Hadamard keeps the receiver type, so
            // two Int vectors of shape [4] give an Int vector of shape [4].
            if (operation is CollectionOperation.Distance or CollectionOperation.ManhattanDistance or CollectionOperation.ChebyshevDistance or CollectionOperation.MeanAbsoluteError or CollectionOperation.MeanSquaredError or CollectionOperation.CosineSimilarity or CollectionOperation.Hadamard && !firstType.Equals(arguments[1].ResolvedType))
            {
                Report("SS3011", $"'{name.Text}' requires identical real numeric array, view, or vector operand types.", span);
                return new BoundError(span);
            }
            // The quantile level is converted to Double in place, whatever the receiver's element
            // type. Conversions write back into the argument list, so the node built below holds
            // the converted expression.
            if (operation == CollectionOperation.Quantile)
                arguments[1] = BindConversion(arguments[1], TypeSymbol.Double, arguments[1].Span);
            // Clamp converts its lower and upper bounds to the receiver's element type, never the
            // receiver to the type of the bounds.
            if (operation == CollectionOperation.Clamp)
            {
                arguments[1] = BindConversion(arguments[1], firstType.ElementType, arguments[1].Span);
                arguments[2] = BindConversion(arguments[2], firstType.ElementType, arguments[2].Span);
            }
            // Moving averages accept only a plain array or view, so any scientific container is
            // rejected, even a vector.
            if (operation is CollectionOperation.ExponentialMovingAverage or CollectionOperation.MovingAverage)
            {
                if (firstType.IsScientificContainer)
                {
                    Report("SS3011", $"'{name.Text}' requires a one-dimensional numeric array or view receiver.", span);
                    return new BoundError(span);
                }
                // The second argument is converted to Int for MovingAverage and to Double for
                // ExponentialMovingAverage. Both return a plain Double array at once and skip the
                // result chain.
                arguments[1] = BindConversion(arguments[1], operation == CollectionOperation.MovingAverage ? TypeSymbol.Int : TypeSymbol.Double, arguments[1].Span);
                return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(TypeSymbol.Double), span);
            }
            // Result typing is a first-match chain, so order matters. Statistics, norms and
            // distances give Double, ArgMin and ArgMax give Int, and the cumulative operations and
            // Hadamard keep the receiver type. Differences on a vector of shape [5] gives a vector
            // of shape [4], and Math.Max keeps an empty vector at [0] instead of [-1]. On a plain
            // array or view, Differences gives a plain array of the element type.
            var result = operation is CollectionOperation.Average or CollectionOperation.Median or CollectionOperation.Variance or CollectionOperation.StandardDeviation or CollectionOperation.MeanAbsoluteDeviation or CollectionOperation.GeometricMean or CollectionOperation.HarmonicMean or CollectionOperation.Skewness or CollectionOperation.ExcessKurtosis or CollectionOperation.Norm or CollectionOperation.L1Norm or CollectionOperation.InfinityNorm or CollectionOperation.RootMeanSquare or CollectionOperation.LogSumExp or CollectionOperation.Quantile or CollectionOperation.Covariance or CollectionOperation.Correlation or CollectionOperation.Distance or CollectionOperation.ManhattanDistance or CollectionOperation.ChebyshevDistance or CollectionOperation.MeanAbsoluteError or CollectionOperation.MeanSquaredError or CollectionOperation.CosineSimilarity ? TypeSymbol.Double
                : operation is CollectionOperation.ArgMin or CollectionOperation.ArgMax ? TypeSymbol.Int
                : operation is CollectionOperation.CumulativeSum or CollectionOperation.CumulativeProduct or CollectionOperation.CumulativeMinimum or CollectionOperation.CumulativeMaximum or CollectionOperation.Hadamard ? firstType
                : operation == CollectionOperation.Differences && firstType.IsScientificContainer ? TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Vector, [firstType.Shape[0] < 0 ? firstType.Shape[0] : Math.Max(0, firstType.Shape[0] - 1)])
                : operation == CollectionOperation.Differences ? TypeSymbol.ArrayOf(firstType.ElementType!)
                : operation == CollectionOperation.Clamp && firstType.IsScientificContainer ? firstType
                : operation == CollectionOperation.Clamp ? TypeSymbol.ArrayOf(firstType.ElementType!)
                : operation is CollectionOperation.Normalize or CollectionOperation.Center or CollectionOperation.Standardize or CollectionOperation.Softmax && firstType.IsScientificContainer && firstType.ScientificContainer == ScientificContainerKind.Vector ? TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Vector, firstType.Shape)
                : operation is CollectionOperation.Normalize or CollectionOperation.Center or CollectionOperation.Standardize or CollectionOperation.Softmax ? TypeSymbol.ArrayOf(TypeSymbol.Double)
                : operation == CollectionOperation.Cross ? TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Vector, [3])
                : operation == CollectionOperation.Order ? TypeSymbol.ArrayOf(firstType.ElementType!)
                : firstType.ElementType!;
            // Continuing the chain: Clamp keeps a scientific receiver's type but turns a view into
            // a plain array. Normalize, Center, Standardize and Softmax give a Double vector of
            // the same shape only for vector receivers, and a plain Double array for anything
            // else, matrices included. Order gives an array of the element type. Everything else
            // here, namely Sum, Product, PeakToPeak, Min, Max and Dot, falls to the element type,
            // so Sum over an Int array is typed Int.
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // This branch is taken only for a matrix receiver with a real element type. Trace,
        // Determinant or Inverse on any other receiver skips it, matches no later branch and ends
        // at the final incompatibility error.
        if ((operation is CollectionOperation.Trace or CollectionOperation.Determinant or CollectionOperation.Inverse)
            && firstType.ScientificContainer == ScientificContainerKind.Matrix
            && firstType.ElementType?.Kind is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double)
        {
            // Without constructor-known extent facts this rank-two operation cannot prove a square matrix.
            if (firstType.Shape.Count != 2 || firstType.Shape[0] < 0 || firstType.Shape[0] != firstType.Shape[1])
            {
                // Unknown extents, a rank other than two, or a rectangular shape such as [2,3] all
                // produce SS3071.
                Report("SS3071", name.Text + " requires a constructor-known square matrix.", span);
                return new BoundError(span);
            }
            // Inverse keeps the square shape as a Double matrix. Trace and Determinant produce one
            // Double, so a 3 by 3 Int matrix has a Double determinant.
            var result = operation == CollectionOperation.Inverse
                ? TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Matrix, firstType.Shape)
                : TypeSymbol.Double;
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // Array mutators on a scientific container are stopped here, before the plain-array
        // branches further down are tried. Peek, Reserve and Capacity are not in this list.
        if (firstType.IsScientificContainer && operation is CollectionOperation.Append or CollectionOperation.AddRange or CollectionOperation.Insert or CollectionOperation.InsertRange or CollectionOperation.RemoveRange or CollectionOperation.RemoveAt or CollectionOperation.Pop or CollectionOperation.Clear or CollectionOperation.AddUnique or CollectionOperation.Sort)
        {
            // Growable or single-element operations would alter fixed rank/shape without yielding the same container.
            Report("SS3071", $"'{name.Text}' would invalidate the fixed rank/shape contract of {firstType}; construct a new scientific container instead.", span);
            return new BoundError(span);
        }
        // Runtime clone excludes owned I/O resources and borrowed views.
        if (operation == CollectionOperation.DeepCopy && firstType.Kind is SemanticType.View or SemanticType.LogFile or SemanticType.CsvFile or SemanticType.XmlFile or SemanticType.ConfigFile)
        {
            // Views and the four file kinds are tested here, and the rejection uses its own code,
            // SS3044.
            Report("SS3044", "Borrowed views and owned I/O resources cannot be deep-copied.", span);
            return new BoundError(span);
        }
        // Any other receiver, strings and scientific containers included, is deep-copied with its
        // type unchanged, so the copy keeps its shape facts.
        if (operation == CollectionOperation.DeepCopy)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), firstType, span);
        // First and Last are typed as the element. Reverse on an array or view builds a plain
        // array of the element type, so a reversed view becomes an array. String Reverse is
        // handled separately below.
        if (operation is CollectionOperation.First or CollectionOperation.Last or CollectionOperation.Reverse
            && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            var result = operation == CollectionOperation.Reverse ? TypeSymbol.ArrayOf(firstType.ElementType!) : firstType.ElementType!;
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // The count for Take and Skip is converted to Int. The result is always a plain array,
        // even when the receiver is a view.
        if (operation is CollectionOperation.Take or CollectionOperation.Skip && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(firstType.ElementType!), span);
        }
        // The rotation amount is converted to Int, and the result is the same plain array type as
        // for Take and Skip.
        if (operation == CollectionOperation.Rotate && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(firstType.ElementType!), span);
        }
        // Both Slice bounds are converted to Int before the plain array result is built. A string
        // receiver does not match here and reaches the final error.
        if (operation == CollectionOperation.Slice && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            arguments[2] = BindConversion(arguments[2], TypeSymbol.Int, arguments[2].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(firstType.ElementType!), span);
        }
        // Distinct keeps the element type but always returns a plain array.
        if (operation == CollectionOperation.Distinct && firstType.Kind is SemanticType.Array or SemanticType.View)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(firstType.ElementType!), span);
        // For arrays and views the search value is converted to the element type before searching.
        // The result is an Int position.
        if (operation is CollectionOperation.IndexOf or CollectionOperation.LastIndexOf && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            arguments[1] = BindConversion(arguments[1], firstType.ElementType, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Int, span);
        }
        // For strings no conversion is applied. The needle's Type must already be String, and any
        // other needle leaves the call to fall through to the final error.
        if (operation is CollectionOperation.IndexOf or CollectionOperation.LastIndexOf && firstType.Kind == SemanticType.String && arguments[1].Type == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Int, span);
        // Replace on a string needs both the old text and the new text already typed String.
        if (operation == CollectionOperation.Replace && firstType.Kind == SemanticType.String && arguments[1].Type == SemanticType.String && arguments[2].Type == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        // Split yields an array of strings, and its separator must already be a String.
        if (operation == CollectionOperation.Split && firstType.Kind == SemanticType.String && arguments[1].Type == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(TypeSymbol.String), span);
        // Reverse on a string keeps the String type, unlike the array case, which builds a plain
        // array.
        if (operation == CollectionOperation.Reverse && firstType.Kind == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        // The repeat count is converted to Int. Repeat on any non-string receiver matches no
        // branch and ends at the final error.
        if (operation == CollectionOperation.Repeat && firstType.Kind == SemanticType.String)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        }
        // String Insert is matched before the array Insert branch further down, and only when the
        // inserted text is already a String. The position is converted to Int.
        if (operation == CollectionOperation.Insert && firstType.Kind == SemanticType.String && arguments[2].Type == SemanticType.String)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        }
        // String Remove converts both of its numeric arguments to Int.
        if (operation == CollectionOperation.Remove && firstType.Kind == SemanticType.String)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            arguments[2] = BindConversion(arguments[2], TypeSymbol.Int, arguments[2].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        }
        // CountOccurrences on a string counts a String pattern with no conversion. The array form
        // below converts the value to the element type instead. Both forms return Int.
        if (operation == CollectionOperation.CountOccurrences && firstType.Kind == SemanticType.String && arguments[1].Type == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Int, span);
        // For arrays and views the counted value is converted to the element type first.
        if (operation == CollectionOperation.CountOccurrences && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            arguments[1] = BindConversion(arguments[1], firstType.ElementType, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Int, span);
        }
        // Mode is outside the real-numeric group, so it binds for an array or view of any element
        // type and returns that element type.
        if (operation == CollectionOperation.Mode && firstType.Kind is SemanticType.Array or SemanticType.View)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), firstType.ElementType!, span);
        // The padding width is converted to Int, and the padding text in third position must
        // already be a String.
        if (operation is CollectionOperation.PadLeft or CollectionOperation.PadRight && firstType.Kind == SemanticType.String && arguments[2].Type == SemanticType.String)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        }
        // Join needs an array or view of strings and a String separator, and it yields one String.
        if (operation == CollectionOperation.Join && firstType.Kind is SemanticType.Array or SemanticType.View &&
            firstType.ElementType.Kind == SemanticType.String && arguments[1].Type == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        // Concat, Interleave and SequenceEqual accept any mix of arrays and views whose element
        // types are equal. SequenceEqual yields Bool and the others yield a plain array, so
        // concatenating two views produces an array.
        if (operation is CollectionOperation.Concat or CollectionOperation.Interleave or CollectionOperation.SequenceEqual &&
            firstType.Kind is SemanticType.Array or SemanticType.View && arguments[1].ResolvedType.Kind is SemanticType.Array or SemanticType.View &&
            firstType.ElementType.Equals(arguments[1].ResolvedType.ElementType))
        {
            var result = operation == CollectionOperation.SequenceEqual ? TypeSymbol.Bool : TypeSymbol.ArrayOf(firstType.ElementType!);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // The set predicates apply the same operand rule and always yield Bool.
        if (operation is CollectionOperation.SetEquals or CollectionOperation.Overlaps or CollectionOperation.IsSubsetOf or CollectionOperation.IsProperSubsetOf or CollectionOperation.IsSupersetOf or CollectionOperation.IsProperSupersetOf &&
            firstType.Kind is SemanticType.Array or SemanticType.View && arguments[1].ResolvedType.Kind is SemanticType.Array or SemanticType.View &&
            firstType.ElementType.Equals(arguments[1].ResolvedType.ElementType))
        {
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Bool, span);
        }
        // Union, Intersect, Except and SymmetricDifference apply that rule too and return a plain
        // array of the shared element type.
        if (operation is CollectionOperation.Union or CollectionOperation.Intersect or CollectionOperation.Except or CollectionOperation.SymmetricDifference &&
            firstType.Kind is SemanticType.Array or SemanticType.View && arguments[1].ResolvedType.Kind is SemanticType.Array or SemanticType.View &&
            firstType.ElementType.Equals(arguments[1].ResolvedType.ElementType))
        {
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(firstType.ElementType!), span);
        }
        // The size argument is converted to Int, and the result is nested one level deeper: an Int
        // array gives an array of Int arrays.
        if (operation is CollectionOperation.Chunk or CollectionOperation.Window && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ArrayOf(TypeSymbol.ArrayOf(firstType.ElementType!)), span);
        }
        // Transpose binds only for matrix receivers. On a plain array, vector or tensor it reaches
        // the final error.
        if (operation == CollectionOperation.Transpose && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            if (firstType.Shape.Count != 2 || firstType.Shape.Any(extent => extent < 0))
            {
                Report("SS3071", "Transpose requires constructor-known matrix extents.", span);
                return new BoundError(span);
            }
            // The two extents are swapped and the element type is kept, so a 2 by 3 Int matrix
            // becomes a 3 by 2 Int matrix.
            var transposed = TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Matrix, [firstType.Shape[1], firstType.Shape[0]]);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), transposed, span);
        }
        // Flatten and ReverseAxes need a tensor of rank at least one with every extent known.
        if (operation is CollectionOperation.Flatten or CollectionOperation.ReverseAxes && firstType.ScientificContainer == ScientificContainerKind.Tensor)
        {
            if (firstType.Shape.Count == 0 || firstType.Shape.Any(extent => extent < 0))
            {
                Report("SS3071", name.Text + " requires constructor-known tensor extents.", span);
                return new BoundError(span);
            }
            // Flatten yields a plain array of the element type and drops the shape. ReverseAxes
            // reverses the extent list, turning [2,3,4] into [4,3,2].
            var result = operation == CollectionOperation.Flatten
                ? TypeSymbol.ArrayOf(firstType.ElementType!)
                : TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Tensor, firstType.Shape.Reverse().ToArray());
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // Arity for this group comes from the table above: Reshape, PermuteAxes and SumAlong take
        // the tensor plus one argument, while SliceAlong and ConcatAlong take three. All of them
        // share the known-extent check below.
        if (operation is CollectionOperation.Reshape or CollectionOperation.PermuteAxes or CollectionOperation.SumAlong or CollectionOperation.SliceAlong or CollectionOperation.ConcatAlong && firstType.ScientificContainer == ScientificContainerKind.Tensor)
        {
            // Shape-changing facilities accept only literal descriptors so every static
            // extent remains proven before lowering, rather than deferring illegal shape
            // invariants to a runtime exception.
            if (firstType.Shape.Count == 0 || firstType.Shape.Any(extent => extent < 0))
            {
                Report("SS3071", name.Text + " requires constructor-known tensor extents.", span);
                return new BoundError(span);
            }
            if (operation == CollectionOperation.Reshape)
            {
                // The new extents must be a constant Int array that is non-empty and has every
                // entry at least 1. A zero or negative extent, or an array that is not constant,
                // is reported at the argument's span.
                if (!TryConstantIntArray(arguments[1], out var extents) || extents.Length == 0 || extents.Any(extent => extent <= 0))
                {
                    Report("SS3071", "Reshape requires a compile-time non-empty array of positive extents.", arguments[1].Span);
                    return new BoundError(span);
                }
                // Source and target element counts are multiplied in long arithmetic under
                // checked, so an overflow throws instead of wrapping. The target product's
                // overflow is caught and reported as SS3071. A shape of [2,3,4] holds 24 elements,
                // so [6,4] or [24] is accepted and [5,5] is not.
                long source = firstType.Shape.Aggregate(1L, (count, extent) => checked(count * extent));
                long destination;
                try { destination = extents.Aggregate(1L, (count, extent) => checked(count * extent)); }
                catch (OverflowException) { Report("SS3071", "Reshape extents exceed the supported cardinality.", arguments[1].Span); return new BoundError(span); }
                if (source != destination)
                {
                    Report("SS3071", "Reshape must preserve tensor element cardinality.", arguments[1].Span);
                    return new BoundError(span);
                }
                // The result is always a tensor with the new extents and the same element type,
                // even when there is a single extent such as [24].
                return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Tensor, extents), span);
            }
            if (operation == CollectionOperation.PermuteAxes)
            {
                // The order must be a constant array with one entry per axis, no repeated entries,
                // and every entry from 0 to rank minus one. Together these make it a permutation.
                if (!TryConstantIntArray(arguments[1], out var order) || order.Length != firstType.Shape.Count || order.Distinct().Count() != order.Length || order.Any(j => j < 0 || j >= order.Length))
                {
                    Report("SS3071", "PermuteAxes requires a compile-time permutation of every tensor axis.", arguments[1].Span);
                    return new BoundError(span);
                }
                // Extent i of the result is the source extent at order[i]. Shape [2,3,4] with
                // order [2,0,1] gives [4,2,3].
                var permuted = order.Select(v => firstType.Shape[v]).ToArray();
                return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Tensor, permuted), span);
            }
            // The axis sits in a different position per operation. SliceAlong(t, axis, index) has
            // it second, while SumAlong(t, axis) and ConcatAlong(t, other, axis) have it last.
            var axisArgument = operation == CollectionOperation.SliceAlong ? arguments[1] : arguments[^1];
            // The axis must be a constant from 0 to rank minus one, so for a rank-3 tensor axis 3
            // is rejected.
            if (!TryConstantInt(axisArgument, out var axis) || axis < 0 || axis >= firstType.Shape.Count)
            {
                Report("SS3071", name.Text + " requires a compile-time axis in the tensor rank.", axisArgument.Span);
                return new BoundError(span);
            }
            // ConcatAlong returns inside this block. The other tensor needs the same element type
            // and rank, known extents, and equal extents on every axis except the joined one.
            if (operation == CollectionOperation.ConcatAlong)
            {
                var second = arguments[1].ResolvedType;
                if (second.ScientificContainer != ScientificContainerKind.Tensor || !second.ElementType.Equals(firstType.ElementType) ||
                    second.Shape.Count != firstType.Shape.Count || second.Shape.Any(extent => extent < 0) ||
                    !firstType.Shape.Where((_, index) => index != axis).SequenceEqual(second.Shape.Where((_, index) => index != axis)))
                {
                    Report("SS3071", "ConcatAlong requires tensors with identical element types, ranks, and non-concatenated extents.", span);
                    return new BoundError(span);
                }
                // Only the joined axis grows, so [2,3,4] and [2,5,4] along axis 1 give [2,8,4].
                // The addition is checked, so an overflow throws OverflowException instead of
                // wrapping.
                var concatenated = firstType.Shape.ToArray();
                concatenated[axis] = checked(concatenated[axis] + second.Shape[axis]);
                return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Tensor, concatenated), span);
            }
            // The slice index must be a constant within the chosen axis. For shape [2,3,4] along
            // axis 1, only 0, 1 and 2 pass.
            if (operation == CollectionOperation.SliceAlong && (!TryConstantInt(arguments[2], out var slice) || slice < 0 || slice >= firstType.Shape[axis]))
            {
                Report("SS3071", "SliceAlong requires a compile-time index within the selected axis.", arguments[2].Span);
                return new BoundError(span);
            }
            // SumAlong alone needs a real element type. SliceAlong works on any element type.
            if (operation == CollectionOperation.SumAlong && firstType.ElementType?.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double))
            {
                Report("SS3011", "SumAlong requires a real numeric Tensor receiver.", span);
                return new BoundError(span);
            }
            // Removing the axis decides the result container by the remaining rank. No extents
            // left gives a single element, one gives a vector, two a matrix and more a tensor.
            // Summing a [2,3,4] tensor along axis 1 gives a [2,4] matrix, and slicing a rank-one
            // tensor gives one element. The element type is kept, so SumAlong over Int stays Int.
            var remaining = firstType.Shape.Where((_, index) => index != axis).ToArray();
            TypeSymbol result = remaining.Length switch
            {
                0 => firstType.ElementType!,
                1 => TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Vector, remaining),
                2 => TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Matrix, remaining),
                _ => TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Tensor, remaining),
            };
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // Matrices retain their static extents for rows, columns, and diagonals whose length follows min(row, column).
        if (operation is CollectionOperation.Row or CollectionOperation.Column && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            // Row and Column need both matrix extents known, because the length of the resulting
            // vector comes from them.
            if (firstType.Shape.Count != 2 || firstType.Shape.Any(extent => extent < 0))
            {
                Report("SS3071", name.Text + " requires constructor-known matrix extents.", span);
                return new BoundError(span);
            }
            // The row or column index is converted to Int. Its value is not range-checked here.
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            // A row runs across the columns and a column runs down the rows. For a 2 by 3 matrix,
            // Row gives a vector of 3 and Column a vector of 2.
            var line = operation == CollectionOperation.Row ? firstType.Shape[1] : firstType.Shape[0];
            var view = TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Vector, [line]);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), view, span);
        }
        if (operation == CollectionOperation.Diagonal && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            if (firstType.Shape.Count != 2 || firstType.Shape.Any(extent => extent < 0))
            {
                Report("SS3071", "Diagonal requires constructor-known matrix extents.", span);
                return new BoundError(span);
            }
            // For a 2 by 3 matrix the diagonal has 2 entries, and the element type is kept.
            var count = Math.Min(firstType.Shape[0], firstType.Shape[1]);
            var diagonal = TypeSymbol.ScientificArrayOf(firstType.ElementType!, ScientificContainerKind.Vector, [count]);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), diagonal, span);
        }
        // Solve takes an n by n matrix and a vector of n entries with the same element type. It
        // returns a Double vector of n entries, whatever that element type is.
        if (operation == CollectionOperation.Solve && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            var right = arguments[1].ResolvedType;
            if (firstType.Shape.Count != 2 || firstType.Shape[0] < 0 || firstType.Shape[0] != firstType.Shape[1] ||
                right.ScientificContainer != ScientificContainerKind.Vector || right.Shape.Count != 1 ||
                right.Shape[0] != firstType.Shape[0] || !right.ElementType.Equals(firstType.ElementType))
            {
                Report("SS3071", "Solve requires a constructor-known square numeric matrix and matching vector.", span);
                return new BoundError(span);
            }
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Vector, [firstType.Shape[0]]), span);
        }
        if (operation == CollectionOperation.Multiply && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            var right = arguments[1].ResolvedType;
            // A matrix of shape [r, c] can multiply either a vector of length c, giving a Double
            // vector [r], or a matrix of shape [c, k], giving a Double matrix [r, k]. Element
            // types must match. The two cases exclude each other, because the right operand is
            // either a vector or a matrix. For example, [2,3] times [3] gives [2], and [2,3] times
            // [3,4] gives [2,4].
            var vectorProduct = firstType.Shape.Count == 2 && firstType.Shape.All(extent => extent >= 0) &&
                right.ScientificContainer == ScientificContainerKind.Vector && right.Shape.Count == 1 && right.Shape[0] == firstType.Shape[1] && right.ElementType.Equals(firstType.ElementType);
            var matrixProduct = firstType.Shape.Count == 2 && firstType.Shape.All(extent => extent >= 0) &&
                right.ScientificContainer == ScientificContainerKind.Matrix && right.Shape is [var rowCount, var columnCount] &&
                rowCount >= 0 && columnCount >= 0 && right.Shape[0] == firstType.Shape[1] && right.ElementType.Equals(firstType.ElementType);
            if (!vectorProduct && !matrixProduct)
            {
                Report("SS3071", "Multiply requires constructor-known shape-compatible numeric matrix or vector operands.", span);
                return new BoundError(span);
            }
            var product = vectorProduct
                ? TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Vector, [firstType.Shape[0]])
                : TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Matrix, [firstType.Shape[0], right.Shape[1]]);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), product, span);
        }
        // Kronecker needs two matrices with known extents and the same real element type.
        if (operation == CollectionOperation.Kronecker && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            var right = arguments[1].ResolvedType;
            if (firstType.Shape.Count != 2 || firstType.Shape.Any(extent => extent < 0) ||
                right.ScientificContainer != ScientificContainerKind.Matrix || right.Shape.Count != 2 ||
                right.Shape.Any(extent => extent < 0) || !right.ElementType.Equals(firstType.ElementType) ||
                firstType.ElementType?.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double))
            {
                Report("SS3071", "Kronecker requires constructor-known dense real matrices with matching element types.", span);
                return new BoundError(span);
            }
            // Extents are multiplied pairwise, so a 2 by 3 and a 4 by 5 matrix give an 8 by 15
            // Double matrix. The products are checked and throw on overflow.
            var product = TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Matrix, [checked(firstType.Shape[0] * right.Shape[0]), checked(firstType.Shape[1] * right.Shape[1])]);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), product, span);
        }
        if (operation == CollectionOperation.MatrixPower && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            // MatrixPower needs a square matrix with known extents and a real element type.
            if (firstType.Shape.Count != 2 || firstType.Shape[0] < 0 || firstType.Shape[0] != firstType.Shape[1] || firstType.ElementType?.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double))
            {
                Report("SS3071", "MatrixPower requires a constructor-known square real matrix.", span);
                return new BoundError(span);
            }
            // The exponent is converted to Int. The result is a Double matrix of the same square
            // shape.
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            var result = TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Matrix, firstType.Shape);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        if (operation == CollectionOperation.Cholesky && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            if (firstType.Shape.Count != 2 || firstType.Shape[0] < 0 || firstType.Shape[0] != firstType.Shape[1] || firstType.ElementType?.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double))
            {
                Report("SS3071", "Cholesky requires a constructor-known square real matrix.", span);
                return new BoundError(span);
            }
            // Cholesky returns a Double matrix with the receiver's square shape.
            var result = TypeSymbol.ScientificArrayOf(TypeSymbol.Double, ScientificContainerKind.Matrix, firstType.Shape);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // Rank and nullity need known extents and a real element type, rectangular shapes
        // included, and yield Int.
        if (operation is CollectionOperation.MatrixRank or CollectionOperation.Nullity && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            if (firstType.Shape.Count != 2 || firstType.Shape.Any(extent => extent < 0) || firstType.ElementType?.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double))
            {
                Report("SS3071", name.Text + " requires a constructor-known dense real matrix.", span);
                return new BoundError(span);
            }
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Int, span);
        }
        // Matrix shape queries, norms, triangle extraction and row and column reductions share one
        // gate: known extents and a real element type, as for rank.
        if (operation is CollectionOperation.IsLowerTriangular or CollectionOperation.IsUpperTriangular or CollectionOperation.IsSymmetric or CollectionOperation.IsDiagonal or CollectionOperation.FrobeniusNorm or CollectionOperation.MatrixOneNorm or CollectionOperation.MatrixInfinityNorm or CollectionOperation.LowerTriangle or CollectionOperation.UpperTriangle or CollectionOperation.RowSums or CollectionOperation.ColumnSums or CollectionOperation.RowMeans or CollectionOperation.ColumnMeans or CollectionOperation.RowMinima or CollectionOperation.ColumnMinima or CollectionOperation.RowMaxima or CollectionOperation.ColumnMaxima && firstType.ScientificContainer == ScientificContainerKind.Matrix)
        {
            if (firstType.Shape.Count != 2 || firstType.Shape.Any(extent => extent < 0) || firstType.ElementType?.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double))
            {
                Report("SS3071", name.Text + " requires a constructor-known dense real matrix.", span);
                return new BoundError(span);
            }
            // Per the arity table, only LowerTriangle, UpperTriangle, IsLowerTriangular and
            // IsUpperTriangular can arrive with two arguments. That optional second argument is
            // converted to Int.
            if (arguments.Count == 2) arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            // Predicates give Bool and the three norms give Double. Row reductions give one entry
            // per row and column reductions one entry per column. The means get Double elements
            // and the other reductions keep the matrix element type, so on a 2 by 3 Int matrix
            // RowSums is an Int vector [2] and ColumnMeans is a Double vector [3]. LowerTriangle
            // and UpperTriangle keep the receiver's matrix type.
            var result = operation is CollectionOperation.IsLowerTriangular or CollectionOperation.IsUpperTriangular or CollectionOperation.IsSymmetric or CollectionOperation.IsDiagonal ? TypeSymbol.Bool
                : operation is CollectionOperation.FrobeniusNorm or CollectionOperation.MatrixOneNorm or CollectionOperation.MatrixInfinityNorm ? TypeSymbol.Double
                : operation is CollectionOperation.RowSums or CollectionOperation.ColumnSums or CollectionOperation.RowMeans or CollectionOperation.ColumnMeans or CollectionOperation.RowMinima or CollectionOperation.ColumnMinima or CollectionOperation.RowMaxima or CollectionOperation.ColumnMaxima
                    ? TypeSymbol.ScientificArrayOf(operation is CollectionOperation.RowMeans or CollectionOperation.ColumnMeans ? TypeSymbol.Double : firstType.ElementType!,
                        ScientificContainerKind.Vector, [operation is CollectionOperation.RowSums or CollectionOperation.RowMeans or CollectionOperation.RowMinima or CollectionOperation.RowMaxima ? firstType.Shape[0] : firstType.Shape[1]])
                    : firstType;
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // Length binds for strings, arrays and views and yields Int.
        if (firstType.Kind is SemanticType.String or SemanticType.Array or SemanticType.View && operation == CollectionOperation.Length)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Int, span);
        // View binds only on an array receiver, not on an existing view. It converts its two
        // numeric arguments to Int and yields a view of the element type.
        if (operation == CollectionOperation.View && firstType.Kind == SemanticType.Array)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            arguments[2] = BindConversion(arguments[2], TypeSymbol.Int, arguments[2].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.ViewOf(firstType.ElementType!), span);
        }
        // Dispose binds only on views and yields Unit. On any other receiver it ends at the final
        // error.
        if (operation == CollectionOperation.Dispose && firstType.Kind == SemanticType.View)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        // Copy of a view produces a plain array of its element type, while a copy of an array
        // keeps its full type.
        if (operation == CollectionOperation.Copy && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            var result = firstType.Kind == SemanticType.View ? TypeSymbol.ArrayOf(firstType.ElementType!) : firstType;
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), result, span);
        }
        // RemoveAt, Pop and Peek bind only for arrays, never views, and yield one element. Only
        // RemoveAt has an index argument to convert.
        if (firstType.Kind == SemanticType.Array && operation is CollectionOperation.RemoveAt or CollectionOperation.Pop or CollectionOperation.Peek)
        {
            if (operation == CollectionOperation.RemoveAt)
                arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), firstType.ElementType!, span);
        }
        // Clear and Reserve yield Unit, and the Reserve amount is converted to Int.
        if (firstType.Kind == SemanticType.Array && operation is CollectionOperation.Clear or CollectionOperation.Reserve)
        {
            if (operation == CollectionOperation.Reserve)
                arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        }
        // Capacity binds only for arrays and yields Int.
        if (firstType.Kind == SemanticType.Array && operation == CollectionOperation.Capacity)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Int, span);
        // Array Insert converts the position to Int and the value to the element type. String
        // receivers were matched earlier.
        if (firstType.Kind == SemanticType.Array && operation == CollectionOperation.Insert)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            arguments[2] = BindConversion(arguments[2], firstType.ElementType, arguments[2].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        }
        // AddRange needs the second operand's type to equal the receiver's exactly. A view, or an
        // array of another element type, is not converted and falls to the final error.
        if (firstType.Kind == SemanticType.Array && operation == CollectionOperation.AddRange && arguments[1].ResolvedType.Equals(firstType))
        {
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        }
        // InsertRange takes the position second and the range third, and the range must have
        // exactly the receiver's type.
        if (firstType.Kind == SemanticType.Array && operation == CollectionOperation.InsertRange && arguments[2].ResolvedType.Equals(firstType))
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        }
        // Both RemoveRange numeric arguments are converted to Int.
        if (firstType.Kind == SemanticType.Array && operation == CollectionOperation.RemoveRange)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            arguments[2] = BindConversion(arguments[2], TypeSymbol.Int, arguments[2].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        }
        // Sort and BinarySearch accept a wider element set than the real-numeric group, adding
        // Decimal and String. Sort yields Unit, and BinarySearch converts the key to the element
        // type and yields Int.
        if (firstType.Kind == SemanticType.Array && operation is CollectionOperation.Sort or CollectionOperation.BinarySearch &&
            firstType.ElementType?.Kind is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Decimal or SemanticType.String)
        {
            if (operation == CollectionOperation.BinarySearch)
                arguments[1] = BindConversion(arguments[1], firstType.ElementType, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), operation == CollectionOperation.Sort ? TypeSymbol.Unit : TypeSymbol.Int, span);
        }
        // AddUnique converts the value to the element type and yields Bool.
        if (firstType.Kind == SemanticType.Array && operation == CollectionOperation.AddUnique)
        {
            arguments[1] = BindConversion(arguments[1], firstType.ElementType, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Bool, span);
        }
        // Append converts the value to the element type. Scientific receivers were already
        // rejected by the fixed-shape check above.
        if (operation == CollectionOperation.Append && firstType.Kind == SemanticType.Array)
        {
            arguments[1] = BindConversion(arguments[1], firstType.ElementType, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        }
        // Contains on an array or view converts the probe to the element type and yields Bool.
        if (operation == CollectionOperation.Contains && firstType.Kind is SemanticType.Array or SemanticType.View)
        {
            arguments[1] = BindConversion(arguments[1], firstType.ElementType, arguments[1].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Bool, span);
        }
        // Contains on a string needs a String probe and applies no conversion.
        if (operation == CollectionOperation.Contains && firstType.Kind == SemanticType.String && arguments[1].Type == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Bool, span);
        // StartsWith and EndsWith need a string receiver and a String argument, and they yield
        // Bool.
        if (operation is CollectionOperation.StartsWith or CollectionOperation.EndsWith && firstType.Kind == SemanticType.String && arguments[1].Type == SemanticType.String)
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Bool, span);
        // Substring converts both numeric arguments to Int and yields a String.
        if (operation == CollectionOperation.Substring && firstType.Kind == SemanticType.String)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            arguments[2] = BindConversion(arguments[2], TypeSymbol.Int, arguments[2].Span);
            return new BoundCollectionCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        }
        // Every recognized operation whose arguments fit no branch ends here, for example
        // Transpose of a plain array, Dispose of an array, or Split with a separator that is not a
        // String.
        Report("SS3011", $"Arguments to '{name.Text}' are not compatible collection values.", span);
        return new BoundError(span);
    }
}
