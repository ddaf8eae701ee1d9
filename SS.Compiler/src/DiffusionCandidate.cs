/*
 * Immutable record of a fitted diffusivity, its training error and sample count.
 */
namespace SS.Compiler;

public sealed record DiffusionCandidate(
    double Diffusivity,
    double TrainingRmse,
    int Samples,
    string DatasetFingerprint,
    string Status);
