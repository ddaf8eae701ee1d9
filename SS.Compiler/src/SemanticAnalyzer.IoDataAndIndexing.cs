/*
 * Binds calls to built-in I/O, large-data and quantity functions, array literals, and index or
 * slice expressions into bound nodes, checking argument counts and types and reporting coded
 * diagnostics. The three call binders share one shape: map the callee name to an operation, return
 * null when the name is not theirs, check the argument count, coerce arguments in place through
 * BindConversion, then pick a result type from the operation. Array literals either push an
 * expected element type down into their elements or infer one common type from them. Indexing
 * tries a custom collection getter first, then the built-in element types, then extension
 * indexers.
 */
namespace SS.Compiler;
public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Succeeds only when the expression is already a literal holding an int. Any other expression,
    /// including one that would evaluate to a constant, yields false and value 0.
    /// </summary>
    private static bool TryConstantInt(BoundExpression expression, out int value)
    { if (expression is BoundLiteral { Value: int constant }) { value = constant; return true; } value = 0; return false; }

    /// <summary>
    /// Succeeds only for an array literal whose every element is an int literal, copying the values
    /// in order. An empty array literal also succeeds with an empty result, because All is true for
    /// no elements.
    /// </summary>
    private static bool TryConstantIntArray(BoundExpression expression, out int[] values)
    {
        // The All check must pass before the Cast, so the Cast and the unboxing below cannot meet
        // a non-literal or non-int element.
        if (expression is BoundArray array && array.Elements.All(element => element is BoundLiteral { Value: int }))
        { values = array.Elements.Cast<BoundLiteral>().Select(element => (int)element.Value!).ToArray(); return true; }
        values = Array.Empty<int>(); return false;
    }

    /// <summary>
    /// Returns null when the name is no I/O built-in. On a wrong argument count it reports SS3037
    /// once and returns BoundError without checking any argument. Otherwise it always produces a
    /// BoundIoCall, even after reporting an argument type problem, so binding can continue past the
    /// error.
    /// </summary>
    private BoundExpression BindIoCall(SyntaxToken name, List<BoundExpression> arguments, SourceSpan span)
    {
        IoOperation? operation = NameEquals(name.Text, "readText") ? IoOperation.ReadText
            : NameEquals(name.Text, "writeText") ? IoOperation.WriteText
            : NameEquals(name.Text, "writeVersionedText") ? IoOperation.WriteVersionedText
            : NameEquals(name.Text, "fileExists") ? IoOperation.FileExists
            : NameEquals(name.Text, "createDirectory") ? IoOperation.CreateDirectory
            : NameEquals(name.Text, "listFiles") ? IoOperation.ListFiles
            : NameEquals(name.Text, "combinePath") ? IoOperation.CombinePath
            : NameEquals(name.Text, "readLine") ? IoOperation.ReadLine
            : NameEquals(name.Text, "readBytes") ? IoOperation.ReadBytes
            : NameEquals(name.Text, "writeBytes") ? IoOperation.WriteBytes
            : NameEquals(name.Text, "directoryExists") ? IoOperation.DirectoryExists
            : NameEquals(name.Text, "listDirectories") ? IoOperation.ListDirectories
            : NameEquals(name.Text, "normalizePath") ? IoOperation.NormalizePath
            : NameEquals(name.Text, "absolutePath") ? IoOperation.AbsolutePath
            : NameEquals(name.Text, "fileName") ? IoOperation.FileName
            : NameEquals(name.Text, "directoryName") ? IoOperation.DirectoryName
            : NameEquals(name.Text, "openBinary") ? IoOperation.OpenBinary
            : NameEquals(name.Text, "streamReadByte") ? IoOperation.StreamReadByte
            : NameEquals(name.Text, "streamWriteByte") ? IoOperation.StreamWriteByte
            : NameEquals(name.Text, "streamReadBytes") ? IoOperation.StreamReadBytes
            : NameEquals(name.Text, "streamWriteBytes") ? IoOperation.StreamWriteBytes
            : NameEquals(name.Text, "streamFlush") ? IoOperation.StreamFlush
            : NameEquals(name.Text, "streamPosition") ? IoOperation.StreamPosition
            : NameEquals(name.Text, "streamLength") ? IoOperation.StreamLength
            : NameEquals(name.Text, "jsonSerialize") ? IoOperation.JsonSerialize
            : NameEquals(name.Text, "jsonParseString") ? IoOperation.JsonParseString
            : NameEquals(name.Text, "jsonParseInt") ? IoOperation.JsonParseInt
            : NameEquals(name.Text, "jsonParseDouble") ? IoOperation.JsonParseDouble
            : NameEquals(name.Text, "jsonParseBool") ? IoOperation.JsonParseBool
            : NameEquals(name.Text, "jsonParseDoubleArray") ? IoOperation.JsonParseDoubleArray
            : NameEquals(name.Text, "tcpConnect") ? IoOperation.TcpConnect
            : NameEquals(name.Text, "tcpListen") ? IoOperation.TcpListen
            : NameEquals(name.Text, "tcpPort") ? IoOperation.TcpPort
            : NameEquals(name.Text, "tcpAccept") ? IoOperation.TcpAccept
            : NameEquals(name.Text, "networkSendLine") ? IoOperation.NetworkSendLine
            : NameEquals(name.Text, "networkReadLine") ? IoOperation.NetworkReadLine
            : null;
        // A null operation means the name belongs to no I/O built-in. No diagnostic is reported
        // here.
        if (operation is null) return null;
        // Arity per operation: readLine takes 0; writeText, combinePath, writeBytes, the stream
        // write and read-bytes calls, tcpAccept and the network calls take 2; writeVersionedText,
        // openBinary, tcpConnect and tcpListen take 3; everything else takes 1.
        var expected = operation is IoOperation.ReadLine ? 0 : operation is IoOperation.WriteText or IoOperation.CombinePath or IoOperation.WriteBytes or IoOperation.StreamWriteByte or IoOperation.StreamReadBytes or IoOperation.StreamWriteBytes or IoOperation.TcpPort or IoOperation.TcpAccept or IoOperation.NetworkSendLine or IoOperation.NetworkReadLine ? 2 : operation is IoOperation.WriteVersionedText or IoOperation.OpenBinary or IoOperation.TcpConnect or IoOperation.TcpListen ? 3 : 1;
        // tcpPort is also listed among the two-argument operations above. This override runs after
        // that choice, so tcpPort's final count is one, its listener.
        if (operation is IoOperation.TcpPort) expected = 1;
        // The message shows the final expected count. For example, tcpPort called with two
        // arguments reports that it expects 1.
        if (arguments.Count != expected) { Report("SS3037", $"'{name.Text}' expects {expected} argument(s).", span); return new BoundError(span); }
        // readLine has no arguments to check, so it returns its string-typed node before the
        // helpers below, which would index into the argument list.
        if (operation is IoOperation.ReadLine) return new BoundIoCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.String, span);
        // Reports SS3037 when the argument is not already a string, then replaces the list entry
        // with its conversion to string. The list is mutated in place, and the node built at the
        // end uses these converted entries.
        void StringArgument(int index)
        {
            if (arguments[index].Type != SemanticType.String) Report("SS3037", $"Argument {index + 1} to '{name.Text}' must be string.", arguments[index].Span);
            arguments[index] = BindConversion(arguments[index], TypeSymbol.String, arguments[index].Span);
        }
        // Unlike StringArgument, this reports nothing itself and leaves any mismatch to
        // BindConversion.
        void IntArgument(int index)
        {
            arguments[index] = BindConversion(arguments[index], TypeSymbol.Int, arguments[index].Span);
        }
        // These operations take a single path or JSON text argument, which must be a string.
        if (operation is IoOperation.ReadText or IoOperation.FileExists or IoOperation.CreateDirectory or IoOperation.ListFiles or IoOperation.ReadBytes or IoOperation.DirectoryExists or IoOperation.ListDirectories or IoOperation.NormalizePath or IoOperation.AbsolutePath or IoOperation.FileName or IoOperation.DirectoryName or IoOperation.JsonParseString or IoOperation.JsonParseInt or IoOperation.JsonParseDouble or IoOperation.JsonParseBool or IoOperation.JsonParseDoubleArray) StringArgument(0);
        else if (operation is IoOperation.WriteText or IoOperation.CombinePath) { StringArgument(0); StringArgument(1); }
        else if (operation is IoOperation.WriteVersionedText) { StringArgument(0); IntArgument(1); StringArgument(2); }
        else if (operation is IoOperation.WriteBytes) { StringArgument(0); arguments[1] = BindConversion(arguments[1], TypeSymbol.ArrayOf(TypeSymbol.Int), arguments[1].Span); }
        else if (operation is IoOperation.OpenBinary)
        {
            // openBinary takes two strings followed by an int.
            StringArgument(0);
            StringArgument(1);
            IntArgument(2);
        }
        else if (operation is IoOperation.StreamReadByte or IoOperation.StreamFlush or IoOperation.StreamPosition or IoOperation.StreamLength)
        {
            // Stream operations only check the kind of their first argument. On a mismatch they
            // still fall through and build the call.
            if (arguments[0].Type != SemanticType.BinaryStream) Report("SS3037", $"'{name.Text}' requires a binary stream.", arguments[0].Span);
        }
        else if (operation is IoOperation.StreamWriteByte or IoOperation.StreamReadBytes)
        {
            if (arguments[0].Type != SemanticType.BinaryStream) Report("SS3037", $"'{name.Text}' requires a binary stream.", arguments[0].Span);
            IntArgument(1);
        }
        else if (operation is IoOperation.StreamWriteBytes)
        {
            if (arguments[0].Type != SemanticType.BinaryStream) Report("SS3037", $"'{name.Text}' requires a binary stream.", arguments[0].Span);
            arguments[1] = BindConversion(arguments[1], TypeSymbol.ArrayOf(TypeSymbol.Int), arguments[1].Span);
        }
        else if (operation is IoOperation.JsonSerialize)
        {
            // IsJsonType accepts scalars and arrays nested to any depth. For example, int[][]
            // passes and a binary stream is rejected.
            if (!IsJsonType(arguments[0].ResolvedType)) Report("SS3037", "'jsonSerialize' supports scalar values and recursively supported arrays.", arguments[0].Span);
        }
        else if (operation is IoOperation.TcpConnect)
        {
            // tcpConnect and tcpListen share the same signature: a string and two ints.
            StringArgument(0);
            IntArgument(1);
            IntArgument(2);
        }
        else if (operation is IoOperation.TcpListen)
        {
            StringArgument(0);
            IntArgument(1);
            IntArgument(2);
        }
        else if (operation is IoOperation.TcpPort)
        {
            // tcpPort and tcpAccept check that their first argument is a listener. networkSendLine
            // and networkReadLine check for a client instead.
            if (arguments[0].Type != SemanticType.TcpListener) Report("SS3037", "'tcpPort' requires a TCP listener.", arguments[0].Span);
        }
        else if (operation is IoOperation.TcpAccept)
        {
            if (arguments[0].Type != SemanticType.TcpListener) Report("SS3037", "'tcpAccept' requires a TCP listener.", arguments[0].Span);
            IntArgument(1);
        }
        else if (operation is IoOperation.NetworkSendLine)
        {
            if (arguments[0].Type != SemanticType.TcpClient) Report("SS3037", "'networkSendLine' requires a TCP client.", arguments[0].Span);
            StringArgument(1);
        }
        else if (operation is IoOperation.NetworkReadLine)
        {
            if (arguments[0].Type != SemanticType.TcpClient) Report("SS3037", "'networkReadLine' requires a TCP client.", arguments[0].Span);
            IntArgument(1);
        }
        // Result type by operation. Operations not listed, such as writeText, createDirectory,
        // writeBytes, the stream writes, streamFlush and networkSendLine, fall to Unit.
        // writeVersionedText yields an int, and the stream position and length yield long.
        var type = operation switch { IoOperation.ReadLine or IoOperation.ReadText or IoOperation.CombinePath or IoOperation.NormalizePath or IoOperation.AbsolutePath or IoOperation.FileName or IoOperation.DirectoryName or IoOperation.JsonSerialize or IoOperation.JsonParseString or IoOperation.NetworkReadLine => TypeSymbol.String, IoOperation.FileExists or IoOperation.DirectoryExists or IoOperation.JsonParseBool => TypeSymbol.Bool, IoOperation.ListFiles or IoOperation.ListDirectories => TypeSymbol.ArrayOf(TypeSymbol.String), IoOperation.ReadBytes or IoOperation.StreamReadBytes => TypeSymbol.ArrayOf(TypeSymbol.Int), IoOperation.WriteVersionedText or IoOperation.StreamReadByte or IoOperation.JsonParseInt or IoOperation.TcpPort => TypeSymbol.Int, IoOperation.JsonParseDouble => TypeSymbol.Double, IoOperation.JsonParseDoubleArray => TypeSymbol.ArrayOf(TypeSymbol.Double), IoOperation.StreamPosition or IoOperation.StreamLength => TypeSymbol.Long, IoOperation.OpenBinary => TypeSymbol.BinaryStream, IoOperation.TcpConnect or IoOperation.TcpAccept => TypeSymbol.TcpClient, IoOperation.TcpListen => TypeSymbol.TcpListener, _ => TypeSymbol.Unit };
        return new BoundIoCall(operation.Value, arguments.AsReadOnly(), type, span);
    }

    /// <summary>
    /// Recurses through ElementType for arrays, so an array is accepted only when its innermost
    /// element kind is bool, int, double, string or unit.
    /// </summary>
    private static bool IsJsonType(TypeSymbol type) => type.Kind is SemanticType.Bool or SemanticType.Int or SemanticType.Double or SemanticType.String or SemanticType.Unit || type.Kind == SemanticType.Array && IsJsonType(type.ElementType);

    /// <summary>
    /// Returns null for names that are not large-data built-ins, and also for two dispose cases
    /// below. Every other failure reports SS3011 and returns BoundError.
    /// </summary>
    private BoundExpression BindDataCall(SyntaxToken name, List<BoundExpression> arguments, SourceSpan span)
    {
        DataOperation? operation = NameEquals(name.Text, "memoryMap") ? DataOperation.OpenMemoryMap : NameEquals(name.Text, "chunkedData") ? DataOperation.OpenChunked : NameEquals(name.Text, "streamData") ? DataOperation.OpenStream : NameEquals(name.Text, "dataRead") ? DataOperation.Read : NameEquals(name.Text, "dataWrite") ? DataOperation.Write : NameEquals(name.Text, "dataAppend") ? DataOperation.Append : NameEquals(name.Text, "dataHasNext") ? DataOperation.HasNext : NameEquals(name.Text, "dataLength") ? DataOperation.Length : NameEquals(name.Text, "dispose") ? DataOperation.Dispose : null;
        if (operation is null) return null;
        // dataRead needs only its resource when the first argument is a data stream, and needs a
        // resource plus an int index otherwise. dataWrite needs a resource, an index and a value.
        // memoryMap, chunkedData and dataAppend take two arguments, and the rest take one.
        var expected = operation is DataOperation.OpenMemoryMap or DataOperation.OpenChunked or DataOperation.Append ? 2 : operation is DataOperation.Read ? (arguments.Count > 0 && arguments[0].Type == SemanticType.DataStream ? 1 : 2) : operation is DataOperation.Write ? 3 : 1;
        if (arguments.Count != expected)
        {
            // A one-argument dispose on a view never reaches the count error here. Dispose always
            // expects exactly one argument, though, so this check only matches when the count
            // differs from one.
            if (operation is DataOperation.Dispose && arguments.Count == 1 && arguments[0].Type == SemanticType.View) return null;
            Report("SS3011", $"'{name.Text}' expects {expected} argument(s), but received {arguments.Count}.", span);
            return new BoundError(span);
        }
        // The open calls convert a path to string and, except for streamData, a size-like int.
        // They return before the resource checks below, since they create the resource rather than
        // take one.
        if (operation is DataOperation.OpenMemoryMap or DataOperation.OpenChunked)
        {
            arguments[0] = BindConversion(arguments[0], TypeSymbol.String, arguments[0].Span);
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundDataCall(operation.Value, arguments.AsReadOnly(), operation is DataOperation.OpenMemoryMap ? TypeSymbol.MemoryMap : TypeSymbol.ChunkedData, span);
        }
        if (operation is DataOperation.OpenStream)
        {
            arguments[0] = BindConversion(arguments[0], TypeSymbol.String, arguments[0].Span);
            return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.DataStream, span);
        }
        // Every later operation takes an existing resource as its first argument.
        var resourceType = arguments[0].ResolvedType;
        // A dispose on something that is not a large-data resource returns null and is not
        // reported here. Every other operation reports that an owned resource is required.
        if (resourceType.Kind is not (SemanticType.MemoryMap or SemanticType.ChunkedData or SemanticType.DataStream)) { if (operation is DataOperation.Dispose) return null; Report("SS3011", $"'{name.Text}' requires an owned large-data resource.", span); return new BoundError(span); }
        // Both read forms yield a double. The stream form has no index to convert.
        if (operation is DataOperation.Read)
        {
            if (resourceType.Kind is SemanticType.DataStream) return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Double, span);
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Double, span);
        }
        // Write, append, hasNext and length each apply to only one or two resource kinds. For
        // example, dataAppend on a memory map matches none of these branches and reaches the "not
        // supported" report at the end.
        if (operation is DataOperation.Write && resourceType.Kind is SemanticType.MemoryMap)
        {
            arguments[1] = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            arguments[2] = BindConversion(arguments[2], TypeSymbol.Double, arguments[2].Span);
            return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        }
        if (operation is DataOperation.Append && resourceType.Kind is SemanticType.ChunkedData) { arguments[1] = BindConversion(arguments[1], TypeSymbol.Double, arguments[1].Span); return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span); }
        if (operation is DataOperation.HasNext && resourceType.Kind is SemanticType.DataStream) return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Bool, span);
        if (operation is DataOperation.Length && resourceType.Kind is SemanticType.MemoryMap or SemanticType.ChunkedData) return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Long, span);
        // Dispose accepts any of the three resource kinds.
        if (operation is DataOperation.Dispose) return new BoundDataCall(operation.Value, arguments.AsReadOnly(), TypeSymbol.Unit, span);
        Report("SS3011", $"'{name.Text}' is not supported by {resourceType}.", span);
        return new BoundError(span);
    }

    /// <summary>
    /// Needs exactly a quantity and a string literal naming a unit. A unit symbol computed at run
    /// time is rejected with SS3031, because the lookup below happens during binding.
    /// </summary>
    private BoundExpression BindQuantityCall(SyntaxToken name, List<BoundExpression> arguments, SourceSpan span)
    {
        if (arguments.Count != 2 || arguments[0].Type != SemanticType.Quantity || arguments[1] is not BoundLiteral { Value: string symbol })
        { Report("SS3031", $"'{name.Text}' expects a quantity and a constant unit-symbol string.", span); return new BoundError(span); }
        if (!unitRegistry.TryGet(symbol, out var unit)) { Report("SS3030", $"Unknown unit symbol '{symbol}'.", arguments[1].Span); return new BoundError(span); }
        // The unit must match both the quantity's dimension and its kind. A unit with the right
        // dimension but a different quantity kind still fails.
        if (arguments[0].ResolvedType.Dimension != unit.Dimension || arguments[0].ResolvedType.QuantityKind != unit.Kind)
        { Report("SS3031", $"Unit '{symbol}' is incompatible with {arguments[0].ResolvedType}.", arguments[1].Span); return new BoundError(span); }
        // Both spellings map to each operation. Any other name that reaches this method binds as
        // Convert.
        var operation = NameEquals(name.Text, "valueIn") || NameEquals(name.Text, "ValueIn") ? QuantityOperation.ValueIn : NameEquals(name.Text, "formatQuantity") || NameEquals(name.Text, "Format") ? QuantityOperation.Format : QuantityOperation.Convert;
        // valueIn yields the quantity's element type, or double when it has none. Format and
        // Convert both yield a string.
        var type = operation == QuantityOperation.ValueIn ? arguments[0].ResolvedType.ElementType ?? TypeSymbol.Double : TypeSymbol.String;
        return new BoundQuantityCall(operation, arguments[0], unit, type, span);
    }
    /// <summary>
    /// The expected type flows in only when it is an array type. Each element is then bound against
    /// that array's element type, so nested literals see their own expected type.
    /// </summary>
    private BoundExpression BindBracketed(BracketedExpressionSyntax syntax, TypeSymbol expectedType)
    {
        var expectedElement = expectedType?.Kind == SemanticType.Array ? expectedType.ElementType : null;
        var elements = new List<BoundExpression>();
        foreach (var element in syntax.Elements)
            elements.Add(BindExpression(element, expectedElement));
        if (elements.Count == 0)
        {
            // An empty literal has nothing to infer from, so it needs an expected array type. For
            // example, int[] values = [] becomes an empty int array, while a bare [] reports
            // SS3012.
            if (expectedElement is null) { Report("SS3012", "An empty array requires an explicit element type, for example 'int[] values = []'.", syntax.Span); return new BoundError(syntax.Span); }
            return new BoundArray(elements.AsReadOnly(), TypeSymbol.ArrayOf(expectedElement), syntax.Span);
        }
        // An expected element type wins over inference. Mismatched elements are then left to the
        // conversions below, and SS3013 arises only from inference.
        var elementType = expectedElement ?? InferCommonElementType(elements);
        if (elementType.Kind == SemanticType.Error) { Report("SS3013", "Array elements must have one compatible element type.", syntax.Span); return new BoundError(syntax.Span); }
        // Every element is converted to the chosen type, even one that already has it, so the
        // literal's elements match its array type.
        for (var index = 0; index < elements.Count; index++)
            elements[index] = BindConversion(elements[index], elementType, elements[index].Span);
        return new BoundArray(elements.AsReadOnly(), TypeSymbol.ArrayOf(elementType), syntax.Span);
    }

    /// <summary>
    /// Requires at least one element, which the caller guarantees by handling the empty case first.
    /// The common type is folded left to right, starting from the first element's type.
    /// </summary>
    private TypeSymbol InferCommonElementType(IReadOnlyList<BoundExpression> elements)
    {
        var result = elements[0].ResolvedType;
        foreach (var element in elements.Skip(1))
        {
            if (!result.Equals(element.ResolvedType))
            {
                // The two literals carry only types, with null values, so that TryPromoteNumeric
                // can be asked which primitive two numeric types promote to. Its converted
                // operands are discarded.
                if (IsNumeric(result.Kind) && IsNumeric(element.Type))
                {
                    var left = new BoundLiteral(null, result, element.Span);
                    var right = new BoundLiteral(null, element.ResolvedType, element.Span);
                    if (TryPromoteNumeric(left, right, out _, out _, out var promoted)) { result = TypeSymbol.FromPrimitive(promoted); continue; }
                }
                // Any mismatch that numeric promotion cannot settle makes the whole array's type
                // Error. For example, [1, "a"] hits this on its second element.
                return TypeSymbol.Error;
            }
        }
        return result;
    }

    /// <summary>
    /// Indexing resolves in this order: range slices, from-end checks, a custom collection getter,
    /// built-in element types, then extension indexers.
    /// </summary>
    private BoundExpression BindIndex(IndexExpressionSyntax syntax)
    {
        var target = BindExpression(syntax.Target);
        if (syntax.Index is RangeExpressionSyntax range)
        {
            // The range is bound before the target kind is checked. The cast relies on BindRange
            // returning a BoundRange.
            var boundRange = BindRange(range);
            if (target.Type != SemanticType.Array)
            {
                Report("SS3010", "Range slicing is currently supported for arrays.", syntax.Target.Span);
                return new BoundError(syntax.Span);
            }
            return new BoundSlice(target, (BoundRange)boundRange, syntax.Span);
        }
        // The index is bound with int as its expected type, then converted explicitly, so a
        // non-int index goes through BindConversion's rules.
        var index = BindExpression(syntax.Index, TypeSymbol.Int);
        index = BindConversion(index, TypeSymbol.Int, syntax.Index.Span);
        // This check comes before the custom getter lookup, so a from-end index on any other kind
        // is rejected even when a getter exists.
        if (syntax.IsFromEnd && target.ResolvedType.Kind is not (SemanticType.Array or SemanticType.View or SemanticType.String))
        {
            Report("SS3010", "Index-from-end access is supported for arrays, views, and strings.", syntax.Target.Span);
            return new BoundError(syntax.Span);
        }
        // Custom collection types are indexed by their `this[int]` extension
        // getter.
        if (target.ResolvedType.UserType is { } userCollection
            && TryGetSingleFunction($"{userCollection.Name}_get", out var indexerGetter))
            return BindConventionCall(indexerGetter, [target, index], syntax.Span);
        // Indexing a string yields a string, not a separate character type. A tuple's element type
        // depends on the index syntax, through ResolveTupleIndexType.
        var elementType = target.ResolvedType.Kind switch
        {
            SemanticType.Array or SemanticType.View => target.ResolvedType.ElementType,
            SemanticType.String => TypeSymbol.String,
            SemanticType.Tuple => ResolveTupleIndexType(target.ResolvedType, syntax.Index),
            _ => TypeSymbol.Error
        };
        // Unknown kinds, or a tuple index that resolves to Error, fall back to overload resolution
        // over the extension indexer getters. SS3010 is reported only when no overload matches.
        if (elementType.Kind == SemanticType.Error)
        {
            List<BoundExpression> indexerArguments = [target, index];
            if (ResolveOverload("this[]",
                ExtensionMembers(ExtensionMemberKind.IndexGetter).ToArray(),
                indexerArguments, syntax.Span) is { } indexerFunction)
                return BindConventionCall(indexerFunction, indexerArguments, syntax.Span);
            Report("SS3010", "Only arrays, views, and strings can be indexed.", syntax.Target.Span);
            return new BoundError(syntax.Span);
        }
        // The node keeps both the index span and the whole expression's span, along with the
        // from-end flag.
        return new BoundIndex(target, index, elementType, syntax.Index.Span, syntax.Span, syntax.IsFromEnd);
    }
}
