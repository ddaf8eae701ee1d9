/*
 * Resolves written type syntax into TypeSymbol values, binds implicit conversions between bound
 * expressions and target types, and builds scientific containers from nested array literals.
 * ResolveType tests the special names one after another (tuple marker, Optional, Result,
 * callables, tasks, resources, complex, Vector/Matrix/Tensor) before falling back to primitives,
 * type parameters, units and user types, and it recurses into itself for type arguments.
 * BindConversion takes the first rule that matches, in a fixed order. It then returns the
 * expression unchanged, wraps it in a conversion node, calls a user-defined implicit function, or
 * reports a diagnostic and returns BoundError. BindScientificConstructor relies on
 * TryFlattenScientificArray, which walks the literal recursively, fills one shared list in
 * row-major order, and computes the shape that the constructor then checks against the container
 * kind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Gathers the functions declared here plus every imported module's exported functions.
    /// Distinct drops a symbol that arrives by both routes, and the filter keeps only extensions of
    /// the requested kind. The query is lazy, so it reads both dictionaries afresh each time it is
    /// enumerated.
    /// </summary>
    private IEnumerable<FunctionSymbol> ExtensionMembers(ExtensionMemberKind kind) =>
        functionDeclarations.Values.Concat(importedModules.Values.SelectMany(module => module.ExportedFunctions))
            .Distinct().Where(function => function.IsExtension && function.ExtensionMemberKind == kind);
    /// <summary>
    /// Gives the element type selected by a constant tuple index; any other index reports SS3010
    /// and yields Error.
    /// </summary>
    private TypeSymbol ResolveTupleIndexType(TypeSymbol tupleType, ExpressionSyntax indexSyntax)
    {
        // Only a numeric literal counts, and underscores are stripped before parsing, so `1_0`
        // reads as 10. A value too big for int fails TryParse and falls through to the error. For
        // [int, string, bool], index 2 yields bool, while 3 is rejected.
        if (indexSyntax is LiteralExpressionSyntax { LiteralToken.Kind: TokenKind.Number } literal &&
            int.TryParse(literal.LiteralToken.Text.Replace("_", string.Empty, StringComparison.Ordinal),
                NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) &&
            value >= 0 && value < tupleType.ElementTypes.Count)
        {
            return tupleType.ElementTypes[value];
        }
        Report("SS3010", "A tuple index must be a constant integer within the tuple's bounds.", indexSyntax.Span);
        return TypeSymbol.Error;
    }

    private TypeSymbol ResolveType(TypeSyntax syntax)
    {
        // Wraps a resolved type in one array level per rank and then in Optional when `?` is
        // present, so `Func<int>[]?` becomes an optional array of callables.
        TypeSymbol ApplyArrayRanks(TypeSymbol callable)
        {
            for (var rank = 0; rank < syntax.ArrayRank; rank++)
            {
                callable = TypeSymbol.ArrayOf(callable);
            }
            return syntax.IsNullable ? TypeSymbol.OptionalOf(callable) : callable;
        }

        // A tuple type has no source-level name: it is a bracketed sequence of element types
        // (`[int, string, bool]`). The parser reuses the NameToken slot for the tuple marker.
        if (syntax.NameToken.Kind == TokenKind.Identifier && syntax.NameToken.Text == "<tuple>")
        {
            // A bracket with zero or one element type is rejected before any element is resolved;
            // otherwise each element resolves recursively.
            if (syntax.TypeArguments.Count < 2)
            {
                Report("SS3003", "A tuple type requires at least two element types.", syntax.Span);
                return TypeSymbol.Error;
            }
            var tuple = TypeSymbol.TupleOf(syntax.TypeArguments.Select(ResolveType).ToArray());
            for (var rank = 0; rank < syntax.ArrayRank; rank++)
            {
                tuple = TypeSymbol.ArrayOf(tuple);
            }
            return syntax.IsNullable ? TypeSymbol.OptionalOf(tuple) : tuple;
        }

        if (syntax.NameToken.Kind == TokenKind.Identifier &&
            syntax.NameToken.Text == "Optional")
        {
            // Optional rejects both suffixes on itself, so `Optional<int>[]` and `Optional<int>?`
            // are both errors.
            if (syntax.TypeArguments.Count == 1 && syntax.ArrayRank == 0 && !syntax.IsNullable)
            {
                return TypeSymbol.OptionalOf(ResolveType(syntax.TypeArguments[0]));
            }
            Report("SS3073", "Optional requires exactly one type argument and cannot be suffixed by [] or ?.", syntax.Span);
            return TypeSymbol.Error;
        }
        if (syntax.NameToken.Kind == TokenKind.Identifier &&
            syntax.NameToken.Text == "Result")
        {
            // Both arguments resolve in order, and like Optional, Result also refuses [] and ?
            // suffixes.
            if (syntax.TypeArguments.Count == 2 && syntax.ArrayRank == 0 && !syntax.IsNullable)
            {
                return TypeSymbol.ResultOf(ResolveType(syntax.TypeArguments[0]), ResolveType(syntax.TypeArguments[1]));
            }
            Report("SS3073", "Result requires exactly two type arguments.", syntax.Span);
            return TypeSymbol.Error;
        }
        if (syntax.NameToken.Kind == TokenKind.Identifier &&
            syntax.NameToken.Text is "Action" or "Func")
        {
            // Arguments are resolved before the arity check, so an unknown argument type reports
            // its own error as well as any SS3063.
            var arguments = syntax.TypeArguments.Select(ResolveType).ToArray();
            if (syntax.NameToken.Text == "Action" && arguments.Length <= 4)
            {
                // Action always returns Unit, and every argument is a parameter.
                return ApplyArrayRanks(TypeSymbol.Callable(arguments, TypeSymbol.Unit));
            }
            if (syntax.NameToken.Text == "Func" && arguments.Length is >= 1 and <= 5)
            {
                // The last argument is the result and the rest are parameters, so `Func<int,
                // string, bool>` takes (int, string) and returns bool. A `Func` with no arguments
                // fails the range check.
                return ApplyArrayRanks(TypeSymbol.Callable(arguments[..^1], arguments[^1]));
            }
            Report("SS3063", syntax.NameToken.Text == "Action"
                ? "Action supports zero through four parameters."
                : "Func requires a result type and supports up to four parameters.", syntax.Span);
            return TypeSymbol.Error;
        }
        if (syntax.NameToken.Kind == TokenKind.Identifier && syntax.NameToken.Text == "Task")
        {
            var arguments = syntax.TypeArguments.Select(ResolveType).ToArray();
            if (arguments.Length <= 1)
            {
                // A bare `Task` means a task that produces Unit.
                return ApplyArrayRanks(TypeSymbol.TaskOf(arguments.Length == 0 ? TypeSymbol.Unit : arguments[0]));
            }
            Report("SS3065", "Task accepts zero or one result type.", syntax.Span);
            return TypeSymbol.Error;
        }

        if (syntax.NameToken.Kind == TokenKind.Identifier &&
            syntax.NameToken.Text is "CancellationTokenSource" or "CancellationToken")
        {
            return ApplyArrayRanks(syntax.NameToken.Text == "CancellationTokenSource"
                ? TypeSymbol.CancellationTokenSource
                : TypeSymbol.CancellationToken);
        }
        if (syntax.NameToken.Kind == TokenKind.Identifier &&
            syntax.NameToken.Text == "AtomicInt32")
        {
            // Array ranks are allowed, but type arguments and `?` are rejected.
            if (syntax.TypeArguments.Count != 0 || syntax.IsNullable) { Report("SS3100", "AtomicInt32 does not accept type arguments or nullable syntax.", syntax.Span); return TypeSymbol.Error; }
            return ApplyArrayRanks(TypeSymbol.AtomicInt32);
        }
        if (syntax.NameToken.Kind == TokenKind.Identifier && syntax.NameToken.Text is
            "BinaryStream" or "TcpClient" or "TcpListener")
        {
            // Resource types likewise allow only array ranks. The switch below can default to
            // TcpListener because the name test above leaves only three names.
            if (syntax.TypeArguments.Count != 0 || syntax.IsNullable)
            { Report("SS3074", syntax.NameToken.Text + " is an owned resource type and does not accept type arguments or nullable syntax.", syntax.Span); return TypeSymbol.Error; }
            var resourceType = syntax.NameToken.Text switch
                {
                    "BinaryStream" => TypeSymbol.BinaryStream,
                    "TcpClient" => TypeSymbol.TcpClient,
                    _ => TypeSymbol.TcpListener,
                };
            return ApplyArrayRanks(resourceType);
        }
        if (syntax.NameToken.Kind == TokenKind.Identifier && syntax.NameToken.Text == "complex")
        {
            if (syntax.TypeArguments.Count > 1)
            { Report("SS3072", "complex accepts zero or one f32/f64 precision argument.", syntax.Span); return TypeSymbol.Error; }

            // Without an argument the precision is f64, giving ComplexDouble. `complex<f32>` gives
            // ComplexFloat, and any other argument, such as int, reports SS3072.
            var precision = syntax.TypeArguments.Count == 0
                ? TypeSymbol.Double
                : ResolveType(syntax.TypeArguments[0]);
            var componentType = precision.Kind switch
            {
                SemanticType.Float => TypeSymbol.ComplexFloat,
                SemanticType.Double => TypeSymbol.ComplexDouble,
                _ => TypeSymbol.Error,
            };
            if (componentType.Kind == SemanticType.Error)
            {
                Report("SS3072", "complex supports only f32 or f64 component precision.", syntax.Span);
                return componentType;
            }
            return ApplyArrayRanks(componentType);
        }
        // A user type named Vector, Matrix or Tensor shadows the built-in container, so that name
        // then resolves through the user-type path further down.
        if (syntax.NameToken.Kind == TokenKind.Identifier && syntax.NameToken.Text is
            "Vector" or "Matrix" or "Tensor" && !userTypes.ContainsKey(syntax.NameToken.Text))
        {
            // Array ranks are rejected here, but a `?` suffix is still allowed and wraps the
            // container in Optional at the end.
            if (syntax.TypeArguments.Count > 1 || syntax.ArrayRank != 0)
            {
                Report("SS3070", syntax.NameToken.Text + " accepts zero or one real/complex element type and cannot have array ranks.", syntax.Span);
                return TypeSymbol.Error;
            }
            var element = syntax.TypeArguments.Count == 0 ? TypeSymbol.Double : ResolveType(syntax.TypeArguments[0]);

            // Quantity elements are accepted alongside real and complex ones.
            if (element.Kind is not SemanticType.Float and not SemanticType.Double
                    and not SemanticType.ComplexFloat and not SemanticType.ComplexDouble
                    and not SemanticType.Quantity)
            {
                Report("SS3070", syntax.NameToken.Text + " supports f32, f64, complex<f32>, or complex<f64> elements.", syntax.Span);
                return TypeSymbol.Error;
            }

            var kind = syntax.NameToken.Text switch
            {
                "Vector" => ScientificContainerKind.Vector,
                "Matrix" => ScientificContainerKind.Matrix,
                _ => ScientificContainerKind.Tensor,
            };
            var fixedRank = kind switch
            {
                ScientificContainerKind.Vector => 1,
                ScientificContainerKind.Matrix => 2,
                _ => 1,
            };
            // A declared container type carries -1 for each extent, while containers built from
            // literals carry counted extents. The number of entries comes from fixedRank.
            var runtimeType = TypeSymbol.ScientificArrayOf(element, kind, Enumerable.Repeat(-1, fixedRank).ToArray());
            return syntax.IsNullable ? TypeSymbol.OptionalOf(runtimeType) : runtimeType;
        }

        // The arms are tried in order. A type parameter of the enclosing declaration therefore
        // hides a unit or user type of the same name, and a unit hides a user type.
        var resolvedType = syntax.NameToken.Kind switch
        {
            TokenKind.IntKeyword => TypeSymbol.Int,
            TokenKind.LongKeyword => TypeSymbol.Long,
            TokenKind.FloatKeyword => TypeSymbol.Float,
            TokenKind.DoubleKeyword => TypeSymbol.Double,
            TokenKind.Identifier when syntax.NameToken.Text == "f32" => TypeSymbol.Float,
            TokenKind.Identifier when syntax.NameToken.Text == "f64" => TypeSymbol.Double,
            TokenKind.Identifier when syntax.NameToken.Text == "string" => TypeSymbol.String,
            TokenKind.Identifier when syntax.NameToken.Text == "bool" => TypeSymbol.Bool,
            // Inside a generic declaration a parameter is an opaque compile-time type.
            TokenKind.Identifier when declaringTypeParameters?.ContainsKey(syntax.NameToken.Text) == true =>
                TypeSymbol.TypeParameter(syntax.NameToken.Text),
            TokenKind.Identifier when unitRegistry.TryGet(syntax.NameToken.Text, out var unit) =>
                TypeSymbol.Quantity(unit),
            TokenKind.Identifier when userTypes.TryGetValue(syntax.NameToken.Text, out var userType) =>
                ResolveUserType(syntax, userType),
            TokenKind.DecimalKeyword => TypeSymbol.Decimal,
            TokenKind.UnitKeyword => TypeSymbol.Unit,
            TokenKind.VoidKeyword => TypeSymbol.Unit,
            _ => TypeSymbol.Error,
        };

        // A missing name token yields Error without a message, and only a written but unknown name
        // reports SS3003. The array and `?` wrappers below still apply to Error.
        if (resolvedType.Kind == SemanticType.Error && !syntax.NameToken.IsMissing)
        {
            Report("SS3003", $"Unknown type '{syntax.NameToken.Text}'. Use a supported primitive or array type.", syntax.NameToken.Span);
        }

        for (var rank = 0; rank < syntax.ArrayRank; rank++)
        {
            resolvedType = TypeSymbol.ArrayOf(resolvedType);
        }

        if (syntax.IsNullable)
        {
            resolvedType = TypeSymbol.OptionalOf(resolvedType);
        }

        return resolvedType;
    }

    /// <summary>
    /// Gives a user type its type arguments, resolving them and checking generic constraints.
    /// </summary>
    private TypeSymbol ResolveUserType(TypeSyntax syntax, UserTypeSymbol userType)
    {
        // In an open generic declaration a field type such as `Pair<A,B>` resolves to a
        // specialized runtime shape. Its arguments are the declaration parameters themselves.
        if (syntax.TypeArguments.Count == 0 && userType.TypeParameters.Count != 0 &&
            userType.TypeParameters.Keys.All(name => declaringTypeParameters?.ContainsKey(name) == true))
        {
            // For example, inside the declaration of Pair<A,B>, a bare `Pair` resolves to Pair
            // with the type parameters A and B as arguments. This applies only when every
            // parameter of the type is also a parameter of the current declaration.
            return TypeSymbol.User(userType, userType.TypeParameters.Keys.Select(TypeSymbol.TypeParameter).ToArray());
        }
        if (syntax.TypeArguments.Count != userType.TypeParameters.Count)
        {
            Report("SS3048", $"Type '{userType.Name}' expects {userType.TypeParameters.Count} type argument(s), but received {syntax.TypeArguments.Count}.", syntax.Span);
            // On an arity mismatch the nominal type is still returned, with every argument set to
            // Error, instead of a bare Error.
            return TypeSymbol.User(userType, Enumerable.Repeat(TypeSymbol.Error, userType.TypeParameters.Count).ToArray());
        }
        var typeArguments = syntax.TypeArguments.Select(ResolveType).ToArray();
        // Pairs each declared parameter name with its resolved argument, keyed with the configured
        // identifier comparer, for constraint checking. The returned type uses the resolved
        // arguments whether or not a constraint check reports.
        var arguments = userType.TypeParameters.Keys.Zip(typeArguments)
            .ToDictionary(pair => pair.First, pair => pair.Second, options.IdentifierComparer);
        ValidateGenericConstraints(userType.TypeParameters, arguments, syntax.Span);
        return TypeSymbol.User(userType, typeArguments);
    }

    private BoundExpression BindConversion(BoundExpression expression, TypeSymbol target, SourceSpan span)
    {
        // An Error on either side passes the expression through without a further diagnostic, and
        // an exact type match needs no node.
        if (expression.Type == SemanticType.Error || target.Kind == SemanticType.Error ||
            expression.ResolvedType.Equals(target))
        {
            return expression;
        }
        // A value of exactly T becomes Some when the target is Optional<T>. A value that would
        // need another conversion first does not match this rule.
        if (target.Kind == SemanticType.Optional && expression.ResolvedType.Equals(target.ElementType))
        {
            return new BoundOptionalSome(expression, span);
        }
        if (expression.Type == SemanticType.Quantity && target.Kind == SemanticType.Quantity)
        {
            // A quantity with no stored scalar type counts as Double-backed. With equal scalars
            // the original expression is returned, so no node is added; a Float-backed source with
            // a Double-backed target gets a BoundConversion.
            var sourceScalar = expression.ResolvedType.ElementType?.Kind ?? SemanticType.Double;
            var targetScalar = target.ElementType?.Kind ?? SemanticType.Double;
            // Components of different base units (for example metre and millimetre) are
            // dimensionally compatible; a Float-backed quantity still widens to Double without
            // changing magnitude. Affine point/delta kinds must match.
            if (expression.ResolvedType.Dimension == target.Dimension &&
                expression.ResolvedType.QuantityKind == target.QuantityKind &&
                (sourceScalar == targetScalar || CanImplicitlyConvert(sourceScalar, targetScalar)))
            {
                return sourceScalar == targetScalar
                    ? expression : new BoundConversion(expression, target, overflowChecksEnabled);
            }
            Report("SS3031", $"Cannot convert {expression.ResolvedType} to dimensionally incompatible {target}.", span);
            return new BoundError(span);
        }
        // An interface target matches any interface that AllInterfaces lists for the source, and
        // the next rule matches a class target through IsDerivedFrom.
        if (expression.ResolvedType.UserType is not null && target.UserType is { Kind: UserTypeKind.Interface } targetInterface &&
            AllInterfaces(expression.ResolvedType).Any(item => item.Equals(target)))
        {
            return new BoundConversion(expression, target, overflowChecksEnabled);
        }
        if (expression.ResolvedType.UserType is { } sourceType &&
            target.UserType is { } targetClass &&
            IsDerivedFrom(sourceType, targetClass))
        {
            return new BoundConversion(expression, target, overflowChecksEnabled);
        }
        // User-defined conversions are found by name: a conversion from a type Celsius to a type
        // Kelvin would be a function named `Kelvin_implicitFrom_Celsius`. Private overloads are
        // allowed, and the chosen one must return exactly the target type.
        if (expression.ResolvedType.UserType is not null && target.UserType is not null &&
            FindFunctions(target.UserType.Name + "_implicitFrom_" +
                expression.ResolvedType.UserType.Name) is { Count: > 0 } implicitConversions)
        {
            var representation = ResolveOverload($"implicit {target}",
                implicitConversions, [expression], span);
            // A null means no overload fitted; BoundError is returned here without a message of
            // its own.
            if (representation is null)
            {
                return new BoundError(span);
            }
            if (!representation.ReturnType.Equals(target))
            {
                Report("SS3004", $"User-defined implicit conversion '{representation.Name}' must return '{target}', but returns '{representation.ReturnType}'.", span);
                return new BoundError(span);
            }
            return BindConventionCall(representation, [expression], span);
        }
        if (expression.Type == SemanticType.Array && target.Kind == SemanticType.Array)
        {
            // Scientific containers are never rebuilt, so a compatible shape returns the
            // expression unchanged.
            if (expression.ResolvedType.IsScientificContainer || target.IsScientificContainer)
            {
                if (ScientificShapesCompatible(expression.ResolvedType, target))
                {
                    return expression;
                }
                Report("SS3070", $"Cannot convert scientific shape {expression.ResolvedType} to {target}.", span);
                return new BoundError(span);
            }
            // Only an array literal is converted, one element at a time, into a new literal typed
            // as the target, and any failed element makes the whole result an error. A non-literal
            // array falls to the SS3004 report.
            if (expression is BoundArray literal)
            {
                var converted = literal.Elements
                    .Select(element => BindConversion(element, target.ElementType!, element.Span))
                    .ToArray();
                return converted.Any(element => element.Type == SemanticType.Error)
                    ? new BoundError(span)
                    : new BoundArray(Array.AsReadOnly(converted), target, expression.Span);
            }
            Report("SS3004", $"Cannot safely convert {expression.ResolvedType} to {target}; convert array elements explicitly.", span);
            return new BoundError(span);
        }
        if (expression.Type == SemanticType.Tuple && target.Kind == SemanticType.Tuple)
        {
            // The element counts are compared before anything is converted.
            if (expression.ResolvedType.ElementTypes.Count != target.ElementTypes.Count)
            {
                Report("SS3004", $"Cannot convert tuple with {expression.ResolvedType.ElementTypes.Count} element(s) to {target}.", span);
                return new BoundError(span);
            }
            if (expression is BoundTupleExpression tuple)
            {
                // Each tuple element is converted to the matching target element type. Because
                // BindConversion calls itself here, nested tuples and array literals are converted
                // too.
                var converted = tuple.Elements
                    .Select((element, index) => BindConversion(element, target.ElementTypes[index], element.Span))
                    .ToArray();
                return converted.Any(element => element.Type == SemanticType.Error)
                    ? new BoundError(span)
                    : new BoundTupleExpression(Array.AsReadOnly(converted), expression.Span);
            }
            Report("SS3004", $"Cannot safely convert {expression.ResolvedType} to {target}; tuple elements require exact declared types.", span);
            return new BoundError(span);
        }
        // This is reached only after the interface, inheritance and user-conversion rules have
        // failed, so two nominal types here are unrelated.
        if (expression.ResolvedType.UserType is not null && target.UserType is not null)
        {
            Report("SS3004", $"Cannot implicitly convert unrelated nominal type '{expression.ResolvedType}' to '{target}'.", span);
            return new BoundError(span);
        }
        // Primitive widening is decided from the two kinds alone through CanImplicitlyConvert.
        if (CanImplicitlyConvert(expression.Type, target.Kind))
        {
            return new BoundConversion(expression, target, overflowChecksEnabled);
        }

        // When both sides are numeric, the failure is reported as possible precision loss and the
        // message suggests an explicit cast. Otherwise a general message is given.
        var numericNarrowing = IsNumeric(expression.Type) && IsNumeric(target.Kind);
        var message = numericNarrowing
            ? $"An implicit conversion from {expression.ResolvedType} to {target} could lose precision. " +
              $"Use an explicit '({target})value' conversion after checking its range."
            : $"Cannot safely convert {expression.ResolvedType} to {target}. Use a compatible declaration or value.";
        Report("SS3004", message, span);
        return new BoundError(span);
    }

    /// <summary>
    /// Builds a Vector, Matrix or Tensor from exactly one array literal, checking its element type,
    /// rank and extents.
    /// </summary>
    private BoundExpression BindScientificConstructor(string name, IReadOnlyList<BoundExpression> arguments,
        TypeSymbol? expectedType, SourceSpan span)
    {
        if (arguments.Count != 1 || arguments[0] is not BoundArray array)
        {
            Report("SS3070", name + " requires one rectangular array literal so its shape can be verified.", span);
            return new BoundError(span);
        }

        var kind = name switch
        {
            "Vector" => ScientificContainerKind.Vector,
            "Matrix" => ScientificContainerKind.Matrix,
            _ => ScientificContainerKind.Tensor,
        };
        // The element type comes from the expected type when that is a container of the same kind,
        // and otherwise from the literal's own element type.
        var expectedElement = expectedType?.IsScientificContainer == true &&
                               expectedType.ScientificContainer == kind
            ? expectedType.ElementType!
            : array.ResolvedType.ElementType!;
        if (expectedElement.Kind
            is not SemanticType.Float and not SemanticType.Double
            and not SemanticType.ComplexFloat and not SemanticType.ComplexDouble and not SemanticType.Quantity)
        {
            Report("SS3070", name + " supports real, complex, or compatible linear-quantity elements.", span);
            return new BoundError(span);
        }
        // Affine quantity kinds such as temperature points are refused; only Linear passes.
        if (expectedElement.Kind is SemanticType.Quantity &&
            expectedElement.QuantityKind is not QuantityKind.Linear)
        {
            Report("SS3070", name + " requires linear quantities; affine temperature points are not valid container elements.", span);
            return new BoundError(span);
        }

        var flattened = new List<BoundExpression>();
        // On failure the helper has already reported, so no further message is added here, and the
        // partly filled list is discarded.
        if (!TryFlattenScientificArray(array, flattened, expectedElement, out var shape))
        {
            return new BoundError(span);
        }
        var expectedRank = kind switch
        {
            ScientificContainerKind.Vector => 1,
            ScientificContainerKind.Matrix => 2,
            _ => shape.Length,
        };
        // Vector needs rank 1 and Matrix needs rank 2, while a Tensor takes whatever rank the
        // literal has.
        if (shape.Length != expectedRank || kind == ScientificContainerKind.Tensor && shape.Length == 0)
        {
            Report("SS3070", name + " requires a rank-" +
                (kind == ScientificContainerKind.Tensor ? "one-or-greater" : expectedRank) +
                " rectangular literal; received rank " + shape.Length + ".", span);
            return new BoundError(span);
        }
        // An empty literal gives shape [0], and `[[], []]` gives [2, 0]. Both are rejected because
        // no extent may be zero.
        if (shape.Any(extent => extent <= 0))
        {
            Report("SS3070", name + " cannot infer inner extents from an empty literal.", span);
            return new BoundError(span);
        }
        // The elements are stored in row-major order with the measured shape: `Matrix([[1, 2, 3],
        // [4, 5, 6]])` gives shape [2, 3] holding six elements.
        return new BoundArray(flattened.AsReadOnly(),
            TypeSymbol.ScientificArrayOf(expectedElement, kind, shape), span);
    }
    /// <summary>
    /// Recursively flattens a nested literal into the shared list in row-major order and returns
    /// its shape, whose first extent is this level's element count.
    /// </summary>
    private bool TryFlattenScientificArray(BoundArray array, List<BoundExpression> flattened,
        TypeSymbol elementType, out int[] shape)
    {
        shape = [array.Elements.Count];
        int[]? childShape = null;
        foreach (var element in array.Elements)
        {
            if (element is BoundArray nested)
            {
                // Each nested row is flattened first, and its shape must equal the first row's.
                // For [[1, 2], [3]], the second row fails because [1] differs from [2].
                if (!TryFlattenScientificArray(nested, flattened, elementType, out var nestedShape))
                {
                    return false;
                }
                if (childShape is not null && !childShape.SequenceEqual(nestedShape))
                {
                    Report("SS3070", "Scientific container literals must be rectangular; ragged rows are not allowed.", nested.Span);
                    return false;
                }
                childShape = nestedShape;
                continue;
            }
            // A scalar is an error if any sibling is an array, whichever comes first, so [1, [2]]
            // and [[1], 2] both fail.
            if (childShape is not null || array.Elements.Any(item => item is BoundArray))
            {
                Report("SS3070", "Scientific container literals cannot mix scalar and nested-array elements.", element.Span);
                return false;
            }

            // Integer literals must be exactly representable in the requested component type
            // before the element itself gets converted.
            var literal = element is BoundConversion { Expression: var underlying } ? underlying : element;
            // Round-tripping a value through double or float shows whether it is exact.
            // 9007199254740993 becomes 9007199254740992 as a double, and 16777217 becomes 16777216
            // as a float. Kinds other than Double and ComplexDouble are tested against float.
            bool ScientificIntegerIsExact(long value, SemanticType type) =>
                type is SemanticType.Double or SemanticType.ComplexDouble
                    ? (long)(double)value == value
                    : (long)(float)value == value;
            // The literal is taken from beneath any BoundConversion wrapper, so an int literal
            // that has already been converted is still checked.
            if (literal is BoundLiteral { Value: int or long } integer &&
                !ScientificIntegerIsExact(Convert.ToInt64(integer.Value, CultureInfo.InvariantCulture),
                    elementType.Kind == SemanticType.Quantity
                        ? (elementType.ElementType?.Kind ?? SemanticType.Double)
                        : elementType.Kind))
            {
                var literalValue = Convert.ToInt64(integer.Value, CultureInfo.InvariantCulture);
                Report("SS3007", $"Integer literal '{literalValue.ToString(CultureInfo.InvariantCulture)}' is not exactly representable as {DisplayType(elementType.Kind)}.", element.Span);
                return false;
            }
            BoundExpression? converted = null;
            // For f32 elements, a numeric literal is rebuilt directly as a float literal. A value
            // beyond float range, such as 1e39, becomes infinity and is rejected.
            if (elementType.Kind == SemanticType.Float && literal is BoundLiteral floatLiteral && IsNumeric(floatLiteral.Type))
            {
                var value = Convert.ToSingle(floatLiteral.Value, CultureInfo.InvariantCulture);
                if (!float.IsFinite(value))
                {
                    Report("SS3007", "Scientific literal is not representable as " + DisplayType(elementType.Kind) + ".", element.Span);
                    return false;
                }
                converted = new BoundLiteral(value, TypeSymbol.Float, element.Span);
            }
            else if (elementType.Kind == SemanticType.ComplexFloat && literal is BoundLiteral complexLiteral)
            {
                // A real literal becomes a complex number with a zero imaginary part. Each
                // component is rounded through float and stored back as double, so 0.1 is kept as
                // 0.100000001490116.
                var complex = complexLiteral.Value is System.Numerics.Complex complexValue
                    ? complexValue
                    : new System.Numerics.Complex(Convert.ToDouble(complexLiteral.Value, CultureInfo.InvariantCulture), 0d);
                if (!float.IsFinite((float)complex.Real) || !float.IsFinite((float)complex.Imaginary))
                {
                    Report("SS3007", "Scientific complex literal is not representable as complex<f32>.", element.Span);
                    return false;
                }
                converted = new BoundLiteral(new System.Numerics.Complex((double)(float)complex.Real, (double)(float)complex.Imaginary), TypeSymbol.ComplexFloat, element.Span);
            }
            // Every other element type, and any element that is not a literal, goes through
            // BindConversion, which may report its own diagnostic.
            converted ??= BindConversion(element, elementType, element.Span);
            if (converted.Type == SemanticType.Error)
            {
                return false;
            }
            flattened.Add(converted);
        }

        // With nested rows, the shape is this level's count followed by the common row shape; an
        // all-scalar level keeps [count].
        if (childShape is not null)
        {
            shape = new[] { array.Elements.Count }.Concat(childShape).ToArray();
        }
        return true;
    }
}
