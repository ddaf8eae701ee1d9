/*
 * Holds the run settings for randomized tests and checks them before a fixture allocates anything.
 * Validate returns the same instance, so a call can be chained; the case ceiling rises from 10,000
 * to 1,000,000 only when Heavy is set.
 */
namespace SS.Compiler;

/// <summary>Bounded execution controls for randomized scientific tests; deterministic defaults make a run replayable.</summary>
public sealed record ScientificTestOptions(ulong Seed = 0x53_53_58_04UL, int Cases = 100, int MaximumShrinkSteps = 128, bool Heavy = false, string Replay = null)
{
    /// <summary>Validates resource limits before a fixture starts allocating evidence.</summary>
    public ScientificTestOptions Validate()
    {
        int ceiling = Heavy ? 1_000_000 : 10_000;
        if (Cases <= 0 || Cases > ceiling) {
            throw new ArgumentOutOfRangeException(nameof(Cases), $"Case count must be between 1 and {ceiling}; larger runs require explicit heavy mode.");
        }
        // The shrink limit is fixed at 10,000 no matter whether Heavy is set, and zero is allowed.
        if (MaximumShrinkSteps < 0 || MaximumShrinkSteps > 10_000) {
            throw new ArgumentOutOfRangeException(nameof(MaximumShrinkSteps));
        }
        return this;
    }
}
