/*
 * Evaluates dense matrix-vector and matrix-matrix products and runs while, for-in and C-style
 * loops for the interpreter. The products first check that the storage matches the shape. Complex
 * elements are then computed directly. Other products get a mode from SelectExecution, try OpenCL
 * when that mode is "gpu", re-plan if OpenCL fails, and otherwise split the rows across
 * ExecuteCpu. Each numeric path except the complex one records where it ran in LastGpuExecution.
 * The loop executors share one signal rule: Break ends only the current loop, Return is handed
 * back to the caller, and any other signal lets iteration go on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Formats.Asn1;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// The matrix is stored row-major, so element (row, column) sits at row * columns + column. For
    /// example, with 2 rows and 3 columns, element (1, 2) is at index 5. The result holds one value
    /// per row.
    /// </summary>
    private RuntimeArray DenseMatrixVector(BoundHeterogeneousCall call)
    {
        var matrix = (RuntimeArray)Evaluate(call.Arguments[0])!;
        var rows = (int)Evaluate(call.Arguments[1])!;
        var columns = (int)Evaluate(call.Arguments[2])!;
        var vector = (RuntimeArray)Evaluate(call.Arguments[3])!;
        // Shape checks run before any indexing, so a storage count or vector length that does not
        // match fails with SS4501 instead of reading out of range.
        ValidateDense(rows, columns, matrix.Values.Count, call.Span);
        if (vector.Values.Count != columns)
            throw Failure("SS4501", "Matrix and vector shapes are incompatible.", call.Span);
        // Complex elements skip execution selection and are always summed sequentially. Each sum
        // is rounded by RoundComplex to float or double precision, depending on the resolved
        // element type.
        var element = ComplexScalarKind(call.ResolvedType.ElementType);
        if (element is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
        {
            var output = new List<object?>();
            for (var row = 0; row < rows; row++)
            {
                var sum = Complex.Zero;
                for (var column = 0; column < columns; column++)
                    sum += ToComplex(matrix.Values[row * columns + column]) * ToComplex(vector.Values[column]);
                output.Add(RoundComplex(sum, element == SemanticType.ComplexFloat ? TypeSymbol.ComplexFloat : TypeSymbol.ComplexDouble));
            }
            return new RuntimeArray(output);
        }
        // The work estimate is rows * max(1, columns), so a 4x0 matrix still counts as 4. checked
        // makes an overflowing product throw instead of wrapping.
        var decision = SelectExecution(checked(rows * Math.Max(1, columns)), out var reason);
        if (decision.Mode == "gpu")
        {
            var a = matrix.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
            var b = vector.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
            // The vector is passed as a columns x 1 right-hand matrix, so the general multiply
            // kernel also serves the matrix-vector case.
            if (openCl.TryMatrixMultiply(a, rows, columns, b, 1, activeGpu!.Device, out var values, out var devices, out var fallback))
            {
                LastGpuExecution = new GpuExecutionReport(devices, "opencl", true, string.Empty, "gpu", decision.Reason, 0, rows, "sequential");
                return new RuntimeArray(call.ResolvedType.ElementType.Kind == SemanticType.Float ? values.Select(value => (object?)(float)value).ToList() : values.Cast<object?>().ToList());
            }
            // When OpenCL fails, its fallback text becomes the reported reason, and the planner
            // decides again for the same work size.
            reason = fallback;
            decision = executionPlanner.Decide(ExecutionIntent.Arithmetic, rows * Math.Max(1, columns), activeGpu, false);
        }
        // This check runs before any CPU work, so a rejected fallback is raised before results are
        // computed.
        RejectStrictGpuFallback(decision, reason, call.Span);
        var result = new double[rows];
        // Work is split by row, so extra workers would have nothing to do. With 8 workers and 3
        // rows, 3 workers are kept; Max(1, rows) keeps at least one worker when there are no rows.
        if (decision.Mode == "cpu-parallel" && decision.Workers > Math.Max(1, rows)) decision = decision with { Workers = Math.Max(1, rows) };
        // Each row writes only result[row], so parallel rows never write to the same slot.
        ExecuteCpu(decision, rows, row =>
        {
            double sum = 0;
            for (var column = 0; column < columns; column++)
                sum += Convert.ToDouble(matrix.Values[row * columns + column], CultureInfo.InvariantCulture) * Convert.ToDouble(vector.Values[column], CultureInfo.InvariantCulture);
            result[row] = sum;
        });
        LastGpuExecution = CpuReport(decision, reason, rows);
        // A Float element type narrows each double to float; any other type returns boxed doubles.
        return new RuntimeArray(call.ResolvedType.ElementType.Kind == SemanticType.Float ? result.Select(value => (object?)(float)value).ToList() : result.Cast<object?>().ToList());
    }
    /// <summary>
    /// The left matrix is rows x shared and the right is shared x columns, both row-major. The
    /// output is rows x columns, also row-major.
    /// </summary>
    private RuntimeArray DenseMatrixMultiply(BoundHeterogeneousCall call)
    {
        var left = (RuntimeArray)Evaluate(call.Arguments[0])!;
        var rows = (int)Evaluate(call.Arguments[1])!;
        var shared = (int)Evaluate(call.Arguments[2])!;
        var right = (RuntimeArray)Evaluate(call.Arguments[3])!;
        var columns = (int)Evaluate(call.Arguments[4])!;
        ValidateDense(rows, shared, left.Values.Count, call.Span);
        ValidateDense(shared, columns, right.Values.Count, call.Span);
        var element = ComplexScalarKind(call.ResolvedType.ElementType);
        if (element is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
        {
            // This is a sequential triple loop: left is read at i * shared + p and right at p *
            // columns + j, and each sum is rounded to the resolved complex precision.
            var complex = Enumerable.Repeat<object?>(null, checked(rows * columns)).ToList(); for (var i = 0; i < rows; i++) for (var j = 0; j < columns; j++) { var sum = Complex.Zero; for (var p = 0; p < shared; p++) sum += ToComplex(left.Values[i * shared + p]) * ToComplex(right.Values[p * columns + j]); complex[i * columns + j] = RoundComplex(sum, element == SemanticType.ComplexFloat ? TypeSymbol.ComplexFloat : TypeSymbol.ComplexDouble); } return new RuntimeArray(complex);
        }
        // For example, a 2x3 times 3x4 product gives 2 * 4 * 3 = 24. Max(1, shared) keeps the
        // estimate non-zero when shared is 0, where every output entry is simply 0.
        var work = checked(rows * columns * Math.Max(1, shared));
        var decision = SelectExecution(work, out var reason);
        if (decision.Mode == "gpu")
        {
            var a = left.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
            var b = right.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
            if (openCl.TryMatrixMultiply(a, rows, shared, b, columns, activeGpu!.Device, out var values, out var devices, out var fallback))
            {
                LastGpuExecution = new GpuExecutionReport(devices, "opencl", true, string.Empty, "gpu", decision.Reason, 0, values.Length, "sequential");
                return new RuntimeArray(call.ResolvedType.ElementType.Kind == SemanticType.Float ? values.Select(value => (object?)(float)value).ToList() : values.Cast<object?>().ToList());
            }
            reason = fallback;
            decision = executionPlanner.Decide(ExecutionIntent.Arithmetic, work, activeGpu, false);
        }
        RejectStrictGpuFallback(decision, reason, call.Span);
        var result = new double[checked(rows * columns)];
        // Parallel work is split per output row, so the worker count is capped at the number of
        // rows.
        if (decision.Mode == "cpu-parallel" && decision.Workers > Math.Max(1, rows)) decision = decision with { Workers = Math.Max(1, rows) };
        // Each row task fills only its own slice, row * columns through row * columns + columns -
        // 1, so tasks never write to the same slot.
        ExecuteCpu(decision, rows, row =>
        {
            for (var column = 0; column < columns; column++)
            {
                double sum = 0;
                for (var p = 0; p < shared; p++)
                    sum += Convert.ToDouble(left.Values[row * shared + p], CultureInfo.InvariantCulture)
                         * Convert.ToDouble(right.Values[p * columns + column], CultureInfo.InvariantCulture);
                result[row * columns + column] = sum;
            }
        });
        LastGpuExecution = CpuReport(decision, reason, result.Length);
        return new RuntimeArray(call.ResolvedType.ElementType.Kind == SemanticType.Float ? result.Select(value => (object?)(float)value).ToList() : result.Cast<object?>().ToList());
    }
    /// <summary>
    /// The product is taken as long so that large shapes cannot overflow before the comparison. For
    /// example, 50000 * 50000 is 2.5 billion, beyond int range. Negative dimensions are rejected
    /// outright.
    /// </summary>
    private void ValidateDense(int rows, int columns, int count, SourceSpan span)
    {
        if (rows < 0 || columns < 0 || (long)rows * columns != count)
            throw Failure("SS4501", "Dense matrix storage does not match its declared shape.", span);
    }
    /// <summary>
    /// Recursively turns runtime arrays into lists and tuples into arrays, including nested ones;
    /// every other value passes through unchanged.
    /// </summary>
    private object? ToDifferentiableValue(object? value) => value switch
    {
        RuntimeArray array => array.Values.Select(ToDifferentiableValue).ToList(),
        RuntimeTuple tuple => tuple.Values.Select(ToDifferentiableValue).ToArray(),
        _ => value,
    };
    /// <summary>
    /// The condition is evaluated again before every iteration and must produce a bool.
    /// </summary>
    private ExecutionSignal ExecuteWhile(BoundWhile loop)
    {
        while ((bool)Evaluate(loop.Condition)!)
        {
            var signal = ExecuteStatement(loop.Body);
            if (signal.Kind == ExecutionSignalKind.Break)
                break;
            if (signal.Kind == ExecutionSignalKind.Return)
                return signal;
        }
        return ExecutionSignal.None;
    }

    /// <summary>
    /// The collection expression is evaluated once, before iteration starts.
    /// </summary>
    private ExecutionSignal ExecuteFor(BoundFor loop)
    {
        var collection = Evaluate(loop.Collection);
        switch (collection)
        {
            case RuntimeArray array:
                for (var index = 0; index < array.Values.Count; index++)
                {
                    var signal = ExecuteForElement(loop, array.Values[index]);
                    if (signal.Kind == ExecutionSignalKind.Break)
                        break;
                    if (signal.Kind == ExecutionSignalKind.Return)
                        return signal;
                }
                break;
            case RuntimeView view:
                // The view is validated before the loop, and elements are read straight from the
                // owner's storage starting at Offset.
                view.Validate(loop.Span, this);
                for (var index = 0; index < view.Count; index++)
                {
                    var signal = ExecuteForElement(loop, view.Owner.Values[view.Offset + index]);
                    if (signal.Kind == ExecutionSignalKind.Break)
                        break;
                    if (signal.Kind == ExecutionSignalKind.Return)
                        return signal;
                }
                break;
            case string text:
                // Iterates Unicode scalar values, so a surrogate pair arrives as one element in
                // string form rather than as two chars.
                foreach (var rune in text.EnumerateRunes())
                {
                    var signal = ExecuteForElement(loop, rune.ToString());
                    if (signal.Kind == ExecutionSignalKind.Break)
                        break;
                    if (signal.Kind == ExecutionSignalKind.Return)
                        return signal;
                }
                break;
            default:
                // Only values that none of the cases above handle reach this point; the loop
                // throws rather than silently running zero times.
                throw new InvalidOperationException("Validated for-in collection is not iterable.");
        }
        return ExecutionSignal.None;
    }
    private ExecutionSignal ExecuteCStyleFor(BoundCStyleFor loop)
    {
        // When a GPU is active and TryExecuteParallelLoop succeeds, the whole loop counts as done,
        // and the initializer, condition and body are not run here.
        if (activeGpu is not null && TryExecuteParallelLoop(loop)) return ExecutionSignal.None;
        if (loop.Initializer is not null) ExecuteStatement(loop.Initializer);
        while ((bool)Evaluate(loop.Condition)!)
        {
            var signal = ExecuteStatement(loop.Body);
            if (signal.Kind == ExecutionSignalKind.Break)
                break;
            if (signal.Kind == ExecutionSignalKind.Return)
                return signal;
            // The increment runs after every body that ends without Break or Return, so any other
            // signal still advances the loop.
            if (loop.Increment is not null)
                ExecuteStatement(loop.Increment);
        }
        return ExecutionSignal.None;
    }
}
