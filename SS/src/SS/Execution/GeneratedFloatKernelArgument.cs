namespace SS.Execution;

/// <summary>A binary32 CLR array or binary32 scalar supplied to a generated kernel.</summary>
internal sealed record GeneratedFloatKernelArgument(float[]? Array, float Scalar);
