/*
 * Runs the interpreter's built-in operations on runtime values. It converts unit quantities,
 * mutates and searches lists and their borrowed views, deep-copies object graphs, serializes
 * values, and performs file and large-data I/O, including an optimistic-version document save. It
 * also evaluates unary operators, switch expressions, safe casts and optional assertions. List
 * mutators work on a RuntimeArray's shared Values list and bump its Version only when the contents
 * actually change. Host exceptions are turned into coded runtime failures through Failure, and
 * each failure carries the source span of the call that raised it. Switch arms are tried in order,
 * and the first arm that matches is the one whose value is evaluated.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Numerics;
using System.Linq.Expressions;
using System.Xml.Linq;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// Produces one of three results for a quantity: its number in the target unit, a "number
    /// symbol" string, or a small JSON object. Complex and real values take separate paths.
    /// </summary>
    private object EvaluateQuantityCall(BoundQuantityCall expression)
    {
        // The quantity evaluates to a value held in coherent units. Complex values are divided by
        // the unit's scale, and every other value goes through the unit's FromCoherent.
        object? value = Evaluate(expression.Quantity);
        if (value is Complex complex)
        {
            // Complex values are rescaled by plain division. For example, 10+4i with a scale of 2
            // gives 5+2i in the target unit.
            Complex coherent = complex / expression.Unit.Scale;
            // The flag is true only when the quantity's element type is ComplexFloat, and
            // FormatComplex receives it together with the rescaled value.
            string number = FormatComplex(coherent,
                expression.Quantity.ResolvedType.ElementType?.Kind == SemanticType.ComplexFloat);
            return expression.Operation switch
            {
                QuantityOperation.ValueIn => RoundComplex(coherent, expression.ResolvedType),
                QuantityOperation.Format => number + " " + expression.Unit.Symbol,
                QuantityOperation.Convert =>
                    $"{{\"real\":{coherent.Real.ToString("G17", CultureInfo.InvariantCulture)},\"imaginary\":{coherent.Imaginary.ToString("G17", CultureInfo.InvariantCulture)},\"unit\":\"{expression.Unit.Symbol}\"}}",
                _ => throw new InvalidOperationException("Unknown quantity operation.")
            };
        }
        // Any non-complex value is widened to double with the invariant culture, so ints, longs
        // and decimals all end up as a double here.
        double scalar = Convert.ToDouble(value, CultureInfo.InvariantCulture);
        double converted = expression.Unit.FromCoherent(scalar);
        // G17 keeps enough digits for a double to round-trip. The invariant culture keeps the
        // decimal point as '.', which the JSON produced below needs.
        string formatted = converted.ToString("G17", CultureInfo.InvariantCulture);
        return expression.Operation switch
        {
            QuantityOperation.ValueIn => converted,
            QuantityOperation.Format => formatted + " " + expression.Unit.Symbol,
            QuantityOperation.Convert => $"{{\"value\":{formatted},\"unit\":\"{expression.Unit.Symbol}\"}}",
            _ => throw new InvalidOperationException("Unknown quantity operation.")
        };
    }

    /// <summary>
    /// Appends one element and bumps Version. Like the other mutators, it returns null as a unit
    /// result.
    /// </summary>
    private object? Append(RuntimeArray array, object? value)
    {
        array.Values.Add(value);
        array.Version++;

        return null;
    }

    private static object? AddRange(RuntimeArray array, IReadOnlyList<object?> values)
    {
        // Appending nothing returns early, which leaves Version unchanged.
        if (values.Count == 0)
            return null;

        array.Values.AddRange(values);
        array.Version++;
        return null;
    }

    private object? InsertRange(RuntimeArray array, int index, IReadOnlyList<object?> values, SourceSpan span)
    {
        // The index may equal Count, meaning an insert at the end. Anything below 0 or above Count
        // fails with SS4004 before the empty-input shortcut is reached.
        if (index < 0 || index > array.Values.Count)
            throw Failure("SS4004", "InsertRange index is outside the valid range.", span);
        if (values.Count == 0)
            return null;

        array.Values.InsertRange(index, values);
        array.Version++;
        return null;
    }

    private object? RemoveRange(RuntimeArray array, int index, int count, SourceSpan span)
    {
        // The test is written as index > Count - count rather than index + count > Count so the
        // sum cannot overflow. For example, with Count 4, index 2 and count 3, the test is 2 > 1,
        // so the call fails.
        if (index < 0 || count < 0 || index > array.Values.Count - count)
            throw Failure("SS4004", "RemoveRange is outside the valid range.", span);
        // A zero count passes validation but changes nothing, so Version stays as it is.
        if (count == 0)
            return null;

        array.Values.RemoveRange(index, count);
        array.Version++;
        return null;
    }

    /// <summary>
    /// Sorts in place with the same comparison BinarySearchArray uses, so a sorted array is ordered
    /// the way the search expects. Version is bumped even when the order does not change.
    /// </summary>
    private static object? SortArray(RuntimeArray array, SemanticType type)
    {
        array.Values.Sort((left, right) => CompareOrdered(left, right, type));
        array.Version++;
        return null;
    }

    /// <summary>
    /// Runs a standard binary search over an array assumed to be sorted by CompareOrdered. It
    /// returns the index of a matching element, or the bitwise complement of the insertion point
    /// when there is no match.
    /// </summary>
    private static int BinarySearchArray(RuntimeArray array, object? target, SemanticType type)
    {
        int low = 0;
        int high = array.Values.Count - 1;
        while (low <= high)
        {
            // Computing low + (high - low) / 2 avoids the overflow that (low + high) / 2 could
            // hit.
            int middle = low + ((high - low) / 2);
            int comparison = CompareOrdered(array.Values[middle], target, type);
            if (comparison == 0)
                return middle;
            if (comparison < 0)
                low = middle + 1;
            else
                high = middle - 1;
        }
        // ~low is always negative and encodes where the target belongs. Searching [1, 3, 5] for 4
        // ends with low = 2, so the result is -3, and ~(-3) recovers 2.
        return ~low;
    }

    /// <summary>
    /// Compares two elements by the array's declared element type. Each side is cast to that type,
    /// and strings compare ordinally, that is, by UTF-16 code units. For float and double,
    /// CompareTo orders NaN before every other value.
    /// </summary>
    private static int CompareOrdered(object? left, object? right, SemanticType type)
        => type switch
        {
            SemanticType.Int => ((int)left!).CompareTo((int)right!),
            SemanticType.Long => ((long)left!).CompareTo((long)right!),
            SemanticType.Float => ((float)left!).CompareTo((float)right!),
            SemanticType.Double => ((double)left!).CompareTo((double)right!),
            SemanticType.Decimal => ((decimal)left!).CompareTo((decimal)right!),
            SemanticType.String => string.CompareOrdinal((string)left!, (string)right!),
            _ => throw new InvalidOperationException("Validated ordered array has an unsupported element type.")
        };

    private object? Insert(RuntimeArray array, int index, object? value, SourceSpan span)
    {
        // Unlike RemoveAt, the insert position may equal Count, which appends the value at the
        // end.
        if (index < 0 || index > array.Values.Count)
            throw Failure("SS4004", "Insert index is outside the valid range.", span);
        array.Values.Insert(index, value);
        array.Version++;
        return null;
    }

    private object? RemoveAt(RuntimeArray array, int index, SourceSpan span)
    {
        // Removal needs an existing element, so the valid range is 0..Count-1. The element is read
        // before removal so it can be returned.
        ValidateIndex(index, array.Values.Count, span);
        object? removed = array.Values[index];
        array.Values.RemoveAt(index);
        array.Version++;
        return removed;
    }

    /// <summary>
    /// Returns the last element without removing it. An empty list is reported as SS4004 instead of
    /// surfacing an index exception.
    /// </summary>
    private object? Peek(RuntimeArray array, SourceSpan span)
    {
        if (array.Values.Count == 0)
            throw Failure("SS4004", "Cannot inspect an empty collection.", span);

        return array.Values[^1];
    }

    private static object? Clear(RuntimeArray array)
    {
        // Clearing an already empty list is a no-op and leaves Version unchanged.
        if (array.Values.Count > 0)
        {
            array.Values.Clear();
            array.Version++;
        }
        return null;
    }

    /// <summary>
    /// Adds the value only if no existing element is equal to it under the elements' Equals. It
    /// returns whether the list grew, and Version changes only when it did.
    /// </summary>
    private static bool AddUnique(RuntimeArray array, object? value)
    {
        if (array.Values.Contains(value))
            return false;

        array.Values.Add(value);
        array.Version++;
        return true;
    }

    /// <summary>
    /// Only pre-sizes the backing storage. The element count and Version stay the same, and a
    /// capacity below the current one has no effect.
    /// </summary>
    private object? Reserve(RuntimeArray array, int capacity, SourceSpan span)
    {
        if (capacity < 0)
            throw Failure("SS4004", "Collection capacity cannot be negative.", span);
        array.Values.EnsureCapacity(capacity);
        return null;
    }

    /// <summary>
    /// Creates a borrowed window over owner.Values without copying anything. The range check uses
    /// the same overflow-free form as RemoveRange, and an empty view at offset Count is allowed.
    /// </summary>
    private object CreateView(RuntimeArray owner, int offset, int count, SourceSpan span)
    {
        if (offset < 0 || count < 0 || offset > owner.Values.Count - count)
            throw Failure("SS4004", "View range is outside the owning array.", span);
        return new RuntimeView(owner, offset, count);
    }

    private int ViewLength(RuntimeView view, SourceSpan span)
    {
        // Every view access calls Validate first, so a view that Validate rejects fails before the
        // owner's list is read.
        view.Validate(span, this);
        return view.Count;
    }

    private RuntimeArray CopyView(RuntimeView view, SourceSpan span)
    {
        view.Validate(span, this);
        // GetRange makes a shallow copy of the slice, so the new array owns its own list while
        // still sharing the element objects with the owner.
        return new RuntimeArray(view.Owner.Values.GetRange(view.Offset, view.Count));
    }

    private bool ViewContains(RuntimeView view, object? value, SourceSpan span)
    {
        view.Validate(span, this);
        // This searches a shallow copy of the slice, so only elements inside the view's window can
        // produce a match.
        return view.Owner.Values.GetRange(view.Offset, view.Count).Contains(value);
    }

    /// <summary>
    /// Disposing a view only marks it. The owning array and its contents are untouched.
    /// </summary>
    private static object? DisposeView(RuntimeView view)
    {
        view.IsDisposed = true;
        return null;
    }

    /// <summary>
    /// The dictionary compares keys by reference, mapping each original array or object to its
    /// copy. Shared references in the source stay shared in the result, and cycles end instead of
    /// recursing forever.
    /// </summary>
    private object? DeepCopy(object? value, SourceSpan span)
        => Clone(value, new Dictionary<object, object?>(ReferenceEqualityComparer.Instance), span);

    private object? Clone(object? value, Dictionary<object, object?> copies, SourceSpan span)
    {
        // Strings, numbers, bools, enums and null are returned as they are rather than duplicated.
        if (value is null or string or int or long or float or double or decimal or bool or RuntimeEnum)
            return value;
        // Views are rejected before the copies lookup, so a view is never treated as a plain
        // array.
        if (value is RuntimeView)
            throw Failure("SS4007", "Borrowed views cannot be deep-copied.", span);
        if (copies.TryGetValue(value, out object? existing))
            return existing;

        if ((value as RuntimeArray) is { } array)
        {
            // The copy is registered before its elements are cloned. A cycle that leads back to
            // this array therefore finds the copy already in the dictionary. For example, an array
            // that contains itself becomes a copy that contains the copy.
            RuntimeArray copy = new([]);
            copies[value] = copy;
            foreach (object? element in array.Values)
                copy.Values.Add(Clone(element, copies, span));
            return copy;
        }

        if ((value as RuntimeObject) is { } source)
        {
            // The copy keeps the same type symbol and clones each field value in order, so the
            // field positions match the original.
            RuntimeObject copy = new(source.Type, []);
            copies[value] = copy;
            foreach (object? field in source.Values)
                copy.Values.Add(Clone(field, copies, span));
            return copy;
        }

        // Anything else, such as a host object, Complex, an optional or a data resource, cannot be
        // deep-copied and fails with SS4007.
        throw Failure("SS4007",
            $"Value of host type '{value.GetType().Name}' cannot be deep-copied.", span);
    }

    private static object? WriteBytes(string path, RuntimeArray values)
    {
        // Each element is unboxed as int and then narrowed to a byte with a checked cast. A value
        // outside 0..255, such as 256, throws OverflowException rather than wrapping. A non-int
        // element throws InvalidCastException.
        byte[] bytes = values.Values.Select(value => checked((byte)(int)value!)).ToArray();
        File.WriteAllBytes(path, bytes);
        return null;
    }

    /// <summary>
    /// Serializes nested arrays by recursion and scalars through JsonSerializer, so strings get
    /// JSON escaping. Any other value type throws JsonException.
    /// </summary>
    private static string SerializeJson(object? value)
        => value switch
        {
            RuntimeArray array => "[" + string.Join(",", array.Values.Select(SerializeJson)) + "]",
            int integer => JsonSerializer.Serialize(integer),
            long integer => JsonSerializer.Serialize(integer),
            float number => JsonSerializer.Serialize(number),
            double number => JsonSerializer.Serialize(number),
            decimal number => JsonSerializer.Serialize(number),
            bool boolean => JsonSerializer.Serialize(boolean),
            string str => JsonSerializer.Serialize(str),
            _ => throw new JsonException("The value type is not JSON serializable.")
        };

    /// <summary>
    /// Dispatches large-data operations on resource handles. The first argument is evaluated once
    /// up front, and any further arguments are evaluated only inside the arm that needs them.
    /// </summary>
    private object? EvaluateDataCall(BoundDataCall call)
    {
        try
        {
            object? value = call.Arguments.Count == 0 ? null : Evaluate(call.Arguments[0]);
            // Read, Write, Append, HasNext and Count are chosen by the runtime type of the first
            // argument. A handle that does not support the requested operation falls through to
            // the final arm.
            return call.Operation switch
            {
                DataOperation.OpenMemoryMap => new RuntimeMemoryMap(
                    (string)value!, (int)Evaluate(call.Arguments[1])!),
                DataOperation.OpenChunked => new RuntimeChunkedData(
                    (string)value!, (int)Evaluate(call.Arguments[1])!),
                DataOperation.OpenStream => new RuntimeDataStream((string)value!),
                DataOperation.Read when value is RuntimeMemoryMap map =>
                    map.Read((int)Evaluate(call.Arguments[1])!),
                DataOperation.Read when value is RuntimeChunkedData chunks =>
                    chunks.Read((int)Evaluate(call.Arguments[1])!),
                DataOperation.Read when value is RuntimeDataStream stream => stream.Read(),
                DataOperation.Write when value is RuntimeMemoryMap map =>
                    map.Write((int)Evaluate(call.Arguments[1])!, (double)Evaluate(call.Arguments[2])!),
                DataOperation.Append when value is RuntimeChunkedData chunks =>
                    chunks.Append((double)Evaluate(call.Arguments[1])!),
                DataOperation.HasNext when value is RuntimeDataStream stream => stream.HasNext(),
                DataOperation.Length when value is RuntimeMemoryMap map => map.Count,
                DataOperation.Length when value is RuntimeChunkedData chunks => chunks.Count,
                DataOperation.Dispose when value is IDisposable resource => DisposeResource(resource),
                _ => throw new InvalidOperationException("Invalid validated large-data operation.")
            };
        }
        catch (RuntimeFailureException)
        {
            // Failures already coded by the interpreter are passed through unchanged, ahead of the
            // clauses that convert host exceptions.
            throw;
        }
        catch (IndexOutOfRangeException exception)
        {
            // Out-of-range record or chunk indexes become the same SS4004 range failure that list
            // operations use.
            throw Failure("SS4004", exception.Message, call.Span);
        }
        catch (ObjectDisposedException exception)
        {
            // Using a disposed resource maps to SS4007.
            throw Failure("SS4007", exception.Message, call.Span);
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException
            or ArgumentException or FormatException)
        {
            // I/O, permission, argument and format errors are reported as SS4010 with the host
            // message appended. Any other exception propagates as it is.
            throw Failure("SS4010", "Large-data operation failed: " + exception.Message, call.Span);
        }
    }

    /// <summary>
    /// Lets the disposal arm produce a value inside the switch expression. The resource's own
    /// Dispose does the actual work.
    /// </summary>
    private static object? DisposeResource(IDisposable resource)
    {
        resource.Dispose();
        return null;
    }

    private object? WriteText(string path, string content)
    {
        // UTF8Encoding(false) writes UTF-8 without a byte-order mark.
        File.WriteAllText(path, content, new UTF8Encoding(false));
        return null;
    }

    /// <summary>
    /// Saves a JSON document under optimistic concurrency. The save goes through only if the stored
    /// "version" equals expectedVersion and the new content's "version" is exactly one higher. On
    /// success it returns the new version. For example, with expectedVersion 4, the file must hold
    /// 4 and the content must hold 5, and the call returns 5.
    /// </summary>
    private int WriteVersionedText(string path, int expectedVersion, string content, SourceSpan span)
    {
        string fullPath = Path.GetFullPath(path);
        // The target directory is created first because the lock file, the temporary file and the
        // final file all live next to the target.
        Directory.CreateDirectory(Path.GetDirectoryName(fullPath)!);
        using FileStream versionLock = AcquireVersionLock(fullPath + ".lock");
        // A file that does not exist yet counts as version 0, so the first save must pass 0 and
        // write content with version 1.
        int persistedVersion = 0;
        if (File.Exists(fullPath))
        {
            using JsonDocument existing = JsonDocument.Parse(
                File.ReadAllText(fullPath, new UTF8Encoding(false, true)));
            // A missing, non-integer or out-of-range "version" fails with SS4011. The strict UTF-8
            // decoder set up above throws on invalid bytes.
            if (!existing.RootElement.TryGetProperty("version", out JsonElement existingVersion) ||
                !existingVersion.TryGetInt32(out persistedVersion))
                throw Failure("SS4011", "Persisted document has no valid integer version.", span);
        }
        // A version mismatch means another writer saved first. The failure is reported with its
        // own code, and nothing is written.
        if (persistedVersion != expectedVersion)
            throw Failure("VersionConflict", "the report changed after it was read", span);

        // The replacement is parsed before anything is written, so content that is not valid JSON
        // throws here and leaves the existing file untouched.
        using (JsonDocument replacement = JsonDocument.Parse(content))
        {
            if (!replacement.RootElement.TryGetProperty("version", out JsonElement newVersion) ||
                !newVersion.TryGetInt32(out int replacementVersion) ||
                replacementVersion != expectedVersion + 1)
                throw Failure("SS4011", "Replacement document version must be exactly one greater than the persisted version.", span);
        }

        // The content is written to a sibling file and moved over the target, so the target is
        // replaced in a single step rather than being rewritten in place.
        string temporaryPath = fullPath + ".new";
        using (FileStream output = new(temporaryPath, FileMode.Create, FileAccess.Write, FileShare.None))
        using (StreamWriter writer = new(output, new UTF8Encoding(false)))
        {
            writer.Write(content);
            writer.Flush();
            // Flushing with flushToDisk pushes the bytes past the operating system cache before
            // the move.
            output.Flush(flushToDisk: true);
        }
        File.Move(temporaryPath, fullPath, overwrite: true);
        return expectedVersion + 1;
    }

    /// <summary>
    /// Opens the lock file with FileShare.None, so only one holder has it open at a time. The
    /// caller keeps it open until the save finishes.
    /// </summary>
    private static FileStream AcquireVersionLock(string lockPath)
    {
        Stopwatch wait = Stopwatch.StartNew();
        while (true)
        {
            try
            {
                // OpenOrCreate means the lock file is created on first use and then reused.
                return new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException) when (wait.Elapsed < TimeSpan.FromSeconds(10))
            {
                // While the lock is held elsewhere, this retries every 10 ms. Once 10 seconds have
                // passed, the filter no longer matches and the IOException propagates to the
                // caller.
                Thread.Sleep(10);
            }
        }
    }

    private object? CreateDirectory(string path)
    {
        // Directory.CreateDirectory creates any missing parents and does nothing if the directory
        // already exists.
        Directory.CreateDirectory(path);
        return null;
    }

    private void ValidateIndex(int index, int length, SourceSpan span)
    {
        // For an empty list, the message shows the range as 0..-1.
        if (index < 0 || index >= length)
            throw Failure("SS4004", $"Index {index} is outside the valid range 0..{length - 1}.", span);
    }

    /// <summary>
    /// Applies a unary operator, choosing the arm by both the operator token and the static result
    /// type. A null operand is treated as an internal error, since a unary expression must produce
    /// a value.
    /// </summary>
    private object? EvaluateUnary(BoundUnary expression)
    {
        object operand = Evaluate(expression.Operand) ??
            throw new InvalidOperationException("A value-producing unary expression returned unit.");
        try
        {
            // Negation is done only for int and long when IsChecked is set. Checked negation of
            // int.MinValue throws, while unchecked negation wraps it back to int.MinValue.
            return expression.OperatorKind switch
            {
                TokenKind.Minus when expression.Type == SemanticType.Int =>
                    expression.IsChecked ? checked(0 - (int)operand) : -(int)operand,
                TokenKind.Minus when expression.Type == SemanticType.Long =>
                    expression.IsChecked ? checked(0L - (long)operand) : -(long)operand,
                TokenKind.Minus when expression.Type == SemanticType.Float => -(float)operand,
                TokenKind.Minus when expression.Type == SemanticType.Double => -(double)operand,
                TokenKind.Minus when expression.Type is SemanticType.ComplexFloat or SemanticType.ComplexDouble =>
                    -(Complex)operand,
                TokenKind.Minus when expression.Type == SemanticType.Decimal => -(decimal)operand,
                TokenKind.Minus when expression.Type == SemanticType.Quantity => NegateQuantity(operand),
                TokenKind.Bang when expression.Type == SemanticType.Bool => !(bool)operand,
                TokenKind.Tilde when expression.Type == SemanticType.Int =>
                    ~Convert.ToInt32(operand, CultureInfo.InvariantCulture),
                TokenKind.Tilde when expression.Type == SemanticType.Long =>
                    ~Convert.ToInt64(operand, CultureInfo.InvariantCulture),
                TokenKind.Plus => operand,
                _ => throw new InvalidOperationException("The semantic IR contains an invalid unary operator.")
            };
        }
        catch (OverflowException)
        {
            // Only overflow from checked negation reaches this handler. It becomes SS4002,
            // reported at the operator's own span.
            throw Failure("SS4002",
                $"Numeric overflow while applying '{OperatorText(expression.OperatorKind)}' to {DisplayType(expression.Type)}.",
                expression.OperatorSpan);
        }
    }

    /// <summary>
    /// A quantity is negated as Complex when it holds one, and otherwise as a double.
    /// </summary>
    private static object? NegateQuantity(object operand)
    {
        if (operand is Complex complex)
            return -complex;
        return -(double)operand;
    }

    /// <summary>
    /// Tries the arms in source order and evaluates the value of the first arm that matches. An arm
    /// is tested in one of four ways: by declaration type plus property patterns, by logical
    /// alternatives, by an equality or relational pattern, or by having no pattern, which always
    /// matches.
    /// </summary>
    private object? EvaluateSwitchExpression(BoundSwitchExpression expression)
    {
        object? subject = Evaluate(expression.Subject);
        foreach (BoundSwitchExpressionArm arm in expression.Arms)
        {
            bool matches;
            if (arm.DeclarationType is not null)
            {
                matches = RuntimeMatchesDeclaration(subject, arm.DeclarationType) &&
                    SwitchPropertiesMatch(subject, arm.Properties);
            }
            else if (arm.LogicalAlternatives.Count > 0)
                matches = SwitchLogicalPatternMatches(subject, arm.LogicalAlternatives);
            else
                matches = arm.Pattern is null || SwitchPatternMatches(subject, Evaluate(arm.Pattern), arm.RelationalOperator);
            if (!matches)
                continue;

            if (arm.DeclarationVariable is null)
                return Evaluate(arm.Value);

            // A declaration pattern binds the subject in the current frame only while the arm's
            // value is evaluated. The finally removes the binding even when that evaluation
            // throws.
            frames.Peek().Add(arm.DeclarationVariable, subject);
            try { return Evaluate(arm.Value); }
            finally { frames.Peek().Remove(arm.DeclarationVariable); }
        }
        // Validation guarantees a fallback arm, so reaching this line is an internal error.
        throw new InvalidOperationException("A validated switch expression has no fallback arm.");
    }

    /// <summary>
    /// Built-in targets are matched by comparing the inferred runtime kind. User types match only
    /// when the subject is a RuntimeObject whose type is the target, implements it, or inherits
    /// from it.
    /// </summary>
    private bool RuntimeMatchesDeclaration(object? subject, TypeSymbol target)
    {
        if (target.Kind != SemanticType.User)
            return InferRuntimeType(subject) == target.Kind;
        if (subject is not RuntimeObject value || target.UserType is null)
            return false;
        return RuntimeUserTypeMatches(value.Type, target.UserType);
    }

    /// <summary>
    /// Wraps the subject in a present optional when the type test passes and in an empty optional
    /// otherwise. The cast never fails.
    /// </summary>
    private RuntimeOptional EvaluateSafeCast(BoundSafeCast safeCast)
    {
        object? subject = Evaluate(safeCast.Expression);
        return RuntimeMatchesDeclaration(subject, safeCast.TargetType)
            ? new RuntimeOptional(true, subject)
            : new RuntimeOptional(false, null);
    }

    private object? EvaluateNullAssertion(BoundNullAssertion assertion)
    {
        if (Evaluate(assertion.Operand) is not RuntimeOptional optional)
            throw new InvalidOperationException("A validated null assertion has a non-optional operand.");
        // Asserting an empty optional fails with SS4008, and a present optional yields its value.
        if (!optional.HasValue)
            throw Failure("SS4008", "Optional assertion failed because the value is absent.", assertion.Span);
        return optional.Value;
    }

    /// <summary>
    /// Searches through interfaces, including interfaces of interfaces, and up the base-type chain,
    /// comparing symbols by reference identity.
    /// </summary>
    private static bool RuntimeUserTypeMatches(UserTypeSymbol actual, UserTypeSymbol target)
        => ReferenceEquals(actual, target) ||
            actual.Interfaces.Any(contract => ReferenceEquals(contract.UserType, target) ||
                (contract.UserType is not null && RuntimeUserTypeMatches(contract.UserType, target))) ||
            (actual.BaseType is not null && RuntimeUserTypeMatches(actual.BaseType, target));

    /// <summary>
    /// Each property pattern locates its field by reference in AllInstanceFields and reads the
    /// value at that same position in Values. A field that is not found fails the match.
    /// </summary>
    private bool SwitchPropertiesMatch(
        object? subject, IReadOnlyList<BoundSwitchPropertyPattern> properties)
    {
        // With no property patterns, any subject matches. Otherwise the subject must be a
        // RuntimeObject.
        if (properties.Count == 0)
            return true;
        if (subject is not RuntimeObject value)
            return false;
        IReadOnlyList<FieldSymbol> fields = value.Type.AllInstanceFields;
        foreach (BoundSwitchPropertyPattern property in properties)
        {
            int index = -1;
            for (int i = 0; i < fields.Count; i++)
            {
                if (ReferenceEquals(fields[i], property.Field))
                { index = i; break; }
            }
            if (index < 0)
                return false;
            object? fieldValue = value.Values[index];
            // Nested patterns recurse into the field's value. Leaf patterns compare the field
            // value with the evaluated pattern value using object.Equals.
            if (property.Nested.Count > 0)
            {
                if (!SwitchPropertiesMatch(fieldValue, property.Nested))
                    return false;
            }
            else if (!Equals(fieldValue, Evaluate(property.Value!)))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// With no operator, the match uses object.Equals, so two nulls match. With an operator, the
    /// pattern is cast to the subject's numeric type and compared. For example, subject 5 against
    /// pattern 3 with Greater gives a comparison of 1, so the match is true.
    /// </summary>
    private static bool SwitchPatternMatches(
        object? subject, object? pattern, TokenKind? relationalOperator)
    {
        if (relationalOperator is null)
            return Equals(subject, pattern);
        int comparison = subject switch
        {
            int value => value.CompareTo((int)pattern!),
            long value => value.CompareTo((long)pattern!),
            float value => value.CompareTo((float)pattern!),
            double value => value.CompareTo((double)pattern!),
            decimal value => value.CompareTo((decimal)pattern!),
            _ => throw new InvalidOperationException("A validated relational pattern has a non-numeric subject.")
        };
        return relationalOperator switch
        {
            TokenKind.Less => comparison < 0,
            TokenKind.LessEquals => comparison <= 0,
            TokenKind.Greater => comparison > 0,
            TokenKind.GreaterEquals => comparison >= 0,
            _ => throw new InvalidOperationException("A validated relational pattern has an invalid operator.")
        };
    }

    /// <summary>
    /// Treats the alternatives as an OR of AND-groups, where each term can be negated. Once a term
    /// fails, the remaining terms in that group are not evaluated.
    /// </summary>
    private bool SwitchLogicalPatternMatches(
        object? subject, IReadOnlyList<IReadOnlyList<BoundSwitchLogicalPatternTerm>> alternatives)
    {
        foreach (IReadOnlyList<BoundSwitchLogicalPatternTerm> alternative in alternatives)
        {
            bool matches = true;
            foreach (BoundSwitchLogicalPatternTerm term in alternative)
            {
                bool termMatches = SwitchPatternMatches(
                    subject, Evaluate(term.Value), term.RelationalOperator);
                // For example, with subject 7, the group ">= 5 and not 7" first gets true and then
                // false, so the group fails and the next alternative is tried.
                matches &= term.Negated ? !termMatches : termMatches;
                if (!matches)
                    break;
            }
            if (matches)
                return true;
        }
        return false;
    }
}
