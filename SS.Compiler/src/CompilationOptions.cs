/*
 * Settings of one compilation: how identifiers compare, and the project's defaults for gpu,
 * parallel and accelerate regions. A new instance holds the defaults; a project sets other
 * values with init.
 */
namespace SS.Compiler;

public sealed class CompilationOptions
{
    /// <summary>The identifier case policy; ordinal (case-sensitive) unless the project selects another comparer.</summary>
    public StringComparer IdentifierComparer { get; init; } = StringComparer.Ordinal;
    /// <summary>Defaults every execution region starts from before its own options override them.</summary>
    public GpuExecutionOptions Gpu { get; init; } = GpuExecutionOptions.Default;
}

/// <summary>
/// Options of an execution region. Optimization is advise, auto or off; Backend auto, opencl or cuda;
/// Device free text (null for any); Fallback cpu or error; Workers 0 (automatic) to 1024;
/// Reproducibility strict or fast; Strategy auto, gpu, parallel or sequential.
/// </summary>
public sealed record GpuExecutionOptions(string Optimization, string Backend, string? Device, string Fallback, int Workers, string Reproducibility, string Strategy)
{
    public static GpuExecutionOptions Default { get; } = new("advise", "auto", null, "cpu", 0, "strict", "auto");
}
