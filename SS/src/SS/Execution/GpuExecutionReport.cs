/*
 * Describes how one computation ran as an immutable positional record: which device and backend it
 * used, whether it was accelerated and why not, the chosen mode and worker count, its timings and
 * transfer sizes, and its kernel and buffer counters.
 */
namespace SS.Execution;

/// <summary>
/// Only the first four values are required; the rest default to a sequential run with one worker,
/// zero counts and null timings, so a missing timing stays distinct from a measured zero.
/// </summary>
public sealed record GpuExecutionReport(
    string Device,
    string Backend,
    bool Accelerated,
    string FallbackReason,
    string Mode = "sequential",
    string SelectionReason = "",
    int WorkerCount = 1,
    long ElementCount = 0,
    string RequestedMode = "sequential",
    string DeviceVendor = "",
    string DeviceName = "",
    string DeviceIdentity = "",
    string Precision = "",
    int KernelCount = 0,
    long TransferredBytes = 0,
    double? KernelCompilationTimeNanoseconds = null,
    double? KernelExecutionTimeNanoseconds = null,
    double? SynchronizationTimeNanoseconds = null,
    double? TotalExecutionTimeNanoseconds = null,
    bool PartialAcceleration = false,
    double? KernelLaunchTimeNanoseconds = null,
    double? HostToDeviceTimeNanoseconds = null,
    double? DeviceToHostTimeNanoseconds = null,
    long HostToDeviceBytes = 0,
    long DeviceToHostBytes = 0,
    long KernelCompilations = 0,
    long KernelCacheHits = 0,
    long DeviceAllocations = 0,
    long DeviceBufferReuses = 0,
    long DeviceResidentReuses = 0,
    long PooledDeviceBytes = 0,
    long PeakPooledDeviceBytes = 0,
    long ResidentDeviceBytes = 0,
    long PeakResidentDeviceBytes = 0);
