/*
 * Gives scientific ML failures a stable diagnostic code and stores dense tanh networks as
 * camel-case JSON inside an envelope naming a schema and kind. Save validates before writing;
 * LoadDense checks schema and kind, then validates the model it read.
 */
using System.Text.Json;

namespace SS.Compiler;

/// <summary>Exception carrying a stable scientific ML diagnostic code.</summary>
public sealed class ScientificMlException(string code, string message) : Exception(message)
{
    public string Code { get; } = code;
}

/// <summary>Language-neutral model format; imports arrays and never executes serialized state.</summary>
public static class PortableScientificModel
{
    private static readonly JsonSerializerOptions Options = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

    /// <summary>Saves finite dense tanh parameters to versioned JSON.</summary>
    public static string Save(DenseNetwork model)
    {
        model.Validate();
        return JsonSerializer.Serialize(new Envelope("ss-ml-v1", "dense-tanh", model), Options);
    }

    /// <summary>Loads and validates dense tanh JSON; unknown kind or schema fails.</summary>
    public static DenseNetwork LoadDense(string json)
    {
        Envelope? envelope;
        try
        {
            envelope = JsonSerializer.Deserialize<Envelope>(json, Options);
        }
        catch (JsonException exception)
        {
            // Only JsonException is converted, so malformed text surfaces with code SS4956 and the
            // parser's message.
            throw new ScientificMlException("SS4956", "Invalid ML model JSON: " + exception.Message);
        }

        // A JSON null yields a null envelope, which the null-conditional check also rejects.
        if (envelope?.Schema != "ss-ml-v1" || envelope.Kind != "dense-tanh" || envelope.Model is null)
        {
            throw new ScientificMlException("SS4956", "Unsupported ML model schema or kind.");
        }

        envelope.Model.Validate();
        return envelope.Model;
    }

    private sealed record Envelope(string Schema, string Kind, DenseNetwork Model);
}
