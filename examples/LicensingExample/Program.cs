// SS.Licensing in a few calls: a publisher key, a trusted authority, an entitlement checked for two uses, a sealed package and a lease.
using SS.Licensing;

var authority = new LicenseAuthority();
var (privateKey, publicKey, fingerprint) = authority.CreateKeyPair();
var storeFolder = Directory.CreateTempSubdirectory("ss-trust-").FullName;
new TrustStore().Add(storeFolder, "Acme", "acme-root", publicKey);
var trust = new TrustStore().Load(storeFolder, "acme-root");
Console.WriteLine($"publisher key {fingerprint[..16]}… trusted as {trust.Authority}");

var now = DateTimeOffset.UtcNow;
var entitlement = authority.Issue(new EntitlementClaims
{
    Publisher = "Acme", Authority = "acme-root", Package = "Acme.Math", Version = "1.0.0", Subject = "ana",
    Grant = LicenseGrant.Concurrent, MaximumConcurrent = 1, EntitlementId = "E-42", NotBefore = now.AddDays(-1), Issued = now.AddDays(-1)
}, privateKey);
var verifier = new LicenseVerifier();
foreach (var use in new[] { LicenseUse.Development, LicenseUse.Build })
{
    var decision = verifier.Verify(entitlement, trust, new LicenseContext { Package = "Acme.Math", Version = "1.0.0", Subject = "ana", Use = use });
    Console.WriteLine($"{use}: {decision.Code} {decision.Message}");
}

var integrity = new Dictionary<string, string> { ["lib/Acme.Math.dll"] = "9f86d081884c7d659a2feaa0c55ad015a3bf4f1b2b0b822cd15d6c15b0f00a08" };
var seal = authority.SealPackage("Acme", "acme-root", "Acme.Math", "1.0.0", integrity, privateKey);
Console.WriteLine("seal: " + verifier.VerifyPackageSeal(seal, trust, "Acme.Math", "1.0.0", integrity).Code);

var leases = Path.Combine(storeFolder, "leases.json");
var store = new LicenseLeaseStore();
Console.WriteLine("lease for ana: " + store.Acquire(leases, entitlement, "ana", now, TimeSpan.FromMinutes(5)).Code);
Console.WriteLine("lease for bo: " + store.Acquire(leases, entitlement, "bo", now, TimeSpan.FromMinutes(5)).Code);
Directory.Delete(storeFolder, true);
