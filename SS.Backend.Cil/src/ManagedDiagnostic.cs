/*
 * Holds one backend diagnostic (its code, message and source span), compared by value.
 */
using SS.Compiler;
namespace SS.Backend.Cil;

public sealed record ManagedDiagnostic(string Code, string Message, SourceSpan Span);
