/*
 * Lists the accelerator devices a program can name. The ids are the ones OpenClExecutor selects
 * by, so an id read from the catalog can be handed back as a gpu block's device option.
 */
using SS.Compiler;

namespace SS.Execution;

internal sealed class GpuDeviceCatalog
{
    /// <summary>
    /// Returns the OpenCL GPU devices in the executor's sorted order. A machine without an OpenCL
    /// library, or whose driver fails to answer, has no devices rather than an error.
    /// </summary>
    internal IReadOnlyList<GpuDeviceInfo> Enumerate()
    {
        try
        {
            return OpenClExecutor.EnumerateDevices()
                .Select(device => new GpuDeviceInfo(device.Name, "opencl", device.DeviceName, device.Vendor, device.Driver, device.Double))
                .ToArray();
        }
        catch (Exception error) when (error is DllNotFoundException or EntryPointNotFoundException or InvalidOperationException or BadImageFormatException)
        {
            return [];
        }
    }
}
