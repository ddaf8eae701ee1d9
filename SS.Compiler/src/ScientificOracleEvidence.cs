/*
 * Validates evidence for an external reference result and fingerprints it. Validate rejects
 * sources starting with "SS." as not independent and requires a 64-hex-digit digest. It also needs
 * a tolerance above zero with a rationale, and an observation within the maximum age.
 * EvidenceSha256 hashes all fields in a fixed newline-separated layout.
 */
using System.Security.Cryptography;
using System.Text;

namespace SS.Compiler;

public sealed record ScientificOracleEvidence(string Id, string Source, string ArtifactSha256, DateTimeOffset ObservedUtc, TimeSpan MaximumAge, double AbsoluteTolerance, double RelativeTolerance, string ToleranceRationale)
{
    public ScientificOracleEvidence Validate(DateTimeOffset now)
    {
        if (string.IsNullOrWhiteSpace(Id) || string.IsNullOrWhiteSpace(Source) || Source.StartsWith("SS.", StringComparison.Ordinal))
            throw new ScientificVerificationException("SS4703", "<oracle>", 1, 1, "An independent oracle source is required.");
        if (ArtifactSha256.Length != 64 || ArtifactSha256.Any(character => !Uri.IsHexDigit(character)))
            throw new ScientificVerificationException("SS4703", "<oracle>", 1, 1, "Oracle evidence requires a SHA-256 artifact digest.");
        if (AbsoluteTolerance < 0 || RelativeTolerance < 0 || (AbsoluteTolerance == 0 && RelativeTolerance == 0) || string.IsNullOrWhiteSpace(ToleranceRationale))
            throw new ScientificVerificationException("SS4704", "<oracle>", 1, 1, "Oracle tolerances require a nonnegative bound and rationale.");
        // Age is measured from the caller's now, so evidence observed exactly MaximumAge ago still
        // passes.
        if (MaximumAge <= TimeSpan.Zero || now - ObservedUtc > MaximumAge)
            throw new ScientificVerificationException("SS4705", "<oracle>", 1, 1, "Oracle evidence is stale.");
        return this;
    }

    /// <summary>
    /// The digest is lowercased, so its letter case does not change the fingerprint, and doubles
    /// use round-trip formatting to keep full precision.
    /// </summary>
    public string EvidenceSha256 => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes($"{Id}\n{Source}\n{ArtifactSha256.ToLowerInvariant()}\n{ObservedUtc:O}\n{MaximumAge:c}\n{AbsoluteTolerance:R}\n{RelativeTolerance:R}\n{ToleranceRationale}"))).ToLowerInvariant();
}
