/*
 * Defines a validated scientific result record and one JSON codec for results and
 * ScientificDocument values. The result constructor is the JSON constructor, so a result read
 * through the codec passes the same checks as one built in code, and a bad field surfaces as an
 * argument exception rather than a half-filled object. All four codec methods share one options
 * instance, so documents and results use the same camelCase names and enum-as-name encoding.
 */
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Security.Cryptography;
using System.IO.Compression;

namespace SS.Compiler;

/// <summary>
/// Immutable once built: properties are get-only and both lists are copied into new arrays, so
/// later edits to the caller's lists do not reach the contract.
/// </summary>
public sealed class ScientificResultContract
{
    /// <summary>
    /// Checks run in parameter order and throw on the first failure, so a caller sees one problem
    /// per attempt.
    /// </summary>
    [JsonConstructor]
    public ScientificResultContract(
        string schema, string problemId, string methodId, string solverId,
        ScientificPrecision precision, double absoluteTolerance, double relativeTolerance,
        double? residual, int? iterations, string executionRoute,
        IReadOnlyList<ScientificResultState> states, IReadOnlyList<ScientificResultValue> values,
        ScientificProvenance provenance, string diagnostic)
    {
        // Only this exact ordinal string is accepted; any other schema name is rejected rather
        // than read.
        if (schema != "ss-scientific-model-v1") throw new ArgumentException($"Unsupported scientific schema '{schema}'.", nameof(schema));
        if (string.IsNullOrWhiteSpace(problemId)) throw new ArgumentException("A problem id is required.", nameof(problemId));
        if (string.IsNullOrWhiteSpace(methodId)) throw new ArgumentException("A method id is required.", nameof(methodId));
        if (string.IsNullOrWhiteSpace(solverId)) throw new ArgumentException("A solver id is required.", nameof(solverId));
        // Zero is a valid tolerance; NaN, infinities and negatives are rejected.
        if (!double.IsFinite(absoluteTolerance) || absoluteTolerance < 0) throw new ArgumentOutOfRangeException(nameof(absoluteTolerance));
        if (!double.IsFinite(relativeTolerance) || relativeTolerance < 0) throw new ArgumentOutOfRangeException(nameof(relativeTolerance));
        // A null residual means none was reported and passes; a reported one must be finite and
        // nonnegative.
        if (residual is { } r && (!double.IsFinite(r) || r < 0)) throw new ArgumentOutOfRangeException(nameof(residual));
        // The relational pattern matches only a non-null value below zero, so null and 0 both
        // pass.
        if (iterations is < 0) throw new ArgumentOutOfRangeException(nameof(iterations));
        if (string.IsNullOrWhiteSpace(executionRoute)) throw new ArgumentException("An execution route is required.", nameof(executionRoute));
        ArgumentNullException.ThrowIfNull(states);
        ArgumentNullException.ThrowIfNull(values);
        ArgumentNullException.ThrowIfNull(provenance);
        if (states.Count == 0) throw new ArgumentException("At least one result state is required.", nameof(states));
        // Other states may appear alongside either, and neither is required; only the pair
        // together is refused, tested before duplicates are removed.
        if (states.Contains(ScientificResultState.Converged) && states.Contains(ScientificResultState.Nonconverged)) throw new ArgumentException("A result cannot be both converged and nonconverged.", nameof(states));
        Schema = schema;
        ProblemId = problemId;
        MethodId = methodId;
        SolverId = solverId;
        Precision = precision;
        AbsoluteTolerance = absoluteTolerance;
        RelativeTolerance = relativeTolerance;
        Residual = residual;
        Iterations = iterations;
        ExecutionRoute = executionRoute;
        // Duplicates are dropped in first-seen order, so [Converged, Converged] is stored as
        // [Converged].
        States = states.Distinct().ToArray();
        Values = values.ToArray();
        Provenance = provenance;
        Diagnostic = diagnostic;
    }
    public string Schema { get; }
    public string ProblemId { get; }
    public string MethodId { get; }
    public string SolverId { get; }
    public ScientificPrecision Precision { get; }
    public double AbsoluteTolerance { get; }
    public double RelativeTolerance { get; }
    public double? Residual { get; }
    public int? Iterations { get; }
    public string ExecutionRoute { get; }
    public IReadOnlyList<ScientificResultState> States { get; }
    public IReadOnlyList<ScientificResultValue> Values { get; }
    public ScientificProvenance Provenance { get; }
    public string Diagnostic { get; }
}

public sealed class ScientificContractCodec
{
    private readonly JsonSerializerOptions options = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        WriteIndented = false
    };
    /// <summary>
    /// The converter is added here, before any call uses the options, because System.Text.Json
    /// options become read-only once used; it makes enums travel as names rather than numbers.
    /// </summary>
    public ScientificContractCodec() => options.Converters.Add(new JsonStringEnumConverter());
    public string SerializeDocument(ScientificDocument document)
    {
        ArgumentNullException.ThrowIfNull(document);
        return JsonSerializer.Serialize(document, options);
    }
    public ScientificDocument DeserializeDocument(string json)
    {
        if (string.IsNullOrWhiteSpace(json)) throw new ArgumentException("Scientific document JSON is required.", nameof(json));
        // A JSON literal null deserializes to null, which becomes a JsonException so callers never
        // receive a null document; DeserializeResult does the same.
        return JsonSerializer.Deserialize<ScientificDocument>(json, options) ?? throw new JsonException("Scientific document JSON produced no value.");
    }
    public string SerializeResult(ScientificResultContract result)
    {
        ArgumentNullException.ThrowIfNull(result);
        return JsonSerializer.Serialize(result, options);
    }
    public ScientificResultContract DeserializeResult(string json)
    {
        if (string.IsNullOrWhiteSpace(json)) throw new ArgumentException("Scientific result JSON is required.", nameof(json));
        return JsonSerializer.Deserialize<ScientificResultContract>(json, options) ?? throw new JsonException("Scientific result JSON produced no value.");
    }
}
