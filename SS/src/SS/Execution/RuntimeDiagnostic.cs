/*
 * Holds one runtime error as immutable data: its code, message, source span and call-stack frames.
 */
using SS.Compiler;

namespace SS.Execution;

public sealed class RuntimeDiagnostic
{
    internal RuntimeDiagnostic(
        string code,
        string message,
        SourceSpan span,
        IReadOnlyList<RuntimeStackFrame>? stackTrace = null)
    {
        Code = code;
        Message = message;
        Span = span;
        // A null stack trace becomes an empty list, so StackTrace is never null.
        StackTrace = stackTrace ?? [];
    }

    public string Code { get; }

    public string Message { get; }

    public SourceSpan Span { get; }

    public IReadOnlyList<RuntimeStackFrame> StackTrace { get; }
}
