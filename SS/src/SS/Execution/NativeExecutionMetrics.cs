/*
 * Holds one immutable snapshot of kernel execution counters: event counts, byte totals with their
 * peaks, and nanosecond timings for each stage.
 */
namespace SS.Execution;

/// <summary>
/// As a readonly record struct it compares by value, and updates make copies through
/// with-expressions.
/// </summary>
internal readonly record struct NativeExecutionMetrics(
    long KernelCompilations,
    long KernelCacheHits,
    long HostToDeviceBytes,
    long DeviceToHostBytes,
    long DeviceAllocations,
    long DeviceBufferReuses,
    long DeviceResidentReuses,
    long PooledDeviceBytes,
    long PeakPooledDeviceBytes,
    long ResidentDeviceBytes,
    long PeakResidentDeviceBytes,
    long KernelCompilationNanoseconds,
    long HostToDeviceNanoseconds,
    long KernelLaunchNanoseconds,
    long KernelExecutionNanoseconds,
    long SynchronizationNanoseconds,
    long DeviceToHostNanoseconds);
