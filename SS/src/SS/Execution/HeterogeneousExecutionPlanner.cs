/*
 * Chooses a sequential, multi-core or accelerator route for one data-parallel operation by
 * comparing estimated costs. A one-time CPU calibration supplies fixed and per-element costs, and
 * Decide scales these to the element count. Any timing recorded by Observe for that exact mode and
 * count then replaces the estimate. Decide checks overrides first, then intent, then a one-off
 * accelerator probe, and finally the lowest cost. Observe and Decide share the observation map
 * under one lock, and observed timings are only found when reported under the mode strings Decide
 * looks up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using SS.Compiler;

namespace SS.Execution;

/// <summary>Conservative platform-local execution decision; never part of language semantics.</summary>
internal sealed record ExecutionDecision(
    string Mode,
    int Workers,
    string Reason,
    double SequentialNanoseconds,
    double ParallelNanoseconds,
    double GpuNanoseconds);

/// <summary>Measured host calibration for one route. CPU constants are measured during planning.</summary>
internal sealed record AcceleratorCalibration(
    double FixedNanoseconds,
    double NanosecondsPerElement);

/// <summary>
/// Warm-session cost model for sequential CPU, CPU-parallel, and accelerator alternatives.
/// It only changes physical execution route and must preserve observable ShapeShift behaviour.
/// </summary>
internal sealed class HeterogeneousExecutionPlanner
{
    private sealed record CpuCalibration(
        double SequentialFixedNanoseconds,
        double SequentialNanosecondsPerElement,
        double ParallelFixedNanoseconds,
        double ParallelNanosecondsPerElement,
        int CalibratedWorkers);

    /// <summary>
    /// The calibration benchmark runs once per process, on the first Decide, and every planner
    /// instance shares the result.
    /// </summary>
    private static readonly Lazy<CpuCalibration> Calibration = new(CalibrateCpu);

    private readonly object observationGate = new();
    /// <summary>
    /// Keyed by exact element count, so a timing for 1000 elements says nothing about 1001.
    /// </summary>
    private readonly Dictionary<(string Mode, int Elements), double> observedCosts = new();

    internal void Observe(string mode, int elements, double totalNanoseconds)
    {
        // Non-positive counts and NaN, infinite or non-positive timings are dropped, so they never
        // enter the average.
        if (elements <= 0 || !double.IsFinite(totalNanoseconds) || totalNanoseconds <= 0d) return;
        lock (observationGate)
        {
            var key = (mode, elements);
            // Moving average that gives the new sample a quarter weight, e.g. previous 400 and new
            // 800 give 300 + 200 = 500.
            observedCosts[key] = observedCosts.TryGetValue(key, out var previous)
                ? previous * 0.75d + totalNanoseconds * 0.25d : totalNanoseconds;
        }
    }

    internal ExecutionDecision Decide(ExecutionIntent intent, int elements, GpuExecutionOptions options, bool gpuAvailable = false, AcceleratorCalibration? accelerator = null, bool reduction = false)
    {
        var calibration = Calibration.Value;
        // Zero means one worker per processor. The result is clamped to between 1 and the smaller
        // of the processor count and the element count, e.g. 8 cores, Workers 16 and 3 elements
        // give 3 workers.
        var workers = Math.Clamp(options.Workers == 0 ? Environment.ProcessorCount : options.Workers, 1, Math.Max(1, Math.Min(Environment.ProcessorCount, Math.Max(1, elements))));
        var sequential = calibration.SequentialFixedNanoseconds + Math.Max(1, elements) * calibration.SequentialNanosecondsPerElement;
        // The per-element cost was measured with CalibratedWorkers threads and is scaled to the
        // chosen count, so 8 calibrated and 4 chosen doubles it. A single worker makes the
        // parallel route infinitely expensive.
        var parallel = workers == 1 ? double.PositiveInfinity
            : calibration.ParallelFixedNanoseconds + Math.Max(1, elements) * calibration.ParallelNanosecondsPerElement * calibration.CalibratedWorkers / workers;
        var gpu = gpuAvailable && accelerator is not null
            ? accelerator.FixedNanoseconds + Math.Max(1, elements) * accelerator.NanosecondsPerElement
            : double.PositiveInfinity;

        bool hasHostObservation, hasGpuObservation;
        lock (observationGate)
        {
            // Observed timings override the model estimates outright.
            if (observedCosts.TryGetValue(("sequential", elements), out var observedSequential)) sequential = observedSequential;
            if (observedCosts.TryGetValue(("cpu-parallel", elements), out var observedParallel)) parallel = observedParallel;
            if (observedCosts.TryGetValue(("gpu", elements), out var observedGpu)) gpu = observedGpu;
        }

        // Applied after the observations, so a recorded accelerator timing cannot bring the
        // accelerator back for strict reductions.
        if (reduction && options.Reproducibility == "strict") gpu = double.PositiveInfinity;
        var estimates = $"measured estimates: sequential={Format(sequential)}, cpu-parallel={Format(parallel)}, gpu={Format(gpu)}";
        // Overrides are checked in order. The parallel override needs more than one worker and the
        // GPU override needs a finite estimate; otherwise control falls through to intent.
        if (options.Strategy == "sequential") return new("sequential", 1, "Expert sequential override; " + estimates + ".", sequential, parallel, gpu);
        if (options.Strategy == "parallel" && workers > 1) return new("cpu-parallel", workers, "Expert CPU-parallel override; " + estimates + ".", sequential, parallel, gpu);
        if (options.Strategy == "gpu" && double.IsFinite(gpu)) return new("gpu", 0, "Expert GPU override; " + estimates + ".", sequential, parallel, gpu);
        if (intent == ExecutionIntent.Accelerate)
        {
            // Accelerate intent without a usable accelerator still falls back to the ordinary CPU
            // cost comparison.
            if (!double.IsFinite(gpu)) return CpuDecision(sequential, parallel, workers, "GPU unavailable or numerically ineligible; " + estimates + ".", sequential, parallel, gpu);
            return new("gpu", 0, "Explicit GPU intent; " + estimates + ".", sequential, parallel, gpu);
        }
        if (intent == ExecutionIntent.Parallel) return CpuDecision(sequential, parallel, workers, "Explicit CPU-parallel preference; " + estimates + ".", sequential, parallel, gpu);

        lock (observationGate)
        {
            hasHostObservation = observedCosts.ContainsKey(("sequential", elements)) || observedCosts.ContainsKey(("cpu-parallel", elements));
            hasGpuObservation = observedCosts.ContainsKey(("gpu", elements));
        }
        // First contact with one measured host route yields one nondeterministic-timing probe of an unmeasured GPU.
        if (double.IsFinite(gpu) && hasHostObservation && !hasGpuObservation) return new("gpu", 0, "One bounded warm-route probe measured the accelerator against observed host execution; " + estimates + ".", sequential, parallel, gpu);

        // Strict comparisons, so a tie leaves the work on the CPU.
        if (gpu < sequential && gpu < parallel) return new("gpu", 0, "GPU has the lowest measured estimated cost; " + estimates + ".", sequential, parallel, gpu);

        return CpuDecision(sequential, parallel, workers, "Cost-aware heterogeneous selection; " + estimates + ".", sequential, parallel, gpu);
    }

    private static ExecutionDecision CpuDecision(double sequential, double parallel, int workers, string reason, double sequentialEstimate, double parallelEstimate, double gpuEstimate)
    {
        // A tie, or an infinite parallel cost, picks sequential.
        if (parallel >= sequential) return new("sequential", 1, reason + " Sequential selected because scheduling overhead dominates.", sequentialEstimate, parallelEstimate, gpuEstimate);
        return new("cpu-parallel", workers, reason + " CPU-parallel selected.", sequentialEstimate, parallelEstimate, gpuEstimate);
    }

    /// <summary>
    /// Warms up with two untimed passes, then times four passes of element-wise addition over
    /// 262,144 elements, run once sequentially and once split into one contiguous range per worker.
    /// The time of an empty Parallel.For becomes the fixed parallel overhead. Per-element costs are
    /// floored at 0.1 ns and dispatch at 1 ns.
    /// </summary>
    private static CpuCalibration CalibrateCpu()
    {
        var workers = Math.Max(1, Environment.ProcessorCount);
        var left = new double[262_144];
        var right = new double[262_144];
        var output = new double[left.Length];
        Array.Fill(left, 1.25d);
        Array.Fill(right, 2.5d);

        for (var pass = 0; pass < 2; pass++)
            for (var index = 0; index < left.Length; index++)
                output[index] = left[index] + right[index];

        var sequential = Measure(() =>
        {
            for (var pass = 0; pass < 4; pass++)
                for (var index = 0; index < left.Length; index++)
                    output[index] = left[index] + right[index];
        });
        var parallel = Measure(() =>
        {
            for (var pass = 0; pass < 4; pass++)
                Parallel.For(0, workers, new ParallelOptions { MaxDegreeOfParallelism = workers }, worker =>
                {
                    // Multiplying before dividing makes the ranges tile the array exactly, e.g. 3
                    // workers get 0–87381, 87381–174762 and 174762–262144.
                    var lower = left.Length * worker / workers;
                    var upper = left.Length * (worker + 1) / workers;
                    for (var index = lower; index < upper; index++) output[index] = left[index] + right[index];
                });
        });
        GC.KeepAlive(output);
        // Converts Stopwatch ticks into nanoseconds.
        var nanoseconds = 1_000_000_000d / Stopwatch.Frequency;
        var sequentialCost = Math.Max(0.1d, sequential * nanoseconds / (4 * left.Length));
        var parallelCost = Math.Max(0.1d, parallel * nanoseconds / (4 * left.Length));
        var dispatch = Measure(() => Parallel.For(0, workers, new ParallelOptions { MaxDegreeOfParallelism = workers }, _ => { }));
        return new(0d, sequentialCost, Math.Max(1d, dispatch * nanoseconds), parallelCost, workers);
    }

    private static long Measure(Action action)
    {
        var started = Stopwatch.GetTimestamp();
        action();
        // At least one tick, so no measured cost is ever zero.
        return Math.Max(1, Stopwatch.GetTimestamp() - started);
    }

    /// <summary>
    /// Shows milliseconds with three decimals, e.g. 1,500,000 ns gives "1.500ms"; infinite costs
    /// read "unavailable".
    /// </summary>
    private static string Format(double nanoseconds) => double.IsFinite(nanoseconds) ? $"{nanoseconds / 1_000_000d:F3}ms" : "unavailable";
}
