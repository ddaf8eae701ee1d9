/*
 * Reads package manifests from JSON, checks and normalizes them, and writes them back as indented
 * camelCase JSON. Parse and Serialize both run Validate, which fills in defaults, lowercases the
 * distribution, checks payloads, dependencies and licensing, and ends with ValidateCompatibility.
 * Matches is the single constraint evaluator used for dependencies and for the compiler's own
 * language and runtime versions. PayloadPaths and HashFile list and fingerprint a package's files.
 */
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SS.Cli;

/// <summary>
/// Reads and validates package manifests. Package dependency constraints support SemVer comparisons,
/// caret ranges, wildcards, and the compiler's current language/runtime contract.
/// </summary>
internal sealed class PackageContract
{
    /// <summary>
    /// Checked against each manifest's languageVersion and runtimeVersion constraints; the default
    /// constraint "&gt;=1.0.0 &lt;2.0.0" accepts both values.
    /// </summary>
    internal const string LanguageVersion = "1.0.0";
    internal const string RuntimeVersion = "1.0.0";

    /// <summary>
    /// Reading matches property names case-insensitively and accepts enum members by name.
    /// </summary>
    private readonly JsonSerializerOptions readOptions = CreateReadOptions();
    private readonly JsonSerializerOptions writeOptions = CreateWriteOptions();

    private static JsonSerializerOptions CreateReadOptions()
    {
        return new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() },
        };
    }

    private static JsonSerializerOptions CreateWriteOptions()
    {
        return new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            WriteIndented = true,
            Converters = { new JsonStringEnumConverter() },
        };
    }

    /// <summary>
    /// Throws InvalidDataException rather than the file-system exception when the manifest is
    /// missing, so callers deal with one error type.
    /// </summary>
    internal PackageManifest Read(string path, System.Text.Encoding encoding)
    {
        if (!File.Exists(path))
            throw new InvalidDataException($"Package manifest '{path}' does not exist.");

        return Parse(File.ReadAllText(path, encoding));
    }

    internal PackageManifest Parse(string json)
    {
        // A JSON literal null deserializes to null and is reported as an empty manifest; malformed
        // JSON throws JsonException instead.
        PackageManifest manifest = JsonSerializer.Deserialize<PackageManifest>(json, readOptions)
            ?? throw new InvalidDataException("Package manifest is empty.");
        // Validate changes the manifest in place, so the returned object carries the filled-in
        // defaults.
        Validate(manifest);
        return manifest;
    }

    internal string Serialize(PackageManifest manifest)
    {
        // Validating first also normalizes, so the written JSON always has the distribution,
        // version constraints, apiVersion and licensing filled in.
        Validate(manifest);
        return JsonSerializer.Serialize(manifest, writeOptions) + "\n";
    }

    internal void ValidateCompatibility(PackageManifest manifest)
    {
        // A null constraint falls back to "*" because this method can be called on a manifest that
        // never went through Validate.
        if (!Matches(LanguageVersion, manifest.LanguageVersion ?? "*"))
            throw new InvalidDataException($"Package {manifest.Name} {manifest.Version} requires language version '{manifest.LanguageVersion}', but this compiler provides {LanguageVersion}.");

        if (!Matches(RuntimeVersion, manifest.RuntimeVersion ?? "*"))
            throw new InvalidDataException($"Package {manifest.Name} {manifest.Version} requires runtime version '{manifest.RuntimeVersion}', but this runtime provides {RuntimeVersion}.");
    }

    internal IReadOnlyList<string> PayloadPaths(PackageManifest manifest)
    {
        List<string> paths = manifest.Sources ?? [];
        IEnumerable<string> artifactPaths = (manifest.Artifacts ?? []).Select(item => item.Path);
        // Duplicates that differ only in case are collapsed before an ordinal sort, so the list
        // order is stable across runs.
        return paths.Concat(artifactPaths).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(item => item, StringComparer.Ordinal).ToArray();
    }

    internal string HashFile(string path)
    {
        // Produces 64 lowercase hex characters from the SHA-256 digest of the whole file.
        return Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path))).ToLowerInvariant();
    }

    internal bool Matches(string actualText, string constraint)
    {
        Version actual = ParseVersion(actualText, "version");
        string value = constraint.Trim();
        // An empty or "*" constraint matches any version, but actualText is still parsed first, so
        // an invalid actual version throws even then.
        if (value.Length == 0 || value is "*")
            return true;

        if (value.StartsWith('^'))
        {
            Version minimum = ParseVersion(value[1..], "dependency version");
            // The caret upper bound is the next major release, or the next minor release when
            // major is 0: "^1.2.3" allows 1.2.3 up to but not including 2.0.0, and "^0.4.1" allows
            // 0.4.1 up to but not including 0.5.0.
            Version upper = minimum.Major == 0
                ? new Version(0, minimum.Minor + 1, 0)
                : new Version(minimum.Major + 1, 0, 0);
            return actual >= minimum && actual < upper;
        }

        // Space-separated terms must all hold, so ">=1.0.0 <2.0.0" is a range with both bounds.
        string[] alternatives = value.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // A bare version is an exact match only when it stands alone; inside a list its first
        // digit would be read as an operator and the rest would then fail to parse.
        if (alternatives.Length == 1 && char.IsAsciiDigit(alternatives[0][0]))
            return actual == ParseVersion(alternatives[0], "dependency version");
        foreach (string alternative in alternatives)
        {
            // Two-character operators are tried first so that ">=" is not split into ">" and "=".
            string oper = alternative.StartsWith(">=", StringComparison.Ordinal) || alternative.StartsWith("<=", StringComparison.Ordinal)
                ? alternative[..2]
                : alternative[..1];
            string constraintText = alternative[oper.Length..];
            Version expected = ParseVersion(constraintText, "dependency version");
            bool matches = oper switch
            {
                ">=" => actual >= expected,
                "<=" => actual <= expected,
                ">" => actual > expected,
                "<" => actual < expected,
                "=" => actual == expected,
                _ => throw new InvalidDataException($"Unsupported version constraint '{constraint}'."),
            };
            if (!matches)
                return false;
        }
        return true;
    }

    private void Validate(PackageManifest manifest)
    {
        // The name must also be usable as a file name, so characters that
        // Path.GetInvalidFileNameChars reports are refused.
        if (string.IsNullOrWhiteSpace(manifest.Name) || manifest.Name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            throw new InvalidDataException("Package 'name' must be a non-empty file-name-safe value.");

        ParseVersion(manifest.Version, "Package 'version'");
        // A missing distribution means "source"; any casing is accepted and stored back in
        // lowercase.
        string distribution = (manifest.Distribution ?? "source").ToLowerInvariant();
        if (distribution is not ("source" or "compiled" or "mixed"))
            throw new InvalidDataException("Package 'distribution' must be 'source', 'compiled', or 'mixed'.");
        manifest.Distribution = distribution;
        manifest.LanguageVersion ??= ">=1.0.0 <2.0.0";
        manifest.RuntimeVersion ??= ">=1.0.0 <2.0.0";
        manifest.ApiVersion ??= "1.0.0";
        ParseVersion(manifest.ApiVersion, "Package 'apiVersion'");

        bool hasSources = manifest.Sources is { Count: > 0 };
        bool hasArtifacts = manifest.Artifacts is { Count: > 0 };
        // A mixed package needs both sources and artifacts, which is why it appears in both
        // checks.
        if (distribution is "source" or "mixed" && !hasSources)
            throw new InvalidDataException($"A {distribution} package must contain at least one SS source.");
        if (distribution is "compiled" or "mixed" && !hasArtifacts)
            throw new InvalidDataException($"A {distribution} package must declare at least one compiled artifact.");
        if (distribution == "compiled" && string.IsNullOrWhiteSpace(manifest.PublicApi))
            throw new InvalidDataException("A compiled package must describe its preserved public API in 'publicApi'.");

        // Sources and artifacts share one case-insensitive set, so "lib.ss" and "LIB.ss" collide
        // even when one is a source and the other an artifact.
        HashSet<string> payloads = new(StringComparer.OrdinalIgnoreCase);
        foreach (string source in manifest.Sources ?? [])
        {
            if (string.IsNullOrWhiteSpace(source) || !payloads.Add(source))
                throw new InvalidDataException("Package source paths must be non-empty and unique.");
        }

        foreach (PackageArtifact artifact in manifest.Artifacts ?? [])
        {
            if (string.IsNullOrWhiteSpace(artifact.Path) || !payloads.Add(artifact.Path))
                throw new InvalidDataException("Compiled artifact paths must be non-empty and unique across package payloads.");
            if (string.IsNullOrWhiteSpace(artifact.Target) || string.IsNullOrWhiteSpace(artifact.Kind))
                throw new InvalidDataException("Each compiled artifact requires non-empty 'target' and 'kind' values.");
        }

        HashSet<string> dependencies = new(StringComparer.OrdinalIgnoreCase);
        foreach (PackageDependency dependency in manifest.Dependencies ?? [])
        {
            if (string.IsNullOrWhiteSpace(dependency.Name) || string.IsNullOrWhiteSpace(dependency.Version))
                throw new InvalidDataException("Each package dependency requires non-empty 'name' and 'version' values.");
            if (!dependencies.Add(dependency.Name))
                throw new InvalidDataException($"Dependency '{dependency.Name}' is declared more than once.");
            if (string.Equals(dependency.Name, manifest.Name, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("A package cannot depend on itself.");
            // Called only for its exceptions: evaluating against a fixed version rejects a
            // malformed constraint, and the boolean result is discarded.
            Matches("1.0.0", dependency.Version);
        }

        manifest.Licensing ??= new PackageLicensing();
        // Model is compared case-sensitively, unlike distribution, so "Free" is rejected.
        if (manifest.Licensing.Model is not ("free" or "commercial"))
            throw new InvalidDataException("Package licensing.model must be 'free' or 'commercial'.");
        if (manifest.Licensing.Model == "commercial" && (string.IsNullOrWhiteSpace(manifest.Licensing.Publisher) || string.IsNullOrWhiteSpace(manifest.Licensing.Authority)))
            throw new InvalidDataException("A commercial package requires licensing.publisher and licensing.authority.");
        // Runs last, on the filled-in constraints, so Parse rejects packages built for another
        // language or runtime version.
        ValidateCompatibility(manifest);
    }

    private Version ParseVersion(string? text, string label)
    {
        if (string.IsNullOrWhiteSpace(text)
            || !Version.TryParse(text, out Version? version)
            || version is null
            || version.Major < 0
            || version.Minor < 0
            || version.Build < 0
            || version.Revision >= 0)
            throw new InvalidDataException($"{label} must be a three-part numeric semantic version.");
        return version;
    }
}

/// <summary>
/// Version holds a constraint string in the syntax Matches accepts, not a single version.
/// </summary>
internal sealed class PackageDependency
{
    public string? Name { get; set; }
    public string? Version { get; set; }
}

internal sealed class PackageArtifact
{
    public string? Path { get; set; }
    public string? Target { get; set; }
    public string? Kind { get; set; }
    /// <summary>
    /// Protected is carried through reading and writing only; nothing in this class reads it.
    /// </summary>
    public bool Protected { get; set; }
}

/// <summary>
/// Every member is nullable to mirror optional JSON; after Validate, Name, Version, Distribution,
/// LanguageVersion, RuntimeVersion, ApiVersion and Licensing are set.
/// </summary>
internal sealed class PackageManifest
{
    public string? Name { get; set; }
    public string? Version { get; set; }
    public string? License { get; set; }
    public string? LanguageVersion { get; set; }
    public string? RuntimeVersion { get; set; }
    public string? ApiVersion { get; set; }
    public string? PublicApi { get; set; }
    public string? Distribution { get; set; }
    public List<string>? Sources { get; set; }
    public List<PackageDependency>? Dependencies { get; set; }
    public List<PackageArtifact>? Artifacts { get; set; }
    /// <summary>
    /// SortedDictionary keeps its keys in comparer order, so they are written in the same order
    /// every time.
    /// </summary>
    public SortedDictionary<string, string>? Integrity { get; set; }
    public PackageLicensing? Licensing { get; set; }
    public SS.Licensing.SignedPackageSeal? PublisherSeal { get; set; }
}

internal sealed class PackageLicensing
{
    /// <summary>
    /// Defaults to "free", which is also what a manifest without a licensing block receives from
    /// Validate.
    /// </summary>
    public string Model { get; set; } = "free";
    public string? Publisher { get; set; }
    public string? Authority { get; set; }
    public bool RuntimeEnforcement { get; set; }
    /// <summary>
    /// Written as the member name because both serializer options register JsonStringEnumConverter.
    /// </summary>
    public SS.Licensing.RedistributionRight Redistribution { get; set; }
}
