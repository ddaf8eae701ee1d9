/*
 * Runs generated numeric kernels through a native runtime and reports device metrics for each run.
 * The runtime library is loaded once per process behind a lock, and each executor creates its
 * native context on first use. Calibration measures a fixed launch cost and a per-element cost for
 * one backend and precision. Execution pins any array arguments, clones the caller's output array,
 * lets the runtime fill the range [start, end), then subtracts the metric counters read before the
 * run from those read after it. Dispose destroys the context, and later execute calls fail without
 * calling into native code.
 */
namespace SS.Execution;

using System.Text;
using System.Runtime.InteropServices;

/// <summary>Stateful executor that validates pinned buffers and output segments at the native accelerator boundary.</summary>
internal sealed class NativeAcceleratorExecutor : IDisposable
{
    /// <summary>
    /// Native context handle, zero until the first successful create in any Try method. It is
    /// reused across calls and released only by Dispose.
    /// </summary>
    private IntPtr context;
    /// <summary>
    /// Set once by Dispose. Both TryGenerated overloads check it before touching the context.
    /// </summary>
    private bool disposed;
    /// <summary>
    /// Shared by all executors so the runtime library is searched for and loaded at most once per
    /// process.
    /// </summary>
    private static readonly object NativeLoadGate = new();
    /// <summary>
    /// Handle from NativeLibrary.TryLoad. A nonzero value means a load has already succeeded.
    /// </summary>
    private static IntPtr nativeRuntime;

    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern int ss_accelerator_context_create(uint maximumCachedKernels, ulong maximumBufferBytes, out IntPtr created);
    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ss_accelerator_context_destroy(IntPtr value);
    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr ss_accelerator_last_device(IntPtr value);
    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr ss_last_error_message();
    /// <summary>
    /// Like the other status-returning entry points, returns zero on success. A nonzero status is
    /// turned into text through ss_last_error_message.
    /// </summary>
    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern int ss_accelerator_get_metrics(IntPtr value, out NativeMetrics metrics);
    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern int ss_accelerator_calibrate(IntPtr value, int backend, int precision, out double fixedNanoseconds, out double nanosecondsPerElement);
    /// <summary>
    /// Output is marshalled in and out, so the managed array holds what the runtime wrote into
    /// [start, end) when the call returns.
    /// </summary>
    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern int ss_accelerator_execute_f32(
        IntPtr value, int backend, byte[] source, ulong sourceLength,
        [In] NativeArgument[] arguments, uint argumentCount,
        [In, Out] float[] output, ulong outputLength, int start, int end);
    [DllImport("ss_runtime", CallingConvention = CallingConvention.Cdecl)]
    private static extern int ss_accelerator_execute_f64(
        IntPtr value, int backend, byte[] source, ulong sourceLength,
        [In] NativeArgumentF64[] arguments, uint argumentCount,
        [In, Out] double[] output, ulong outputLength, int start, int end);

    /// <summary>
    /// Reset to default at the start of every TryGenerated call. It holds a real delta only after a
    /// successful run whose closing metrics read also succeeded.
    /// </summary>
    internal NativeExecutionMetrics LastExecutionMetrics { get; private set; }

    /// <summary>
    /// Loads the library from a known path before any P/Invoke runs. Throws DllNotFoundException
    /// when no candidate loads, and the Try methods' catch filters turn that into a failure string.
    /// </summary>
    private static void EnsureNativeRuntimeLoaded()
    {
        // Fast path that skips the lock once loading has succeeded.
        if (nativeRuntime is not 0) return;
        lock (NativeLoadGate)
        {
            // Checked again under the lock because another thread may have finished loading while
            // this one waited.
            if (nativeRuntime is not 0) return;
            string name = OperatingSystem.IsWindows() ? "ss_runtime.dll"
                : OperatingSystem.IsMacOS() ? "libss_runtime.dylib" : "libss_runtime.so";
            string rid = OperatingSystem.IsWindows() ? "win-x64" : OperatingSystem.IsMacOS() ? "osx-arm64" : "linux-x64";
            string path = Path.Combine(AppContext.BaseDirectory, "runtimes", rid, "native", name);
            // First candidate is the published layout, for example
            // runtimes/linux-x64/native/libss_runtime.so under the app base directory.
            if (File.Exists(path) && NativeLibrary.TryLoad(path, out nativeRuntime)) return;
            // Fallback walks up from the base directory to the nearest ancestor that holds
            // SS.slnx. Only that one directory is tried.
            for (DirectoryInfo? current = new(AppContext.BaseDirectory); current is not null; current = current.Parent)
            {
                if (!File.Exists(Path.Combine(current.FullName, "SS.slnx"))) continue;
                // Windows looks for out/runtime/Release/ss_runtime.dll. Other platforms add the
                // rid folder, for example out/runtime/Release/osx-arm64/libss_runtime.dylib.
                path = Path.Combine(current.FullName, "out", "runtime", "Release", OperatingSystem.IsWindows() ? name : Path.Combine(rid, name));
                if (File.Exists(path) && NativeLibrary.TryLoad(path, out nativeRuntime)) return;
                // Stops after the first directory with SS.slnx even if loading from it failed, so
                // higher ancestors are never searched.
                break;
            }
            throw new DllNotFoundException("The app-local SS native accelerator runtime was not found.");
        }
    }

    /// <summary>
    /// Returns false with a failure message instead of throwing when the runtime is missing or
    /// unloadable. Other exceptions propagate to the caller.
    /// </summary>
    internal bool TryCalibrate(string backend,
        SS.Compiler.ComputationalKernelPrecision precision,
        out AcceleratorCalibration calibration, out string device, out string failure)
    {
        // Infinite costs are left in place on every failure path, so a failed calibration never
        // looks cheaper than a real one.
        calibration = new(double.PositiveInfinity, double.PositiveInfinity);
        device = string.Empty; failure = string.Empty;
        try
        {
            EnsureNativeRuntimeLoaded();
            // Context limits are 64 cached kernels and 512 × 1024 × 1024 = 536,870,912 buffer
            // bytes. The same values are used in every creation path.
            if (context == 0 && ss_accelerator_context_create(64, 512UL * 1024 * 1024, out context) != 0)
            {
                failure = LastError(); return false;
            }
            // Backend code is 2 for "cuda" and 1 for any other string. Precision code is 2 for
            // Binary64 and 1 otherwise, as the runtime and both back ends number them.
            if (ss_accelerator_calibrate(context, backend == "cuda" ? 2 : 1,
                    precision == SS.Compiler.ComputationalKernelPrecision.Float64 ? 2 : 1,
                    out double fixedNanoseconds, out double perElement) != 0)
            {
                failure = LastError(); return false;
            }
            calibration = new(fixedNanoseconds, perElement);
            // Falls back to the backend string when the runtime returns no device name.
            device = Marshal.PtrToStringUTF8(ss_accelerator_last_device(context)) ?? backend;
            return true;
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException)
        { failure = ex.Message; return false; }
    }

    /// <summary>Executes independent generated binary64 elements in [start, end).</summary>
    internal bool TryGenerated(string backend, string source,
        IReadOnlyList<GeneratedKernelArgument> values,
        double[] initialOutput, int start, int end, out double[] result,
        out string device, out string failure)
    {
        // Outputs are cleared first so every early return leaves an empty result and no metrics.
        result = [];
        LastExecutionMetrics = default;
        device = string.Empty; failure = string.Empty;
        if (disposed) { failure = "The accelerator context is disposed."; return false; }
        // Accepts only a non-empty half-open range inside the output. For a length of 10, start 2
        // with end 10 passes, while start 4 with end 4 and end 11 are both rejected.
        if (start < 0 || end <= start || end > initialOutput.Length)
        {
            failure = "Generated binary64 kernel bounds are outside the output buffer.";
            return false;
        }

        // Every pinned handle is collected here so the finally block can unpin it on success, on a
        // failing status and on a caught exception.
        var pins = new List<GCHandle>();
        try
        {
            EnsureNativeRuntimeLoaded();
            if (context == 0 && ss_accelerator_context_create(64, 512UL * 1024 * 1024, out context) != 0)
            {
                failure = LastError();
                return false;
            }
            // The status of this read is ignored. Only the closing read decides whether metrics
            // are reported.
            ss_accelerator_get_metrics(context, out NativeMetrics before);

            // Pinned CLR arrays become native device arguments.
            var native = new NativeArgumentF64[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                var value = values[i];
                // A scalar argument leaves Data zero and IsArray 0. Only arrays are pinned and
                // passed by address with their element count.
                if (value.Array is not null)
                {
                    GCHandle handle = GCHandle.Alloc(value.Array, GCHandleType.Pinned);
                    pins.Add(handle);
                    native[i] = new NativeArgumentF64
                    {
                        Data = handle.AddrOfPinnedObject(),
                        Length = checked((ulong)value.Array.Length),
                        IsArray = 1
                    };
                }
                else native[i].Scalar = value.Scalar;
            }

            // The runtime writes only [start, end). Copy the complete initialized
            // binary64 host output so the remaining elements are kept.
            result = (double[])initialOutput.Clone();
            // The source is passed as UTF-8 bytes with an explicit length rather than as a
            // null-terminated string.
            byte[] sourceBytes = Encoding.UTF8.GetBytes(source);
            int status = ss_accelerator_execute_f64(context, backend == "cuda" ? 2 : 1, sourceBytes,
                (ulong)sourceBytes.Length, native, (uint)native.Length,
                result, (ulong)result.Length, start, end);
            if (status != 0)
            {
                // The clone may already be partly written, so it is dropped and callers never see
                // output from a failed run.
                result = [];
                failure = LastError();
                return false;
            }
            // For example, if compilations go from 3 before to 5 after, the reported delta is 2.
            if (ss_accelerator_get_metrics(context, out NativeMetrics after) == 0)
                LastExecutionMetrics = Difference(after, before);
            device = Marshal.PtrToStringUTF8(ss_accelerator_last_device(context)) ?? backend;
            return true;
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException or OverflowException)
        {
            result = []; failure = ex.Message; return false;
        }
        finally
        {
            // IsAllocated guards against freeing a handle twice.
            foreach (GCHandle handle in pins) if (handle.IsAllocated) handle.Free();
        }
    }

    /// <summary>
    /// Binary32 counterpart of the overload above, with the same bounds check, pinning, cloning and
    /// metrics flow. It calls the f32 entry point with float scalars.
    /// </summary>
    internal bool TryGenerated(string backend, string source,
        IReadOnlyList<GeneratedFloatKernelArgument> values,
        float[] initialOutput, int start, int end,
        out float[] result, out string device, out string failure)
    {
        result = [];
        LastExecutionMetrics = default;
        device = string.Empty;
        failure = string.Empty;
        if (disposed) { failure = "The binary32 accelerator context is disposed."; return false; }
        if (start < 0 || end <= start || end > initialOutput.Length)
        {
            failure = "Generated binary32 kernel bounds are outside the output buffer.";
            return false;
        }

        var pins = new List<GCHandle>();
        try
        {
            EnsureNativeRuntimeLoaded();
            if (context == 0 && ss_accelerator_context_create(64, 512UL * 1024 * 1024, out context) != 0)
            {
                failure = LastError();
                return false;
            }
            ss_accelerator_get_metrics(context, out NativeMetrics before);
            var native = new NativeArgument[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                var value = values[i];
                if (value.Array is not null)
                {
                    GCHandle handle = GCHandle.Alloc(value.Array, GCHandleType.Pinned);
                    pins.Add(handle);
                    native[i] = new NativeArgument
                    {
                        Data = handle.AddrOfPinnedObject(),
                        Length = checked((ulong)value.Array.Length),
                        IsArray = 1
                    };
                }
                else native[i].Scalar = value.Scalar;
            }

            // The runtime writes only [start, end), so cloning keeps the caller's values in the
            // rest of the array.
            result = (float[])initialOutput.Clone();
            byte[] sourceBytes = Encoding.UTF8.GetBytes(source);
            int status = ss_accelerator_execute_f32(context, backend == "cuda" ? 2 : 1, sourceBytes, (ulong)sourceBytes.Length,
                native, (uint)native.Length, result, (ulong)result.Length, start, end);
            if (status != 0)
            {
                result = [];
                failure = LastError();
                return false;
            }
            if (ss_accelerator_get_metrics(context, out NativeMetrics after) == 0)
                LastExecutionMetrics = Difference(after, before);
            device = Marshal.PtrToStringUTF8(ss_accelerator_last_device(context)) ?? backend;
            return true;
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException or OverflowException)
        {
            result = []; failure = ex.Message; return false;
        }
        finally { foreach (GCHandle handle in pins) if (handle.IsAllocated) handle.Free(); }
    }

    /// <summary>
    /// Safe to call more than once. The context is zeroed so no later call can pass a destroyed
    /// handle to the runtime.
    /// </summary>
    public void Dispose()
    {
        if (disposed) return;
        if (context != 0) ss_accelerator_context_destroy(context);
        context = 0;
        disposed = true;
    }

    /// <summary>
    /// Used for both precisions, so the binary32 fallback text can also appear for binary64
    /// failures.
    /// </summary>
    private static string LastError() => Marshal.PtrToStringUTF8(ss_last_error_message()) ?? "Native binary32 accelerator execution failed.";

    /// <summary>
    /// Counters and timings are reported as after minus before, but the pooled and resident byte
    /// figures are the after snapshot. Under checked, a counter that went down or a value above
    /// long.MaxValue throws OverflowException, which the calling TryGenerated reports as a failure.
    /// </summary>
    private static NativeExecutionMetrics Difference(in NativeMetrics after, in NativeMetrics before) => checked(new NativeExecutionMetrics(
        (long)(after.KernelCompilations - before.KernelCompilations),
        (long)(after.KernelCacheHits - before.KernelCacheHits),
        (long)(after.HostToDeviceBytes - before.HostToDeviceBytes),
        (long)(after.DeviceToHostBytes - before.DeviceToHostBytes),
        (long)(after.DeviceAllocations - before.DeviceAllocations),
        (long)(after.DeviceBufferReuses - before.DeviceBufferReuses),
        (long)(after.DeviceResidentReuses - before.DeviceResidentReuses),
        (long)after.PooledDeviceBytes,
        (long)after.PeakPooledDeviceBytes,
        (long)after.ResidentDeviceBytes,
        (long)after.PeakResidentDeviceBytes,
        (long)(after.KernelCompilationNanoseconds - before.KernelCompilationNanoseconds),
        (long)(after.HostToDeviceNanoseconds - before.HostToDeviceNanoseconds),
        (long)(after.KernelLaunchNanoseconds - before.KernelLaunchNanoseconds),
        (long)(after.KernelExecutionNanoseconds - before.KernelExecutionNanoseconds),
        (long)(after.SynchronizationNanoseconds - before.SynchronizationNanoseconds),
        (long)(after.DeviceToHostNanoseconds - before.DeviceToHostNanoseconds)));

    /// <summary>
    /// Field order and types must match the runtime's binary32 argument struct: data pointer,
    /// element count, scalar, then array flag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct NativeArgument
    {
        internal IntPtr Data;
        internal ulong Length;
        internal float Scalar;
        internal uint IsArray;
    }

    /// <summary>
    /// Same layout as NativeArgument except for a double scalar, matching the runtime's binary64
    /// argument struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct NativeArgumentF64
    {
        internal IntPtr Data;
        internal ulong Length;
        internal double Scalar;
        internal uint IsArray;
    }

    /// <summary>
    /// Sequential field order must match the runtime's metrics struct exactly. SuccessfulExecutions
    /// is read but never used by Difference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct NativeMetrics
    {
        internal ulong SuccessfulExecutions;
        internal ulong KernelCompilations;
        internal ulong KernelCacheHits;
        internal ulong DeviceAllocations;
        internal ulong DeviceBufferReuses;
        internal ulong DeviceResidentReuses;
        internal ulong HostToDeviceBytes;
        internal ulong DeviceToHostBytes;
        internal ulong PooledDeviceBytes;
        internal ulong PeakPooledDeviceBytes;
        internal ulong ResidentDeviceBytes;
        internal ulong PeakResidentDeviceBytes;
        internal ulong KernelCompilationNanoseconds;
        internal ulong HostToDeviceNanoseconds;
        internal ulong KernelLaunchNanoseconds;
        internal ulong KernelExecutionNanoseconds;
        internal ulong SynchronizationNanoseconds;
        internal ulong DeviceToHostNanoseconds;
    }
}
