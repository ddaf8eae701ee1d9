/*
 * Decides whether a counted loop can run outside ordinary interpretation, and then runs it as a
 * generated GPU kernel or as a tiled parallel CPU loop. TryExecuteParallelLoop checks the loop's
 * shape, builds a kernel from the prior analysis and guards against aliasing and out-of-range or
 * colliding writes. It then calibrates the accelerator and asks the planner for a mode. A true
 * return means the loop's effect has been applied; false means this method left the loop unrun.
 * Results go to snapshots or device buffers and are copied back only after every iteration
 * succeeds, and most exits record LastGpuExecution.
 */
using SS.Compiler;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Numerics;

namespace SS.Execution;

public sealed partial class Interpreter
{
    private bool TryExecuteParallelLoop(BoundCStyleFor loop)
    {
        // Only one shape qualifies: the initializer declares the iterator, the condition compares
        // that same iterator with < or <=, and the increment is that iterator's ++. Any other
        // shape, such as i += 2 or a condition on another variable, returns false before anything
        // is evaluated.
        if (loop.Initializer is not BoundVariableDeclaration iterator
            || loop.Condition is not BoundBinary bound || bound.Left is not BoundVariable boundVariable || boundVariable.Variable != iterator.Variable
            || (bound.OperatorKind is not TokenKind.Less and not TokenKind.LessEquals)
            || loop.Increment is not BoundExpressionStatement { Expression: BoundIncrement { IsIncrement: true, Variable: var incrementVariable } }
            || incrementVariable != iterator.Variable)
        {
            return false;
        }
        // The lookup matches the analysed loop by statement reference, and it is null when no
        // analysis is active or this loop was not analysed.
        var analyzedLoop = activeComputationalAnalysis?.Loops.FirstOrDefault(item => item.Statement == loop);
        ComputationalKernel? kernel = null;
        // TryBuild overwrites this default through its out parameter, so the strict-mode
        // message below carries the builder's own reason when it gives one.
        var rejection = "The loop did not pass general device legality analysis.";
        if (analyzedLoop is null || !new ComputationalKernelBuilder().TryBuild(analyzedLoop, out kernel, out rejection))
            kernel = null;

        // Without a kernel, a loop that analysis marks parallel-eligible but needing an index
        // guard gets one more attempt as a guarded scatter; only a successful attempt ends the
        // method here.
        if (kernel is null && analyzedLoop is { IsParallelEligible: true, RequiresIndexGuard: true } && TryExecuteGuardedScatter(loop, analyzedLoop, iterator, bound))
            return true;

        // Strict mode applies when either the intent or the strategy asks for the GPU, and the
        // fallback is "error". It throws before any evaluation, so no output has been touched.
        if (kernel is null && (activeExecutionIntent == ExecutionIntent.Gpu || activeGpu.Strategy == "gpu") && activeGpu.Fallback == "error")
            throw Failure("SS4502", "Strict GPU execution failed before output commit: " + rejection, loop.Span);

        if (kernel is null)
            return false;

        // Only Map kernels write into array storage; for a reduction the output is a scalar
        // variable, and outputValue stays null.
        var outputValue = kernel.Kind == ComputationalKernelKind.Elementwise ? GetVariable(kernel.Output) : null;
        RuntimeArray? outputOwner = null;
        var outputOffset = 0;
        var outputLength = 0;
        // The output may be a window into a larger array: the owner holds the values, and offset
        // and length locate the window. If storage cannot be resolved, the method returns false.
        if (kernel.Kind == ComputationalKernelKind.Elementwise
            && !TryGetComputationalStorage(outputValue, loop.Span, out outputOwner, out outputOffset, out outputLength))
            return false;

        // Checked only when analysis asked for an alias guard: an array or matrix input other than
        // the output that resolves to the same owner with an overlapping range would be read while
        // being written. Such a loop must keep source order, so snapshot-based execution is
        // refused.
        if (kernel.Kind == ComputationalKernelKind.Elementwise
            && analyzedLoop?.RequiresAliasGuard == true
            && analyzedLoop.Reads.Any(variable => variable != kernel.Output
                && variable.ResolvedType.Kind is SemanticType.Array
                && TryGetComputationalStorage(GetVariable(variable), loop.Span, out var inputOwner, out var inputOffset, out var inputLength)
                && ReferenceEquals(inputOwner, outputOwner)
                && RangesOverlap(outputOffset, outputLength, inputOffset, inputLength)))
        {
            // The report names the sequential mode with one worker and zero elements, since this
            // method runs no iteration.
            LastGpuExecution = new GpuExecutionReport("cpu", "cpu", false,
                "A runtime reference alias requires source-ordered execution.", "sequential",
                "The output aliases a distinct input binding, so snapshots would change observable source semantics.", 1, 0, "sequential");
            // Unlike the later strict checks, this one also fires when only the strategy is "gpu".
            if ((activeExecutionIntent == ExecutionIntent.Gpu || activeGpu.Strategy == "gpu") && activeGpu.Fallback == "error")
                throw Failure("SS4502", "Strict GPU execution failed before output commit: a runtime input/output alias requires source order.", loop.Span);
            return false;
        }

        // The reduction's starting value is read once, before any iteration, and is later added to
        // the per-iteration terms.
        var initialOutputValue = kernel.Kind == ComputationalKernelKind.SumReduction ? Convert.ToDouble(GetVariable(kernel.Output), CultureInfo.InvariantCulture) : 0.0;
        // The bound is exclusive after adjustment, so i <= 9 gives end 10. The checked addition
        // throws on overflow when the bound is int.MaxValue instead of wrapping to a negative end.
        var start = Convert.ToInt32(Evaluate(iterator.Initializer!), CultureInfo.InvariantCulture);
        var boundExclusive = Convert.ToInt32(Evaluate(bound.Right), CultureInfo.InvariantCulture);
        var end = bound.OperatorKind == TokenKind.LessEquals ? checked(boundExclusive + 1) : boundExclusive;
        var runtimeDimensions = ResolveKernelDimensions(kernel);
        // For multi-dimensional kernels the source bounds are replaced by a flat range over all
        // cells: extents 4 and 3 give start 0 and end 12, and GetCoordinates later maps each flat
        // index back to coordinates.
        if (kernel.Dimensions.Count > 1)
        {
            start = 0;
            end = runtimeDimensions.Aggregate(1, (count, dimension) => checked(count * dimension.Extent));
        }
        // An empty or reversed range, such as start 5 and end 5, does nothing here and returns
        // false.
        if (end <= start)
        {
            return false;
        }
        // For Map kernels, iteration indexes are positions inside the output window. With a window
        // of length 10, end 11 or start -1 throws SS4004 before any work is done.
        if (kernel.Kind == ComputationalKernelKind.Elementwise && (start < 0 || end > outputLength))
            throw Failure("SS4004", "A computational loop output index is outside the array bounds.", kernel.Span);

        var iterationCount = end - start;
        // The iteration count is published on Runtime before planning, so it reflects this loop's
        // element count.
        Runtime.PendingPlannerElements = iterationCount;
        // A named device must exist in the catalog under the requested backend; any backend other
        // than "cuda" is looked up as "opencl". A missing device is reported as sequential and
        // either throws under the "error" fallback or returns false.
        if (activeGpu.Device != "auto")
        {
            var requestedBackend = activeGpu.Backend == "cuda" ? "cuda" : "opencl";
            if (!new GpuDeviceCatalog().Enumerate().Any(device => device.Id == activeGpu.Device && device.Backend == requestedBackend))
            {
                var explicitReason = $"Requested {requestedBackend} device '{activeGpu.Device}' is unavailable.";
                LastGpuExecution = new GpuExecutionReport(activeGpu.Device, requestedBackend, false, explicitReason, "sequential",
                    explicitReason, 1, iterationCount, activeExecutionIntent.ToString().ToLowerInvariant());
                if (activeGpu.Fallback == "error")
                    throw Failure("SS4502", "Strict GPU execution failed before output commit: " + explicitReason, loop.Span);
                return false;
            }
        }
        ExecutionDecision decision;
        string? acceleratorFailure;
        var generatedReady = false;
        // Calibration matches the kernel's precision, and its result reaches the planner only when
        // calibration succeeded. The last argument tells the planner whether the kernel is a
        // reduction, and acceleratorFailure keeps the calibration failure text for later reports.
        if (kernel.Precision == ComputationalKernelPrecision.Float32)
        {
            var backend = activeGpu.Backend == "cuda" ? "cuda" : "opencl";
            generatedReady = nativeAccelerator.TryCalibrate(backend,
                ComputationalKernelPrecision.Float32, out var floatCalibration,
                out _, out acceleratorFailure);
            decision = executionPlanner.Decide(activeExecutionIntent, iterationCount, activeGpu, generatedReady,
                generatedReady ? floatCalibration : null, kernel.Kind == ComputationalKernelKind.SumReduction);
        }
        else
        {
            var backend = activeGpu.Backend == "cuda" ? "cuda" : "opencl";
            var generatedReady64 = nativeAccelerator.TryCalibrate(backend,
                ComputationalKernelPrecision.Float64, out var calibration,
                out _, out acceleratorFailure);
            decision = executionPlanner.Decide(activeExecutionIntent, iterationCount, activeGpu, generatedReady64,
                generatedReady64 ? calibration : null, kernel.Kind == ComputationalKernelKind.SumReduction);
        }

        // Here strictness depends only on the intent: a GPU intent with the "error" fallback
        // refuses any non-GPU decision.
        if (decision.Mode != "gpu" && activeExecutionIntent == ExecutionIntent.Gpu && activeGpu.Fallback == "error")
            throw Failure("SS4502", "Strict GPU execution failed before output commit: " + decision.Reason, loop.Span);
        // A sequential decision returns false with no report written by this path.
        if (decision.Mode == "sequential")
        {
            return false;
        }

        // The generated-kernel path runs only for "auto", "opencl" or "cuda". Other backends skip
        // it and reach the strict check and re-planning below, with the calibration failure text.
        if (decision.Mode == "gpu")
        {
            var backend = activeGpu.Backend;
            if (backend is "auto" or "opencl" or "cuda")
            {
                var translator = new ComputationalKernelEmitter();
                // "auto" resolves to OpenCL here; CUDA is used only when it is requested
                // explicitly.
                var preferred = activeGpu.Backend == "cuda" ? "cuda" : "opencl";
                if (kernel.Precision == ComputationalKernelPrecision.Float32)
                {
                    // Each array parameter is passed as a binary32 copy of its storage with a zero
                    // scalar; each scalar parameter is passed with a null array. Converting to
                    // float can round values.
                    var floatArguments = new List<GeneratedFloatKernelArgument>();
                    foreach (var parameter in kernel.Parameters)
                    {
                        var value = GetVariable(parameter.Variable);
                        floatArguments.Add(parameter.IsArray
                            ? new GeneratedFloatKernelArgument(SnapshotComputationalStorage(value, loop.Span).Select(item => Convert.ToSingle(item, CultureInfo.InvariantCulture)).ToArray(), 0)
                            : new GeneratedFloatKernelArgument(null, Convert.ToSingle(value, CultureInfo.InvariantCulture)));
                    }
                    // A reduction gets a zero buffer of length end rather than iterationCount, as
                    // the runtime requires; the kernel writes each term at its offset from start.
                    // A Map kernel gets a binary32 copy of the output window.
                    var inputValues = kernel.Kind == ComputationalKernelKind.SumReduction
                        ? new float[end]
                        : SnapshotComputationalStorage(outputValue, loop.Span).Select(item => Convert.ToSingle(item, CultureInfo.InvariantCulture)).ToArray();
                    // The timed span covers the kernel source emission as well as the native call.
                    var nativeStopwatch = Stopwatch.GetTimestamp();
                    if (nativeAccelerator.TryGenerated(preferred,
                        preferred == "cuda" ? translator.EmitCuda(kernel) : translator.EmitOpenCl(kernel),
                        floatArguments, inputValues, start, end, out var floatResults, out var selectedFloatDevice, out var floatFailure))
                    {
                        // Timestamp ticks are scaled to nanoseconds: at a frequency of 10,000,000
                        // ticks per second, 500 ticks give 50,000 ns.
                        var elapsedNativeNanoseconds = (Stopwatch.GetTimestamp() - nativeStopwatch) * (1_000_000_000.0 / Stopwatch.Frequency);
                        if (kernel.Kind == ComputationalKernelKind.SumReduction)
                        {
                            // This float path rereads the variable as a float instead of using
                            // initialOutputValue, and it adds the first iterationCount results in
                            // index order in single precision, so the sum's rounding follows that
                            // order.
                            var total = Convert.ToSingle(GetVariable(kernel.Output), CultureInfo.InvariantCulture);
                            for (var index = 0; index < iterationCount; index++)
                                total += floatResults[index];
                            SetVariable(kernel.Output, total);
                        }
                        else
                        {
                            // The output window is written only after TryGenerated succeeded,
                            // starting at outputOffset, for as many results as the accelerator
                            // returned.
                            for (var index = 0; index < floatResults.Length; index++)
                                outputOwner!.Values[outputOffset + index] = floatResults[index];
                        }
                        // The report slices Identity[..16], which throws when the identity has
                        // fewer than 16 characters. It counts zero CPU workers, records the sum of
                        // bytes moved in both directions, and copies the accelerator's last
                        // metrics.
                        LastGpuExecution = new GpuExecutionReport(activeGpu.Device == "auto" ? selectedFloatDevice : activeGpu.Device,
                            preferred, true, string.Empty, "gpu", decision.Reason + $" Generated binary32 canonical kernel {kernel.Identity[..16]} executed on {preferred}.", 0, iterationCount,
                            activeExecutionIntent.ToString().ToLowerInvariant(), preferred == "cuda" ? "NVIDIA" : string.Empty,
                            string.Empty, selectedFloatDevice, "f32",
                            1, nativeAccelerator.LastExecutionMetrics.HostToDeviceBytes + nativeAccelerator.LastExecutionMetrics.DeviceToHostBytes,
                            nativeAccelerator.LastExecutionMetrics.KernelCompilationNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.KernelExecutionNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.SynchronizationNanoseconds,
                            elapsedNativeNanoseconds, false, nativeAccelerator.LastExecutionMetrics.KernelLaunchNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.HostToDeviceNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.DeviceToHostNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.HostToDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.DeviceToHostBytes,
                            nativeAccelerator.LastExecutionMetrics.KernelCompilations,
                            nativeAccelerator.LastExecutionMetrics.KernelCacheHits,
                            nativeAccelerator.LastExecutionMetrics.DeviceAllocations,
                            nativeAccelerator.LastExecutionMetrics.DeviceBufferReuses,
                            nativeAccelerator.LastExecutionMetrics.DeviceResidentReuses,
                            nativeAccelerator.LastExecutionMetrics.PooledDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.PeakPooledDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.ResidentDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.PeakResidentDeviceBytes);
                        return true;
                    }
                    // On failure nothing was written; the failure text replaces the calibration
                    // text and control falls through to the fallback below.
                    acceleratorFailure = floatFailure;
                }
                else
                {
                    // This binary64 path mirrors the float path, converting arguments and the
                    // output snapshot to double.
                    var doubleArguments = new List<GeneratedKernelArgument>();
                    foreach (var parameter in kernel.Parameters)
                    {
                        var value = GetVariable(parameter.Variable);
                        doubleArguments.Add(parameter.IsArray
                            ? new GeneratedKernelArgument(SnapshotComputationalStorage(value, loop.Span).Select(item => Convert.ToDouble(item, CultureInfo.InvariantCulture)).ToArray(), 0)
                            : new GeneratedKernelArgument(null, Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                    }
                    var inputValues = kernel.Kind == ComputationalKernelKind.SumReduction
                        ? new double[end]
                        : SnapshotComputationalStorage(outputValue, loop.Span).Select(item => Convert.ToDouble(item, CultureInfo.InvariantCulture)).ToArray();
                    var nativeStopwatch = Stopwatch.GetTimestamp();
                    if (nativeAccelerator.TryGenerated(preferred,
                        preferred == "cuda" ? translator.EmitCuda(kernel) : translator.EmitOpenCl(kernel),
                        doubleArguments, inputValues, start, end,
                        out var generatedResults, out var selectedDevice, out var generatedFailure))
                    {
                        var elapsedNativeNanoseconds = (Stopwatch.GetTimestamp() - nativeStopwatch) * (1_000_000_000.0 / Stopwatch.Frequency);
                        if (kernel.Kind == ComputationalKernelKind.SumReduction)
                        {
                            // Unlike the float path, the double reduction starts from
                            // initialOutputValue read before the loop.
                            var total = initialOutputValue;
                            for (var index = 0; index < iterationCount; index++)
                                total += generatedResults[index];
                            SetVariable(kernel.Output, total);
                        }
                        else
                        {
                            for (var index = 0; index < generatedResults.Length; index++)
                                outputOwner!.Values[outputOffset + index] = generatedResults[index];
                        }
                        LastGpuExecution = new GpuExecutionReport(activeGpu.Device == "auto" ? selectedDevice : activeGpu.Device,
                            preferred, true, string.Empty, "gpu", decision.Reason + $" Generated canonical kernel {kernel.Identity[..16]} executed on {preferred}.", 0, iterationCount,
                            activeExecutionIntent.ToString().ToLowerInvariant(), preferred == "cuda" ? "NVIDIA" : string.Empty,
                            string.Empty, selectedDevice, "f64",
                            1, nativeAccelerator.LastExecutionMetrics.HostToDeviceBytes + nativeAccelerator.LastExecutionMetrics.DeviceToHostBytes,
                            nativeAccelerator.LastExecutionMetrics.KernelCompilationNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.KernelExecutionNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.SynchronizationNanoseconds,
                            elapsedNativeNanoseconds, false, nativeAccelerator.LastExecutionMetrics.KernelLaunchNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.HostToDeviceNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.DeviceToHostNanoseconds,
                            nativeAccelerator.LastExecutionMetrics.HostToDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.DeviceToHostBytes,
                            nativeAccelerator.LastExecutionMetrics.KernelCompilations,
                            nativeAccelerator.LastExecutionMetrics.KernelCacheHits,
                            nativeAccelerator.LastExecutionMetrics.DeviceAllocations,
                            nativeAccelerator.LastExecutionMetrics.DeviceBufferReuses,
                            nativeAccelerator.LastExecutionMetrics.DeviceResidentReuses,
                            nativeAccelerator.LastExecutionMetrics.PooledDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.PeakPooledDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.ResidentDeviceBytes,
                            nativeAccelerator.LastExecutionMetrics.PeakResidentDeviceBytes);
                        return true;
                    }
                    // The generated failure text is kept so that strict mode and the CPU report
                    // can give it as the reason.
                    acceleratorFailure = generatedFailure;
                }
            }

            // A GPU-intent loop under the "error" fallback throws here; because writes happen only
            // after success, the output is unchanged.
            if (activeExecutionIntent == ExecutionIntent.Gpu && activeGpu.Fallback == "error")
                throw Failure("SS4502", "Strict GPU execution failed before output commit: " + acceleratorFailure, loop.Span);

            // Re-planning marks the GPU as not ready, gives no calibration and passes false for
            // the reduction flag, so the new decision replaces the GPU one.
            decision = executionPlanner.Decide(ExecutionIntent.LowLatency, iterationCount, activeGpu, false, null, false);
        }

        // Every mode except cpu-parallel, sequential included, returns false at this point.
        if (decision.Mode != "cpu-parallel")
        {
            return false;
        }

        // This timestamp starts the elapsed time reported by both CPU paths.
        var nativeTimer = Stopwatch.GetTimestamp();

        if (kernel.Kind == ComputationalKernelKind.SumReduction)
        {
            // The body must match the reduction pattern the evaluator understands; otherwise the
            // method returns false before any term is evaluated.
            if (!TryGetComputationalReduction(loop.Body, out var reductionAssignment))
                return false;
            // The arrays the term refers to are gathered once, before workers start, and the
            // workers only read them.
            var reductionArrays = new Dictionary<VariableSymbol, object[]>();
            var reductionTerm = GetReductionTerm(reductionAssignment);
            SnapshotArrays(reductionTerm, reductionArrays);
            // Each iteration writes its own slot at index - start; with start 2 and end 5, slots 0
            // to 2 are used. Summing the slots afterwards in slot order makes the total
            // independent of worker scheduling.
            var reductionTerms = new double[iterationCount];
            ParallelForTiled(start, end, decision.Workers, index =>
            {
                var coordinates = GetCoordinates(kernel, index, runtimeDimensions);
                reductionTerms[index - start] = Convert.ToDouble(EvaluateComputationalExpression(reductionTerm, coordinates, reductionArrays), CultureInfo.InvariantCulture);
            });
            var total = initialOutputValue;
            for (var position = 0; position < reductionTerms.Length; position++)
                total += reductionTerms[position];
            // A float kernel stores a float result; otherwise the double total is stored.
            SetVariable(kernel.Output, kernel.Precision == ComputationalKernelPrecision.Float32 ? (object)Convert.ToSingle(total, CultureInfo.InvariantCulture) : total);
            // The report carries acceleratorFailure as its reason, so a calibration or
            // generated-kernel failure is visible even though the CPU succeeded.
            LastGpuExecution = new GpuExecutionReport("cpu", "cpu", false, acceleratorFailure,
                "cpu-parallel", decision.Reason + " General reduction lowering used ordered transactional commit.", decision.Workers, iterationCount,
                activeExecutionIntent.ToString().ToLowerInvariant(), string.Empty, string.Empty, string.Empty,
                kernel.Precision == ComputationalKernelPrecision.Float32 ? "f32" : "f64", 0, 0,
                TotalExecutionTimeNanoseconds: (Stopwatch.GetTimestamp() - nativeTimer) * (1_000_000_000.0 / Stopwatch.Frequency));
            return true;
        }

        // Only an assignment whose target is a variable is handled; any other body returns false.
        if (!TryGetComputationalAssignment(loop.Body, out var assignment) || assignment.Target is not BoundVariable)
            return false;

        var arrays = new Dictionary<VariableSymbol, object[]>();
        SnapshotArrays(assignment.Value, arrays);
        SnapshotArrays(assignment.Index, arrays);
        // Workers write into this copy of the output window, never into live storage, until all
        // values are computed.
        var committed = SnapshotComputationalStorage(outputValue, loop.Span);

        // Compute every index before writing.  The language permits unproven indirect writes,
        // so collisions remain a deterministic runtime error instead of being committed in a
        // schedule-dependent order.
        var outputIndexes = new int[iterationCount];
        for (var position = 0; position < iterationCount; position++)
        {
            var coordinates = GetCoordinates(kernel, start + position, runtimeDimensions);
            var index = Convert.ToInt32(EvaluateComputationalExpression(assignment.Index, coordinates, arrays), CultureInfo.InvariantCulture);
            // The unsigned cast also rejects negative indexes: -1 becomes 4294967295, which is
            // never below the length.
            if ((uint)index >= (uint)committed.Length)
                throw Failure("SS4004", "A computational loop output index is outside the array bounds.", assignment.IndexSpan);
            outputIndexes[position] = index;
        }
        // Indexes [0, 2, 2] give two distinct values against three entries and throw SS4513 before
        // any value is evaluated or written.
        if (outputIndexes.Distinct().Count() != outputIndexes.Length)
            throw Failure("SS4513", "A computational loop runtime guard detected colliding output indexes.", assignment.IndexSpan);

        // Because every position owns a distinct slot of committed, no two workers write the same
        // element.
        ParallelForTiled(start, end, decision.Workers, index =>
        {
            var position = index - start;
            var coordinates = GetCoordinates(kernel, index, runtimeDimensions);
            committed[outputIndexes[position]] = EvaluateComputationalExpression(assignment.Value, coordinates, arrays);
        });
        // The whole window is copied back, including slots no iteration touched, which still hold
        // their snapshot values.
        for (var index = 0; index < committed.Length; index++)
            outputOwner!.Values[outputOffset + index] = committed[index];
        // Like the reduction report, this one records the worker count, the iteration count, the
        // precision and any earlier accelerator failure text.
        LastGpuExecution = new GpuExecutionReport("cpu", "cpu", false, acceleratorFailure,
            "cpu-parallel", decision.Reason + " General disjoint-loop lowering used transactional output commit.", decision.Workers, iterationCount,
            activeExecutionIntent.ToString().ToLowerInvariant(), string.Empty, string.Empty, string.Empty,
            kernel.Precision == ComputationalKernelPrecision.Float32 ? "f32" : "f64", 0, 0,
            TotalExecutionTimeNanoseconds: (Stopwatch.GetTimestamp() - nativeTimer) * (1_000_000_000.0 / Stopwatch.Frequency));
        return true;
    }
}
