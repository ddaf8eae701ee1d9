/*
 * Immutable record returning a fitted formula's intercept, coefficients, and training and holdout
 * errors.
 */
namespace SS.Compiler;

public sealed record AxiomCandidateResponse(
    string Schema,
    string DatasetFingerprint,
    string Target,
    double Intercept,
    IReadOnlyList<double> Coefficients,
    double TrainingError,
    double HoldoutError,
    string EngineVersion);
