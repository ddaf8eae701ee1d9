/*
 * Wraps the outcome of semantic analysis in one immutable object: the bound program, its
 * diagnostics, and a scientific model derived from that program. The model is built once, when the
 * result is created, so later readers all share the same instance. IsSuccessful is computed from
 * the diagnostics each time it is read; only Error severity counts, so warnings alone still yield
 * success.
 */
namespace SS.Compiler;

/// <summary>
/// Provides the result value produced by compilation or semantic analysis, including the bound program and any diagnostics
/// generated during processing.
/// </summary>
/// <remarks>Use the Program property to access the bound program if compilation succeeded, or the Diagnostics
/// property to inspect any issues encountered. The IsSuccessful property can be used to quickly determine if the
/// compilation completed without errors.</remarks>
public sealed class SemanticResult
{
    /// <summary>
    /// Internal, so results can only be created inside the compiler assembly.
    /// </summary>
    internal SemanticResult(BoundProgram program, IReadOnlyList<Diagnostic> diagnostics)
    {
        Program = program;
        Diagnostics = diagnostics;
        // The model is built from every program handed in, even one whose diagnostics contain
        // errors.
        ScientificModel = new ScientificModelBuilder().Build(program);
    }

    /// <summary>
    /// Gets the BoundProgram instance that was produced as the result of the analysis or processing operation.
    /// </summary>
    /// <remarks>Accessing the Program property is recommended when further inspection or manipulation of the
    /// analyzed program is required. The property remains read-only to guarantee consistency with the analysis
    /// results.</remarks>
    public BoundProgram Program { get; }

    /// <summary>
    /// Gets the scientific model generated from the bound program.
    /// </summary>
    /// <remarks>The scientific model captures variables, constants, constraints, arrays, structures, views,
    /// operations, and traceability links. Runtime consumers may use the same model for evaluation so implementation
    /// behavior and verification artifacts share one authority.</remarks>
    public ScientificModel ScientificModel { get; }

    /// <summary>
    /// Gets the collection of diagnostics that were generated during the operation.
    /// </summary>
    public IReadOnlyList<Diagnostic> Diagnostics { get; }

    /// <summary>
    /// Gets a value indicating whether the operation completed without any errors.
    /// </summary>
    /// <remarks>The value is <see langword="true"/> if no diagnostics with a severity of <see
    /// cref="DiagnosticSeverity.Error"/> are present; otherwise, <see langword="false"/>. Use this property to
    /// determine if further processing can proceed safely.</remarks>
    public bool IsSuccessful => !Diagnostics.Any(item => item.Severity == DiagnosticSeverity.Error);
}
