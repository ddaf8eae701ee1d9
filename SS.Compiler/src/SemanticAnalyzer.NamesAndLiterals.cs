/*
 * Binds expression syntax to bound nodes for the semantic analyzer, covering unit expressions,
 * literals, names, member access and unary operators. Each Bind method tries its cases in a fixed
 * order and returns the first match, so precedence between locals, members, constants, types and
 * modules comes from that order. Failures call Report with an SS code and return a BoundError,
 * which BindUnary passes back unchanged. The methods share the analyzer's scope, function tables,
 * imported modules and the optional lambdaReferences set, which records referenced variables
 * whenever it is non-null.
 */
using System.Globalization;
using System.Numerics;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Folds a sequence of unit terms into one UnitDefinition by multiplying dimensions and scales
    /// term by term. An unknown symbol, a bad exponent or a combined affine unit stops at once with
    /// a diagnostic, leaving a placeholder or the offending term's definition in the out parameter.
    /// Example: terms m and /s^2 give the symbol "m/s^2", exponents +1 and -2, and a scale of
    /// Math.Pow(m scale, 1) times Math.Pow(s scale, -2).
    /// </summary>
    private bool TryResolveUnitExpression(IReadOnlyList<UnitTermSyntax> terms, out UnitDefinition unit)
    {
        // The accumulators start at the identity (dimensionless, scale 1, linear), so an empty
        // term list yields a dimensionless unit of scale 1 with an empty symbol.
        var dimension = PhysicalDimension.Dimensionless; double scale = 1; var kind = QuantityKind.Linear; var symbols = new List<string>();
        for (var i = 0; i < terms.Count; i++) {
            var term = terms[i];
            if (!unitRegistry.TryGet(term.Name.Text, out var definition)) {
                Report("SS3030", $"Unknown unit symbol '{term.Name.Text}'.", term.Name.Span);
                unit = new UnitDefinition("?", PhysicalDimension.Dimensionless, 1, 0, QuantityKind.Linear);
                return false;
            }
            var magnitude = 1;
            // Underscores are stripped before parsing, so "1_6" reads as 16. A missing exponent
            // keeps magnitude 1, and 0 is accepted, contributing a scale factor of Math.Pow(s, 0)
            // = 1.
            if (term.Exponent is not null && (!int.TryParse(term.Exponent.Text.Replace("_", string.Empty, StringComparison.Ordinal), NumberStyles.Integer, CultureInfo.InvariantCulture, out magnitude) || magnitude is < 0 or > 16)) {
                Report("SS3030", "A unit exponent must be an integer from 0 through 16.", term.Exponent.Span);
                unit = definition;
                return false;
            }
            // A unit with a nonzero Offset may only appear as the sole, undivided term with
            // exponent 1, since the final unit only takes an offset from a single-term expression.
            if (definition.Offset != 0 && (terms.Count != 1 || magnitude != 1 || term.Divides)) {
                Report("SS3032", "An affine temperature point cannot be multiplied, divided, or powered.", term.Span);
                unit = definition;
                return false;
            }
            // Division is a negative exponent, so /s^2 becomes -2. The dimension is then divided
            // by the positive power, which means Power is only ever called with a non-negative
            // exponent.
            var exponent = term.Divides ? -magnitude : magnitude;
            dimension = exponent >= 0 ? dimension.Multiply(definition.Dimension.Power(exponent)) : dimension.Divide(definition.Dimension.Power(-exponent));
            // Scale compounds multiplicatively: a term of scale 1000 with exponent -2 multiplies
            // the running scale by 1e-6.
            scale *= Math.Pow(definition.Scale, exponent);
            // Only a single, plain term inherits the registry's QuantityKind; any compound unit
            // stays Linear.
            if (terms.Count == 1 && magnitude == 1 && !term.Divides) kind = definition.Kind;
            // The symbol is rebuilt in a canonical spelling. The first term gets no prefix and
            // later ones get "*" or "/", and "^n" is appended only when the magnitude is not 1.
            symbols.Add((term.Divides ? "/" : i == 0 ? string.Empty : "*") + definition.Symbol + (magnitude == 1 ? string.Empty : $"^{magnitude}"));
        }
        // The offset is read again from the first term only for single-term expressions. The
        // checks above guarantee that such a term is undivided with exponent 1, so every compound
        // unit has offset 0.
        unit = new UnitDefinition(string.Concat(symbols), dimension, scale, terms.Count == 1 && unitRegistry.TryGet(terms[0].Name.Text, out var single) ? single.Offset : 0, kind);
        // The unit is always assigned here, but the result is false when the accumulated scale is
        // infinite, NaN or zero. For example, a scale of 1e200 raised to the power 2 overflows to
        // infinity.
        return double.IsFinite(scale) && scale > 0;
    }

    /// <summary>
    /// Parses a quantity's numeric part with the invariant culture after removing digit separators,
    /// so "1_000.5" gives 1000.5 whatever the machine's locale.
    /// </summary>
    private static bool TryParseQuantityMagnitude(SyntaxToken token, out double value) => double.TryParse(token.Text.Replace("_", string.Empty, StringComparison.Ordinal), NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Picks the literal's type from the token kind first, then from a numeric expected type, and
    /// only otherwise infers a type from the digits.
    /// </summary>
    private BoundExpression BindLiteral(LiteralExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        var token = syntax.LiteralToken;
        if (token.Kind == TokenKind.NullKeyword)
        {
            // null binds only when the target is an optional type, producing a BoundOptionalNone
            // of that type; with no expected type it is an SS3073 error.
            if (expectedType?.Kind == SemanticType.Optional) return new BoundOptionalNone(expectedType, syntax.Span);
            Report("SS3073", "The null literal requires an optional target type such as T?.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        if (token.Kind == TokenKind.String)
            return new BoundLiteral(token.ValueText ?? string.Empty, SemanticType.String, syntax.Span);

        if (token.Kind is TokenKind.TrueKeyword or TokenKind.FalseKeyword)
            return new BoundLiteral(token.Kind == TokenKind.TrueKeyword, SemanticType.Bool, syntax.Span);

        // A numeric expected type overrides inference, so the same digits can become float,
        // decimal or complex depending on context.
        if (expectedType is not null && IsNumeric(expectedType.Kind))
            return BindNumericLiteral(token, expectedType.Kind);

        string normalized = token.Text.Replace("_", string.Empty, StringComparison.Ordinal);
        // Without a target, a '.' or an 'e' in either case marks a floating literal, so "1E3" and
        // "2.0" become double while "12" is read as an integer.
        bool hasFractionalOrExponent = normalized.Contains('.', StringComparison.Ordinal) || normalized.Contains('e', StringComparison.OrdinalIgnoreCase);
        if (hasFractionalOrExponent)
        {
            // The finite check rejects text such as 1e400 that parses to infinity.
            if (double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleValue) && double.IsFinite(doubleValue))
                return new BoundLiteral(doubleValue, SemanticType.Double, syntax.Span);
            Report("SS3007", $"Numeric literal '{token.Text}' is outside the supported double range.", token.Span);
            return new BoundError(syntax.Span);
        }

        // Integers are parsed as BigInteger first so that arbitrarily long digit strings can be
        // range-checked rather than failing to parse.
        if (!BigInteger.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value))
        {
            Report("SS3007", $"Numeric literal '{token.Text}' is invalid.", token.Span);
            return new BoundError(syntax.Span);
        }

        // The narrowest type that holds the value wins: 2147483647 is int, 2147483648 is long, and
        // 9223372036854775808 is reported as SS3007.
        if (value >= int.MinValue && value <= int.MaxValue) return new BoundLiteral((int)value, SemanticType.Int, syntax.Span);
        if (value >= long.MinValue && value <= long.MaxValue) return new BoundLiteral((long)value, SemanticType.Long, syntax.Span);
        Report("SS3007", $"Integer literal '{token.Text}' is outside the supported 64-bit signed range.", token.Span);
        return new BoundError(syntax.Span);
    }

    /// <summary>
    /// Binds a literal such as 2.5i to a Complex with a zero real part. It uses complex float only
    /// when that is the expected type, and complex double otherwise.
    /// </summary>
    private BoundExpression BindImaginaryLiteral(ImaginaryLiteralExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        var target = expectedType?.Kind == SemanticType.ComplexFloat ? SemanticType.ComplexFloat : SemanticType.ComplexDouble;
        var normalized = syntax.NumberToken.Text.Replace("_", string.Empty, StringComparison.Ordinal);
        // fractional is true when the text has neither '.' nor 'e', that is, when it reads as a
        // whole number.
        var fractional = !normalized.Contains('.', StringComparison.Ordinal) && !normalized.Contains('e', StringComparison.OrdinalIgnoreCase);
        // Rejects text that does not parse or is infinite as double. For complex float it also
        // rejects values that overflow float, and whole numbers that float rounds to a different
        // integer; for example, 16777217i narrows to 16777216 and is reported.
        if (!double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) || !double.IsFinite(value) || target == SemanticType.ComplexFloat && (!float.IsFinite((float)value) || fractional && BigInteger.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integer) && new BigInteger((float)value) != integer))
        {
            Report("SS3007", $"Imaginary literal '{syntax.NumberToken.Text}i' is not representable as {DisplayType(target)}.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        // ComplexFloat owns a single-precision payload, not just an opaque label.
        if (target == SemanticType.ComplexFloat) value = (float)value;
        // The imaginary part is stored in Complex's double field. For complex float it has already
        // been rounded to float precision above.
        return new BoundLiteral(new Complex(0, value), target, syntax.Span);
    }

    /// <summary>
    /// Converts a literal to a given numeric target by parsing the text directly as that type. It
    /// then rejects results that did not parse, are not finite, or lost integer precision.
    /// </summary>
    private BoundExpression BindNumericLiteral(SyntaxToken token, SemanticType target)
    {
        var normalized = token.Text.Replace("_", string.Empty, StringComparison.Ordinal);
        // Each arm uses the target's own parser, so "1.5" fails for Int and Long. A target with no
        // arm yields null and therefore SS3007.
        object? value = target switch
        {
            SemanticType.Int when int.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out var converted) => converted,
            SemanticType.Long when long.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out var converted) => converted,
            SemanticType.Float when float.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var converted) && float.IsFinite(converted) => converted,
            SemanticType.Double when double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var converted) && double.IsFinite(converted) => converted,
            SemanticType.ComplexFloat when float.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var converted) && float.IsFinite(converted) => new Complex(converted, 0),
            SemanticType.ComplexDouble when double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var converted) && double.IsFinite(converted) => new Complex(converted, 0),
            SemanticType.Decimal when decimal.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var converted) => converted,
            _ => null
        };
        // For whole-number text, floating targets must reproduce the exact integer:
        // 9007199254740993 as Double parses to 9007199254740992 and is rejected. Int, Long and
        // Decimal results are not compared here.
        if (!normalized.Contains('.', StringComparison.Ordinal) && !normalized.Contains('e', StringComparison.OrdinalIgnoreCase) && BigInteger.TryParse(normalized, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integer))
        {
            if (value is double doubleValue && new BigInteger(doubleValue) != integer) value = null;
            if (value is float floatValue && new BigInteger(floatValue) != integer) value = null;
            if (value is Complex complexValue && target == SemanticType.ComplexDouble && new BigInteger(complexValue.Real) != integer) value = null;
            // Complex stores doubles, so the float target's real part is narrowed again before the
            // comparison.
            if (value is Complex complexFloat && target == SemanticType.ComplexFloat && new BigInteger((float)complexFloat.Real) != integer) value = null;
        }
        if (value is null)
        {
            Report("SS3007", $"Numeric literal '{token.Text}' is not representable as {DisplayType(target)}.", token.Span);
            return new BoundError(token.Span);
        }

        return new BoundLiteral(value, target, token.Span);
    }

    /// <summary>
    /// Resolves a simple name by trying, in order, scope variables, a method group for a callable
    /// target, an implicit this property, an implicit this instance field, and prelude constants.
    /// If none matches, it reports SS3002.
    /// </summary>
    private BoundExpression BindName(NameExpressionSyntax syntax, TypeSymbol? expectedType = null)
    {
        // A scope variable hides every later kind, including members and constants of the same
        // name. It is added to lambdaReferences when that set is active.
        if (scope.TryLookup(syntax.IdentifierToken.Text, out var variable))
        {
            lambdaReferences?.Add(variable);
            return new BoundVariable(variable, syntax.Span);
        }

        // A function name becomes a value only when a Callable is expected, and that callable's
        // parameter and return types choose the overload.
        if (expectedType?.Kind == SemanticType.Callable && functions.TryGetValue(syntax.IdentifierToken.Text, out var overloads))
        {
            // Matching is exact: parameter types must equal the expected ElementTypes in order,
            // and the return type must equal ElementType, with no conversions. Zero matches and
            // several matches both give SS3063.
            var matches = overloads.Where(candidate => candidate.Parameters.Select(item => item.ResolvedType).SequenceEqual(expectedType.ElementTypes) && candidate.ReturnType.Equals(expectedType.ElementType)).ToArray();
            if (matches.Length == 1) return new BoundMethodGroup(matches[0], expectedType, syntax.Span);
            Report("SS3063", matches.Length == 0 ? $"No overload of '{syntax.IdentifierToken.Text}' matches '{expectedType}'." : $"Method group '{syntax.IdentifierToken.Text}' is ambiguous for '{expectedType}'.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        // In an instance function, a bare name may refer to a property of the declaring type.
        // Properties are tried before fields, and the this variable is added to lambdaReferences
        // because the access reads through it.
        if (currentFunction?.DeclaringType is { } declaringType && !currentFunction.IsStatic && declaringType.AllProperties.FirstOrDefault(property => NameEquals(property.Name, syntax.IdentifierToken.Text)) is { } property && scope.TryLookup("this", out var receiver)) {
            lambdaReferences?.Add(receiver);
            if (!CanAccess(property.GetterAccess, declaringType)) Report("SS3043", $"Getter for property '{declaringType.Name}.{property.Name}' is inaccessible.", syntax.Span);
            return new BoundPropertyAccess(new BoundVariable(receiver, syntax.Span), property, property.Type, syntax.Span);
        }
        // Static fields are excluded from this lookup, so only instance fields bind through the
        // implicit this.
        if (currentFunction?.DeclaringType is { } instanceType && !currentFunction.IsStatic && instanceType.AllFields.FirstOrDefault(field => !field.IsStatic && NameEquals(field.Name, syntax.IdentifierToken.Text)) is { } instanceField && scope.TryLookup("this", out var instanceReceiver))
        {
            lambdaReferences?.Add(instanceReceiver);
            return new BoundFieldAccess(new BoundVariable(instanceReceiver, syntax.Span), instanceField, instanceField.Type, syntax.Span);
        }
        // Prelude constants come last, so any local or member with the same name hides them.
        if (StandardConstants.TryGetPrelude(syntax.IdentifierToken.Text, out var standardConstant))
            return BindStandardConstant(standardConstant, syntax.Span);

        var name = syntax.IdentifierToken.Text;
        var suggestion = ClosestName(name, scope.Names().Concat(functions.Keys).Concat(StandardConstants.All.Select(item => item.Name)));
        Report("SS3002", suggestion is null ? $"Unknown identifier '{name}'. Declare it before use." : $"Unknown identifier '{name}'. Did you mean '{suggestion}'?", syntax.IdentifierToken.Span);
        return new BoundError(syntax.Span);
    }

    /// <summary>
    /// Resolves Target.Name by trying, in order, standard constants, enumeration members, static
    /// fields, cancellation members, instance members, and finally exports of an imported
    /// module.
    /// </summary>
    private BoundExpression BindMemberAccess(MemberAccessExpressionSyntax syntax)
    {
        // A target name is first tried as a standard-constant group, an enumeration or a user type
        // with that static field before being bound as an expression. These readings therefore win
        // over a variable of the same name.
        if (syntax.Target is NameExpressionSyntax constantTarget && StandardConstants.TryGet(constantTarget.IdentifierToken.Text, syntax.Name.Text, out var standardConstant))
            return BindStandardConstant(standardConstant, syntax.Span);
        if (syntax.Target is NameExpressionSyntax enumTarget && userTypes.TryGetValue(enumTarget.IdentifierToken.Text, out var enumeration) && enumeration.Kind == UserTypeKind.Enumeration)
        {
            // An enumeration value is the member's zero-based position in EnumMembers; for members
            // Red, Green and Blue, Green binds with value 1.
            var value = enumeration.EnumMembers.ToList().FindIndex(item => NameEquals(item, syntax.Name.Text));
            if (value >= 0) return new BoundEnumValue(enumeration, enumeration.EnumMembers[value], value, syntax.Span);
            Report("SS3042", $"Enumeration '{enumeration.Name}' has no member named '{syntax.Name.Text}'.", syntax.Name.Span);
            return new BoundError(syntax.Span);
        }
        if (syntax.Target is NameExpressionSyntax staticTypeName && userTypes.TryGetValue(staticTypeName.IdentifierToken.Text, out var staticType) && staticType.StaticFields.FirstOrDefault(field => NameEquals(field.Name, syntax.Name.Text)) is { } staticField)
        {
            if (!CanAccess(staticField.Access, staticType)) { Report("SS3043", $"Field '{staticType.Name}.{staticField.Name}' is inaccessible.", syntax.Name.Span); return new BoundError(syntax.Span); }
            return new BoundStaticFieldAccess(staticType, staticField, syntax.Span);
        }
        // A target that is not the name of an imported module is bound as an ordinary expression,
        // and the member is looked up on its type.
        if (syntax.Target is not NameExpressionSyntax moduleTarget || !importedModules.TryGetValue(moduleTarget.IdentifierToken.Text, out var module))
        {
            var instance = BindExpression(syntax.Target);
            // Token and IsCancellationRequested bind specially only when the target has the matching
            // cancellation type; otherwise the lookup continues below.
            if (syntax.Name.Text == "Token" && instance.ResolvedType.Kind == SemanticType.CancellationTokenSource) return new BoundCancellationTokenAccess(instance, syntax.Span);
            if (syntax.Name.Text == "IsCancellationRequested" && instance.ResolvedType.Kind == SemanticType.CancellationToken) return new BoundCancellationOperation(instance, CancellationOperation.IsCancellationRequested, syntax.Span);
            // Container metadata is folded into constants from the static shape: a matrix with
            // shape [3, 4] gives Rank 2, Shape [3, 4], Rows 3 and Columns 4.
            if (instance.ResolvedType.IsScientificContainer && NameEquals(syntax.Name.Text, "Rank")) return new BoundLiteral(instance.ResolvedType.Shape.Count, TypeSymbol.Int, syntax.Span);
            if (instance.ResolvedType.IsScientificContainer && NameEquals(syntax.Name.Text, "Shape"))
            {
                // A negative extent marks a size not known from the constructor. It cannot be
                // folded into a constant, so SS3071 is reported.
                if (instance.ResolvedType.Shape.Any(extent => extent < 0)) { Report("SS3071", "Shape requires constructor-known scientific extents.", syntax.Name.Span); return new BoundError(syntax.Span); }
                return new BoundArray([.. instance.ResolvedType.Shape.Select(extent => new BoundLiteral(extent, TypeSymbol.Int, syntax.Span))], TypeSymbol.ArrayOf(TypeSymbol.Int), syntax.Span);
            }
            if (instance.ResolvedType.ScientificContainer == ScientificContainerKind.Matrix && NameEquals(syntax.Name.Text, "Rows"))
            {
                if (instance.ResolvedType.Shape[0] < 0) { Report("SS3071", "Rows requires a constructor-known matrix row extent.", syntax.Name.Span); return new BoundError(syntax.Span); }
                return new BoundLiteral(instance.ResolvedType.Shape[0], TypeSymbol.Int, syntax.Span);
            }
            if (instance.ResolvedType.ScientificContainer == ScientificContainerKind.Matrix && NameEquals(syntax.Name.Text, "Columns"))
            {
                if (instance.ResolvedType.Shape[1] < 0) { Report("SS3071", "Columns requires a constructor-known matrix column extent.", syntax.Name.Span); return new BoundError(syntax.Span); }
                return new BoundLiteral(instance.ResolvedType.Shape[1], TypeSymbol.Int, syntax.Span);
            }
            // Count and Length both become a Length collection call, but Count is not offered on
            // strings.
            if (NameEquals(syntax.Name.Text, "Count") && instance.ResolvedType.Kind is SemanticType.Array or SemanticType.View)
                return new BoundCollectionCall(CollectionOperation.Length, [instance], TypeSymbol.Int, syntax.Span);
            if (NameEquals(syntax.Name.Text, "Length") && instance.ResolvedType.Kind is SemanticType.String or SemanticType.Array or SemanticType.View)
                return new BoundCollectionCall(CollectionOperation.Length, [instance], TypeSymbol.Int, syntax.Span);
            // Type metadata members are matched by exact text rather than NameEquals, and any
            // other name gives SS3093.
            if (instance.ResolvedType.Kind == SemanticType.TypeInfo && syntax.Name.Text is "Name" or "FullName") return new BoundTypeInfoMember(instance, syntax.Name.Text, syntax.Span);
            else if (instance.ResolvedType.Kind == SemanticType.TypeInfo) { Report("SS3093", "Type metadata has no member named '" + syntax.Name.Text + "'.", syntax.Name.Span); return new BoundError(syntax.Span); }
            // Values without a user type can gain members only through extension property getters.
            if (instance.ResolvedType.UserType is not { } userType)
            {
                if (BindExtensionProperty(instance, syntax.Name, syntax.Span) is { } extensionProperty) return extensionProperty;
                Report("SS3042", "Member access requires a module, enumeration, or user-defined instance.", syntax.Target.Span);
                return new BoundError(syntax.Span);
            }
            // Pairs the type's parameter names with the instance's type arguments in order; Zip
            // stops at the shorter list. Member types written with a parameter such as T are then
            // substituted with the concrete argument.
            var typeArgs = userType.TypeParameters.Keys.Zip(instance.ResolvedType.TypeArguments)
                .ToDictionary(p => p.First, p => p.Second, options.IdentifierComparer);
            // Events are tried before properties, and properties before fields, so a name shared
            // by several members binds to the first kind found.
            if (userType.AllEvents.FirstOrDefault(item => NameEquals(item.Name, syntax.Name.Text)) is { } eventMember)
            {
                if (!CanAccess(eventMember.Access, eventMember.DeclaringType)) { Report("SS3043", $"Event '{userType.Name}.{eventMember.Name}' is inaccessible.", syntax.Name.Span); return new BoundError(syntax.Span); }
                return new BoundEventAccess(instance, eventMember, syntax.Span);
            }
            if (userType.AllProperties.FirstOrDefault(item => NameEquals(item.Name, syntax.Name.Text)) is { } property)
            {
                // Property reads are checked against the getter's access level only.
                if (!CanAccess(property.GetterAccess, userType)) { Report("SS3043", $"Getter for property '{userType.Name}.{property.Name}' is inaccessible.", syntax.Name.Span); return new BoundError(syntax.Span); }
                return new BoundPropertyAccess(instance, property, SubstituteType(property.Type, typeArgs), syntax.Span);
            }
            // A name that is not a field falls back to extension property getters before SS3042 is
            // reported.
            if (userType.AllFields.FirstOrDefault(item => NameEquals(item.Name, syntax.Name.Text)) is not { } field)
            {
                if (BindExtensionProperty(instance, syntax.Name, syntax.Span) is { } extensionProperty) return extensionProperty;
                Report("SS3042", $"Type '{userType.Name}' has no field or property named '{syntax.Name.Text}'.", syntax.Name.Span);
                return new BoundError(syntax.Span);
            }
            if (!CanAccess(field.Access, userType)) { Report("SS3043", $"Field '{userType.Name}.{field.Name}' is inaccessible.", syntax.Name.Span); return new BoundError(syntax.Span); }
            return new BoundFieldAccess(instance, field, SubstituteType(field.Type, typeArgs), syntax.Span);
        }

        // Only variables are looked up among module exports here.
        if (module.TryGetVariable(syntax.Name.Text, out var exportedVariable))
            return new BoundVariable(exportedVariable, syntax.Span);

        // The message distinguishes a member that exists but is not exported from a name the
        // module does not have at all.
        var suffix = module.ContainsMember(syntax.Name.Text)
            ? $"Module member '{moduleTarget.IdentifierToken.Text}.{syntax.Name.Text}' is not exported."
            : $"Module '{moduleTarget.IdentifierToken.Text}' has no member named '{syntax.Name.Text}'.";
        Report("SS3025", suffix, syntax.Name.Span);
        return new BoundError(syntax.Span);
    }

    /// <summary>
    /// Gathers extension property getters that share the member's name from local declarations and
    /// imported module exports. It binds a call with the receiver as the only argument, and returns
    /// null when no getter has that name or when overload resolution selects none.
    /// </summary>
    private BoundExpression? BindExtensionProperty(BoundExpression receiver, SyntaxToken name, SourceSpan span)
    {
        // Distinct drops the same function gathered from both sources. A getter with no
        // ExtensionMemberName is compared as the empty string.
        var getters = functionDeclarations.Values.Concat(importedModules.Values.SelectMany(module => module.ExportedFunctions)).Distinct().Where(function => function.IsExtension && function.ExtensionMemberKind == ExtensionMemberKind.PropertyGetter && NameEquals(function.ExtensionMemberName ?? string.Empty, name.Text)).ToArray();
        if (getters.Length == 0) return null;
        List<BoundExpression> arguments = [receiver];
        var selected = ResolveOverload(name.Text, getters, arguments, span);
        return selected is { } function ? BindConventionCall(function, arguments, span) : null;
    }

    /// <summary>
    /// Dimensionless constants bind as plain double literals, while constants with a dimension keep
    /// their quantity type.
    /// </summary>
    private static BoundExpression BindStandardConstant(StandardConstant constant, SourceSpan span) => constant.Dimension == PhysicalDimension.Dimensionless ? new BoundLiteral(constant.Value, TypeSymbol.Double, span) : new BoundQuantityLiteral(constant.Value, constant.Type, span);

    /// <summary>
    /// Binds a unary operator by trying, in order, a negated integer literal, a user-defined
    /// operator function, and the built-in operator rules.
    /// </summary>
    private BoundExpression BindUnary(UnaryExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        // A minus applied directly to an integer literal is passed whole to
        // BindNegatedIntegerLiteral. Binding 2147483648 alone would already give a long, and
        // 9223372036854775808 alone would be SS3007.
        if (syntax.OperatorToken.Kind == TokenKind.Minus && syntax.Operand is LiteralExpressionSyntax {
                LiteralToken.Kind: TokenKind.Number
            } literal && IsIntegerToken(literal.LiteralToken.Text) &&
            expectedType is null or { Kind: SemanticType.Int or SemanticType.Long })
        {
            return BindNegatedIntegerLiteral(literal.LiteralToken, syntax.Span, expectedType);
        }

        var operand = BindExpression(syntax.Operand, expectedType);
        // An operand that has already failed is returned as is, so one mistake does not produce a
        // second diagnostic.
        if (operand.Type == SemanticType.Error) return operand;
        if (operand.ResolvedType.UserType is { } userType) {
            var suffix = syntax.OperatorToken.Kind switch { TokenKind.Plus => "positive", TokenKind.Minus => "negate", TokenKind.Bang => "not", TokenKind.Tilde => "complement", _ => string.Empty };
            // User operators are found by naming convention: for a type Vector and '-', the
            // function looked up is Vector_negate. Operator tokens with no convention get no
            // candidates.
            var operators = suffix.Length == 0 ? Array.Empty<FunctionSymbol>() : FindFunctions(userType.Name + "_" + suffix);
            if (operators.Count > 0) return ResolveOverload(syntax.OperatorToken.Text, operators, [operand], syntax.OperatorToken.Span, true) is { } selected ? BindConventionCall(selected, [operand], syntax.Span) : new BoundError(syntax.Span);
        }
        // Built-in rules: + and - accept numeric kinds and quantities, ! accepts only bool, and ~
        // accepts only int and long.
        var valid = syntax.OperatorToken.Kind switch
        {
            TokenKind.Plus or TokenKind.Minus => IsNumeric(operand.Type) || operand.Type == SemanticType.Quantity,
            TokenKind.Bang => operand.Type == SemanticType.Bool,
            TokenKind.Tilde => operand.Type is SemanticType.Int or SemanticType.Long,
            _ => false
        };

        if (!valid)
        {
            Report("SS3005", $"Operator '{syntax.OperatorToken.Text}' is not defined for {DisplayType(operand.Type)}.",
                syntax.OperatorToken.Span);
            return new BoundError(syntax.Span);
        }
        // Temperature points are rejected for negation even though quantities otherwise accept
        // unary minus; unary plus is still allowed on them.
        if (operand.Type == SemanticType.Quantity && operand.ResolvedType.QuantityKind == QuantityKind.TemperaturePoint && syntax.OperatorToken.Kind == TokenKind.Minus) {
            Report("SS3032", "An absolute temperature point cannot be negated; convert it to a temperature difference first.", syntax.OperatorToken.Span);
            return new BoundError(syntax.Span);
        }
        // A quantity keeps its full ResolvedType, so -x carries the same quantity type as x, while
        // other operands use only the plain semantic type.
        return operand.Type == SemanticType.Quantity ? new BoundUnary(syntax.OperatorToken.Kind, syntax.OperatorToken.Span, operand, operand.ResolvedType, syntax.Span, overflowChecksEnabled) : new BoundUnary(syntax.OperatorToken.Kind, syntax.OperatorToken.Span, operand, operand.Type, syntax.Span, overflowChecksEnabled);
    }
}
