/*
 * Holds a discovered formula as an intercept plus power terms, and evaluates it by summing each
 * term's value for the supplied features.
 */
namespace SS.Compiler;

public sealed record DiscoveryTerm(
    string Feature,
    int Power,
    double Coefficient,
    PhysicalDimension Dimension);

public sealed record DiscoveryCandidate(
    string Target,
    double Intercept,
    IReadOnlyList<DiscoveryTerm> Terms,
    double TrainingRmse,
    double HoldoutRmse,
    int Complexity,
    bool Identifiable,
    bool DimensionallyValid,
    string DatasetFingerprint,
    string Status)
{
    public double Evaluate(IReadOnlyDictionary<string, double> features)
    {
        double result = Intercept;

        foreach (DiscoveryTerm term in Terms)
        {
            // A missing feature throws SS5003 rather than counting as zero.
            if (!features.TryGetValue(term.Feature, out double value))
            {
                throw new DiscoveryException("SS5003", $"Missing feature '{term.Feature}'.");
            }

            // E.g. intercept 1, term 2·x^3 and x=2 give 1 + 2·8 = 17.
            result += term.Coefficient * Math.Pow(value, term.Power);
        }

        return result;
    }
}
