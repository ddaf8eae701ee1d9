/*
 * An immutable diagnostic record holding a code, severity, message, source span and optional
 * source name.
 */
namespace SS.Compiler;

public sealed class Diagnostic
{
    /// <summary>
    /// A null or blank code or message throws ArgumentException.
    /// </summary>
    internal Diagnostic(string code, DiagnosticSeverity severity, string message, SourceSpan span, string? sourceName = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(code);
        ArgumentException.ThrowIfNullOrWhiteSpace(message);
        Code = code;
        Severity = severity;
        Message = message;
        Span = span;
        SourceName = sourceName;
    }

    public string Code { get; }
    public DiagnosticSeverity Severity { get; }
    public string Message { get; }
    public SourceSpan Span { get; }
    public string? SourceName { get; }

    /// <summary>
    /// Returns a new instance with every other value copied, leaving this one unchanged.
    /// </summary>
    internal Diagnostic WithSourceName(string sourceName) => new(Code, Severity, Message, Span, sourceName);
}
