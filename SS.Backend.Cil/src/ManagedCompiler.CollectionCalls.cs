/*
 * Translates bound collection, text, statistics and matrix calls into C# source strings that
 * invoke helper routines by name, and builds the text of deep-copy expressions. Collection renders
 * the first argument once through Expression, then picks a template by operation, sometimes also
 * by the argument's semantic type or its static shape. For DeepCopy it hands off to DeepCopyRoot,
 * which wraps DeepCopyValue. DeepCopyValue recurses over list element types, names each nested
 * lambda parameter by depth and passes one shared copy-map name through every level. Nothing here
 * keeps state between calls; each call returns a fresh string.
 */
using SS.Compiler;

namespace SS.Backend.Cil;

public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// Returns one C# expression string for the call and writes nothing elsewhere; operands are
        /// rendered by recursive Expression calls, so nested source calls become nested helper
        /// invocations, and operations not listed fall through to UnsupportedExpression. Each arm
        /// indexes call.Arguments directly, so it relies on the bound call having as many arguments
        /// as its template reads. Length, Contains, Insert, Reverse, IndexOf and LastIndexOf check
        /// whether the first argument's semantic type is Text and then pick a string helper.
        /// Contains, StartsWith and EndsWith on text request ordinal comparison. Join puts
        /// Arguments[1] first because string.Join takes the separator before the values.
        /// </summary>
        private string Collection(BoundCollectionCall call)
        {
            // Rendered once before the switch so every arm shares the same receiver text; the
            // other arguments are rendered only inside the arm that uses them. The text is pasted
            // in rather than bound to a temporary, so an arm that names it twice, such as
            // IsDiagonal, puts the receiver expression into the generated code twice.
            string value = Expression(call.Arguments[0]);
            // Arms match top to bottom, so the rank-1 guards on SumAlong and SliceAlong must stay
            // above their general arms; those cases emit SumValues or a plain subscript by
            // Arguments[2] and leave out the axis argument. Matrix arms bake ResolvedType.Shape in
            // as literals: for a 3-by-4 matrix m, Nullity emits (4-MatrixRank(m, 3, 4)).
            // Multiply picks the vector helper when the second operand's container is
            // Vector. Triangular arms pass the optional diagonal offset, or the literal 0 when
            // there is only one argument. In ConcatAlong the doubled braces emit literal braces,
            // giving new int[]{2,3}.
            return call.Operation switch
            {
                CollectionOperation.Length => call.Arguments[0].Type == SemanticType.String ? $"StringLength({value})" : $"{value}.Count",
                CollectionOperation.Copy => $"new {Type(call.ResolvedType)}({value})",
                CollectionOperation.DeepCopy => DeepCopyRoot(call.ResolvedType, value),
                CollectionOperation.Append => $"Append({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.AddRange => $"AddRange({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Contains => call.Arguments[0].Type == SemanticType.String ? $"{value}.Contains({Expression(call.Arguments[1])}, StringComparison.Ordinal)" : $"{value}.Contains({Expression(call.Arguments[1])})",
                CollectionOperation.Insert => call.Arguments[0].Type == SemanticType.String ? $"InsertText({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})" : $"Insert({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.InsertRange => $"InsertRange({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.RemoveRange => $"RemoveRange({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.RemoveAt => $"RemoveAt({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Pop => $"Pop({value})",
                CollectionOperation.Peek => $"Peek({value})",
                CollectionOperation.Clear => $"Clear({value})",
                CollectionOperation.AddUnique => $"AddUnique({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Reserve => $"Reserve({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Capacity => $"{value}.Capacity",
                CollectionOperation.View => $"new SsView<{Type(call.ResolvedType.ElementType!)}>({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.Dispose => $"{value}.Dispose()",
                CollectionOperation.Sum => $"SumValues({value})",
                CollectionOperation.Product => $"ProductValues({value})",
                CollectionOperation.CumulativeSum => $"CumulativeSum({value})",
                CollectionOperation.CumulativeProduct => $"CumulativeProduct({value})",
                CollectionOperation.CumulativeMinimum => $"CumulativeExtreme({value}, true)",
                CollectionOperation.CumulativeMaximum => $"CumulativeExtreme({value}, false)",
                CollectionOperation.PeakToPeak => $"PeakToPeak({value})",
                CollectionOperation.Differences => $"Differences({value})",
                CollectionOperation.Average => $"AverageOrFail({value})",
                CollectionOperation.Min => $"MinOrFail({value})",
                CollectionOperation.Max => $"MaxOrFail({value})",
                CollectionOperation.ArgMin => $"ExtremeIndex({value}, true)",
                CollectionOperation.ArgMax => $"ExtremeIndex({value}, false)",
                CollectionOperation.Mode => $"CollectionMode({value})",
                CollectionOperation.Sort => $"SortValues({value})",
                CollectionOperation.BinarySearch => $"BinarySearch({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Dot => $"Dot({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Outer => $"Outer({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.ProjectionOnto => $"VectorComponents({value}, {Expression(call.Arguments[1])}, false)",
                CollectionOperation.RejectionFrom => $"VectorComponents({value}, {Expression(call.Arguments[1])}, true)",
                CollectionOperation.AngleTo => $"VectorAngle({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Filter => $"Filter({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Map => $"Map({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.DistinctBy => $"DistinctBy({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.OrderBy => $"OrderByKey({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.MinBy => $"ExtremeBy({value}, {Expression(call.Arguments[1])}, true)",
                CollectionOperation.MaxBy => $"ExtremeBy({value}, {Expression(call.Arguments[1])}, false)",
                CollectionOperation.Reduce => $"Reduce({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Scan => $"Scan({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Order => $"Order({value})",
                CollectionOperation.Any => $"Any({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.All => $"All({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.CountWhere => $"CountWhere({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.FindIndex => $"FindIndex({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.TakeWhile => $"TakeWhileValues({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.SkipWhile => $"SkipWhileValues({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.First => $"FirstOrFail({value})",
                CollectionOperation.Last => $"LastOrFail({value})",
                CollectionOperation.Reverse => call.Arguments[0].Type == SemanticType.String ? $"ReverseText({value})" : $"Reverse({value})",
                CollectionOperation.Rotate => $"Rotate({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.StartsWith => $"{value}.StartsWith({Expression(call.Arguments[1])}, StringComparison.Ordinal)",
                CollectionOperation.EndsWith => $"{value}.EndsWith({Expression(call.Arguments[1])}, StringComparison.Ordinal)",
                CollectionOperation.Substring => $"StringSubstring({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.Take => $"Take({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Skip => $"Skip({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Slice => $"Slice({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.Transpose => $"Transpose({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
                CollectionOperation.Flatten => $"Flatten({value})",
                CollectionOperation.ReverseAxes => $"ReverseAxes({value}, {string.Join(", ", call.Arguments[0].ResolvedType.Shape)})",
                CollectionOperation.Reshape => $"Flatten({value})",
                CollectionOperation.PermuteAxes => $"PermuteAxes({value}, {Expression(call.Arguments[1])}, {string.Join(", ", call.Arguments[0].ResolvedType.Shape)})",
                CollectionOperation.SumAlong when call.Arguments[0].ResolvedType.Shape.Count == 1 => $"SumValues({value})",
                CollectionOperation.SumAlong => $"SumAlong({value}, {Expression(call.Arguments[1])}, {string.Join(", ", call.Arguments[0].ResolvedType.Shape)})",
                CollectionOperation.SliceAlong when call.Arguments[0].ResolvedType.Shape.Count == 1 => $"{value}[{Expression(call.Arguments[2])}]",
                CollectionOperation.SliceAlong => $"SliceAlong({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, {string.Join(", ", call.Arguments[0].ResolvedType.Shape)})",
                CollectionOperation.ConcatAlong => $"ConcatAlong({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, new int[]{{{string.Join(",", call.Arguments[0].ResolvedType.Shape)}}}, new int[]{{{string.Join(",", call.Arguments[1].ResolvedType.Shape)}}})",
                CollectionOperation.Median => $"Median({value})",
                CollectionOperation.Variance => $"Variance({value}, false)",
                CollectionOperation.StandardDeviation => $"Variance({value}, true)",
                CollectionOperation.MeanAbsoluteDeviation => $"MeanAbsoluteDeviation({value})",
                CollectionOperation.GeometricMean => $"GeometricMean({value})",
                CollectionOperation.HarmonicMean => $"HarmonicMean({value})",
                CollectionOperation.Skewness => $"StandardizedMoment({value}, 3)",
                CollectionOperation.ExcessKurtosis => $"(StandardizedMoment({value}, 4)-3.0)",
                CollectionOperation.MovingAverage => $"MovingAverage({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.ExponentialMovingAverage => $"ExponentialMovingAverage({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.IndexOf => call.Arguments[0].Type == SemanticType.String ? $"StringIndexOf({value}, {Expression(call.Arguments[1])})" : $"IndexOf({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.LastIndexOf => call.Arguments[0].Type == SemanticType.String ? $"StringLastIndexOf({value}, {Expression(call.Arguments[1])})" : $"LastIndexOf({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Distinct => $"Distinct({value})",
                CollectionOperation.Replace => $"ReplaceText({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.Split => $"SplitText({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Join => $"string.Join({Expression(call.Arguments[1])}, {value})",
                CollectionOperation.Norm => $"CollectionNorm({value})",
                CollectionOperation.L1Norm => $"L1Norm({value})",
                CollectionOperation.InfinityNorm => $"InfinityNorm({value})",
                CollectionOperation.RootMeanSquare => $"RootMeanSquare({value})",
                CollectionOperation.Normalize => $"Normalize({value})",
                CollectionOperation.Center => $"Center({value})",
                CollectionOperation.Standardize => $"Standardize({value})",
                CollectionOperation.Softmax => $"Softmax({value})",
                CollectionOperation.LogSumExp => $"LogSumExp({value})",
                CollectionOperation.Clamp => $"ClampValues({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.Trace => $"Trace({value}, {call.Arguments[0].ResolvedType.Shape[0]})",
                CollectionOperation.Cross => $"Cross({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Determinant => $"Determinant({value}, {call.Arguments[0].ResolvedType.Shape[0]})",
                CollectionOperation.Inverse => $"Inverse({value}, {call.Arguments[0].ResolvedType.Shape[0]})",
                CollectionOperation.Concat => $"Concat({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Interleave => $"Interleave({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Chunk => $"Chunk({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Window => $"Window({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.SequenceEqual => $"SequenceEqual({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.SetEquals => $"SetRelation({value}, {Expression(call.Arguments[1])}, 0)",
                CollectionOperation.Overlaps => $"SetRelation({value}, {Expression(call.Arguments[1])}, 1)",
                CollectionOperation.IsSubsetOf => $"SetRelation({value}, {Expression(call.Arguments[1])}, 2)",
                CollectionOperation.IsProperSubsetOf => $"SetRelation({value}, {Expression(call.Arguments[1])}, 3)",
                CollectionOperation.IsSupersetOf => $"SetRelation({value}, {Expression(call.Arguments[1])}, 4)",
                CollectionOperation.IsProperSupersetOf => $"SetRelation({value}, {Expression(call.Arguments[1])}, 5)",
                CollectionOperation.Union => $"SetAlgebra({value}, {Expression(call.Arguments[1])}, 0)",
                CollectionOperation.Intersect => $"SetAlgebra({value}, {Expression(call.Arguments[1])}, 1)",
                CollectionOperation.Except => $"SetAlgebra({value}, {Expression(call.Arguments[1])}, 2)",
                CollectionOperation.SymmetricDifference => $"SetAlgebra({value}, {Expression(call.Arguments[1])}, 3)",
                CollectionOperation.Repeat => $"RepeatText({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Remove => $"RemoveText({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                CollectionOperation.CountOccurrences => $"CountOccurrences({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.PadLeft => $"PadText({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, true)",
                CollectionOperation.PadRight => $"PadText({value}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, false)",
                CollectionOperation.Quantile => $"Quantile({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Covariance => $"Covariance({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Correlation => $"Correlation({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Row => $"MatrixRow({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {Expression(call.Arguments[1])})",
                CollectionOperation.Column => $"MatrixColumn({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {Expression(call.Arguments[1])})",
                CollectionOperation.Distance => $"Distance({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.ManhattanDistance => $"ManhattanDistance({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.ChebyshevDistance => $"ChebyshevDistance({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.MeanAbsoluteError => $"MeanError({value}, {Expression(call.Arguments[1])}, false)",
                CollectionOperation.MeanSquaredError => $"MeanError({value}, {Expression(call.Arguments[1])}, true)",
                CollectionOperation.CosineSimilarity => $"CosineSimilarity({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Hadamard => $"Hadamard({value}, {Expression(call.Arguments[1])})",
                CollectionOperation.Diagonal => $"MatrixDiagonal({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
                CollectionOperation.Solve => $"MatrixSolve({value}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]})",
                CollectionOperation.Multiply when call.Arguments[1].ResolvedType.ScientificContainer == ScientificContainerKind.Vector => $"MatrixVectorMultiply({value}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
                CollectionOperation.Multiply => $"MatrixMultiply({value}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {call.Arguments[1].ResolvedType.Shape[1]})",
                CollectionOperation.Kronecker => $"MatrixKronecker({value}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {call.Arguments[1].ResolvedType.Shape[0]}, {call.Arguments[1].ResolvedType.Shape[1]})",
                CollectionOperation.MatrixPower => $"MatrixPower({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {Expression(call.Arguments[1])})",
                CollectionOperation.Cholesky => $"MatrixCholesky({value}, {call.Arguments[0].ResolvedType.Shape[0]})",
                CollectionOperation.MatrixRank => $"MatrixRank({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
                CollectionOperation.Nullity => $"({call.Arguments[0].ResolvedType.Shape[1]}-MatrixRank({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}))",
                CollectionOperation.LowerTriangle => $"MatrixTriangle({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, true)",
                CollectionOperation.UpperTriangle => $"MatrixTriangle({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, false)",
                CollectionOperation.IsLowerTriangular => $"IsMatrixTriangular({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, true)",
                CollectionOperation.IsUpperTriangular => $"IsMatrixTriangular({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, false)",
                CollectionOperation.IsSymmetric => $"IsSymmetricMatrix({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
                CollectionOperation.IsDiagonal => $"(IsMatrixTriangular({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, 0, true)&&IsMatrixTriangular({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, 0, false))",
                CollectionOperation.FrobeniusNorm => $"CollectionNorm({value})",
                CollectionOperation.MatrixOneNorm => $"MatrixInducedNorm({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false)",
                CollectionOperation.MatrixInfinityNorm => $"MatrixInducedNorm({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true)",
                CollectionOperation.RowSums => $"MatrixAxisSums({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true)",
                CollectionOperation.ColumnSums => $"MatrixAxisSums({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false)",
                CollectionOperation.RowMeans => $"MatrixAxisMeans({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true)",
                CollectionOperation.ColumnMeans => $"MatrixAxisMeans({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false)",
                CollectionOperation.RowMinima => $"MatrixAxisExtrema({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true, true)",
                CollectionOperation.ColumnMinima => $"MatrixAxisExtrema({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false, true)",
                CollectionOperation.RowMaxima => $"MatrixAxisExtrema({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true, false)",
                CollectionOperation.ColumnMaxima => $"MatrixAxisExtrema({value}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false, false)",
                _ => UnsupportedExpression(call)
            };
        }

        /// <summary>
        /// Produces the copy expression for a value of the given type, where copies names the map
        /// variable that the whole copy shares. Lists recurse into their element type, user-defined
        /// and error kinds go to Clone, and every other kind is returned as the original text.
        /// Tracing a list of lists of a user type from DeepCopyRoot, with value copyRoot at depth
        /// 0, gives CloneList(copyRoot, copyItem0 =&gt; CloneList(copyItem0, copyItem1 =&gt;
        /// Clone(copyItem1, copyMap), copyMap), copyMap).
        /// </summary>
        private static string DeepCopyValue(TypeSymbol type, string value, string copies, int depth = 0)
        {
            // Only the Array kind recurses. The element type decides what each item's copy looks
            // like, so a list of numbers still gets a CloneList call whose lambda returns each
            // item unchanged, while a list of user values wraps each item in Clone. ElementType is
            // read with the null-forgiving operator, so a list type is expected to carry an
            // element type.
            if (type.Kind == SemanticType.Array)
            {
                // The depth suffix keeps each nesting level's lambda parameter distinct, so an
                // inner lambda never reuses the name of the parameter of the lambda it sits in:
                // copyItem0 at the outer level, copyItem1 one level down, and so on.
                string item = $"copyItem{depth}";
                // The recursive call receives the parameter name as its value, so the inner
                // template works on each item. It passes the same copies name unchanged and depth
                // plus one, so every level refers to one map variable and gets a fresh parameter
                // name.
                return $"CloneList({value}, {item} => {DeepCopyValue(type.ElementType!, item, copies, depth + 1)}, {copies})";
            }
            // Error kinds take the same route as user-defined kinds: both become a single Clone
            // call that receives the value text and the shared copies name, with no further
            // recursion here into their members.
            if (type.Kind is SemanticType.User or SemanticType.Error)
                return $"Clone({value}, {copies})";
            // Every other kind, such as Text or numbers, is emitted unchanged with no copy call
            // around it, which also ends the recursion for list elements of those kinds.
            return value;
        }

        /// <summary>
        /// Used by the DeepCopy operation. It wraps the whole copy in a CloneRoot call whose
        /// lambda receives the root as copyRoot and the map as copyMap, and builds the body by
        /// calling DeepCopyValue with those two names at depth 0. The lambda's parameter names must
        /// match the strings passed to DeepCopyValue, since the body is spliced in as text. For a
        /// user type and value x the result is CloneRoot(x, (copyRoot, copyMap) =&gt;
        /// Clone(copyRoot, copyMap)).
        /// </summary>
        private static string DeepCopyRoot(TypeSymbol type, string value)
            => $"CloneRoot({value}, (copyRoot, copyMap) => {DeepCopyValue(type, "copyRoot", "copyMap")})";
    }
}
