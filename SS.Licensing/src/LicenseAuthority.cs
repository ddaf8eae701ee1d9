/*
 * Produces and checks ECDSA P-256 signatures over two canonical byte strings: one built from
 * entitlement claims, and one from a package identity plus its integrity map. LicenseAuthority
 * creates key pairs, validates and signs claims, seals packages and computes key fingerprints.
 * LicenseVerifier and TrustStore reuse its internal canonicalization, fingerprint and validation
 * methods, so signer and checker always hash identical bytes. A consumer registers a publisher key
 * with TrustStore.Add, later loads it with TrustStore.Load, and passes the resulting
 * TrustAuthority to Verify or VerifyPackageSeal.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
 
namespace SS.Licensing;
 
/// <summary>Explicit dispositions understood by the first iteration of the format.</summary>
[JsonConverter(typeof(JsonStringEnumConverter<LicenseGrant>))]
public enum LicenseGrant
{
    Developer,
    Team,
    Subscription,
    Perpetual,
    Trial,
    Concurrent
}
 
/// <summary>The kind of use a license decision is requested for.</summary>
[JsonConverter(typeof(JsonStringEnumConverter<LicenseUse>))]
public enum LicenseUse
{
    Development,
    Build,
    Runtime,
    Redistribution
}  
 
/// <summary>The signed capabilities and limits. All times are instants.</summary>
public sealed class EntitlementClaims
{
    public required string Publisher { get; set; }
    public required string Authority { get; set; }
    public required string Package { get; set; }
    public required string Version { get; set; }
    public LicenseGrant Grant { get; set; } = LicenseGrant.Developer;
    public required string Subject { get; set; }
    public List<string> Members { get; set; } = [];
    public DateTimeOffset NotBefore { get; set; }
    public DateTimeOffset? Expires { get; set; }
    public bool BuildCi { get; set; }
    public RedistributionRight Redistribution { get; set; }
    public bool RuntimeEnforcement { get; set; }
    public int MaximumConcurrent { get; set; } = 1;
    public List<string> Machines { get; set; } = [];
    public required string EntitlementId { get; set; }
    public DateTimeOffset Issued { get; set; }
}
 
/// <summary>A complete entitlement document with its signing-key fingerprint and signature.</summary>
public sealed class SignedEntitlement
{
    public required EntitlementClaims Claims { get; set; }
    public required string KeyFingerprint { get; set; }
    public required string Signature { get; set; }
}
 
/// <summary>Publisher authority for package seals and entitlements.</summary>
public sealed class LicenseAuthority
{
    /// <summary>
    /// Used only by Serialize, so written documents carry camelCase names; Parse matches names
    /// case-insensitively, which maps them back onto these properties.
    /// </summary>
    private readonly JsonSerializerOptions options = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        WriteIndented = true
    };
 
    /// <summary>
    /// The fingerprint is computed from the exported public PEM, so it equals what TrustStore.Add
    /// later computes for the same key.
    /// </summary>
    public (string PrivateKeyPem, string PublicKeyPem, string Fingerprint) CreateKeyPair()
    {
        using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        var publicPem = key.ExportSubjectPublicKeyInfoPem();
        return (key.ExportPkcs8PrivateKeyPem(), publicPem, Fingerprint(publicPem));
    }
 
    /// <summary>
    /// Claims are validated before signing, so no document is signed that Verify would reject on
    /// its first check. The fingerprint comes from the private key's own public half, so it always
    /// names the key that made the signature.
    /// </summary>
    public SignedEntitlement Issue(EntitlementClaims claims, string privateKeyPem)
    {
        ValidateClaims(claims);
        using var signing = ECDsa.Create();
        signing.ImportFromPem(privateKeyPem);
        var publicPem = signing.ExportSubjectPublicKeyInfoPem();
        // The signature covers the canonical bytes rather than the JSON text, so reformatting the
        // serialized document keeps it valid while changing any claim value breaks it.
        var signature = signing.SignData(Canonicalize(claims), HashAlgorithmName.SHA256);
        return new SignedEntitlement { Claims = claims, KeyFingerprint = Fingerprint(publicPem), Signature = Convert.ToBase64String(signature) };
    }
    
    /// <summary>
    /// Has the publisher vouch for a package's payloads.
    /// </summary>
    /// <returns>A SignedPackageSeal object holding the publisher, authority, signing-key fingerprint, and signature.</returns>
    public SignedPackageSeal SealPackage(string publisher, string authorityId, string package, string version, IReadOnlyDictionary<string, string> integrity, string privateKeyPem)
    {
        // An empty integrity map is rejected, so every seal covers at least one payload entry.
        if (string.IsNullOrWhiteSpace(publisher) || string.IsNullOrWhiteSpace(authorityId) || string.IsNullOrWhiteSpace(package) || string.IsNullOrWhiteSpace(version) || integrity.Count == 0)
            throw new InvalidDataException("Publisher, authority, package, version, and package integrity are required.");
        using var signing = ECDsa.Create();
        signing.ImportFromPem(privateKeyPem);
        var publicPem = signing.ExportSubjectPublicKeyInfoPem();
        // Only package, version and the integrity map enter the signed bytes.
        var signature = signing.SignData(CanonicalizePackage(package, version, integrity), HashAlgorithmName.SHA256);
        return new SignedPackageSeal { Publisher = publisher, Authority = authorityId, KeyFingerprint = Fingerprint(publicPem), Signature = Convert.ToBase64String(signature) };
    }

    /// <summary>
    /// Appends a trailing newline after the indented JSON.
    /// </summary>
    public string Serialize(SignedEntitlement entitlement) => JsonSerializer.Serialize(entitlement, options) + "\n";
    /// <summary>
    /// A JSON literal null deserializes to null and is turned into an InvalidDataException here.
    /// </summary>
    public SignedEntitlement Parse(string json) => JsonSerializer.Deserialize<SignedEntitlement>(json, new JsonSerializerOptions { PropertyNameCaseInsensitive = true }) ?? throw new InvalidDataException("Entitlement document is empty.");
  
    /// <summary>
    /// Canonicalizes the claims portion of an entitlement document for signing and verification. The signature covers this byte sequence, ensuring that any modification to the claims is detected.
    /// </summary>
    /// <returns>A UTF8 encoded byte array representing the canonicalized claims.</returns>
    internal byte[] Canonicalize(EntitlementClaims claims)
    {
        // Converting to UTC before "O" formatting makes 10:00+02:00 and 08:00Z produce the same
        // text, so equal instants always sign identically whatever offset they carry.
        string Instant(DateTimeOffset value) => value.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture);
        // Fields are separated by U+001E, while JoinSorted separates list items inside one field
        // with U+001F.
        var separator = "\u001e";
        // The leading tag and this fixed field order define the signed format; reordering, adding
        // or removing a field invalidates every existing signature. A missing expiry becomes an
        // empty string, booleans become "1" or "0", and enums use their names.
        var values = new[]{
            "ss-entitlement-v1",
            claims.Publisher, claims.Authority, claims.Package, claims.Version, claims.Grant.ToString(), claims.Subject, JoinSorted(claims.Members),
            Instant(claims.NotBefore), claims.Expires.HasValue ? Instant(claims.Expires.Value) : string.Empty, claims.BuildCi ? "1" : "0", claims.Redistribution.ToString(),
            claims.RuntimeEnforcement ? "1" : "0", claims.MaximumConcurrent.ToString(CultureInfo.InvariantCulture), JoinSorted(claims.Machines), claims.EntitlementId, Instant(claims.Issued)
        };
        var text = string.Join(separator, values);
        return Encoding.UTF8.GetBytes(text);
    }

    internal static string JoinSorted(IEnumerable<string> values) => string.Join("\u001f", values.Order(StringComparer.Ordinal));
  
    /// <summary>
    /// Canonicalizes the package identity and integrity map for signing and verification. The signature covers this byte sequence, ensuring that any modification to the package identity or the integrity map is detected.
    /// </summary>
    /// <returns>A UTF8 encoded byte array representing the canonicalized package identity and integrity map.</returns>
    internal byte[] CanonicalizePackage(string package, string version, IReadOnlyDictionary<string, string> integrity)
    {
        var integrityText = string.Join("\u001e", integrity.OrderBy(item => item.Key, StringComparer.Ordinal).Select(item => item.Key + "\u001f" + item.Value.ToLowerInvariant()));
        var text = $"ss-package-seal-v1\u001e{package}\u001e{version}\u001e{integrityText}";
        return Encoding.UTF8.GetBytes(text);
    }

    /// <summary>
    /// Re-importing the PEM and hashing its DER SubjectPublicKeyInfo means differences in PEM line
    /// wrapping or whitespace do not change the result. The result is 64 lowercase hex characters,
    /// and PEM that cannot be parsed makes the import throw.
    /// </summary>
    internal string Fingerprint(string publicKeyPem)
    {
        using var key = ECDsa.Create();
        key.ImportFromPem(publicKeyPem);
        return Convert.ToHexString(SHA256.HashData(key.ExportSubjectPublicKeyInfo())).ToLowerInvariant();
    }

    /// <summary>
    /// Runs both when issuing and at the start of Verify, so the same rules gate signing and
    /// acceptance; it throws InvalidDataException at the first rule that fails.
    /// </summary>
    internal void ValidateClaims(EntitlementClaims claims)
    {
        if (string.IsNullOrWhiteSpace(claims.Publisher) || string.IsNullOrWhiteSpace(claims.Authority) || string.IsNullOrWhiteSpace(claims.Package) || string.IsNullOrWhiteSpace(claims.Version) || string.IsNullOrWhiteSpace(claims.Subject) || string.IsNullOrWhiteSpace(claims.EntitlementId))
            throw new InvalidDataException("Publisher, authority, package, version, subject, and entitlementId are required.");
        if(!Version.TryParse(claims.Version, out var version) || version.Build < 0 || version.Revision >= 0) 
            throw new InvalidDataException("Entitlement version must be an exact three-part numeric version.");
        // The default DateTimeOffset is treated as "not set".
        if (claims.NotBefore == default || claims.Issued == default)
            throw new InvalidDataException("Entitlement notBefore and issued instants are required.");
        // An expiry equal to notBefore is rejected as well, so every validity window has a nonzero
        // length.
        if (claims.Expires is { } expires && expires <= claims.NotBefore)  
            throw new InvalidDataException("Entitlement expiry must be later than notBefore.");
        if ((claims.Grant is LicenseGrant.Subscription or LicenseGrant.Trial) && claims.Expires is null)
            throw new InvalidDataException($"A {claims.Grant} entitlement requires an expiry instant.");
        if (claims.Grant == LicenseGrant.Team && claims.Members.Count == 0)
            throw new InvalidDataException("A team entitlement requires at least one member.");
        // The seat limit is checked only for concurrent grants; other grants keep whatever value
        // they carry.
        if (claims.Grant == LicenseGrant.Concurrent && claims.MaximumConcurrent < 1)
            throw new InvalidDataException("A concurrent entitlement requires maximumConcurrent of at least one.");
    }
}     
 
/// <summary>The requested use being evaluated against an entitlement.</summary>
public sealed class LicenseContext
{
    public required string Package { get; set; }
    public required string Version { get; set; }
    public LicenseUse Use { get; set; }
    public required string Subject { get; set; }
    public string? Machine { get; set; }
    /// <summary>
    /// Defaults to the current time when the context is built; set it explicitly to evaluate
    /// another instant.
    /// </summary>
    public DateTimeOffset Now { get; set; } = DateTimeOffset.UtcNow;
}
 
/// <summary>A user-visible decision plus a stable reason code for support and tests.</summary>
public sealed record LicenseDecision(bool Allowed, string Code, string Message);  

/// <summary>A package seal created by the registered publisher authority.</summary>
public sealed class SignedPackageSeal
{
    public required string Publisher { get; set; }
    public required string Authority { get; set; }
    public required string KeyFingerprint { get; set; }
    public required string Signature { get; set; }
}
 
/// <summary>
/// One registered publisher key. The stored Fingerprint lets Load detect a key that no longer
/// matches it.
/// </summary>
public sealed class TrustAuthority
{
    public required string Authority { get; set; }
    public required string Publisher { get; set; }
    public required string PublicKeyPem { get; set; }
    public required string Fingerprint { get; set; }
}

public sealed class LicenseVerifier
{
    private readonly LicenseAuthority authority = new();
 
    /// <summary>
    /// First proves the document's integrity against the trust record, mapping parse and crypto
    /// exceptions to SSL1001. It then checks the claims against the requested context, and the
    /// first failing check decides the result.
    /// </summary>
    public LicenseDecision Verify(SignedEntitlement entitlement, TrustAuthority trust, LicenseContext context)
    {
        try
        {
            authority.ValidateClaims(entitlement.Claims);
            // Authority and publisher must match the trust record exactly, including case.
            if (!string.Equals(entitlement.Claims.Authority, trust.Authority, StringComparison.Ordinal) || !string.Equals(entitlement.Claims.Publisher, trust.Publisher, StringComparison.Ordinal))
                return Deny("SSL1002", "The entitlement publisher or authority is not trusted by this trust record.");
            // The fingerprint recomputed from the trusted key must equal both the stored trust
            // fingerprint and the entitlement's own. Non-hex text throws FormatException, which
            // becomes SSL1001, and FixedTimeEquals returns false when lengths differ.
            var actualFingerprint = authority.Fingerprint(trust.PublicKeyPem);
            if (!CryptographicOperations.FixedTimeEquals(Convert.FromHexString(actualFingerprint), Convert.FromHexString(trust.Fingerprint)) || !CryptographicOperations.FixedTimeEquals(Convert.FromHexString(actualFingerprint), Convert.FromHexString(entitlement.KeyFingerprint)))
                return Deny("SSL1003", "The entitlement signing-key fingerprint does not match the trusted key.");
            using var verifier = ECDsa.Create();
            verifier.ImportFromPem(trust.PublicKeyPem);
            var signature = Convert.FromBase64String(entitlement.Signature);
            // Verification runs over bytes rebuilt from the claims as received, so any edited
            // claim fails here.
            if (!verifier.VerifyData(authority.Canonicalize(entitlement.Claims), signature, HashAlgorithmName.SHA256))
                return Deny("SSL1004", "The entitlement signature is invalid or its claims were modified.");
        }
        catch (Exception exception) when (exception is CryptographicException or FormatException or InvalidDataException or ArgumentException)
        { return Deny("SSL1001", "The entitlement is malformed: " + exception.Message); }
        var claims = entitlement.Claims;
        // Package names compare case-insensitively, but versions must match exactly: "1.2.3"
        // against "1.2.03" is denied.
        if (!string.Equals(claims.Package, context.Package, StringComparison.OrdinalIgnoreCase) || !string.Equals(claims.Version, context.Version, StringComparison.Ordinal))
            return Deny("SSL1005", $"The entitlement is for {claims.Package} {claims.Version}, not {context.Package} {context.Version}.");
        // Both bounds are inclusive: a Now equal to NotBefore or equal to Expires is still
        // allowed.
        if (context.Now < claims.NotBefore)
            return Deny("SSL1006", "The entitlement is not yet valid.");
        if (claims.Expires is { } expires && context.Now > expires)
            return Deny("SSL1007", "The entitlement has expired.");
        // An empty machine list allows any machine. Otherwise a machine name must be supplied and
        // appear in the list, compared case-insensitively.
        if (claims.Machines.Count > 0 && (context.Machine is null || !claims.Machines.Contains(context.Machine, StringComparer.OrdinalIgnoreCase)))
            return Deny("SSL1008", "This machine is not authorized by the entitlement.");
        if (claims.Grant == LicenseGrant.Team && !claims.Members.Contains(context.Subject, StringComparer.OrdinalIgnoreCase))
            return Deny("SSL1009", "This team member is not authorized by the entitlement.");
        // Team grants are checked against Members above. Concurrent grants skip both subject
        // checks, and every other grant must match the owning Subject.
        if (claims.Grant is not LicenseGrant.Team and not LicenseGrant.Concurrent && !string.Equals(claims.Subject, context.Subject, StringComparison.OrdinalIgnoreCase))
            return Deny("SSL1010", "The requested subject does not own this entitlement.");
        // Development use passes all use checks. Build needs BuildCi, and Redistribution needs an
        // explicit RoyaltyFree right.
        if (context.Use == LicenseUse.Build && !claims.BuildCi)
            return Deny("SSL1011", "Build/CI use is not authorized by the publisher.");
        if (context.Use == LicenseUse.Redistribution && claims.Redistribution != RedistributionRight.RoyaltyFree)
            return Deny("SSL1012", claims.Redistribution == RedistributionRight.Prohibited ? "Application redistribution is prohibited by the publisher." : "Application redistribution requires a separate publisher agreement.");
        // Runtime use without runtime enforcement is allowed under its own code, SSL0002, rather
        // than SSL0000.
        if (context.Use == LicenseUse.Runtime && !claims.RuntimeEnforcement)
            return new LicenseDecision(true, "SSL0002", "Runtime licensing was not selected by the publisher; no runtime entitlement is required.");
        return new LicenseDecision(true, "SSL0000", "The publisher entitlement is valid for the requested use.");
    }

    /// <summary>
    /// The caller supplies the package, version and integrity map it computed itself. After the
    /// same trust and fingerprint checks as Verify, any added, removed or changed map entry makes
    /// the signature fail with SSL1022.
    /// </summary>
    public LicenseDecision VerifyPackageSeal(SignedPackageSeal seal, TrustAuthority trust, string package, string version, IReadOnlyDictionary<string, string> integrity)
    {
        try
        {
            if (!string.Equals(seal.Authority, trust.Authority, StringComparison.Ordinal) || !string.Equals(seal.Publisher, trust.Publisher, StringComparison.Ordinal))
                return Deny("SSL1020", "The package publisher or authority is not trusted by this trust record.");
            var actualFingerprint = authority.Fingerprint(trust.PublicKeyPem);
            if (!CryptographicOperations.FixedTimeEquals(Convert.FromHexString(actualFingerprint), Convert.FromHexString(trust.Fingerprint)) || !CryptographicOperations.FixedTimeEquals(Convert.FromHexString(actualFingerprint), Convert.FromHexString(seal.KeyFingerprint)))
                return Deny("SSL1021", "The package signing-key fingerprint does not match the trusted key.");
            using var verifier = ECDsa.Create(); verifier.ImportFromPem(trust.PublicKeyPem);
            return verifier.VerifyData(authority.CanonicalizePackage(package, version, integrity), Convert.FromBase64String(seal.Signature), HashAlgorithmName.SHA256)
                ? new LicenseDecision(true, "SSL0003", "The package publisher signature is valid.")
                : Deny("SSL1022", "The package signature is invalid or its identity or payload map was modified.");
        }
        catch (Exception exception) when (exception is CryptographicException or FormatException or ArgumentException) { return Deny("SSL1019", "The package seal is malformed: " + exception.Message); }
    }

    private static LicenseDecision Deny(string code, string message) => new(false, code, message);
}
 
/// <summary>
/// Keeps one JSON file per authority identifier in the given directory.
/// </summary>
public sealed class TrustStore
{
    private readonly LicenseAuthority authority = new();
    private readonly JsonSerializerOptions options = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase, WriteIndented = true };
 
    /// <summary>
    /// The fingerprint is computed here from the key rather than accepted from the caller.
    /// Registering the same authority again overwrites its file, which is written as UTF-8 without
    /// a byte-order mark.
    /// </summary>
    public TrustAuthority Add(string directory, string publisher, string authorityId, string publicKeyPem)
    {
        if (string.IsNullOrWhiteSpace(directory) || string.IsNullOrWhiteSpace(publisher) || string.IsNullOrWhiteSpace(authorityId))
            throw new InvalidDataException("Trust-store directory, publisher, and authority are required.");
        var trust = new TrustAuthority { Authority = authorityId, Publisher = publisher, PublicKeyPem = publicKeyPem, Fingerprint = authority.Fingerprint(publicKeyPem) };
        Directory.CreateDirectory(directory);
        File.WriteAllText(Path.Combine(directory, SafeName(authorityId) + ".json"), JsonSerializer.Serialize(trust, options) + "\n", new UTF8Encoding(false));
        return trust;
    }
 
    public TrustAuthority Load(string directory, string authorityId)
    {
        var file = Path.Combine(directory, SafeName(authorityId) + ".json");
        if (!File.Exists(file)) throw new InvalidDataException("Trust authority '" + authorityId + "' is not registered.");
        var trust = JsonSerializer.Deserialize<TrustAuthority>(File.ReadAllText(file), new JsonSerializerOptions { PropertyNameCaseInsensitive = true }) ?? throw new InvalidDataException("Trust authority '" + authorityId + "' is empty.");
        // Rejects a file that was renamed or copied to hold another authority's record.
        if (!string.Equals(trust.Authority, authorityId, StringComparison.Ordinal)) throw new InvalidDataException("Trust file does not describe authority '" + authorityId + "'.");
        // Recomputing the fingerprint catches a key edited without updating the stored
        // fingerprint. The hex comparison ignores case.
        if (!string.Equals(authority.Fingerprint(trust.PublicKeyPem), trust.Fingerprint, StringComparison.OrdinalIgnoreCase)) throw new InvalidDataException("Trust authority '" + authorityId + "' was modified or is corrupt.");
        return trust;
    }
 
    /// <summary>
    /// The identifier becomes the file name directly, so path separators, other invalid characters,
    /// "." and ".." are refused to keep the file inside the store directory.
    /// </summary>
    private static string SafeName(string value) => value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || value is "." or ".." ? throw new InvalidDataException("Authority identifiers must be file-name safe.") : value;
}
