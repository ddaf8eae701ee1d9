/*
 * Validates experimental tables, sends them to an external discovery engine and checks its
 * candidate formula. DiscoveryDataset copies the table, splits training and holdout rows and
 * derives a SHA-256 fingerprint; AxiomExchange turns it into the versioned JSON the engine
 * receives; AxiomDiscoveryAdapter sends it and accepts a reply only if schema, fingerprint and
 * target match. Every failure is a DiscoveryException with an SS5000 to SS5003 code, and malformed
 * JSON maps to SS5002.
 */
using System.Security.Cryptography;
using System.Text.Json;

namespace SS.Compiler;
/// External discovery engine: takes AxiomExchange JSON and answers with AxiomCandidateResponse JSON.
public interface IAxiomDiscoveryEngine{string Discover(string exchangeJson,string target,int seed);}
/// Fail-closed discovery error contract.
public sealed class DiscoveryException(string code,string message):Exception(message){public string Code=>code;}
/// Named, unit-bearing column of a discovery table.
public sealed record DiscoveryColumn(string Name,string Unit,PhysicalDimension Dimension);
/// Row-major experimental table with training and holdout rows.
public sealed class DiscoveryDataset
{
    /// <summary>
    /// With no training set, the first max(2, rowCount*2/3) rows train, by integer division: 3 rows
    /// give rows 0-1, 10 rows give 0-5. The default holdout runs from TrainingRows.Count to the end
    /// (row 2, rows 6-9), so supplied training rows other than 0..n-1 can overlap it and are
    /// refused as SS5001. The fingerprint hashes the values in round-trip "R" invariant format,
    /// joined by ";", then "|" and the lineage, as lowercase hex.
    /// </summary>
    public DiscoveryDataset(IReadOnlyList<DiscoveryColumn> columns,IReadOnlyList<double> rowMajorValues,int rowCount,string lineage,IReadOnlyList<int>? trainingRows=null,IReadOnlyList<int>? holdoutRows=null){ArgumentNullException.ThrowIfNull(columns);ArgumentNullException.ThrowIfNull(rowMajorValues);if(columns.Count==0||rowCount<3||rowMajorValues.Count!=columns.Count*rowCount)throw new DiscoveryException("SS5000","Discovery data require at least three complete rows and a rectangular schema.");if(columns.Any(c=>string.IsNullOrWhiteSpace(c.Name)||string.IsNullOrWhiteSpace(c.Unit))||columns.Select(c=>c.Name).Distinct(StringComparer.Ordinal).Count()!=columns.Count)throw new DiscoveryException("SS5000","Discovery columns require unique names, units and dimensions.");if(rowMajorValues.Any(value=>!double.IsFinite(value))||string.IsNullOrWhiteSpace(lineage))throw new DiscoveryException("SS5000","Discovery values must be finite and lineage is mandatory.");Columns=columns.ToArray();Values=rowMajorValues.ToArray();RowCount=rowCount;Lineage=lineage;TrainingRows=NormalizeRows(trainingRows??Enumerable.Range(0,Math.Max(2,rowCount*2/3)).ToArray(),rowCount,"training");HoldoutRows=NormalizeRows(holdoutRows??Enumerable.Range(TrainingRows.Count,rowCount-TrainingRows.Count).ToArray(),rowCount,"holdout");if(TrainingRows.Intersect(HoldoutRows).Any()||HoldoutRows.Count==0)throw new DiscoveryException("SS5001","Training and holdout rows must be nonempty and disjoint.");Fingerprint=Convert.ToHexString(SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(string.Join(";",Values.Select(v=>v.ToString("R",System.Globalization.CultureInfo.InvariantCulture)))+"|"+lineage))).ToLowerInvariant();}
    public IReadOnlyList<DiscoveryColumn> Columns{get;}
    public IReadOnlyList<double> Values{get;}
    public int RowCount{get;}
    public string Lineage{get;}
    public string Fingerprint{get;}
    public IReadOnlyList<int> TrainingRows{get;}
    public IReadOnlyList<int> HoldoutRows{get;}
    /// <summary>
    /// Row-major: with 3 columns, [2,1] reads Values[2*3+1], which is Values[7].
    /// </summary>
    public double this[int row,int column]=>Values[row*Columns.Count+column];
    /// <summary>
    /// Copies the rows keeping the caller's order; empty sets, indexes outside 0..count-1 and
    /// repeats are rejected, with role naming the set.
    /// </summary>
    private static IReadOnlyList<int> NormalizeRows(IReadOnlyList<int> rows,int count,string role){int[] values=[.. rows];if(values.Length==0||values.Any(i=>i<0||i>=count)||values.Distinct().Count()!=values.Length)throw new DiscoveryException("SS5001","The "+role+" row set must contain unique in-range rows.");return values;}
}
/// Versioned row-major table exchanged with Axiom.
public sealed record AxiomExchange(string Schema,string DatasetFingerprint,string Lineage,IReadOnlyList<string> Names,IReadOnlyList<string> Units,int Rows,IReadOnlyList<double> Values)
{
    private static readonly JsonSerializerOptions Options=new(){PropertyNamingPolicy=JsonNamingPolicy.CamelCase};
    /// <summary>
    /// Only names, units, row count, values, lineage and fingerprint are sent; column dimensions
    /// and the row split are not.
    /// </summary>
    public static AxiomExchange FromDataset(DiscoveryDataset data)=>new("ss-axiom-exchange-v1",data.Fingerprint,data.Lineage,[.. data.Columns.Select(c=>c.Name)],[.. data.Columns.Select(c=>c.Unit)],data.RowCount,[.. data.Values]);
    public string ToJson()=>JsonSerializer.Serialize(this,Options);
    /// <summary>
    /// Repeats the dataset's shape rules (matching names and units, at least three rows,
    /// rectangular finite values) and requires nonblank fingerprint and lineage, without
    /// recomputing the fingerprint.
    /// </summary>
    public static AxiomExchange FromJson(string json){AxiomExchange exchange;try{exchange=JsonSerializer.Deserialize<AxiomExchange>(json,Options)??throw new JsonException();}catch(JsonException ex){throw new DiscoveryException("SS5002","Malformed Axiom exchange: "+ex.Message);}if(exchange.Schema!="ss-axiom-exchange-v1"||exchange.Names is null||exchange.Units is null||exchange.Values is null||exchange.Names.Count==0||exchange.Names.Count!=exchange.Units.Count||exchange.Rows<3||exchange.Values.Count!=exchange.Rows*exchange.Names.Count||exchange.Values.Any(v=>!double.IsFinite(v))||string.IsNullOrWhiteSpace(exchange.DatasetFingerprint)||string.IsNullOrWhiteSpace(exchange.Lineage))throw new DiscoveryException("SS5002","Unsupported or inconsistent Axiom exchange.");return exchange;}
}
/// Validating host around an Axiom discovery engine.
public sealed class AxiomDiscoveryAdapter
{
    private static readonly JsonSerializerOptions AxiomJson=new(){PropertyNamingPolicy=JsonNamingPolicy.CamelCase};
    private readonly IAxiomDiscoveryEngine engine;
    public AxiomDiscoveryAdapter(IAxiomDiscoveryEngine engine){this.engine=engine??throw new ArgumentNullException(nameof(engine));}
    public AxiomCandidateResponse Discover(DiscoveryDataset data,string target,int seed)
    {
        // Matching is ordinal, so a target differing only in case is unknown.
        if(data.Columns.FirstOrDefault(c=>c.Name==target)==null)throw new DiscoveryException("SS5003","Unknown discovery target '"+target+"'.");
        string response=engine.Discover(AxiomExchange.FromDataset(data).ToJson(),target,seed);AxiomCandidateResponse parsed;
        try{parsed=JsonSerializer.Deserialize<AxiomCandidateResponse>(response,AxiomJson)??throw new JsonException();}catch(JsonException ex){throw new DiscoveryException("SS5002","Malformed Axiom candidate response: "+ex.Message);}
        // The fingerprint check ties the reply to this exact dataset, so a candidate built from
        // other values or lineage is refused.
        if(parsed.Schema!="ss-axiom-candidate-v1"||parsed.DatasetFingerprint!=data.Fingerprint||parsed.Target!=target||parsed.Coefficients.Any(v=>!double.IsFinite(v))||!double.IsFinite(parsed.Intercept))throw new DiscoveryException("SS5002","Axiom response schema, fingerprint, target, or numeric values are invalid.");
        return parsed;
    }
}
