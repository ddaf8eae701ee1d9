/*
 * Positional record, so two frames compare equal when function, source name and span all match.
 */
using SS.Compiler;

namespace SS.Execution;

public sealed record RuntimeStackFrame(string Function, string SourceName, SourceSpan Span);
