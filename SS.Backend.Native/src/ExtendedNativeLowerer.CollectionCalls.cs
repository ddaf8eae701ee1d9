/*
 * Turns one bound collection call into a single C++ expression string by choosing a runtime helper
 * from the call's operation and splicing in the already lowered argument text. Text operands use
 * value access such as `.find`, while other collections go through `->`. Matrix and n-dimensional
 * operations also read the first or second argument's resolved shape and write its sizes into the
 * emitted code as integer literals. An operation with no matching arm is handed to
 * `UnsupportedExpression`, and whatever that returns becomes the result.
 */
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Returns C++ source text, not a value. Arguments past the first are lowered only inside the
    /// arm that uses them, so an arm never lowers an argument it leaves out. Shape-based arms index
    /// `ResolvedType.Shape` directly, so that shape needs as many entries as the arm reads. For
    /// example, Transpose on a 3×4 matrix `m` gives `ss_transpose(m, 3, 4)`, and Trace on a 5×5
    /// gives `ss_trace(m, 5)`. Indexing a shorter shape throws while lowering.
    /// </summary>
    private string Collection(BoundCollectionCall call)
    {
        // The first argument is lowered once and the text is reused in every arm. Some arms place
        // it in the output more than once. Contains on a non-text collection writes it three times
        // (`begin`, `end`, and the comparison), and IsDiagonal writes it twice.
        var collection = Expression(call.Arguments[0]);
        // Arms are tested in order, so each guarded arm, whether by Text type or a one-entry
        // shape, must come before the unguarded arm for the same operation. With one entry, SumAlong
        // becomes `ss_sum` and SliceAlong indexes directly with the third argument, never emitting the
        // second. Shape lists become `std::vector<std::int32_t>{2, 3, 4}`, where the doubled
        // braces are escapes. Multiply passes left rows, left columns and right columns, so
        // 2×3 by 3×5 gives 2, 3, 5. Nullity emits columns minus rank: 4 columns at rank 3 gives 1.
        // LowerTriangle, UpperTriangle and their tests default the offset to `0`. The trailing
        // bool's meaning varies by helper: ArgMin passes true, and so does CumulativeMinimum.
        return call.Operation switch
        {
            CollectionOperation.Length when call.Arguments[0].Type == SemanticType.String => $"static_cast<std::int32_t>(ss_scalars({collection}).size())",
            CollectionOperation.Length => $"static_cast<std::int32_t>({collection}->size())",
            CollectionOperation.Copy => $"ss_copy_collection({collection})",
            CollectionOperation.DeepCopy => $"ss_deep_copy_value({collection})",
            CollectionOperation.Append => $"ss_append({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.AddRange => $"ss_add_range({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Contains when call.Arguments[0].Type == SemanticType.String => $"({collection}.find({Expression(call.Arguments[1])}) != std::string::npos)",
            CollectionOperation.Contains => $"(std::find({collection}->begin(), {collection}->end(), {Expression(call.Arguments[1])}) != {collection}->end())",
            CollectionOperation.Insert when call.Arguments[0].Type == SemanticType.String => $"ss_insert_text({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.Insert => $"ss_insert({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.InsertRange => $"ss_insert_range({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.RemoveRange => $"ss_remove_range({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.RemoveAt => $"ss_remove_at({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Pop => $"ss_pop({collection})",
            CollectionOperation.Peek => $"ss_peek({collection})",
            CollectionOperation.Clear => $"ss_clear({collection})",
            CollectionOperation.AddUnique => $"ss_add_unique({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Reserve => $"ss_reserve({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Capacity => $"static_cast<std::int32_t>({collection}->capacity())",
            CollectionOperation.View => $"ss_make_view({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.Dispose => $"{collection}->dispose()",
            CollectionOperation.Sum => $"ss_sum({collection})",
            CollectionOperation.Product => $"ss_product({collection})",
            CollectionOperation.CumulativeSum => $"ss_cumulative_sum({collection})",
            CollectionOperation.CumulativeProduct => $"ss_cumulative_product({collection})",
            CollectionOperation.CumulativeMinimum => $"ss_cumulative_extreme({collection}, true)",
            CollectionOperation.CumulativeMaximum => $"ss_cumulative_extreme({collection}, false)",
            CollectionOperation.PeakToPeak => $"ss_peak_to_peak({collection})",
            CollectionOperation.Differences => $"ss_differences({collection})",
            CollectionOperation.Average => $"ss_average({collection})",
            CollectionOperation.Min => $"ss_min({collection})",
            CollectionOperation.Max => $"ss_max({collection})",
            CollectionOperation.ArgMin => $"ss_extreme_index({collection}, true)",
            CollectionOperation.ArgMax => $"ss_extreme_index({collection}, false)",
            CollectionOperation.Mode => $"ss_collection_mode({collection})",
            CollectionOperation.Sort => $"ss_sort_values({collection})",
            CollectionOperation.BinarySearch => $"ss_binary_search({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Dot => $"ss_dot({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Outer => $"ss_outer({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.ProjectionOnto => $"ss_vector_components({collection}, {Expression(call.Arguments[1])}, false)",
            CollectionOperation.RejectionFrom => $"ss_vector_components({collection}, {Expression(call.Arguments[1])}, true)",
            CollectionOperation.AngleTo => $"ss_vector_angle({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Filter => $"ss_filter({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Map => $"ss_map({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.DistinctBy => $"ss_distinct_by({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.OrderBy => $"ss_order_by({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.MinBy => $"ss_extreme_by({collection}, {Expression(call.Arguments[1])}, true)",
            CollectionOperation.MaxBy => $"ss_extreme_by({collection}, {Expression(call.Arguments[1])}, false)",
            CollectionOperation.Reduce => $"ss_reduce({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Scan => $"ss_scan({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Order => $"ss_order({collection})",
            CollectionOperation.Any => $"ss_any({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.All => $"ss_all({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.CountWhere => $"ss_count_where({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.FindIndex => $"ss_find_index({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.TakeWhile => $"ss_take_while({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.SkipWhile => $"ss_skip_while({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.First => $"ss_first({collection})",
            CollectionOperation.Last => $"ss_last({collection})",
            CollectionOperation.Reverse when call.Arguments[0].Type == SemanticType.String => $"ss_reverse_text({collection})",
            CollectionOperation.Reverse => $"ss_reverse({collection})",
            CollectionOperation.Rotate => $"ss_rotate({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.StartsWith => $"ss_starts_with({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.EndsWith => $"ss_ends_with({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Substring => $"ss_substring({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.Take => $"ss_take({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Skip => $"ss_skip({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Slice => $"ss_slice({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.Transpose =>
                $"ss_transpose({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
            CollectionOperation.Flatten => $"ss_flatten({collection})",
            CollectionOperation.ReverseAxes =>
                $"ss_reverse_axes({collection}, std::vector<std::int32_t>{{{string.Join(", ", call.Arguments[0].ResolvedType.Shape)}}})",
            CollectionOperation.Reshape => $"ss_flatten({collection})",
            CollectionOperation.PermuteAxes =>
                $"ss_permute_axes({collection}, {Expression(call.Arguments[1])}, std::vector<std::int32_t>{{{string.Join(", ", call.Arguments[0].ResolvedType.Shape)}}})",
            CollectionOperation.SumAlong when call.Arguments[0].ResolvedType.Shape.Count == 1 => $"ss_sum({collection})",
            CollectionOperation.SumAlong => $"ss_sum_along({collection}, {Expression(call.Arguments[1])}, std::vector<std::int32_t>{{{string.Join(", ", call.Arguments[0].ResolvedType.Shape)}}})",
            CollectionOperation.SliceAlong when call.Arguments[0].ResolvedType.Shape.Count == 1 => $"(*{collection})[static_cast<std::size_t>({Expression(call.Arguments[2])})]",
            CollectionOperation.SliceAlong =>
                $"ss_slice_along({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, std::vector<std::int32_t>{{{string.Join(", ", call.Arguments[0].ResolvedType.Shape)}}})",
            CollectionOperation.ConcatAlong =>
                $"ss_concat_along({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, std::vector<std::int32_t>{{{string.Join(",", call.Arguments[0].ResolvedType.Shape)}}}, std::vector<std::int32_t>{{{string.Join(",", call.Arguments[1].ResolvedType.Shape)}}})",
            CollectionOperation.Median => $"ss_median({collection})",
            CollectionOperation.Variance => $"ss_variance({collection}, false)",
            CollectionOperation.StandardDeviation => $"ss_variance({collection}, true)",
            CollectionOperation.MeanAbsoluteDeviation => $"ss_mean_absolute_deviation({collection})",
            CollectionOperation.GeometricMean => $"ss_geometric_mean({collection})",
            CollectionOperation.HarmonicMean => $"ss_harmonic_mean({collection})",
            CollectionOperation.Skewness => $"ss_standardized_moment({collection}, 3)",
            CollectionOperation.ExcessKurtosis => $"(ss_standardized_moment({collection}, 4)-3.0)",
            CollectionOperation.MovingAverage => $"ss_moving_average({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.ExponentialMovingAverage => $"ss_exponential_moving_average({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.IndexOf when call.Arguments[0].Type == SemanticType.String => $"ss_string_index_of({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.IndexOf => $"ss_index_of({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.LastIndexOf when call.Arguments[0].Type == SemanticType.String => $"ss_string_last_index_of({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.LastIndexOf => $"ss_last_index_of({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Distinct => $"ss_distinct({collection})",
            CollectionOperation.Replace => $"ss_replace({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.Split => $"ss_split({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Join => $"ss_join({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Norm => $"ss_collection_norm({collection})",
            CollectionOperation.L1Norm => $"ss_l1_norm({collection})",
            CollectionOperation.InfinityNorm => $"ss_infinity_norm({collection})",
            CollectionOperation.RootMeanSquare => $"ss_root_mean_square({collection})",
            CollectionOperation.Normalize => $"ss_normalize({collection})",
            CollectionOperation.Center => $"ss_center({collection})",
            CollectionOperation.Standardize => $"ss_standardize({collection})",
            CollectionOperation.Softmax => $"ss_softmax({collection})",
            CollectionOperation.LogSumExp => $"ss_log_sum_exp({collection})",
            CollectionOperation.Clamp => $"ss_clamp_values({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.Trace => $"ss_trace({collection}, {call.Arguments[0].ResolvedType.Shape[0]})",
            CollectionOperation.Cross => $"ss_cross({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Determinant => $"ss_determinant({collection}, {call.Arguments[0].ResolvedType.Shape[0]})",
            CollectionOperation.Inverse => $"ss_inverse({collection}, {call.Arguments[0].ResolvedType.Shape[0]})",
            CollectionOperation.Concat => $"ss_concat({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Interleave => $"ss_interleave({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Chunk => $"ss_chunk({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Window => $"ss_window({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.SequenceEqual => $"ss_sequence_equal({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.SetEquals => $"ss_set_relation({collection}, {Expression(call.Arguments[1])}, 0)",
            CollectionOperation.Overlaps => $"ss_set_relation({collection}, {Expression(call.Arguments[1])}, 1)",
            CollectionOperation.IsSubsetOf => $"ss_set_relation({collection}, {Expression(call.Arguments[1])}, 2)",
            CollectionOperation.IsProperSubsetOf => $"ss_set_relation({collection}, {Expression(call.Arguments[1])}, 3)",
            CollectionOperation.IsSupersetOf => $"ss_set_relation({collection}, {Expression(call.Arguments[1])}, 4)",
            CollectionOperation.IsProperSupersetOf => $"ss_set_relation({collection}, {Expression(call.Arguments[1])}, 5)",
            CollectionOperation.Union => $"ss_set_algebra({collection}, {Expression(call.Arguments[1])}, 0)",
            CollectionOperation.Intersect => $"ss_set_algebra({collection}, {Expression(call.Arguments[1])}, 1)",
            CollectionOperation.Except => $"ss_set_algebra({collection}, {Expression(call.Arguments[1])}, 2)",
            CollectionOperation.SymmetricDifference => $"ss_set_algebra({collection}, {Expression(call.Arguments[1])}, 3)",
            CollectionOperation.Repeat => $"ss_repeat_text({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Remove => $"ss_remove_text({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            CollectionOperation.CountOccurrences => $"ss_count_occurrences({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.PadLeft => $"ss_pad_text({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, true)",
            CollectionOperation.PadRight => $"ss_pad_text({collection}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, false)",
            CollectionOperation.Quantile => $"ss_quantile({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Covariance => $"ss_covariance({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Correlation => $"ss_correlation({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Row => $"ss_matrix_row({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {Expression(call.Arguments[1])})",
            CollectionOperation.Column => $"ss_matrix_column({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {Expression(call.Arguments[1])})",
            CollectionOperation.Distance => $"ss_distance({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.ManhattanDistance => $"ss_manhattan_distance({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.ChebyshevDistance => $"ss_chebyshev_distance({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.MeanAbsoluteError => $"ss_mean_error({collection}, {Expression(call.Arguments[1])}, false)",
            CollectionOperation.MeanSquaredError => $"ss_mean_error({collection}, {Expression(call.Arguments[1])}, true)",
            CollectionOperation.CosineSimilarity => $"ss_cosine_similarity({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Hadamard => $"ss_hadamard({collection}, {Expression(call.Arguments[1])})",
            CollectionOperation.Diagonal => $"ss_matrix_diagonal({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
            CollectionOperation.Solve => $"ss_matrix_solve({collection}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]})",
            CollectionOperation.Multiply when call.Arguments[1].ResolvedType.ScientificContainer == ScientificContainerKind.Vector =>
                $"ss_matrix_vector_multiply({collection}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
            CollectionOperation.Multiply =>
                $"ss_matrix_multiply({collection}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {call.Arguments[1].ResolvedType.Shape[1]})",
            CollectionOperation.Kronecker =>
                $"ss_matrix_kronecker({collection}, {Expression(call.Arguments[1])}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {call.Arguments[1].ResolvedType.Shape[0]}, {call.Arguments[1].ResolvedType.Shape[1]})",
            CollectionOperation.MatrixPower => $"ss_matrix_power({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {Expression(call.Arguments[1])})",
            CollectionOperation.Cholesky => $"ss_matrix_cholesky({collection}, {call.Arguments[0].ResolvedType.Shape[0]})",
            CollectionOperation.MatrixRank => $"ss_matrix_rank({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
            CollectionOperation.Nullity =>
                $"({call.Arguments[0].ResolvedType.Shape[1]}-ss_matrix_rank({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}))",
            CollectionOperation.LowerTriangle =>
                $"ss_matrix_triangle({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, true)",
            CollectionOperation.UpperTriangle =>
                $"ss_matrix_triangle({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, false)",
            CollectionOperation.IsLowerTriangular =>
                $"ss_is_matrix_triangular({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, true)",
            CollectionOperation.IsUpperTriangular =>
                $"ss_is_matrix_triangular({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, {(call.Arguments.Count == 2 ? Expression(call.Arguments[1]) : "0")}, false)",
            CollectionOperation.IsSymmetric => $"ss_is_symmetric_matrix({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]})",
            CollectionOperation.IsDiagonal =>
                $"(ss_is_matrix_triangular({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, 0, true)&&ss_is_matrix_triangular({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, 0, false))",
            CollectionOperation.FrobeniusNorm => $"ss_collection_norm({collection})",
            CollectionOperation.MatrixOneNorm => $"ss_matrix_induced_norm({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false)",
            CollectionOperation.MatrixInfinityNorm => $"ss_matrix_induced_norm({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true)",
            CollectionOperation.RowSums => $"ss_matrix_axis_sums({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true)",
            CollectionOperation.ColumnSums => $"ss_matrix_axis_sums({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false)",
            CollectionOperation.RowMeans => $"ss_matrix_axis_means({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true)",
            CollectionOperation.ColumnMeans => $"ss_matrix_axis_means({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false)",
            CollectionOperation.RowMinima => $"ss_matrix_axis_extrema({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true, true)",
            CollectionOperation.ColumnMinima => $"ss_matrix_axis_extrema({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false, true)",
            CollectionOperation.RowMaxima => $"ss_matrix_axis_extrema({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, true, false)",
            CollectionOperation.ColumnMaxima => $"ss_matrix_axis_extrema({collection}, {call.Arguments[0].ResolvedType.Shape[0]}, {call.Arguments[0].ResolvedType.Shape[1]}, false, false)",
            _ => UnsupportedExpression(call),
        };
    }
}
