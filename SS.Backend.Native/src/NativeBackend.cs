/*
 * Declares the records the native back end passes around: a GPU kernel holding both CUDA and
 * OpenCL source, and the init-only build options.
 */
using System.Resources;
using System.Text.Json;
using System.Text.Json.Serialization;
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed record NativeGpuKernelPayload(string Identity, string Kind, string Precision, SourceSpan Span, string CudaSource, string OpenClSource);

public sealed record NativeBuildOptions
{
    public bool TrackAllocations { get; init; }
    public bool TrackLifetimes { get; init; }
    public bool StripSymbols { get; init; }
    public bool SeparateDebugInformation { get; init; }
    /// <summary>
    /// Nullable, so it may be left unset even when separate debug information is requested.
    /// </summary>
    public string? DebugInformationPath { get; init; }
}
