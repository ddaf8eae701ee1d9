/*
 * Binds the less common expression forms into bound nodes, reporting SS30xx diagnostics and
 * returning BoundError when a construct cannot be typed. Each binder first binds its
 * subexpressions with BindExpression, usually passing the target type as the expected type, and
 * then applies BindConversion so the result matches the slot it fills. Anonymous objects reuse one
 * synthesized record type per distinct member shape, kept in the shared anonymousTypes list.
 * Switch expressions work in two passes: the first binds each arm's patterns and values, the
 * second settles a common result type and converts every arm to it.
 */
using System.Numerics;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Each member value is bound without an expected type, so its own type decides the field type.
    /// All members are bound even after an error, so every problem is reported in one pass before
    /// the method gives up with a BoundError.
    /// </summary>
    private BoundExpression BindAnonymousObjectCreation(AnonymousObjectCreationExpressionSyntax syntax)
    {
        var values = new List<BoundExpression>();
        var seenNames = new HashSet<string>(options.IdentifierComparer);
        var invalid = false;
        foreach (var member in syntax.Members)
        {
            var value = BindExpression(member.Expression, null);
            // Names are compared with options.IdentifierComparer, so under a case-insensitive
            // comparer 'a' and 'A' count as a duplicate.
            if (!seenNames.Add(member.Name.Text))
            {
                Report("SS3095", $"Anonymous object member '{member.Name.Text}' is declared more than once.", member.Name.Span);
                invalid = true;
            }

            // Missing names, error or unit values, and lambdas cannot produce a field type. The
            // message is suppressed when the value is already an error or the name is missing,
            // because another diagnostic already covers those cases.
            if (member.Name.IsMissing || value.Type is SemanticType.Error or SemanticType.Unit || member.Expression is LambdaExpressionSyntax)
            {
                if (value.Type != SemanticType.Error && !member.Name.IsMissing)
                    Report("SS3095", "Anonymous object members require a named value with a concrete compile-time type.", member.Expression.Span);

                invalid = true;
            }

            values.Add(value);
        }

        if (invalid || values.Any(value => value.Type is SemanticType.Error or SemanticType.Unit) || seenNames.Count != syntax.Members.Count) return new BoundError(syntax.Span);
        // An existing anonymous type is reused only if names match in order under the identifier
        // comparer and field types match position by position, so { a = 1, b = "x" } and { b =
        // "x", a = 1 } get different types.
        var type = anonymousTypes.FirstOrDefault(candidate => candidate.Fields.Count == syntax.Members.Count
            && candidate.Fields.Select(field => field.Name).SequenceEqual(syntax.Members.Select(member => member.Name.Text), options.IdentifierComparer)
            && candidate.Fields.Select(field => field.Type).SequenceEqual(values.Select(value => value.ResolvedType)));
        if (type is null)
        {
            // The synthesized name is numbered from the current count of anonymous types, so the
            // first one is __ss_anonymous_1.
            var suffix = anonymousTypes.Count + 1;
            var name = $"__ss_anonymous_{suffix}";
            while (userTypes.ContainsKey(name) || anonymousTypes.Any(item => NameEquals(item.Name, name))) name = $"__ss_anonymous_{++suffix}";
            // The type is a private sealed record with a primary constructor, and its fields are
            // public and neither mutable nor writable. Construction therefore goes through the
            // positional values in member order.
            type = new UserTypeSymbol(name, UserTypeKind.Record, AccessModifier.Private, syntax.Span, assemblyBoundary) { HasPrimaryConstructor = true, IsSealed = true };
            for (var i = 0; i < syntax.Members.Count; i++)
                type.AddField(new FieldSymbol(syntax.Members[i].Name.Text, values[i].ResolvedType, isMutable: false, isStatic: false, AccessModifier.Public, syntax.Members[i].Name.Span));

            anonymousTypes.Add(type);
        }

        // The bound values become the constructor arguments, in the same order as the fields added
        // above.
        return new BoundObjectCreation(type, Array.Empty<TypeSymbol>(), values.AsReadOnly(), syntax.Span);
    }

    /// <summary>
    /// Validates each optional format specifier against the type of the expression it formats. Text
    /// segments, alignments and formats pass through unchanged, indexed in parallel with the
    /// expressions.
    /// </summary>
    private BoundInterpolatedString BindInterpolatedString(InterpolatedStringExpressionSyntax syntax)
    {
        var expressions = syntax.Expressions.Select(item => BindExpression(item, null)).ToArray();
        for (var index = 0; index < expressions.Length; index++)
        {
            var format = syntax.Formats[index];
            if (format is null) continue;
            // A supported specifier is one letter from F, E, G, D or X in either case, followed
            // only by ASCII digits. For example "F2" and "x8" are accepted here, while "N2" and
            // "F2a" are not.
            var genericNumeric = format.Length > 0 && "FfEeGgDdXx".Contains(format[0])
                && format.Skip(1).All(char.IsAsciiDigit);
            var signedFixed = expressions[index].ResolvedType.Kind is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double;
            var unsignedOnly = format.Length > 0 && format[0] is 'D' or 'X' or 'd' or 'x';
            var unsignedFixed = expressions[index].ResolvedType.Kind is SemanticType.Int or SemanticType.Long;
            // Reported when the specifier is malformed, when the value is not int, long, float or
            // double, or when D/X is applied to a float or double. So "F2" on an int passes, but
            // "X4" on a double is reported.
            if (!genericNumeric || !signedFixed || unsignedOnly && !unsignedFixed)
                Report("SS3088", $"Format specifier '{format}' is not supported for {DisplayType(expressions[index].ResolvedType.Kind)} interpolation.", syntax.Expressions[index].Span);
        }
        return new BoundInterpolatedString(syntax.TextSegments, expressions, syntax.Alignments, syntax.Formats, syntax.Span);
    }

    private BoundExpression BindTypeOf(TypeOfExpressionSyntax syntax)
    {
        var type = ResolveType(syntax.Type);
        return type.Kind == SemanticType.Error
            ? new BoundError(syntax.Span)
            : new BoundTypeOf(type, syntax.Span);
    }

    /// <summary>
    /// Binds the constructor call first. Only a BoundObjectCreation that has object or collection
    /// initializers gets extra work; anything else, including an error, is returned as it is.
    /// </summary>
    private BoundExpression BindNewExpression(NewExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        var creation = BindCall(syntax.Call, expectedType);
        if (creation is not BoundObjectCreation objectCreation || (syntax.Initializers.Count == 0 && syntax.CollectionInitializers.Count == 0)) return creation;
        var initializers = new List<BoundObjectInitializer>();
        var seenMembers = new HashSet<string>(options.IdentifierComparer);
        // Walks the base-type chain to find which type declares the field, so access is checked
        // against the declaring type. If no type in the chain lists the field, the created type
        // itself is returned.
        static UserTypeSymbol? DeclaringTypeOfField(UserTypeSymbol type, FieldSymbol field)
        {
            for (UserTypeSymbol? current = type; current is not null; current = current.BaseType)
                if (current.Fields.Contains(field)) return current;
            return type;
        }

        static UserTypeSymbol? DeclaringTypeOfProperty(UserTypeSymbol type, PropertySymbol property)
        {
            for (UserTypeSymbol? current = type; current is not null; current = current.BaseType)
                if (current.Properties.Contains(property)) return current;
            return type;
        }

        foreach (var initializer in syntax.Initializers)
        {
            // A repeated member name is reported and skipped, so only its first assignment is
            // bound.
            if (!seenMembers.Add(initializer.Name.Text))
            {
                Report("SS3089", $"Object initializer member '{initializer.Name.Text}' is assigned more than once.", initializer.Name.Span);
                continue;
            }

            // Static fields are excluded. When a field and a property share a name, the field
            // wins, because it is checked first below.
            var field = objectCreation.Declaration.AllFields.FirstOrDefault(item => !item.IsStatic && NameEquals(item.Name, initializer.Name.Text));
            var property = objectCreation.Declaration.AllProperties.FirstOrDefault(item => NameEquals(item.Name, initializer.Name.Text));
            if (field is null && property is null)
            {
                Report("SS3089", $"Type '{objectCreation.Declaration.Name}' has no initializable member named '{initializer.Name.Text}'.", initializer.Name.Span);
                continue;
            }

            TypeSymbol targetType;
            if (field is not null)
            {
                var declaringType = DeclaringTypeOfField(objectCreation.Declaration, field)!;
                // A field must be mutable and accessible from here; otherwise the initializer is
                // reported and left out of the result.
                if (!field.IsMutable || !CanAccess(field.Access, declaringType))
                {
                    Report("SS3089", $"Field '{declaringType.Name}.{field.Name}' is not writable from this object initializer.", initializer.Name.Span);
                    continue;
                }
                targetType = field.Type;
            }
            else if (property!.SetterAccess is { } setterAccess && CanAccess(setterAccess, DeclaringTypeOfProperty(objectCreation.Declaration, property)!))
            {
                targetType = property.Type;
            }
            else
            {
                Report("SS3089", $"Property '{DeclaringTypeOfProperty(objectCreation.Declaration, property!)!.Name}.{property!.Name}' is not writable from this object initializer.", initializer.Name.Span);
                continue;
            }

            // The value is bound with the member type as its expected type and then converted to
            // it, so an int literal assigned to a double member becomes a converted double.
            var value = BindConversion(BindExpression(initializer.Value, targetType), targetType, initializer.Value.Span);
            initializers.Add(new BoundObjectInitializer(field, property, value));
        }

        var collectionInitializers = new List<BoundCollectionInitializer>();
        foreach (var element in syntax.CollectionInitializers)
        {
            var boundElement = BindExpression(element, null);
            // The first argument is a null literal of the created type that stands in as the
            // receiver, so ordinary overload resolution can treat Add as a call with the element
            // as its argument.
            List<BoundExpression> candidates =
            [
                new BoundLiteral(null, objectCreation.ResolvedType, element.Span),
                boundElement,
            ];
            // Distinct removes methods that appear more than once in AllMethods through the
            // hierarchy. Only non-static, non-constructor methods whose source name is Add are
            // candidates.
            var addMethods = objectCreation.Declaration.AllMethods
                .Distinct()
                .Where(candidate => !candidate.IsConstructor && !candidate.IsStatic && NameEquals(MethodSourceName(candidate), "Add"))
                .ToArray();
            if (addMethods.Length == 0)
            {
                Report("SS3090", $"Type '{objectCreation.Declaration.Name}' has no instance Add method for collection initialization.", element.Span);
                continue;
            }

            // A null result means no overload matched this element, and the element is skipped.
            var method = ResolveOverload("Add", addMethods, candidates, element.Span, true);
            if (method is null)
                continue;
            if (!CanAccess(method))
            {
                Report("SS3090", $"Add method '{objectCreation.Declaration.Name}.{MethodSourceName(method)}' is inaccessible.", element.Span);
                continue;
            }
            if (BindConventionCall(method, candidates, element.Span) is not BoundFunctionCall boundAdd)
                continue;
            // Skip(1) drops the receiver placeholder, so only the converted element arguments are
            // kept for the Add call.
            collectionInitializers.Add(new BoundCollectionInitializer(boundAdd.Function, boundAdd.Arguments.Skip(1).ToArray()));
        }

        // A new creation node is built with the whole new-expression span, and it keeps the
        // original constructor and arguments.
        return new BoundObjectCreation(objectCreation.Declaration, objectCreation.TypeArguments, objectCreation.Arguments, syntax.Span, objectCreation.Constructor, initializers.AsReadOnly(), collectionInitializers.AsReadOnly());
    }

    private BoundExpression BindArrayCreation(NewArrayExpressionSyntax syntax)
    {
        var elementType = ResolveType(syntax.ElementType);
        // The length is bound and converted to int. A constant length therefore shows up as a
        // BoundLiteral holding an int value, and the checks below rely on that.
        var length = syntax.Length is null ? null : BindConversion(BindExpression(syntax.Length, TypeSymbol.Int), TypeSymbol.Int, syntax.Length.Span);
        if (length is BoundLiteral { Value: int constantLength } && constantLength < 0)
            Report("SS3091", "Array length cannot be negative.", syntax.Length!.Span);
        if (length is null && !syntax.HasInitializer)
            Report("SS3091", "Typed array creation requires a length or an initializer.", syntax.Span);
        // Without an initializer the elements of a sized array would have no values, so string and
        // user reference element types are rejected: new string[3] is reported, while new int[3]
        // is accepted.
        if (length is not null && !syntax.HasInitializer && (elementType.Kind == SemanticType.String || elementType.UserType?.IsReferenceType == true))
            Report("SS3091", $"Sized arrays of non-nullable reference element type '{elementType}' require explicit initializers or an optional element type.", syntax.Span);
        if (length is not null && syntax.HasInitializer)
        {
            // When both a length and an initializer are given, the length must be a constant that
            // equals the element count. For example new int[2] { 1, 2, 3 } reports 2 against 3.
            if (length is not BoundLiteral { Value: int declaredLength })
                Report("SS3091", "An array length combined with an initializer must be a compile-time integer.", syntax.Length!.Span);
            else if (declaredLength != syntax.Elements.Count)
                Report("SS3091", $"Declared array length {declaredLength} does not match {syntax.Elements.Count} initializer element(s).", syntax.Span);
        }
        // Elements are still bound after any of the diagnostics above, each converted to the
        // element type.
        var elements = syntax.Elements.Select(item => BindConversion(BindExpression(item, elementType), elementType, item.Span)).ToArray();
        return new BoundArrayCreation(elementType, length, elements, syntax.HasInitializer, syntax.Span);
    }

    private BoundExpression BindDelegateCreation(DelegateCreationExpressionSyntax syntax)
    {
        var delegateType = ResolveType(syntax.DelegateType);
        if (delegateType.Kind != SemanticType.Callable)
        {
            Report("SS3092", "Explicit delegate creation requires an Action or Func signature.", syntax.DelegateType.Span);
            return new BoundError(syntax.Span);
        }
        // The target is bound with the delegate type as its expected type, so a lambda or method
        // group can take its signature from it. A conversion is added only when the bound type
        // differs.
        var target = BindExpression(syntax.Target, delegateType);
        return target.ResolvedType.Equals(delegateType)
            ? target
            : BindConversion(target, delegateType, syntax.Target.Span);
    }

    private BoundExpression BindDefaultValue(DefaultValueExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        // An explicit default(T) uses T. The bare form takes the expected type from context and
        // fails when there is none.
        var type = syntax.Type is null ? expectedType : ResolveType(syntax.Type);
        if (type is null)
        {
            Report("SS3076", "Target-typed default requires an expected type or the explicit default(T) form.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        if (type.Kind == SemanticType.Error) return new BoundError(syntax.Span);
        // Optional types default to the none value and quantities to a zero quantity. Among the
        // remaining kinds, only the numeric, bool and complex primitives have a zero value.
        if (type.Kind == SemanticType.Optional) return new BoundOptionalNone(type, syntax.Span);
        if (type.Kind == SemanticType.Quantity) return new BoundQuantityLiteral(0, type, syntax.Span);
        object? value = type.Kind switch
        {
            SemanticType.Int => 0,
            SemanticType.Long => 0L,
            SemanticType.Float => 0F,
            SemanticType.Double => 0D,
            SemanticType.Decimal => 0m,
            SemanticType.Bool => false,
            SemanticType.ComplexFloat or SemanticType.ComplexDouble => System.Numerics.Complex.Zero,
            _ => null
        };
        if (value is not null) return new BoundLiteral(value, type, syntax.Span);
        // Every other type, such as string or a user type, has no non-null default and is
        // rejected.
        Report("SS3076", $"Type '{type}' has no non-null default value in SS; use an optional type if absence is required.", syntax.Span);
        return new BoundError(syntax.Span);
    }

    private BoundExpression BindSwitchExpression(SwitchExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        // The subject is bound without an expected type. Its type then guides how every arm
        // pattern is bound.
        var subject = BindExpression(syntax.Subject, null);
        if (subject.Type == SemanticType.Error) return new BoundError(syntax.Span);
        var fallbackCount = syntax.Arms.Count(arm => arm.IsFallback);
        // The fallback rule: exactly one '_' arm, and it must be last. So "1 => a, _ => b" is
        // accepted, while "_ => b, 1 => a" or two '_' arms are reported.
        if (syntax.Arms.Count == 0 || fallbackCount != 1 || !syntax.Arms[^1].IsFallback)
        {
            Report("SS3077", "A switch expression requires exactly one final '_' fallback arm.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        // These lists run in parallel to syntax.Arms, one entry per arm, and are zipped into the
        // bound arms at the end.
        var patterns = new List<BoundExpression?>();
        var declarationTypes = new List<TypeSymbol?>();
        var variables = new List<VariableSymbol?>();
        var properties = new List<IReadOnlyList<BoundSwitchPropertyPattern>>();
        var logicalPatterns = new List<IReadOnlyList<IReadOnlyList<BoundSwitchLogicalPatternTerm>>>();
        var values = new List<BoundExpression>();
        foreach (var arm in syntax.Arms)
        {
            BoundExpression? pattern = null;
            if (arm.Pattern is not null)
                pattern = BindExpression(arm.Pattern, subject.ResolvedType);
            if (pattern is not null)
                pattern = BindConversion(pattern, subject.ResolvedType, arm.Pattern!.Span);
            // Relational patterns such as "< 5" require an int, long, float, double or decimal
            // subject.
            if (arm.RelationalOperator is not null && subject.Type is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Decimal))
            {
                Report("SS3078", "A relational switch pattern requires a real numeric subject.", arm.RelationalOperator.Span);
                pattern = new BoundError(arm.Pattern!.Span);
            }
            // A pattern that cannot be constant-folded is turned into an error, so it is dropped
            // when the arms are assembled.
            if (pattern is not null && pattern.Type != SemanticType.Error && !ConstantEvaluator.TryEvaluate(pattern, out _, out _))
            {
                Report("SS3079", "A switch pattern operand must be a compile-time constant.", arm.Pattern!.Span);
                pattern = new BoundError(arm.Pattern.Span);
            }
            var declarationType = arm.DeclarationType is null ? null : ResolveType(arm.DeclarationType);
            VariableSymbol? declarationVariable = null;
            var boundProperties = new List<BoundSwitchPropertyPattern>();
            var boundLogicalPatterns = BindSwitchLogicalPatterns(subject.ResolvedType, arm.LogicalAlternatives, out var invalidLogicalPattern);
            // The error node only marks the arm as failed; the logical terms themselves were
            // already reported inside BindSwitchLogicalPatterns.
            if (invalidLogicalPattern) pattern = new BoundError(arm.Value.Span);
            if (declarationType is not null)
            {
                // An unnamed declaration pattern still gets a variable, named from the type's
                // source offset so that it is unique per arm.
                var name = arm.DeclarationName?.Text ?? $"__pattern{arm.DeclarationType!.Span.Start.Offset}";
                declarationVariable = new VariableSymbol(name, declarationType, BindingKind.ReadOnly, arm.DeclarationName?.Span ?? arm.DeclarationType!.Span);
                if (!DeclarationPatternCompatible(subject.ResolvedType, declarationType))
                {
                    Report("SS3081", $"Declaration pattern type '{declarationType}' cannot match subject type '{subject.ResolvedType}'.", arm.DeclarationType!.Span);
                    pattern = new BoundError(arm.DeclarationType!.Span);
                }
                var positionalInvalid = false;
                // Positional and property subpatterns are bound against the declaration type and
                // merged into one list, positional ones first.
                var boundPositional = arm.HasPositionalPattern
                    ? BindSwitchPositionalPatterns(declarationType, arm.PositionalPatterns, arm.DeclarationType!.Span, out positionalInvalid)
                    : Array.Empty<BoundSwitchPropertyPattern>();
                boundProperties.AddRange(boundPositional);
                boundProperties.AddRange(BindSwitchPropertyPatterns(declarationType, arm.Properties, out var nestedPropertyInvalid));
                if ((arm.HasPositionalPattern && positionalInvalid) || nestedPropertyInvalid) pattern = new BoundError(arm.DeclarationType!.Span);
            }
            patterns.Add(pattern);
            declarationTypes.Add(declarationType);
            variables.Add(declarationVariable);
            properties.Add(boundProperties.AsReadOnly());
            logicalPatterns.Add(boundLogicalPatterns);
            var previousScope = scope;
            // Only a named declaration variable is placed in scope, in a fresh child scope that
            // holds just this arm's value. The finally block restores the outer scope even when
            // binding throws.
            if (declarationVariable is not null && arm.DeclarationName is not null)
            {
                scope = new BindingScope(previousScope, options.IdentifierComparer);
                scope.TryDeclare(declarationVariable);
            }
            try
            {
                // A unary `throw` has no default result type. Binding an all-fast-fail
                // expression without a target must therefore not silently choose a
                // conspicuous type such as `void`; SS3080 is reported afterwards.
                values.Add(expectedType is null && arm.Value is ThrowExpressionSyntax
                    ? new BoundError(arm.Value.Span)
                    : BindExpression(arm.Value, expectedType));
            }
            finally { scope = previousScope; }
        }
        // Errors in throw arms are ignored here, because without an expected type those arms are
        // placeholder errors that get rebound later.
        if (patterns.Any(pattern => pattern?.Type == SemanticType.Error) ||
            values.Where((_, index) => syntax.Arms[index].Value is not ThrowExpressionSyntax).Any(value => value.Type == SemanticType.Error)) return new BoundError(syntax.Span);

        TypeSymbol resultType;
        if (expectedType is not null)
            resultType = expectedType;
        else
        {
            // Without a target type, the first non-throw arm sets the initial result type.
            var typedResult = values.Where((_, index) => syntax.Arms[index].Value is not ThrowExpressionSyntax).FirstOrDefault();
            if (typedResult is null)
            {
                Report("SS3080", "A switch expression containing only throw expressions requires a target value type.", syntax.Span);
                return new BoundError(syntax.Span);
            }
            resultType = typedResult.ResolvedType;
            foreach (var value in values.Where((_, index) => syntax.Arms[index].Value is not ThrowExpressionSyntax))
            {
                // Each arm whose type differs is combined with the running result by numeric
                // promotion. For example, arms of int and then double promote the result to
                // double, and a later int arm is then compared against double.
                if (!resultType.Equals(value.ResolvedType))
                {
                    if (!TryPromoteNumeric(typedResult, value, out var promotedLeft, out var promotedRight, out var promoted))
                    {
                        Report("SS3075", "Switch expression arms must have a common result type.", syntax.Span);
                        return new BoundError(syntax.Span);
                    }
                    typedResult = promotedLeft;
                    resultType = TypeSymbol.FromPrimitive(promoted);
                }
            }
        }

        var arms = new List<BoundSwitchExpressionArm>();
        for (var index = 0; index < values.Count; index++)
        {
            // Throw arms deferred in the first pass are now bound against the settled result type;
            // every other arm is converted to it.
            var value = syntax.Arms[index].Value is ThrowExpressionSyntax throwExpression && expectedType is null
                ? BindThrowExpression(throwExpression, resultType)
                : BindConversion(values[index], resultType, syntax.Arms[index].Value.Span);
            if (value.Type == SemanticType.Error) return new BoundError(syntax.Span);
            arms.Add(new BoundSwitchExpressionArm(syntax.Arms[index].RelationalOperator?.Kind, patterns[index], declarationTypes[index], variables[index], properties[index], logicalPatterns[index], value));
        }
        return new BoundSwitchExpression(subject, arms.AsReadOnly(), resultType, syntax.Span);
    }

    /// <summary>
    /// Binds each alternative's terms against the subject type and reports invalid ones through the
    /// out flag. Terms whose value is an error are left out of their alternative, but the flag
    /// still marks the whole set as invalid.
    /// </summary>
    private IReadOnlyList<IReadOnlyList<BoundSwitchLogicalPatternTerm>> BindSwitchLogicalPatterns(TypeSymbol subjectType, IReadOnlyList<IReadOnlyList<SwitchLogicalPatternTermSyntax>> alternatives, out bool invalid)
    {
        invalid = false;
        var boundAlternatives = new List<IReadOnlyList<BoundSwitchLogicalPatternTerm>>();
        foreach (var syntaxTerms in alternatives)
        {
            var terms = new List<BoundSwitchLogicalPatternTerm>();
            foreach (var syntaxTerm in syntaxTerms)
            {
                // Every term value is bound and converted to the subject type before its operator
                // and constness are checked.
                var value = BindConversion(BindExpression(syntaxTerm.Value, subjectType), subjectType, syntaxTerm.Value.Span);
                if (syntaxTerm.RelationalOperator is not null && subjectType.Kind is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Decimal))
                {
                    Report("SS3078", "A relational switch pattern requires a real numeric subject.", syntaxTerm.RelationalOperator.Span);
                    invalid = true;
                }
                if (value.Type != SemanticType.Error && !ConstantEvaluator.TryEvaluate(value, out _, out _))
                {
                    Report("SS3079", "A switch pattern operand must be a compile-time constant.", syntaxTerm.Value.Span);
                    invalid = true;
                }
                if (value.Type == SemanticType.Error)
                    invalid = true;
                else
                    terms.Add(new BoundSwitchLogicalPatternTerm(syntaxTerm.Negation is not null, syntaxTerm.RelationalOperator?.Kind, value));
            }
            boundAlternatives.Add(terms.AsReadOnly());
        }
        return boundAlternatives.AsReadOnly();
    }

    /// <summary>
    /// Decides whether a declaration pattern of one type could ever match a subject of another.
    /// Identical types always match, and otherwise both must be user types.
    /// </summary>
    private bool DeclarationPatternCompatible(TypeSymbol subject, TypeSymbol pattern)
    {
        if (subject.Equals(pattern)) return true;
        if (subject.Kind != SemanticType.User || pattern.Kind != SemanticType.User) return false;
        var subjectType = subject.UserType!;
        var patternType = pattern.UserType!;
        // Inheritance in either direction allows a match: a base-typed subject can hold the
        // derived pattern type, and the reverse is also accepted.
        if (IsDerivedFrom(subjectType, patternType) || IsDerivedFrom(patternType, subjectType)) return true;
        // These checks cover an interface that the other type is known to implement, found through
        // AllInterfaces.
        var subjectImplementsPattern = subjectType.Kind == UserTypeKind.Interface && AllInterfaces(pattern).Any(item => ReferenceEquals(item.UserType, subjectType));
        var patternImplementsSubject = patternType.Kind == UserTypeKind.Interface && AllInterfaces(subject).Any(item => ReferenceEquals(item.UserType, patternType));
        if (subjectImplementsPattern || patternImplementsSubject) return true;
        // An interface may be implemented by an external/derived type that this
        // compilation cannot enumerate. Keep ordinary interface declaration
        // patterns useful, while still rejecting concrete classes and enums.
        if (subjectType.Kind == UserTypeKind.Interface && patternType.Kind == UserTypeKind.Interface) return true;
        // An interface subject can hold an unsealed class through a subclass that implements it. A
        // sealed class that was not matched above cannot match.
        if (subjectType.Kind == UserTypeKind.Interface && patternType.Kind == UserTypeKind.Class) return !patternType.IsSealed;
        // The same reasoning applies in reverse for an unsealed class subject with an interface
        // pattern. Enums, sealed classes and all other kinds fall through to false.
        return patternType.Kind == UserTypeKind.Interface && subjectType.Kind == UserTypeKind.Class && !subjectType.IsSealed;
    }
}
