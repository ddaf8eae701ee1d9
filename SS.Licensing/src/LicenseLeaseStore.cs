/*
 * Tracks seats for a concurrent entitlement as a JSON array of consumer and expiry pairs in one
 * file. Acquire and Release each open the file with FileShare.None, read it, change the list in
 * memory and rewrite it through the same handle, so other opens cannot interleave with the update.
 * Expired leases are removed only when Acquire rewrites the file.
 */
using System.Text;
using System.Text.Json;
namespace SS.Licensing;
 
/// <summary>Cross-process concurrent-use seats backed by a local lease file.</summary>
public sealed class LicenseLeaseStore
{
    private sealed class Lease
    {
        public Lease(string consumer, DateTimeOffset expires) => (Consumer, Expires) = (consumer, expires);
        public string Consumer { get; set; }
        public DateTimeOffset Expires { get; set; }
    }
 
    private readonly JsonSerializerOptions options = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase, WriteIndented = true };
 
    public LicenseDecision Acquire(string path, SignedEntitlement entitlement, string consumer, DateTimeOffset now, TimeSpan duration)
    {
        if (entitlement.Claims.Grant != LicenseGrant.Concurrent) return new LicenseDecision(false, "SSL1013", "Only concurrent entitlements use the lease store.");
        // Rejecting a zero or negative duration ensures a new lease outlives the instant that
        // created it.
        if (string.IsNullOrWhiteSpace(consumer) || duration <= TimeSpan.Zero) return new LicenseDecision(false, "SSL1014", "A consumer identity and positive lease duration are required.");
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path))!);
        using var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
        // A lease expiring exactly at now counts as expired and frees its seat.
        var leases = Read(stream).Where(item => item.Expires > now).ToList();
        var record = leases.FirstOrDefault(item => string.Equals(item.Consumer, consumer, StringComparison.Ordinal));
        // A consumer that already holds a lease renews it without needing a free seat. With a
        // maximum of 2 and live leases for A and B, C is denied while A is renewed.
        if (record is null && leases.Count >= entitlement.Claims.MaximumConcurrent)
            return new LicenseDecision(false, "SSL1015", $"All {entitlement.Claims.MaximumConcurrent} concurrent seats are in use.");
        if (record is null) leases.Add(new Lease(consumer, now + duration)); else record.Expires = now + duration;
        Write(stream, leases);
        return new LicenseDecision(true, "SSL0001", "Concurrent-use lease acquired.");
    }
 
    public void Release(string path, string consumer)
    {
        // A missing file means there are no leases to release, so nothing is created.
        if (!File.Exists(path)) return;
        using var stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        Write(stream, Read(stream).Where(item => !string.Equals(item.Consumer, consumer, StringComparison.Ordinal)).ToList());
    }
 
    private List<Lease> Read(FileStream stream)
    {
        // A file just created by OpenOrCreate is empty and reads as no leases.
        if (stream.Length == 0) return [];
        stream.Position = 0;
        return JsonSerializer.Deserialize<List<Lease>>(stream, new JsonSerializerOptions { PropertyNameCaseInsensitive = true }) ?? [];
    }
 
    private void Write(FileStream stream, List<Lease> leases)
    {
        // Truncating before writing prevents a shorter list from leaving stale bytes of the
        // previous JSON at the end.
        stream.Position = 0; stream.SetLength(0);
        using var writer = new StreamWriter(stream, new UTF8Encoding(false), leaveOpen: true);
        writer.Write(JsonSerializer.Serialize(leases, options));
        // Flush(true) asks the OS to write the data to disk before the lock is released.
        writer.Flush(); stream.Flush(true);
    }
}
