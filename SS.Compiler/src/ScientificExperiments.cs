/*
 * Expands named value grids into every combination, giving each trial a hash identity, and records
 * finished trial results so a run can continue where it stopped. Resume re-derives the sweep,
 * checks a saved record against it and executes only trials whose identity it lacks; ToJson and
 * FromJson move that record to and from camel-case JSON.
 */
using System.Security.Cryptography;
using System.Text.Json;

namespace SS.Compiler;

public sealed record ExperimentParameter(string Name, IReadOnlyList<double> Values);
public sealed record ExperimentTrial(int Ordinal, IReadOnlyDictionary<string,double> Parameters, string Identity);
/// <summary>
/// Completed maps trial identity to its result value.
/// </summary>
public sealed record ExperimentCheckpoint(string Schema, string ExperimentId, string DefinitionHash, IReadOnlyDictionary<string,double> Completed);

/// <summary>Deterministic full-factorial experiments with resumable completion records.</summary>
public static class ScientificExperiments
{
    private static readonly JsonSerializerOptions Options = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
    public static IReadOnlyList<ExperimentTrial> Sweep(string id, IReadOnlyList<ExperimentParameter> parameters)
    {
        // Names are compared ordinally, so names differing only in case count as distinct.
        if (string.IsNullOrWhiteSpace(id) || parameters.Count == 0 || parameters.Any(p => string.IsNullOrWhiteSpace(p.Name) || p.Values.Count == 0 || p.Values.Any(v => !double.IsFinite(v))) || parameters.Select(p=>p.Name).Distinct(StringComparer.Ordinal).Count()!=parameters.Count)
            throw new UncertaintyException("SS5130", "Experiment identity and finite unique parameter grids are required.");
        var trials = new List<ExperimentTrial>();
        void Expand(int index, Dictionary<string,double> values)
        {
            // At full depth the canonical text lists names in declaration order with round-trip
            // formatting, and the identity is lowercase hex SHA-256 of id|canonical; the
            // dictionary is copied because Expand keeps mutating it.
            if (index == parameters.Count)
            {
                var canonical = string.Join(";", parameters.Select(p => $"{p.Name}={values[p.Name]:R}"));
                trials.Add(new ExperimentTrial(trials.Count, new Dictionary<string,double>(values, StringComparer.Ordinal), Convert.ToHexString(SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(id + "|" + canonical))).ToLowerInvariant()));
                return;
            }
            var p = parameters[index];
            // The first parameter varies slowest: a=[1,2], b=[10,20,30] gives six trials, ordinals
            // 0 to 5, from (1,10) through (2,30).
            foreach (var value in p.Values) { values[p.Name] = value; Expand(index + 1, values); }
            // Leaves the shared dictionary as this level received it.
            values.Remove(p.Name);
        }
        Expand(0, new Dictionary<string,double>(StringComparer.Ordinal));
        return trials;
    }
    public static ExperimentCheckpoint Resume(string id, IReadOnlyList<ExperimentParameter> parameters, ExperimentCheckpoint? checkpoint, Func<IReadOnlyDictionary<string,double>,double> execute)
    {
        var trials = Sweep(id, parameters);
        // The definition hash covers every identity in ordinal order, so changing the id, a value
        // or the grid order rejects an old checkpoint.
        var hash = Convert.ToHexString(SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(string.Join("|", trials.Select(t=>t.Identity))))).ToLowerInvariant();
        if (checkpoint is not null && (checkpoint.Schema != "ss-experiment-v1" || checkpoint.ExperimentId != id || checkpoint.DefinitionHash != hash)) throw new UncertaintyException("SS5131", "Experiment checkpoint does not match the sweep definition.");
        var completed = checkpoint is null ? new Dictionary<string,double>(StringComparer.Ordinal) : new Dictionary<string,double>(checkpoint.Completed, StringComparer.Ordinal);
        // Trials already in the record are skipped; duplicate values in a grid give equal
        // identities, so such a combination runs once.
        foreach (var trial in trials) if (!completed.ContainsKey(trial.Identity)) { var value = execute(trial.Parameters); if (!double.IsFinite(value)) throw new UncertaintyException("SS5132", "Experiment trial produced a non-finite result."); completed[trial.Identity]=value; }
        return new ExperimentCheckpoint("ss-experiment-v1", id, hash, completed);
    }
    public static string ToJson(ExperimentCheckpoint checkpoint) => JsonSerializer.Serialize(checkpoint, Options);
    public static ExperimentCheckpoint FromJson(string json)
    {
        ExperimentCheckpoint? value;
        try { value = JsonSerializer.Deserialize<ExperimentCheckpoint>(json, Options) ?? throw new JsonException(); }
        catch (JsonException ex) { throw new UncertaintyException("SS5131", "Malformed experiment checkpoint: " + ex.Message); }
        // Checks shape only; matching against a sweep happens in Resume.
        if (value.Schema != "ss-experiment-v1" || string.IsNullOrWhiteSpace(value.ExperimentId) || string.IsNullOrWhiteSpace(value.DefinitionHash) || value.Completed is null || value.Completed.Any(p => !double.IsFinite(p.Value))) throw new UncertaintyException("SS5131", "Invalid experiment checkpoint.");
        return value;
    }
}
