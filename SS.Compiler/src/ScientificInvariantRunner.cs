/*
 * Runs an invariant over generated cases in order and stops at the first failure. That value is
 * shrunk, and the result reports the one-based count of cases reached and the replay token. A
 * passing run reports every case and no token. Both results carry a disclaimer that bounded checks
 * are not proofs.
 */
namespace SS.Compiler;

public sealed record ScientificInvariantResult(string Name, int Cases, bool Passed, string? ReplayToken, double? Counterexample, string Disclaimer);

public static class ScientificInvariantRunner
{
    public static ScientificInvariantResult Check(string name, ScientificTestOptions options, Func<double, bool> invariant)
    {
        if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("An invariant name is required.", nameof(name));
        ArgumentNullException.ThrowIfNull(invariant);
        var generated = ScientificGenerator.Generate(options);
        foreach (var item in generated)
        {
            bool ok;
            try { ok = invariant(item.Value); }
            catch (Exception error) when (error is not OutOfMemoryException and not StackOverflowException) { ok = false; }
            if (!ok)
            {
                var shrunk = ScientificGenerator.Shrink(item.Value, value => { try { return !invariant(value); } catch { return true; } }, options.MaximumShrinkSteps);
                return new(name, item.Index + 1, false, item.ReplayToken, shrunk, "Bounded generated checks detect counterexamples but do not constitute a mathematical proof.");
            }
        }
        return new(name, generated.Count, true, null, null, "Bounded generated checks found no counterexample but do not constitute a mathematical proof.");
    }
}
