/*
 * Validates a list of decision steps and serializes them as schema-tagged JSON, replacing each
 * present sensitive value with "[REDACTED]" unless the caller opts in. Compose checks the title
 * and plot list, renders each plot to SVG and embeds the explanation JSON with the figures in one
 * HTML page. Missing content raises VisualizationException with a distinct code for each path.
 */
using System.Text.Json;

namespace SS.Compiler;

public sealed record ExplanationStep(
    string Decision,
    string Reason,
    string Evidence,
    string? SensitiveValue = null);

public sealed record ScientificExplanation(
    string Subject,
    IReadOnlyList<ExplanationStep> Steps,
    IReadOnlyList<string> Limitations)
{
    public string ToJson(bool includeSensitive = false)
    {
        // Any blank subject or step field, or an empty step list, rejects the whole explanation;
        // an empty Limitations list is allowed.
        if (string.IsNullOrWhiteSpace(Subject) ||
            Steps.Count == 0 ||
            Steps.Any(s => string.IsNullOrWhiteSpace(s.Decision) ||
                           string.IsNullOrWhiteSpace(s.Reason) ||
                           string.IsNullOrWhiteSpace(s.Evidence)))
        {
            throw new VisualizationException(
                "SS5207",
                "Explanation requires subject, decisions, reasons, and evidence.");
        }

        return JsonSerializer.Serialize(
            new
            {
                schema = "ss-explanation-v1",
                subject = Subject,
                steps = Steps.Select(s => new
                {
                    s.Decision,
                    s.Reason,
                    s.Evidence,
                    sensitiveValue = includeSensitive ? s.SensitiveValue : s.SensitiveValue is null ? null : "[REDACTED]"
                }),
                limitations = Limitations
            },
            PlotScene.JsonOptions);
    }
}

public static class ScientificReport
{
    public static string Compose(
        string title,
        ScientificExplanation explanation,
        IReadOnlyList<PlotScene> plots)
    {
        if (string.IsNullOrWhiteSpace(title) || plots.Count == 0)
        {
            throw new VisualizationException(
                "SS5208",
                "Report title and plots are required.");
        }

        // The SVG markup and the JSON are inserted without encoding, unlike the title; the JSON
        // serializer already escapes '<'.
        var figures = string.Join(
            "\n",
            plots.Select(ScientificPlotRenderer.Svg));

        // ToJson is called without arguments, so the report always carries redacted values, and
        // its validation error surfaces here after the title and plot check.
        return $$"""
<!doctype html><html lang="en"><head><meta charset="utf-8"><title>{{System.Net.WebUtility.HtmlEncode(title)}}</title></head><body><h1>{{System.Net.WebUtility.HtmlEncode(title)}}</h1><script type="application/json" id="explanation">{{explanation.ToJson()}}</script>{{figures}}</body></html>
""";
    }
}
