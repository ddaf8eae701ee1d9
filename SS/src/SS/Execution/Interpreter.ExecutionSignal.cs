/*
 * Pairs a control-flow kind with a value in one readonly struct, so both travel back together.
 */
namespace SS.Execution;

/// <summary>
/// Interprets bound statements and expressions.
/// </summary>
public sealed partial class Interpreter
{
    private sealed partial record RuntimeEnum;

    private readonly record struct ExecutionSignal(ExecutionSignalKind Kind, object Value)
    {
        /// <summary>
        /// Each read builds a new signal of kind None with a null value.
        /// </summary>
        internal static ExecutionSignal None => new(ExecutionSignalKind.None, null);
    }

    private enum ExecutionSignalKind
    {
        None,
        Break,
        Continue,
        Return,
    }
}
