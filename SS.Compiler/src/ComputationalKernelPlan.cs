/*
 * Describes a compiled loop kernel and fixes, once at construction, its induction variable, its
 * precision and a SHA-256 content fingerprint. The fingerprint covers kind, precision, index,
 * body, the start and extent of each dimension, and the array flag and type of each parameter, but
 * not parameter names.
 */
using System.Security.Cryptography;
using System.Text;

namespace SS.Compiler;

public sealed record ComputationalKernelParameter(
	VariableSymbol Variable,
	bool IsArray,
	string Name
);

public sealed record ComputationalKernelDimension(
	VariableSymbol Variable,
	string Name,
	int? Start,
	int? Extent
)
{
	public BoundExpression? SourceStart { get; init; }
	public BoundExpression? SourceEnd { get; init; }
	public bool Inclusive { get; init; }
	internal string? StartCode { get; set; }
	internal string? ExtentCode { get; set; }
}

public sealed class ComputationalKernel
{
	internal ComputationalKernel(
		ComputationalKernelKind kind,
		IReadOnlyList<ComputationalKernelDimension> dimensions,
		VariableSymbol output,
		IReadOnlyList<ComputationalKernelParameter> parameters,
		string outputIndex,
		string expression,
		SourceSpan span)
	{
		Kind = kind;
		Dimensions = dimensions;
		// Requires at least one dimension, because an empty list throws here.
		Induction = dimensions[0].Variable;
		Output = output;
		Parameters = parameters;
		OutputIndex = outputIndex;
		Expression = expression;
		Span = span;
		// Elementwise kernels take their precision from the output's element type and other kernels from
		// the output type itself; only Float gives Float32.
		var elementType = kind is ComputationalKernelKind.Elementwise
			? output.ResolvedType.ElementType
			: output.ResolvedType;
		Precision = elementType.Kind is SemanticType.Float
			? ComputationalKernelPrecision.Float32
			: ComputationalKernelPrecision.Float64;
		var encoding = Encoding.UTF8;
		// NUL separators keep adjacent fields from running together, and code strings win over
		// numeric bounds. Later changes to StartCode or ExtentCode do not change the fingerprint.
		Identity = Convert.ToHexString(SHA256.HashData(encoding.GetBytes(
			$"ss-computational-kernel-v4\0{kind}\0{Precision}\0{outputIndex}\0{expression}\0" +
			$"{string.Join(';', dimensions.Select(item => $"{item.StartCode ?? item.Start?.ToString()}:{item.ExtentCode ?? item.Extent?.ToString()}"))}\0" +
			$"{string.Join(';', parameters.Select(item => $"{item.IsArray}:{item.Variable.ResolvedType}"))}"))).ToLowerInvariant();
	}
	public VariableSymbol Induction { get; }
	public ComputationalKernelKind Kind { get; }
	public ComputationalKernelPrecision Precision { get; }
	public IReadOnlyList<ComputationalKernelDimension> Dimensions { get; }
	public VariableSymbol Output { get; }
	public IReadOnlyList<ComputationalKernelParameter> Parameters { get; }
	public string OutputIndex { get; }
	public string Expression { get; }
	public string Identity { get; }
	public SourceSpan Span { get; }
	/// <summary>
	/// Gives null for a single dimension or for any unknown extent. Extents 4 and 8 give 32, and a
	/// product that overflows throws.
	/// </summary>
	public int? StaticWorkItemCount =>
		Dimensions.Count > 1 && Dimensions.All(item => item.Extent is not null)
			? Dimensions.Aggregate(1, (count, item) => checked(count * item.Extent!.Value))
			: null;
}
