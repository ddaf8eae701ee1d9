using SS.Licensing;

namespace SS.Tests;

public sealed class LicensingTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("ss-licensing-").FullName;
    private readonly LicenseAuthority authority = new();

    public void Dispose() => Directory.Delete(folder, true);

    private static EntitlementClaims Claims(LicenseGrant grant = LicenseGrant.Developer, int seats = 1) => new()
    {
        Publisher = "Acme", Authority = "acme-root", Package = "Acme.Math", Version = "1.2.3", Subject = "ana", Grant = grant,
        EntitlementId = "E-1", NotBefore = new DateTimeOffset(2026, 1, 1, 0, 0, 0, TimeSpan.Zero), Issued = new DateTimeOffset(2026, 1, 1, 0, 0, 0, TimeSpan.Zero),
        Expires = new DateTimeOffset(2027, 1, 1, 0, 0, 0, TimeSpan.Zero), MaximumConcurrent = seats
    };

    private TrustAuthority Trust(string publicKeyPem) => new TrustStore().Add(folder, "Acme", "acme-root", publicKeyPem);

    [Fact]
    public void KeyPairFingerprintIsTheTrustStoresFingerprint()
    {
        var (_, publicKey, fingerprint) = authority.CreateKeyPair();
        Assert.Matches("^[0-9a-f]{64}$", fingerprint);
        Assert.Equal(fingerprint, Trust(publicKey).Fingerprint);
    }

    [Fact]
    public void EntitlementGrantsItsUsesAndRefusesOthers()
    {
        var (privateKey, publicKey, _) = authority.CreateKeyPair();
        var claims = Claims();
        claims.Redistribution = RedistributionRight.RoyaltyFree;
        var entitlement = authority.Parse(authority.Serialize(authority.Issue(claims, privateKey)));
        var verifier = new LicenseVerifier();
        LicenseDecision Decide(LicenseUse use, string subject = "ana", string version = "1.2.3") => verifier.Verify(entitlement, Trust(publicKey),
            new LicenseContext { Package = "acme.math", Version = version, Subject = subject, Use = use, Now = new DateTimeOffset(2026, 6, 1, 0, 0, 0, TimeSpan.Zero) });

        Assert.Equal(new LicenseDecision(true, "SSL0000", "The publisher entitlement is valid for the requested use."), Decide(LicenseUse.Development));
        Assert.Equal("SSL0000", Decide(LicenseUse.Redistribution).Code);
        Assert.Equal("SSL0002", Decide(LicenseUse.Runtime).Code);
        Assert.Equal("SSL1011", Decide(LicenseUse.Build).Code);
        Assert.Equal("SSL1010", Decide(LicenseUse.Development, subject: "bo").Code);
        Assert.Equal("SSL1005", Decide(LicenseUse.Development, version: "1.2.03").Code);

        entitlement.Claims.BuildCi = true;
        Assert.Equal("SSL1004", Decide(LicenseUse.Build).Code);
    }

    [Fact]
    public void RedistributionNeedsRoyaltyFreeRight()
    {
        var (privateKey, publicKey, _) = authority.CreateKeyPair();
        var claims = Claims();
        claims.Redistribution = RedistributionRight.Prohibited;
        var decision = new LicenseVerifier().Verify(authority.Issue(claims, privateKey), Trust(publicKey),
            new LicenseContext { Package = "Acme.Math", Version = "1.2.3", Subject = "ana", Use = LicenseUse.Redistribution, Now = new DateTimeOffset(2026, 6, 1, 0, 0, 0, TimeSpan.Zero) });
        Assert.Equal(("SSL1012", false), (decision.Code, decision.Allowed));
    }

    [Fact]
    public void PackageSealVerifiesAndRefusesAChangedEntry()
    {
        var (privateKey, publicKey, _) = authority.CreateKeyPair();
        var integrity = new Dictionary<string, string> { ["lib/a.dll"] = "AB12", ["lib/b.dll"] = "cd34" };
        var seal = authority.SealPackage("Acme", "acme-root", "Acme.Math", "1.2.3", integrity, privateKey);
        var verifier = new LicenseVerifier();

        Assert.Equal("SSL0003", verifier.VerifyPackageSeal(seal, Trust(publicKey), "Acme.Math", "1.2.3", integrity).Code);
        integrity["lib/b.dll"] = "cd35";
        Assert.Equal("SSL1022", verifier.VerifyPackageSeal(seal, Trust(publicKey), "Acme.Math", "1.2.3", integrity).Code);
        var (_, otherKey, _) = authority.CreateKeyPair();
        Assert.Equal("SSL1021", verifier.VerifyPackageSeal(seal, Trust(otherKey), "Acme.Math", "1.2.3", integrity).Code);
    }

    [Fact]
    public void TrustStoreLoadsItsKeyAndRefusesATamperedFile()
    {
        var (_, publicKey, fingerprint) = authority.CreateKeyPair();
        Trust(publicKey);
        var store = new TrustStore();
        Assert.Equal(fingerprint, store.Load(folder, "acme-root").Fingerprint);

        var (_, otherKey, _) = authority.CreateKeyPair();
        var file = Path.Combine(folder, "acme-root.json");
        var json = File.ReadAllText(file).Replace(System.Text.Json.JsonEncodedText.Encode(publicKey).ToString(), System.Text.Json.JsonEncodedText.Encode(otherKey).ToString());
        File.WriteAllText(file, json);
        Assert.Throws<InvalidDataException>(() => store.Load(folder, "acme-root"));
        Assert.Throws<InvalidDataException>(() => store.Load(folder, "missing"));
        Assert.Throws<InvalidDataException>(() => store.Load(folder, "../acme-root"));
    }

    [Fact]
    public void LeasesStopAtMaximumConcurrentAndFreeOnRelease()
    {
        var (privateKey, _, _) = authority.CreateKeyPair();
        var entitlement = authority.Issue(Claims(LicenseGrant.Concurrent, seats: 2), privateKey);
        var store = new LicenseLeaseStore();
        var path = Path.Combine(folder, "leases", "acme.json");
        var now = new DateTimeOffset(2026, 6, 1, 0, 0, 0, TimeSpan.Zero);
        string Acquire(string consumer, DateTimeOffset at) => store.Acquire(path, entitlement, consumer, at, TimeSpan.FromMinutes(10)).Code;

        Assert.Equal("SSL0001", Acquire("a", now));
        Assert.Equal("SSL0001", Acquire("b", now));
        Assert.Equal("SSL1015", Acquire("c", now));
        Assert.Equal("SSL0001", Acquire("a", now));
        store.Release(path, "a");
        Assert.Equal("SSL0001", Acquire("c", now));
        Assert.Equal("SSL0001", Acquire("d", now.AddMinutes(10)));
        Assert.Equal("SSL1013", store.Acquire(path, authority.Issue(Claims(), privateKey), "e", now, TimeSpan.FromMinutes(1)).Code);
    }
}
