/*
 * The plot description that ScientificPlotRenderer draws: a titled, labelled canvas holding one or
 * more series of points with optional error bands. Validate rejects what the renderer cannot draw
 * and returns the same scene. JsonOptions is the deterministic JSON setting (camelCase, compact,
 * enums as names) shared by the explanation and release-evidence writers, and F prints a number in
 * round-trip invariant form for the mesh writers.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SS.Compiler;

public sealed class VisualizationException(string code, string message) : Exception(message) { public string Code { get; } = code; }

public sealed record PlotPoint(double X, double Y, double? Lower = null, double? Upper = null);
public sealed record PlotSeries(string Name, IReadOnlyList<PlotPoint> Points, string Color = "#2563eb");
public sealed record PlotScene(string Title, string XLabel, string YLabel, IReadOnlyList<PlotSeries> Series, int Width = 800, int Height = 500)
{
    public static JsonSerializerOptions JsonOptions { get; } = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase, WriteIndented = false, Converters = { new JsonStringEnumConverter() } };
    public static string F(double value) => value.ToString("R", CultureInfo.InvariantCulture);
    /// <summary>
    /// The canvas must leave room for the 48-unit margin and the 16-unit inset: a width or height
    /// of 64 or less has no plot box.
    /// </summary>
    public PlotScene Validate()
    {
        if (string.IsNullOrWhiteSpace(Title) || string.IsNullOrWhiteSpace(XLabel) || string.IsNullOrWhiteSpace(YLabel)) throw new VisualizationException("SS5200", "Plot title and axis labels are required.");
        if (Width <= 64 || Height <= 64) throw new VisualizationException("SS5201", "Plot canvas is too small for its axes.");
        if (Series is null || Series.Count == 0 || Series.Any(s => string.IsNullOrWhiteSpace(s.Name) || string.IsNullOrWhiteSpace(s.Color) || s.Points is null || s.Points.Count == 0)) throw new VisualizationException("SS5202", "Every plot needs named, coloured, nonempty series.");
        if (Series.Any(s => s.Points.Any(p => !double.IsFinite(p.X) || !double.IsFinite(p.Y) || p.Lower is { } l && (!double.IsFinite(l) || l > p.Y) || p.Upper is { } u && (!double.IsFinite(u) || u < p.Y)))) throw new VisualizationException("SS5203", "Plot points and bands must be finite and ordered.");
        return this;
    }
    public string AccessibleSummary() => $"{Title}: {YLabel} against {XLabel}; " + string.Join("; ", Series.Select(s =>
        $"{s.Name}, {s.Points.Count} points, x from {F(s.Points.Min(p => p.X))} to {F(s.Points.Max(p => p.X))}, y from {F(s.Points.Min(p => p.Y))} to {F(s.Points.Max(p => p.Y))}")) + ".";
}
