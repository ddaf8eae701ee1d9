/*
 * Binds several special call forms into typed bound nodes. Each binder first checks the argument
 * count, then binds each argument with BindExpression against an expected type and coerces it with
 * BindConversion. Omitted optional arguments get literal defaults, so every node of one kind has a
 * fixed operand layout. Malformed calls report a diagnostic and yield BoundError.
 * BindConcurrencyCall returns null when the call is not one of its forms, leaving the call to
 * other binding.
 */
using System.Numerics;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Tries three shapes in order: Parallel.For, Parallel.Reduce, then an AtomicInt32 member call.
    /// The first match decides the result, and null means none matched.
    /// </summary>
    private BoundExpression BindConcurrencyCall(CallExpressionSyntax syntax)
    {
        // The member name must equal "For" exactly, while the receiver name is compared through
        // NameEquals.
        if (syntax.Callee is MemberAccessExpressionSyntax { Target: NameExpressionSyntax receiverName, Name.Text: "For" } && NameEquals(receiverName.IdentifierToken.Text, "Parallel"))
        {
            // Accepts 3 to 5 arguments: for example Parallel.For(0, n, body) has 3, and adding a
            // worker count and a schedule makes 5.
            if (syntax.Arguments.Count is < 3 or > 5)
            {
                Report("SS3100", "Parallel.For expects start, end, Action<int>, and optional worker-count and schedule arguments.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            var start = BindConversion(BindExpression(syntax.Arguments[0], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[0].Span);
            var end = BindConversion(BindExpression(syntax.Arguments[1], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[1].Span);
            var actionType = TypeSymbol.Callable(new[] { TypeSymbol.Int }, TypeSymbol.Unit);
            // The body is bound with the expected Action<int> type, which lets a lambda take its
            // parameter type from it; the result must then match that type exactly.
            var body = BindExpression(syntax.Arguments[2], actionType);
            if (!body.ResolvedType.Equals(actionType))
            {
                Report("SS3100", "Parallel.For body must be an Action<int>.", syntax.Arguments[2].Span);
                return new BoundError(syntax.Span);
            }

            // Defaults of 0 workers and "static" schedule mean the bound node always carries five
            // operands, in the order start, end, body, workerCount, schedule.
            var workerCount = syntax.Arguments.Count >= 4
                ? BindConversion(BindExpression(syntax.Arguments[3], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[3].Span)
                : new BoundLiteral(0, TypeSymbol.Int, syntax.Span);
            var schedule = syntax.Arguments.Count == 5
                ? BindConversion(BindExpression(syntax.Arguments[4], TypeSymbol.String), TypeSymbol.String, syntax.Arguments[4].Span)
                : new BoundLiteral("static", TypeSymbol.String, syntax.Span);
            return new BoundConcurrencyCall(ConcurrencyOperation.ParallelFor, [start, end, body, workerCount, schedule], TypeSymbol.Long, syntax.Span);
        }

        if (syntax.Callee is MemberAccessExpressionSyntax { Target: NameExpressionSyntax reducerTarget, Name.Text: "Reduce" } && NameEquals(reducerTarget.IdentifierToken.Text, "Parallel"))
        {
            if (syntax.Arguments.Count is < 5 or > 7)
            {
                Report("SS3100", "Parallel.Reduce expects start, end, mapper, reducer, seed, and optional worker-count and reproducibility arguments.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            var start = BindConversion(BindExpression(syntax.Arguments[0], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[0].Span);
            var end = BindConversion(BindExpression(syntax.Arguments[1], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[1].Span);
            // The seed is bound first and without an expected type, because its type fixes the
            // mapper and reducer signatures below; binding the callables first would leave them
            // nothing to match against.
            var seed = BindExpression(syntax.Arguments[4], null);
            // Error and Unit seeds are rejected because the callable types built from them could
            // not describe a usable accumulator.
            if (seed.ResolvedType.Kind is SemanticType.Error or SemanticType.Unit)
            {
                Report("SS3100", "Parallel.Reduce seed must be a concrete value.", syntax.Arguments[4].Span);
                return new BoundError(syntax.Span);
            }

            // With a seed of type T the mapper must be (int) -> T and the reducer (T, T) -> T; the
            // whole call also has type T.
            var mapperType = TypeSymbol.Callable(new[] { TypeSymbol.Int }, seed.ResolvedType);
            var reducerType = TypeSymbol.Callable(new[] { seed.ResolvedType, seed.ResolvedType }, seed.ResolvedType);
            var mapper = BindExpression(syntax.Arguments[2], mapperType);
            var reducer = BindExpression(syntax.Arguments[3], reducerType);
            // One diagnostic covers both callables and is reported on the whole call, naming both
            // expected signatures.
            if (!mapper.ResolvedType.Equals(mapperType) || !reducer.ResolvedType.Equals(reducerType))
            {
                Report("SS3100", $"Parallel.Reduce requires mapper {mapperType} and reducer {reducerType}.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            var workerCount = syntax.Arguments.Count >= 6
                ? BindConversion(BindExpression(syntax.Arguments[5], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[5].Span)
                : new BoundLiteral(0, TypeSymbol.Int, syntax.Span);
            // Omitting both optional arguments yields 0 workers and "strict", so the node always
            // has seven operands in the order start, end, mapper, reducer, seed, workerCount,
            // reproducibility.
            var reproducibility = syntax.Arguments.Count == 7
                ? BindConversion(BindExpression(syntax.Arguments[6], TypeSymbol.String), TypeSymbol.String, syntax.Arguments[6].Span)
                : new BoundLiteral("strict", TypeSymbol.String, syntax.Span);
            return new BoundConcurrencyCall(ConcurrencyOperation.ParallelReduce, [start, end, mapper, reducer, seed, workerCount, reproducibility], seed.ResolvedType, syntax.Span);
        }

        // Matches on the member name alone, so any receiver with one of these member names reaches
        // this branch.
        if (syntax.Callee is MemberAccessExpressionSyntax { Name.Text: "Load" or "Store" or "Exchange" or "FetchAdd" or "FetchSubtract" or "CompareExchange" } member)
        {
            var target = BindExpression(member.Target, null);
            // A receiver that is not AtomicInt32 gives null with no diagnostic, leaving the call
            // to other binding.
            if (target.ResolvedType.Kind != SemanticType.AtomicInt32)
            {
                return null;
            }

            if (member.Name.Text == "Load")
            {
                if (syntax.Arguments.Count > 1)
                {
                    Report("SS3100", "AtomicInt32.Load expects an optional memory-order string.", syntax.Span);
                    return new BoundError(syntax.Span);
                }

                // With no argument the memory order defaults to the literal "seq-cst"; the same
                // default is used by every atomic operation below.
                var order = syntax.Arguments.Count == 0
                    ? new BoundLiteral("seq-cst", TypeSymbol.String, syntax.Span)
                    : BindConversion(BindExpression(syntax.Arguments[0], TypeSymbol.String), TypeSymbol.String, syntax.Arguments[0].Span);
                return new BoundConcurrencyCall(ConcurrencyOperation.AtomicInt32Load, [target, order], TypeSymbol.Int, syntax.Span);
            }

            if (member.Name.Text is "Store" or "Exchange")
            {
                if (syntax.Arguments.Count is < 1 or > 2)
                {
                    Report("SS3100", $"AtomicInt32.{member.Name.Text} expects an int value and optional memory-order string.", syntax.Span);
                    return new BoundError(syntax.Span);
                }

                var value = BindConversion(BindExpression(syntax.Arguments[0], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[0].Span);
                var order = syntax.Arguments.Count == 1
                    ? new BoundLiteral("seq-cst", TypeSymbol.String, syntax.Span)
                    : BindConversion(BindExpression(syntax.Arguments[1], TypeSymbol.String), TypeSymbol.String, syntax.Arguments[1].Span);
                // Store and Exchange share argument checks; Store is typed Unit, while Exchange is
                // typed Int.
                return new BoundConcurrencyCall(
                    member.Name.Text == "Store" ? ConcurrencyOperation.AtomicInt32Store : ConcurrencyOperation.AtomicInt32Exchange,
                    [target, value, order],
                    member.Name.Text == "Store" ? TypeSymbol.Unit : TypeSymbol.Int,
                    syntax.Span);
            }

            if (member.Name.Text is "FetchAdd" or "FetchSubtract")
            {
                if (syntax.Arguments.Count is < 1 or > 2)
                {
                    Report("SS3100", $"AtomicInt32.{member.Name.Text} expects one int amount and an optional memory-order string.", syntax.Span);
                    return new BoundError(syntax.Span);
                }

                var amount = BindConversion(BindExpression(syntax.Arguments[0], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[0].Span);
                var order = syntax.Arguments.Count == 1
                    ? new BoundLiteral("seq-cst", TypeSymbol.String, syntax.Span)
                    : BindConversion(BindExpression(syntax.Arguments[1], TypeSymbol.String), TypeSymbol.String, syntax.Arguments[1].Span);
                return new BoundConcurrencyCall(
                    member.Name.Text == "FetchAdd" ? ConcurrencyOperation.AtomicInt32FetchAdd : ConcurrencyOperation.AtomicInt32FetchSubtract,
                    [target, amount, order],
                    TypeSymbol.Int,
                    syntax.Span);
            }

            // Only CompareExchange reaches here, since every other matched name has already
            // returned; it takes 2 to 4 arguments.
            if (syntax.Arguments.Count is < 2 or > 4)
            {
                Report("SS3100", "AtomicInt32.CompareExchange expects replacement and comparand int arguments.", syntax.Span);
                return new BoundError(syntax.Span);
            }

            var replacement = BindConversion(BindExpression(syntax.Arguments[0], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[0].Span);
            var comparand = BindConversion(BindExpression(syntax.Arguments[1], TypeSymbol.Int), TypeSymbol.Int, syntax.Arguments[1].Span);
            var success = syntax.Arguments.Count < 3
                ? new BoundLiteral("seq-cst", TypeSymbol.String, syntax.Span)
                : BindConversion(BindExpression(syntax.Arguments[2], TypeSymbol.String), TypeSymbol.String, syntax.Arguments[2].Span);
            // When no failure order is given, the success order node itself is reused. For
            // example, CompareExchange(5, 3, "acq-rel") gets "acq-rel" for both, and with only two
            // arguments both are "seq-cst".
            var failure = syntax.Arguments.Count < 4
                ? success
                : BindConversion(BindExpression(syntax.Arguments[3], TypeSymbol.String), TypeSymbol.String, syntax.Arguments[3].Span);
            return new BoundConcurrencyCall(
                ConcurrencyOperation.AtomicInt32CompareExchange,
                [target, replacement, comparand, success, failure],
                TypeSymbol.Int,
                syntax.Span);
        }

        // Reached when the callee is not a member access of any handled shape.
        return null;
    }

    /// <summary>
    /// Binds an array or view transform taking a single callable. The receiver must carry an
    /// element type, which fixes the callable's expected signature.
    /// </summary>
    private BoundExpression BindCollectionTransform(CallExpressionSyntax syntax, MemberAccessExpressionSyntax member)
    {
        var target = BindExpression(member.Target, null);
        if (target.ResolvedType.Kind is not (SemanticType.Array or SemanticType.View) || target.ResolvedType.ElementType is not { } element)
        {
            Report("SS3011", $"'{member.Name.Text}' requires an array or view receiver.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        if (syntax.Arguments.Count != 1)
        {
            Report("SS3011", $"'{member.Name.Text}' expects one callable argument, but received {syntax.Arguments.Count}.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        // Predicate names expect a callable returning bool. Selector names accept any non-Error,
        // non-Unit return type; everything else expects a callable returning the element type.
        var predicate = NameEquals(member.Name.Text, "Filter") || NameEquals(member.Name.Text, "Any") || NameEquals(member.Name.Text, "All")
            || NameEquals(member.Name.Text, "CountWhere") || NameEquals(member.Name.Text, "FindIndex") || NameEquals(member.Name.Text, "TakeWhile") || NameEquals(member.Name.Text, "SkipWhile");
        var selector = NameEquals(member.Name.Text, "Map") || NameEquals(member.Name.Text, "DistinctBy") || NameEquals(member.Name.Text, "OrderBy")
            || NameEquals(member.Name.Text, "MinBy") || NameEquals(member.Name.Text, "MaxBy");
        // Reduce and Scan take two element parameters and all others take one. For element int,
        // Filter expects (int) -> bool, Reduce expects (int, int) -> int, and a selector expects
        // (int) -> Error.
        var callee = TypeSymbol.Callable(
            NameEquals(member.Name.Text, "Reduce") || NameEquals(member.Name.Text, "Scan") ? new[] { element, element } : new[] { element },
            predicate ? TypeSymbol.Bool : selector ? TypeSymbol.Error : element);
        // For a selector the expected return type is Error, so the exact equality check below
        // cannot pass, and selectors are accepted only through selectorShape.
        var argument = BindExpression(syntax.Arguments[0], callee);
        // selectorShape accepts a one-parameter callable whose parameter equals the element type
        // and whose return type is concrete. For example, Map over int with an (int) -> string
        // lambda passes here.
        var selectorShape = selector
            && argument.ResolvedType.Kind == SemanticType.Callable
            && argument.ResolvedType.ElementTypes.Count == 1
            && argument.ResolvedType.ElementTypes[0].Equals(element)
            && argument.ResolvedType.ElementType!.Kind is not (SemanticType.Error or SemanticType.Unit);
        if (!argument.ResolvedType.Equals(callee) && !selectorShape)
        {
            Report("SS3011", $"'{member.Name.Text}' requires a callable with signature {callee}.", syntax.Arguments[0].Span);
            return new BoundError(syntax.Span);
        }

        // The chain ends in SkipWhile, so any name not matched by an earlier test maps to
        // SkipWhile.
        var operation = NameEquals(member.Name.Text, "Filter") ? CollectionOperation.Filter
            : NameEquals(member.Name.Text, "Map") ? CollectionOperation.Map
            : NameEquals(member.Name.Text, "DistinctBy") ? CollectionOperation.DistinctBy
            : NameEquals(member.Name.Text, "OrderBy") ? CollectionOperation.OrderBy
            : NameEquals(member.Name.Text, "MinBy") ? CollectionOperation.MinBy
            : NameEquals(member.Name.Text, "MaxBy") ? CollectionOperation.MaxBy
            : NameEquals(member.Name.Text, "Reduce") ? CollectionOperation.Reduce
            : NameEquals(member.Name.Text, "Scan") ? CollectionOperation.Scan
            : NameEquals(member.Name.Text, "Any") ? CollectionOperation.Any
            : NameEquals(member.Name.Text, "All") ? CollectionOperation.All
            : NameEquals(member.Name.Text, "CountWhere") ? CollectionOperation.CountWhere
            : NameEquals(member.Name.Text, "FindIndex") ? CollectionOperation.FindIndex
            : NameEquals(member.Name.Text, "TakeWhile") ? CollectionOperation.TakeWhile
            : CollectionOperation.SkipWhile;
        // Results are Bool for Any/All and Int for CountWhere/FindIndex. Reduce, MinBy and MaxBy
        // give one element; the other operations give an array of the element type, except Map,
        // whose array takes the callable's return type (an (int) -> string Map yields an array of
        // string).
        var resultType = operation is CollectionOperation.Any or CollectionOperation.All ? TypeSymbol.Bool
            : operation is CollectionOperation.CountWhere or CollectionOperation.FindIndex ? TypeSymbol.Int
            : operation is CollectionOperation.TakeWhile or CollectionOperation.SkipWhile ? TypeSymbol.ArrayOf(element)
            : operation == CollectionOperation.Reduce ? element
            : operation == CollectionOperation.Scan ? TypeSymbol.ArrayOf(element)
            : operation is CollectionOperation.DistinctBy or CollectionOperation.OrderBy ? TypeSymbol.ArrayOf(element)
            : operation is CollectionOperation.MinBy or CollectionOperation.MaxBy ? element
            : operation == CollectionOperation.Map ? TypeSymbol.ArrayOf(argument.ResolvedType.ElementType!) : TypeSymbol.ArrayOf(element);
        return new BoundCollectionCall(operation, [target, argument], resultType, syntax.Span);
    }

    /// <summary>
    /// Produces the argument's name as a compile-time string literal; the argument is only checked
    /// for resolvability and never becomes part of the result.
    /// </summary>
    private BoundExpression BindNameOf(CallExpressionSyntax syntax)
    {
        if (syntax.Arguments.Count != 1)
        {
            Report("SS3074", "nameof requires exactly one identifier or member expression.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        var argument = syntax.Arguments[0];
        // A bare name must resolve as a scoped symbol, a user type or a function. A member access
        // only needs to bind to a non-Error type, and only its last name is used, so nameof(a.b.c)
        // gives "c".
        var text = argument switch
        {
            NameExpressionSyntax name when scope.TryLookup(name.IdentifierToken.Text, out _) || userTypes.ContainsKey(name.IdentifierToken.Text) || FindFunctions(name.IdentifierToken.Text).Count > 0 => name.IdentifierToken.Text,
            MemberAccessExpressionSyntax member when BindExpression(member, null).Type != SemanticType.Error => member.Name.Text,
            _ => null
        };
        if (text == null)
        {
            Report("SS3074", "nameof requires a resolvable identifier or member expression.", argument.Span);
            return new BoundError(syntax.Span);
        }

        return new BoundLiteral(text, TypeSymbol.String, syntax.Span);
    }

    /// <summary>
    /// Builds an ok or error result value; resultType's first element type is the ok payload type
    /// and its second the error payload type.
    /// </summary>
    private BoundExpression BindResultFactory(CallExpressionSyntax syntax, bool success, TypeSymbol resultType)
    {
        if (syntax.Arguments.Count != 1)
        {
            Report("SS3073", $"{(success ? "ok" : "error")} requires exactly one payload.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        // For a result type with element types [int, string], ok(1) binds its payload against int
        // and error("x") against string.
        var payloadType = resultType.ElementTypes[success ? 0 : 1];
        var payload = BindConversion(BindExpression(syntax.Arguments[0], payloadType), payloadType, syntax.Arguments[0].Span);
        // An Error payload is returned as is, without wrapping it or adding another diagnostic.
        if (payload.Type == SemanticType.Error)
        {
            return payload;
        }

        return success ? new BoundResultOk(payload, resultType, syntax.Span) : new BoundResultError(payload, resultType, syntax.Span);
    }
}
