using System;

namespace SS.Compiler;

/// <summary>
/// Describes the capabilities and resource limits reported for an accelerator device.
/// </summary>
public sealed record GpuDeviceInfo(
    string Id,
    string Backend,
    string Name,
    string Vendor,
    string DriverVersion,
    bool SupportsDouble,
    uint ComputeUnits = 0,
    ulong GlobalMemoryBytes = 0,
    nuint MaximumWorkGroupSize = 0);

/// <summary>Declares whether a device satisfies a requested accelerator profile.</summary>
public sealed record GpuCompatibilityResult(bool IsCompatible, string Reason);

/// <summary>
/// Pure compatibility checks for accelerator devices.
/// </summary>
public static class GpuCompatibility
{
    /// <summary>
    /// Validates an accelerator profile against the requested precision and resource requirements.
    /// </summary>
    public static GpuCompatibilityResult Validate(
        GpuDeviceInfo device,
        bool requiresDouble,
        ulong requiredBufferBytes,
        nuint requiredWorkGroupSize)
    {
        // A null device throws ArgumentNullException; every other failure is returned as a result
        // with IsCompatible false.
        ArgumentNullException.ThrowIfNull(device);

        // Checks run in a fixed order, and the first failure decides the reason. The backend match
        // is exact and case-sensitive, so only the lowercase strings opencl and cuda pass.
        if (device.Backend != "opencl" && device.Backend != "cuda")
            return new(false, $"Backend '{device.Backend}' is not a qualified accelerator backend.");
        if (requiresDouble && !device.SupportsDouble)
            return new(false, $"Device '{device.Name}' does not advertise required FP64 support.");
        // Zero means a limit was not reported. It is rejected here, before the size comparisons
        // below, so a missing limit gets this reason instead of a size message.
        if (device.ComputeUnits == 0 || device.GlobalMemoryBytes == 0 || device.MaximumWorkGroupSize == 0)
            return new(false, $"Device '{device.Name}' reported an incomplete or invalid resource profile.");
        // A request equal to the limit passes: 1024 bytes needed against 1024 reported is
        // accepted, while 1025 is rejected.
        if (requiredBufferBytes > device.GlobalMemoryBytes)
            return new(false, $"Required device storage ({requiredBufferBytes} bytes) exceeds the reported global-memory limit ({device.GlobalMemoryBytes} bytes).");
        // A zero request is rejected. A request equal to the device maximum is accepted, so 256
        // against 256 passes and 512 against 256 fails.
        if (requiredWorkGroupSize == 0 || requiredWorkGroupSize > device.MaximumWorkGroupSize)
            return new(false, $"Required work-group size ({requiredWorkGroupSize}) exceeds the reported limit ({device.MaximumWorkGroupSize}).");

        // Reached only when every check above has passed.
        return new(true, $"The {device.Vendor} {device.Backend} profile supports the requested precision and bounded resources.");
    }
}
