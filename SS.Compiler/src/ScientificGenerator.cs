/*
 * Builds repeatable numeric cases and shrinks failing values. Generate first emits fixed boundary
 * values clamped into the range, then xorshift values from a seeded state. Each case gets a replay
 * token made from the seed and its index, and a token in the options picks one case from the
 * regenerated list. Shrink halves a failing value for as long as it keeps failing.
 */
namespace SS.Compiler;

public sealed record GeneratedScientificCase(int Index, double Value, string ReplayToken);

public static class ScientificGenerator
{
    private static readonly double[] Boundaries = { 0, -0.0, 1, -1, double.Epsilon, -double.Epsilon, 1e-300, -1e-300, 1e300, -1e300 };

    public static IReadOnlyList<GeneratedScientificCase> Generate(ScientificTestOptions options, double minimum = -1000, double maximum = 1000)
    {
        options.Validate();
        if (!double.IsFinite(minimum) || !double.IsFinite(maximum) || maximum < minimum)
            throw new ArgumentException("Generator bounds must be finite and ordered.");
        // A zero state would stay zero under xorshift, so a fixed nonzero start is used; the token
        // still records the configured seed.
        var state = options.Seed == 0 ? 0x9E3779B97F4A7C15UL : options.Seed;
        var cases = new List<GeneratedScientificCase>(options.Cases);
        for (var index = 0; index < options.Cases; index++)
        {
            double value;
            // With the default range of -1000 to 1000, 1e300 clamps to 1000 while double.Epsilon
            // is kept.
            if (index < Boundaries.Length) value = Math.Clamp(Boundaries[index], minimum, maximum);
            else
            {
                state ^= state << 13; state ^= state >> 7; state ^= state << 17;
                // The top 53 bits times 2^-53 give a fraction in [0, 1), which is then scaled into
                // the range.
                value = minimum + (maximum - minimum) * ((state >> 11) * (1.0 / (1UL << 53)));
            }
            var replay = $"ss-replay-v1:{options.Seed:x16}:{index}";
            cases.Add(new(index, value, replay));
        }
        if (options.Replay is { } token)
        {
            var parts = token.Split(':');
            // The token's seed must equal the configured seed and its index must be below the case
            // count.
            if (parts.Length != 3 || parts[0] != "ss-replay-v1" || !ulong.TryParse(parts[1], System.Globalization.NumberStyles.HexNumber, null, out var seed) || !int.TryParse(parts[2], out var position) || seed != options.Seed || position < 0 || position >= cases.Count)
                throw new ScientificVerificationException("SS4702", "<options>", 1, 1, "Replay token does not match the configured seed and bounded case range.");
            return new[] { cases[position] };
        }
        return cases;
    }

    public static double Shrink(double failing, Func<double, bool> stillFails, int maximumSteps = 128)
    {
        ArgumentNullException.ThrowIfNull(stillFails);
        if (!double.IsFinite(failing) || maximumSteps < 0) throw new ArgumentOutOfRangeException(nameof(failing));
        var current = failing;
        for (var step = 0; step < maximumSteps; step++)
        {
            var candidate = current / 2;
            if (candidate == current || !stillFails(candidate)) break;
            current = candidate;
        }
        // Zero is tried last and is returned instead of the halved value if it still fails.
        return stillFails(0) ? 0 : current;
    }
}
