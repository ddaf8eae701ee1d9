/*
 * Checks each kind of release evidence on its own and throws a VisualizationException with a
 * distinct SS53xx code when the evidence is invalid. Requirement links, the generated corpus,
 * resource use, benchmark timing and user task trials are each checked separately, and each call
 * returns a record or throws. Seal reruns the traceability check, then serializes the sorted
 * requirements, the sorted artifact hashes and the external gaps into one JSON payload and hashes
 * it.
 */
using System.Security.Cryptography;
using System.Text;

namespace SS.Compiler;

/// <summary>Release-level evidence validation.</summary>
public static class ScientificReleaseQualification
{
    /// <summary>Rejects any requirement that lacks implementation, test, or evidence links, and duplicate requirement identities.</summary>
    public static IReadOnlyList<ScientificTraceability> ValidateTraceability(IEnumerable<ScientificTraceability> rows)
    {
        // Sorting by ordinal order makes the returned sequence, and so the sealed payload,
        // independent of input order; empty input falls through to the first check and throws.
        var items = rows.OrderBy(r => r.Requirement, StringComparer.Ordinal).ToArray();
        if (items.Length == 0 || items.Any(r => string.IsNullOrWhiteSpace(r.Requirement) || string.IsNullOrWhiteSpace(r.Implementation) ||
            string.IsNullOrWhiteSpace(r.Test) || string.IsNullOrWhiteSpace(r.Evidence))) {
            throw new VisualizationException("SS5300", "Every requirement needs implementation, test, and evidence links.");
        }
        // Duplicates are compared ordinally, so "REQ-1" and "req-1" count as distinct identities.
        if (items.Select(r => r.Requirement).Distinct(StringComparer.Ordinal).Count() != items.Length) {
            throw new VisualizationException("SS5301", "Requirement identities must be unique.");
        }
        return items;
    }

    /// <summary>Audits a generated corpus by streaming identities and an explicit oracle; memory is proportional to the digest state.</summary>
    public static CorpusAudit AuditGeneratedCases(int count, string prefix, Func<int, long> oracle)
    {
        // The floor applies even to correct small corpora, so callers must pass at least
        // 1,000,000.
        if (count < 1_000_000 || string.IsNullOrWhiteSpace(prefix)) {
            throw new VisualizationException("SS5302", "Final generated corpus must contain at least one million named cases.");
        }
        using var sha = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        long checksum = 0;
        for (int i = 0; i < count; i++) {
            // "D7" pads to at least seven digits, so i = 42 gives prefix + "0000042", and counts
            // of ten million or more get longer ids; distinct indices always give distinct ids.
            string id = prefix + i.ToString("D7");
            // Ids are hashed in index order with no separator, and only the running digest is kept
            // rather than the ids.
            sha.AppendData(Encoding.UTF8.GetBytes(id));
            // The checksum is the sum of every oracle result, so it depends on the oracle but not
            // on the order of the calls.
            checksum += oracle(i);
        }
        // The unique flag is always true here because uniqueness follows from the distinct
        // indices.
        return new CorpusAudit(count, Convert.ToHexString(sha.GetHashAndReset()).ToLowerInvariant(), checksum, true);
    }

    /// <summary>Fails before an untrusted declarative input can allocate or recurse beyond its governed budget.</summary>
    public static void EnforceResourceBudget(long bytes, long maximumBytes, int recursionDepth, int maximumDepth)
    {
        // A zero budget is accepted only when zero bytes are requested.
        if (bytes < 0 || maximumBytes < 0 || bytes > maximumBytes) {
            throw new VisualizationException("SS5303", "Resource byte budget exceeded.");
        }
        // A negative maximumDepth rejects every call, since depths below zero also throw.
        if (recursionDepth < 0 || recursionDepth > maximumDepth) {
            throw new VisualizationException("SS5304", "Recursion budget exceeded.");
        }
    }

    /// <summary>Compares a candidate timing against a baseline; violations are explicit observations.</summary>
    public static BenchmarkResult CompareBenchmark(double baselineMilliseconds, double candidateMilliseconds, double allowedRegressionFraction)
    {
        if (!double.IsFinite(baselineMilliseconds) || !double.IsFinite(candidateMilliseconds) || baselineMilliseconds <= 0 || candidateMilliseconds < 0 || allowedRegressionFraction < 0) {
            throw new VisualizationException("SS5305", "Benchmark values are invalid.");
        }
        // Baseline 100 ms, candidate 120 ms and an allowance of 0.25 give a ratio of 1.2, which is
        // within 1.25, so the result passes.
        double ratio = candidateMilliseconds / baselineMilliseconds;
        return new BenchmarkResult(ratio, ratio <= 1 + allowedRegressionFraction);
    }

    /// <summary>Converts task outcomes into a persona-specific pass/fail record.</summary>
    public static ProductivityObservation EvaluateProductivity(string persona, int completedTasks, int attemptedTasks, int severeErrors, int minutes, double maximumMedianMinutes)
    {
        if (string.IsNullOrWhiteSpace(persona) || attemptedTasks <= 0 || completedTasks < 0 || completedTasks > attemptedTasks || severeErrors < 0 || minutes < 0 || maximumMedianMinutes <= 0) {
            throw new VisualizationException("SS5306", "Productivity observation is invalid.");
        }
        // A trial passes only if every attempted task completes, there are no severe errors and
        // the minutes are at most the limit.
        return new ProductivityObservation(persona, completedTasks, attemptedTasks, severeErrors, minutes, completedTasks == attemptedTasks && severeErrors == 0 && minutes <= maximumMedianMinutes);
    }

    /// <summary>Seals the final release evidence projection; hashes hold exactly sorted requirements and artifacts.</summary>
    public static ScientificReleaseManifest Seal(string version, IEnumerable<ScientificTraceability> traceability, IReadOnlyDictionary<string, string> artifactHashes, IReadOnlyList<string> externalGaps)
    {
        var rows = ValidateTraceability(traceability).ToArray();
        // Hashes must be exactly 64 hex digits, in either case.
        if (string.IsNullOrWhiteSpace(version) || artifactHashes.Count == 0 || artifactHashes.Any(p => p.Value.Length != 64 || p.Value.Any(c => !Uri.IsHexDigit(c)))) {
            throw new VisualizationException("SS5307", "Release version and SHA-256 artifact hashes are required.");
        }
        // Keys are sorted ordinally so that dictionary enumeration order cannot change the payload
        // bytes; the external gaps keep the caller's order.
        var payload = System.Text.Json.JsonSerializer.Serialize(new { schema = "ss-scientific-release-v1", version, traceability = rows,
            artifactHashes = artifactHashes.OrderBy(p => p.Key, StringComparer.Ordinal), externalGaps }, PlotScene.JsonOptions);
        string sha = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(payload))).ToLowerInvariant();
        // Gaps never block the release; any gap only changes the decision label.
        return new ScientificReleaseManifest(version, payload, sha, externalGaps.Count == 0 ? "GO" : "GO_WITH_RECORDED_EXTERNAL_GAPS");
    }
}

public sealed record CorpusAudit(int Count, string IdentitySha256, long OracleChecksum, bool UniqueByConstruction);
public sealed record BenchmarkResult(double Ratio, bool WithinBudget);
public sealed record ProductivityObservation(string Persona, int CompletedTasks, int AttemptedTasks, int SevereErrors, double Minutes, bool MeetsRubric);
public sealed record ScientificReleaseManifest(string Version, string Payload, string Sha256, string Decision);
