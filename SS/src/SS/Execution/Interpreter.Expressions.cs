/*
 * Evaluates an index expression by evaluating the target and index, converting a from-end index
 * into a position counted from the start, checking it against the target's length, and returning
 * the element; arrays are read while holding their lock.
 */
using System;
using SS.Compiler;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Security.Cryptography;
using System.Text.Json;

namespace SS.Execution;

public sealed partial class Interpreter
{
    private object EvaluateIndex(BoundIndex expression)
    {
        object targetValue = Evaluate(expression.Target)
            ?? throw new InvalidOperationException("Validated indexed target returned unit.");
        int index = (int)(Evaluate(expression.Index)
            ?? throw new InvalidOperationException("Validated index returned unit."));

        if (targetValue is RuntimeArray array)
        {
            // Holding the lock keeps the count used for the from-end conversion and the check
            // equal to the count at the read.
            lock (array.SyncRoot)
            {
                if (expression.IsFromEnd)
                {
                    // For example, with 5 elements, index 1 from the end becomes 4, the last
                    // element.
                    index = array.Values.Count - index;
                }

                ValidateIndex(index, array.Values.Count, expression.IndexSpan);
                return array.Values[index];
            }
        }

        if (targetValue is RuntimeView view)
        {
            lock (view.Owner.SyncRoot)
            {
                if (expression.IsFromEnd)
                {
                    index = view.Count - index;
                }

                view.Validate(expression.Span, this);
                ValidateIndex(index, view.Count, expression.IndexSpan);
                // The index is relative to the view, so the owner's element sits at Offset plus index.
                return view.Owner.Values[view.Offset + index];
            }
        }

        if (targetValue is RuntimeTuple tuple)
        {
            if (expression.IsFromEnd)
            {
                index = tuple.Values.Count - index;
            }

            ValidateIndex(index, tuple.Values.Count, expression.IndexSpan);
            return tuple.Values[index];
        }

        if (targetValue is string text)
        {
            // Splitting into runes makes a surrogate pair one element, returned as a two-code-unit
            // string; the whole text is split on every index.
            string[] runes = text.EnumerateRunes().Select(static rune => rune.ToString()).ToArray();
            if (expression.IsFromEnd)
            {
                index = runes.Length - index;
            }

            ValidateIndex(index, runes.Length, expression.IndexSpan);
            return runes[index];
        }

        throw new InvalidOperationException("Validated index target is not indexable.");
    }
}
