/*
 * The hook a debugger or tracer hands to the interpreter. The interpreter calls it before each
 * statement with a snapshot of the running state, and for each step of concurrent work: async
 * calls and tasks as they are queued, run and end, lock, semaphore and channel operations, and
 * data races between tasks. Calls can arrive from worker threads.
 */
using SS.Compiler;

namespace SS.Execution;

public interface IExecutionObserver
{
    void BeforeStatement(ExecutionSnapshot snapshot);

    void OnConcurrencyEvent(ConcurrencyEvent concurrencyEvent);
}

/// <summary>
/// The state before one statement runs: where it is, the call stack innermost first, the values of
/// the current frame and of the globals by variable name, and the task and thread running it.
/// </summary>
public sealed record ExecutionSnapshot(
    string? SourceName,
    SourceSpan Span,
    IReadOnlyList<RuntimeStackFrame> CallStack,
    IReadOnlyDictionary<string, ExecutionValueSnapshot> Locals,
    IReadOnlyDictionary<string, ExecutionValueSnapshot> Globals,
    long? TaskId,
    int ThreadId);

/// <summary>
/// One step of concurrent work. Sequence numbers grow across the whole run, so events from several
/// threads can be put back in order. Kind names the work ("async-function", "task", "mutex",
/// "reader-writer-lock", "semaphore", "channel", "data-race"), Resource names a lock such as
/// "mutex:3", and HeldByThread is its owner when one is known.
/// </summary>
public sealed record ConcurrencyEvent(
    long Sequence,
    long TaskId,
    string Kind,
    ConcurrencyWorkState State,
    SourceSpan Span,
    string? SourceName,
    string? Resource = null,
    int? HeldByThread = null,
    string? FailureCode = null);
