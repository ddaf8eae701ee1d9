/*
 * Picks the function a call binds to, checks generic calls against their constraints, and tracks
 * whether out parameters are written before each exit. ResolveOverload scores every candidate of
 * matching arity and compatible argument modes. It infers type arguments silently with
 * TryInferTypeArguments, substitutes them with SubstituteType, and adds ConversionRank costs, so
 * the lowest score wins. BindConventionCall instead binds one known function, reporting inference
 * conflicts through InferTypeArguments and inserting conversions to the substituted parameter
 * types. FindFunctions merges local overloads with those exported by imported modules, and
 * OutParameterAssignedOnEveryExit walks bound statements carrying an "assigned so far" flag.
 */
using System.Numerics;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Returns the single applicable candidate with the lowest score, or null when nothing applies
    /// or several candidates tie. For example, a non-generic exact match scores 0, while a generic
    /// candidate taking one int argument as long scores 1 + 1*10 = 11, so the exact match wins.
    /// </summary>
    private FunctionSymbol ResolveOverload(
        string displayName,
        IReadOnlyList<FunctionSymbol> candidates,
        IReadOnlyList<BoundExpression> arguments,
        SourceSpan span,
        bool reportFailure = true,
        IReadOnlyList<SyntaxToken>? argumentModes = null)
    {
        // Candidates whose return type is still the error type may not be bound yet. Binding them
        // first lets their real signature take part; the declaration is found by reference
        // equality on the symbol.
        foreach (var candidate in candidates.Where(item => item.ReturnType.Kind == SemanticType.Error))
        {
            var declaration = functionDeclarations
                .FirstOrDefault(pair => ReferenceEquals(pair.Value, candidate)).Key;
            // Declarations already being bound are skipped, so a recursive call does not restart
            // binding of its own function. Such a candidate keeps the error return type and is
            // filtered out below.
            if (declaration is not null && !functionsBeingBound.Contains(declaration))
            {
                BindFunction(declaration);
            }
        }

        var applicable = new List<(FunctionSymbol Function, int Score)>();
        var deferred = new List<(FunctionSymbol Function, IReadOnlyDictionary<string, TypeSymbol> Inferred)>();
        foreach (var candidate in candidates)
        {
            if (candidate.Parameters.Count != arguments.Count || candidate.ReturnType.Kind == SemanticType.Error) continue;
            // argumentModes is indexed by parameter position, which is safe because arity already
            // matched. In and value modes are interchangeable, while ref and out must match
            // exactly.
            if (argumentModes is not null &&
                candidate.Parameters.Where((parameter, index) =>
                    {
                        var requested = ParameterModeOf(argumentModes[index]);
                        return !ParameterModesCompatible(parameter.ParameterMode, requested);
                    }).Any())
            {
                continue;
            }
            // A fresh map is used for each candidate, keyed with the configured identifier
            // comparer so type-parameter names compare the same way identifiers do.
            var inferred = new Dictionary<string, TypeSymbol>(options.IdentifierComparer);
            // Generic candidates start one point behind, so a non-generic overload wins when
            // conversion costs are equal.
            var score = candidate.IsGeneric ? 1 : 0;
            if (argumentModes is not null)
            {
                // Each in/value substitution, such as passing an in argument to a by-value
                // parameter, costs one point.
                score += candidate.Parameters.Where((parameter, index) =>
                    parameter.ParameterMode != ParameterModeOf(argumentModes[index])).Count();
            }
            var valid = true;
            for (var index = 0; index < arguments.Count; index++)
            {
                // Inference runs before substitution in each iteration, so later parameters use
                // bindings made by earlier arguments. A type parameter bound to two different
                // types rejects the candidate.
                if (!TryInferTypeArguments(candidate.Parameters[index].ResolvedType, arguments[index].ResolvedType, inferred))
                {
                    valid = false;
                    break;
                }

                // Type parameters that are still unbound become the error type here.
                var expected = SubstituteType(candidate.Parameters[index].ResolvedType, inferred);
                var rank = ConversionRank(arguments[index].ResolvedType, expected);
                if (rank < 0)
                {
                    valid = false;
                    break;
                }
                // Conversion cost is weighted by 10, so an int-to-double argument (rank 2) adds
                // 20, which outweighs the generic and mode penalties of a few parameters.
                score += rank * 10;
            }
            // A candidate whose arguments convert but whose inferred types break a constraint is
            // deferred rather than dropped.
            if (valid && GenericConstraintsSatisfied(candidate.TypeParameters, inferred))
            {
                applicable.Add((candidate, score));
            }
            else if (valid)
            {
                deferred.Add((candidate, inferred));
            }
        }
        if (applicable.Count == 0)
        {
            // With exactly one deferred candidate, its specific constraint diagnostics are
            // reported instead of the general no-overload message, even when reportFailure is
            // false.
            if (deferred.Count == 1)
            {
                ValidateGenericConstraints(deferred[0].Function, deferred[0].Inferred, span);
                return null;
            }
            if (reportFailure)
            {
                Report(
                    "SS3018",
                    $"No overload of '{displayName}' accepts ({string.Join(", ", arguments.Select(argument => argument.ResolvedType))}).",
                    span);
            }
            return null;
        }
        // Several candidates sharing the lowest score, for instance two overloads that each need
        // one int-to-long widening, produce the ambiguity error.
        var best = applicable.Min(item => item.Score);
        var matches = applicable.Where(item => item.Score == best).Select(item => item.Function).ToArray();
        if (matches.Length != 1)
        {
            Report("SS3045", $"Call to '{displayName}' is ambiguous between {string.Join(" and ", matches.Select(FormatSignature))}.", span);
            return null;
        }
        return matches[0];
    }

    /// <summary>
    /// Returns false only for a conflicting type-parameter binding or an array/view shape mismatch.
    /// Every other pairing passes, and ConversionRank later decides whether it converts.
    /// </summary>
    private bool TryInferTypeArguments(TypeSymbol parameter, TypeSymbol argument, Dictionary<string, TypeSymbol> inferred)
    {
        if (parameter.Kind == SemanticType.TypeParameter)
        {
            // Rebinding needs exact equality: if T was bound to int by one argument, a long
            // argument for T rejects the candidate.
            if (inferred.TryGetValue(parameter.ParameterName, out var existing))
                return existing.Equals(argument);
            inferred[parameter.ParameterName] = argument;
            return true;
        }
        // Arrays and views must have the same kind on both sides before their element types are
        // compared.
        if ((parameter.Kind is SemanticType.Array or SemanticType.View))
        {
            return argument.Kind == parameter.Kind && TryInferTypeArguments(parameter.ElementType, argument.ElementType, inferred);
        }
        if (parameter.Kind == SemanticType.Optional && argument.Kind == SemanticType.Optional)
        {
            return TryInferTypeArguments(parameter.ElementType, argument.ElementType, inferred);
        }
        if (parameter.Kind == SemanticType.Result && argument.Kind == SemanticType.Result)
        {
            return parameter.ElementTypes.Zip(argument.ElementTypes).All(pair =>
                TryInferTypeArguments(pair.First, pair.Second, inferred));
        }
        // Only instances of the same user type with equal type-argument counts are descended
        // pairwise; any other combination is accepted unchanged.
        return parameter.Kind != SemanticType.User || argument.Kind != SemanticType.User ||
            parameter.UserType != argument.UserType || parameter.TypeArguments.Count != argument.TypeArguments.Count ||
            parameter.TypeArguments.Zip(argument.TypeArguments).All(pair =>
                TryInferTypeArguments(pair.First, pair.Second, inferred));
    }

    /// <summary>
    /// Returns 0 for identical types, -1 when no implicit conversion exists, and otherwise a
    /// positive cost. Array ranks nest, so int[] to long[] costs 1 (int to long) + 1 = 2.
    /// </summary>
    private int ConversionRank(TypeSymbol source, TypeSymbol target)
    {
        if (source.Equals(target)) return 0;
        if (source.Kind == SemanticType.Array && target.Kind == SemanticType.Array)
        {
            // Scientific containers compare by shape compatibility alone, at a flat cost of 1.
            if (source.IsScientificContainer || target.IsScientificContainer)
            {
                return ScientificShapesCompatible(source, target) ? 1 : -1;
            }
            var nested = ConversionRank(source.ElementType, target.ElementType);
            return nested >= 0 ? nested + 1 : -1;
        }
        // Quantities with the same dimension and quantity kind are free even when the two symbols
        // are not fully equal.
        if (source.Kind == SemanticType.Quantity &&
            target.Kind == SemanticType.Quantity &&
            source.Dimension == target.Dimension &&
            source.QuantityKind == target.QuantityKind)
        {
            return 0;
        }
        // Implementing an interface costs 1, the same as converting to a base type.
        if (source.UserType is not null &&
            target.UserType?.Kind == UserTypeKind.Interface &&
            AllInterfaces(source).Any(item => item.Equals(target)))
        {
            return 1;
        }
        if (source.UserType is { } sourceType &&
            target.UserType is { } targetType &&
            IsDerivedFrom(sourceType, targetType))
        {
            return 1;
        }
        // User-defined implicit conversions are found by the naming convention
        // Target_implicitFrom_Source. They must take exactly the source type, return exactly the
        // target type, and cost 2.
        if (source.UserType is { } record && target.UserType is not null &&
            FindFunctions(target.UserType.Name + "_implicitFrom_" + record.Name)
                .Any(function => function.Parameters.Count == 1 &&
                    function.Parameters[0].ResolvedType.Equals(source) && function.ReturnType.Equals(target)))
        {
            return 2;
        }
        // Built-in widenings are ranked by distance: an int argument prefers a long overload (1)
        // over a double one (2), and a double one over a decimal one (3).
        if (!CanImplicitlyConvert(source.Kind, target.Kind)) return -1;
        return (source.Kind, target.Kind) switch
        {
            (SemanticType.Int, SemanticType.Long) => 1,
            (SemanticType.Int, SemanticType.Double) => 2,
            (SemanticType.Int, SemanticType.Decimal) => 3,
            (SemanticType.Long, SemanticType.Decimal) => 1,
            (SemanticType.Float, SemanticType.Double) => 1,
            _ => 1
        };
    }

    /// <summary>
    /// Every declared type parameter must have been inferred and must meet its constraint; a single
    /// uninferred parameter fails the whole check.
    /// </summary>
    private bool GenericConstraintsSatisfied(
        IReadOnlyDictionary<string, string> parameters,
        IReadOnlyDictionary<string, TypeSymbol> inferred)
    {
        return parameters.All(parameter => inferred.TryGetValue(parameter.Key, out var type) &&
            SatisfiesConstraint(type, parameter.Value));
    }

    /// <summary>
    /// The keywords numeric, reference, value and any are built in. Any other constraint is read as
    /// an interface name looked up in userTypes; non-user types and unknown names fail it. "value"
    /// is the complement of "reference": anything that is not a string, an array or a reference
    /// user type.
    /// </summary>
    private bool SatisfiesConstraint(TypeSymbol type, string constraint)
    {
        return constraint switch
        {
            "numeric" => IsNumeric(type.Kind),
            "reference" => type.Kind is SemanticType.String or SemanticType.Array || type.UserType?.IsReferenceType == true,
            "value" => type.Kind is not SemanticType.String and not SemanticType.Array && type.UserType?.IsReferenceType != true,
            "any" => true,
            _ => type.UserType is not null && userTypes.TryGetValue(constraint, out var interfaceType) &&
                interfaceType.Kind == UserTypeKind.Interface && AllInterfaces(type).Any(item => item.Equals(TypeSymbol.User(interfaceType)))
        };
    }

    /// <summary>
    /// Fails when the name has no overloads or more than one.
    /// </summary>
    private bool TryGetSingleFunction(string name, out FunctionSymbol function)
    {
        var candidates = FindFunctions(name);
        if (candidates.Count == 1)
        {
            function = candidates[0];
            return true;
        }
        function = null!;
        return false;
    }

    /// <summary>
    /// Local overloads come first, followed by exports in importedModules iteration order, with no
    /// de-duplication. ToList copies the local list, so AddRange does not alter the stored overload
    /// set.
    /// </summary>
    private IReadOnlyList<FunctionSymbol> FindFunctions(string name)
    {
        var candidates = functions.TryGetValue(name, out var local)
            ? local.ToList()
            : [];
        foreach (var module in importedModules.Values)
        {
            if (module.TryGetFunctions(name, out var exported))
            {
                candidates.AddRange(exported);
            }
        }
        return candidates;
    }

    /// <summary>
    /// Method symbols are named as the declaring type name, one separator character, then the
    /// method name. With declaring type Point (5 characters), slicing from index 6 leaves just the
    /// method name.
    /// </summary>
    private static string MethodSourceName(FunctionSymbol function)
    {
        if (function.DeclaringType is null)
        {
            return function.Name;
        }
        return function.Name[(function.DeclaringType.Name.Length + 1)..];
    }

    /// <summary>
    /// Compares parameter types and modes position by position; parameter names and return types
    /// are ignored.
    /// </summary>
    private static bool SameSignature(FunctionSymbol left, FunctionSymbol right)
    {
        return left.Parameters.Count == right.Parameters.Count &&
            left.Parameters.Select(parameter => (parameter.ResolvedType, parameter.ParameterMode))
                .SequenceEqual(right.Parameters.Select(parameter => (parameter.ResolvedType, parameter.ParameterMode)));
    }

    private static string FormatSignature(FunctionSymbol function) =>
        function.Name + "(" + string.Join(", ", function.Parameters.Select(parameter =>
            $"{ParameterModeText(parameter.ParameterMode)} {parameter.ResolvedType}")) + ")";

    /// <summary>
    /// A missing token, or any other token kind, means a by-value argument.
    /// </summary>
    private static ParameterMode ParameterModeOf(SyntaxToken? token) => token?.Kind switch
    {
        TokenKind.InKeyword => ParameterMode.In,
        TokenKind.RefKeyword => ParameterMode.Ref,
        TokenKind.OutKeyword => ParameterMode.Out,
        _ => ParameterMode.Value
    };

    private static bool ParameterModesCompatible(ParameterMode declared, ParameterMode requested) =>
        declared == requested || (declared == ParameterMode.In && requested == ParameterMode.Value) ||
            (declared == ParameterMode.Value && requested == ParameterMode.In);

    private static string ParameterModeText(ParameterMode mode) => mode switch
    {
        ParameterMode.In => "in",
        ParameterMode.Ref => "ref",
        ParameterMode.Out => "out",
        _ => "value"
    };

    /// <summary>
    /// Returns whether the parameter is assigned when control falls through, and whether every exit
    /// within the statement had it assigned. The caller passes the state on entry.
    /// </summary>
    private static (bool DefinitelyAssigned, bool AssignedOnEveryExit) OutParameterAssignedOnEveryExit(
        BoundStatement statement,
        VariableSymbol parameter,
        bool assigned)
    {
        switch (statement)
        {
            // A direct assignment settles both flags for anything that follows.
            case BoundAssignment { Variable: var variable } when variable == parameter:
                return (true, true);
            // Taking a reference to the parameter counts as satisfied only if it already holds a
            // value, the same as a return.
            case BoundReferenceAssignment { Variable: var referenced } when referenced == parameter:
                return (assigned, assigned);
            case BoundReturn:
                return (assigned, assigned);
            case BoundBlock block:
            {
                var current = assigned;
                var everyExit = true;
                foreach (var nested in block.Statements)
                {
                    (current, var nestedEveryExit) = OutParameterAssignedOnEveryExit(nested, parameter, current);
                    everyExit &= nestedEveryExit;
                    // Statements after a return are unreachable and are not examined.
                    if (nested is BoundReturn) break;
                }
                return (current, everyExit);
            }
            // Both branches must assign for the result to be assigned; a missing else keeps the
            // incoming state. For example, an assignment only in the then-branch yields false.
            case BoundIf branch:
            {
                var (thenAssigned, thenExits) = OutParameterAssignedOnEveryExit(branch.ThenBlock, parameter, assigned);
                var (elseAssigned, elseExits) = branch.ElseStatement is null
                    ? (assigned, true)
                    : OutParameterAssignedOnEveryExit(branch.ElseStatement, parameter, assigned);
                return (thenAssigned && elseAssigned, thenExits && elseExits);
            }
            // The catch starts from the incoming state because the try body may throw before
            // assigning. The finally starts from the joined try/catch state, and its exits count
            // against the try's.
            case BoundTry block:
            {
                var (tryAssigned, tryExits) = OutParameterAssignedOnEveryExit(block.Body, parameter, assigned);
                var (catchAssigned, catchExits) = block.CatchBody is null
                    ? (tryAssigned, true)
                    : OutParameterAssignedOnEveryExit(block.CatchBody, parameter, assigned);
                var afterCatch = tryAssigned && catchAssigned;
                if (block.FinallyBody is not null)
                {
                    (afterCatch, var finallyExits) = OutParameterAssignedOnEveryExit(block.FinallyBody, parameter, afterCatch);
                    tryExits &= finallyExits;
                }
                return (afterCatch, tryExits && catchExits);
            }
            // Any other statement neither assigns the parameter nor exits.
            default:
                return (assigned, true);
        }
    }

    /// <summary>
    /// Binds a call to one known function, so no scoring is done. An arity mismatch yields an error
    /// node; otherwise the arguments list is rewritten in place with conversions, and the call's
    /// type is the substituted return type.
    /// </summary>
    private BoundExpression BindConventionCall(
    FunctionSymbol function,
    List<BoundExpression> arguments,
    SourceSpan span)
    {
        if (arguments.Count != function.Parameters.Count)
        {
            Report(
            "SS3018",
                $"Member contract '{function.Name}' expects {function.Parameters.Count} argument(s), but received {arguments.Count}.",
                span);
            return new BoundError(span);
        }

        var inferred = new Dictionary<string, TypeSymbol>(options.IdentifierComparer);
        for (var index = 0; index < arguments.Count; index++)
        {
            // Inference and conversion alternate per argument, so each expected type uses the
            // bindings gathered so far.
            InferTypeArguments(
                function.Parameters[index].ResolvedType,
                arguments[index].ResolvedType,
                inferred,
                arguments[index].Span);
            arguments[index] = BindConversion(
                arguments[index],
                SubstituteType(function.Parameters[index].ResolvedType, inferred),
                arguments[index].Span);
        }

        // Type parameters no argument mentioned are reported here as uninferable.
        ValidateGenericConstraints(function, inferred, span);

        return new BoundFunctionCall(
            function,
            arguments.AsReadOnly(),
            span,
            SubstituteType(function.ReturnType, inferred));
    }

    /// <summary>
    /// Reporting counterpart of TryInferTypeArguments that also descends optional and result types.
    /// Mismatched shapes are ignored silently, leaving BindConversion to report them.
    /// </summary>
    private void InferTypeArguments(
        TypeSymbol parameter,
        TypeSymbol argument,
        Dictionary<string, TypeSymbol> inferred,
        SourceSpan span)
    {
        if (parameter.Kind == SemanticType.TypeParameter)
        {
            // On a conflict, for example T inferred as int and then as string, the error is
            // reported and the first binding is kept.
            if (inferred.TryGetValue(parameter.ParameterName, out var existing) &&
                !existing.Equals(argument))
            {
                Report(
                    "SS3048",
                    $"Generic parameter '{parameter.ParameterName}' is inferred as both {existing} and {argument}.",
                    span);
                return;
            }

            inferred[parameter.ParameterName] = argument;
            return;
        }

        if (parameter.Kind is SemanticType.Optional or SemanticType.Array or SemanticType.View &&
            argument.Kind == parameter.Kind)
        {
            InferTypeArguments(parameter.ElementType, argument.ElementType, inferred, span);
            return;
        }

        if (parameter.Kind == SemanticType.Result && argument.Kind == SemanticType.Result)
        {
            // Zip stops at the shorter list of result element types.
            foreach (var (expected, actual) in parameter.ElementTypes.Zip(argument.ElementTypes))
            {
                InferTypeArguments(expected, actual, inferred, span);
            }
        }
        else if (parameter.Kind == SemanticType.User && argument.Kind == SemanticType.User &&
            parameter.UserType == argument.UserType && parameter.TypeArguments.Count == argument.TypeArguments.Count)
        {
            foreach (var (expected, actual) in parameter.TypeArguments.Zip(argument.TypeArguments))
            {
                InferTypeArguments(expected, actual, inferred, span);
            }
        }
    }

    /// <summary>
    /// Rebuilds composite types with type parameters replaced; unbound ones become the error type.
    /// Types that need no rebuilding are returned as the same instance.
    /// </summary>
    private static TypeSymbol SubstituteType(
        TypeSymbol type,
        IReadOnlyDictionary<string, TypeSymbol> inferred)
    {
        if (type.Kind == SemanticType.TypeParameter)
        {
            return inferred.GetValueOrDefault(type.ParameterName, TypeSymbol.Error);
        }
        if (type.Kind is SemanticType.Array or SemanticType.View)
        {
            // Scientific arrays keep their container and shape; only the element type is
            // substituted.
            return type.Kind == SemanticType.Array
                ? type.IsScientificContainer
                    ? TypeSymbol.ScientificArrayOf(
                        SubstituteType(type.ElementType, inferred),
                        type.ScientificContainer,
                        type.Shape)
                    : TypeSymbol.ArrayOf(SubstituteType(type.ElementType, inferred))
                : TypeSymbol.ViewOf(SubstituteType(type.ElementType, inferred));
        }
        return type.Kind == SemanticType.Task
            ? TypeSymbol.TaskOf(SubstituteType(type.ElementType, inferred))
            : type.Kind == SemanticType.Optional
            ? TypeSymbol.OptionalOf(SubstituteType(type.ElementType, inferred))
            : type.Kind == SemanticType.Result
            ? TypeSymbol.ResultOf(
                SubstituteType(type.ElementTypes[0], inferred),
                SubstituteType(type.ElementTypes[1], inferred))
            : type.Kind == SemanticType.Callable
            ? TypeSymbol.Callable(
                type.ElementTypes.Select(item => SubstituteType(item, inferred)).ToArray(),
                SubstituteType(type.ElementType, inferred))
            : type.Kind == SemanticType.Tuple
            ? TypeSymbol.TupleOf(type.ElementTypes.Select(item => SubstituteType(item, inferred)).ToArray())
            : type.Kind == SemanticType.User && type.TypeArguments.Count != 0
            ? TypeSymbol.User(
                type.UserType!,
                type.TypeArguments.Select(item => SubstituteType(item, inferred)).ToArray())
            : type;
    }

    private void ValidateGenericConstraints(
        FunctionSymbol function,
        IReadOnlyDictionary<string, TypeSymbol> inferred,
        SourceSpan span)
    {
        ValidateGenericConstraints(function.TypeParameters, inferred, span);
    }

    /// <summary>
    /// Reports every type parameter that failed, instead of stopping at the first one.
    /// </summary>
    private void ValidateGenericConstraints(
        IReadOnlyDictionary<string, string> parameters,
        IReadOnlyDictionary<string, TypeSymbol> inferred,
        SourceSpan span)
    {
        foreach (var (name, constraint) in parameters)
        {
            if (!inferred.TryGetValue(name, out var type))
            {
                Report(
                    "SS3048",
                    $"Generic parameter '{name}' cannot be inferred from the call arguments.",
                    span);
                continue;
            }
            if (!SatisfiesConstraint(type, constraint))
            {
                Report(
                    "SS3048",
                    $"Type '{type}' does not satisfy the '{constraint}' constraint on '{name}'.",
                    span);
            }
        }
    }
}
