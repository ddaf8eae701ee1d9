/*
 * Turns runtime values into snapshot trees, builds runtime failures that carry a call stack, and
 * names types and operators for messages. Snapshots recurse through arrays, tuples and strings,
 * reading each array's elements while holding its lock. Background work runs through one shared
 * task factory, and its results are gathered in the order the tasks were given. Real values are
 * turned into doubles so they can be compared, while complex values with an imaginary part are
 * refused.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using SS.Compiler;
using System.Buffers;
using System.Threading;

namespace SS.Execution;

public sealed partial class Interpreter
{
    private readonly record struct RuntimeKernelDimension(int Start, int Extent);

    /// <summary>Copies a runtime value into a snapshot, listing the elements of arrays, tuples and strings.</summary>
    private ExecutionValueSnapshot SnapshotValue(object? value)
    {
        if (value is RuntimeArray array)
        {
            // The lock stays held while every element is snapshotted, including nested arrays,
            // which take their own locks in turn.
            lock (array.SyncRoot)
            {
                // Keys are "[0]", "[1]" and so on, compared ordinally, so the snapshot keeps the
                // array's element order.
                Dictionary<string, ExecutionValueSnapshot> arrayMembers = array.Values
                    .Select((item, index) => new KeyValuePair<string, ExecutionValueSnapshot>($"[{index}]", SnapshotValue(item)))
                    .ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.Ordinal);
                return new ExecutionValueSnapshot("array", FormatValue(value, SemanticType.Array), arrayMembers);
            }
        }

        var type = InferRuntimeType(value);
        // Tuple members are named from one, as Item1 and Item2. Strings are split by runes rather
        // than UTF-16 chars, so "aé" gives "[0]"="a" and "[1]"="é", and a surrogate pair gives a
        // single entry. Any other value gets no members.
        IReadOnlyDictionary<string, ExecutionValueSnapshot>? members = value switch
        {
            RuntimeTuple tuple => tuple.Values.Select((item, index) => new KeyValuePair<string, ExecutionValueSnapshot>($"Item{index + 1}", SnapshotValue(item))).ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.Ordinal),
            string text => text.EnumerateRunes()
                .Select((rune, index) => new KeyValuePair<string, ExecutionValueSnapshot>($"[{index}]", new ExecutionValueSnapshot("string", rune.ToString(), null)))
                .ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.Ordinal),
            _ => null,
        };

        return new ExecutionValueSnapshot(DisplayType(type), FormatValue(value, type), members);
    }

    private sealed record RaceAccess(
        long TaskId,
        int ThreadId,
        bool Write,
        string SourceName,
        SourceSpan Span);

    private sealed record DebugResourceCall(
        RuntimeObject Receiver,
        string Resource,
        string Kind,
        string Operation,
        long TaskId,
        SourceSpan Span,
        string? SourceName);

    private sealed record RuntimeOptional(bool HasValue, object? Value);

    private sealed record RuntimeResult(bool IsSuccess, object? Value, object? Error);

    /// <summary>
    /// Kinds other than the two complex ones use their lowercased enum name, so Array becomes
    /// "array".
    /// </summary>
    private string DisplayType(SemanticType type)
    {
        return type switch
        {
            SemanticType.ComplexFloat => "complex<f32>",
            SemanticType.ComplexDouble => "complex<f64>",
            _ => type.ToString().ToLowerInvariant(),
        };
    }

    /// <summary>
    /// A token kind not listed here falls back to its enum name.
    /// </summary>
    private string OperatorText(TokenKind kind)
    {
        return kind switch
        {
            TokenKind.Plus => "+",
            TokenKind.Minus => "-",
            TokenKind.Star => "*",
            TokenKind.Slash => "/",
            TokenKind.Percent => "%",
            TokenKind.Caret => "^",
            TokenKind.Tilde => "~",
            TokenKind.LessLess => "<<",
            TokenKind.GreaterGreater => ">>",
            TokenKind.GreaterGreaterGreater => ">>>",
            TokenKind.Ampersand => "&",
            TokenKind.Pipe => "|",
            _ => kind.ToString(),
        };
    }

    private RuntimeFailureException Failure(string code, string message, SourceSpan span)
    {
        // Both stacks are copied before pairing, and frames are matched by index. The count is the
        // smaller length capped at 32, so 40 names and 38 locations give 32 frames.
        string[] frames = frameNames.ToArray();
        FrameLocation[] locations = frameLocations.ToArray();
        List<RuntimeStackFrame> stack = [];
        int count = Math.Min(32, Math.Min(frames.Length, locations.Length));
        for (int index = 0; index < count; index++)
            stack.Add(new RuntimeStackFrame(frames[index], locations[index].SourceName, locations[index].Span));
        return new RuntimeFailureException(new RuntimeDiagnostic(code, message, span, stack.AsReadOnly()));
    }

    /// <summary>
    /// Lazy builds one factory across all threads. Concurrency is limited to the processor count,
    /// and at least 1. DenyChildAttach keeps tasks started inside from attaching as children.
    /// </summary>
    private static readonly Lazy<TaskFactory> BackgroundTasks = new(() =>
    {
        ConcurrentExclusiveSchedulerPair pair = new(TaskScheduler.Default, Math.Max(1, Environment.ProcessorCount));
        return new TaskFactory(CancellationToken.None, TaskCreationOptions.DenyChildAttach, TaskContinuationOptions.None, pair.ConcurrentScheduler);
    }, LazyThreadSafetyMode.ExecutionAndPublication);

    /// <summary>
    /// Waits for every task, and a faulted task rethrows when awaited. Results keep the order of
    /// pending, and a unit call yields null instead.
    /// </summary>
    private static async Task<object?> CompleteAll(RuntimeTask[] pending, bool unit)
    {
        object?[] results = await Task.WhenAll(pending.Select(static task => task.Task)).ConfigureAwait(continueOnCapturedContext: false);
        return unit ? null : new RuntimeArray(results.ToList());
    }

    internal static double RealOrdinal(object? value) => value is Complex complex
        ? complex.Imaginary == 0 ? complex.Real : throw new InvalidOperationException("A complex quantity cannot be ordered.")
        : Convert.ToDouble(value, CultureInfo.InvariantCulture);
}
