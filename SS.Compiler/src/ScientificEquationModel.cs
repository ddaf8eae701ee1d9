using System.Text.Json;using System.Text.Json.Serialization;
namespace SS.Compiler;
public enum EquationFamily{Ode,Dae,BoundaryValue,Pde,Fredholm,Volterra}
public enum PdeClassification{Elliptic,Parabolic,Hyperbolic}
public sealed partial record ScientificEquationModel
{private static readonly JsonSerializerOptions JsonOptions=new(){PropertyNamingPolicy=JsonNamingPolicy.CamelCase,WriteIndented=false,Converters={new JsonStringEnumConverter()}};private sealed record EquationEnvelope(string Schema,ScientificEquationModel Model);public string ToJson()=>JsonSerializer.Serialize(new EquationEnvelope("ss-scientific-equation-v1",this),JsonOptions);public static ScientificEquationModel FromJson(string json){EquationEnvelope value;try{value=JsonSerializer.Deserialize<EquationEnvelope>(json,JsonOptions)??throw new JsonException();}catch(JsonException error){throw new EquationException("SS4705","Malformed equation JSON: "+error.Message);}if(value.Schema!="ss-scientific-equation-v1"||value.Model is null)throw new EquationException("SS4705","Unsupported equation schema.");return value.Model.Validate();}}
