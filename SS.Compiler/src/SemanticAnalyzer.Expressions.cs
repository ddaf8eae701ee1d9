/*
 * Turns the rarer expression and pattern forms into bound nodes. Each binder reports a coded
 * diagnostic and returns a BoundError, whose Type is SemanticType.Error, so callers and the nested
 * binders here detect failure by checking Type rather than catching anything. The pattern binders
 * instead return whatever they could bind and set an out flag. Several binders swap shared
 * analyzer state and must put it back before returning: BindLambda and BindQuery replace scope,
 * BindLambda also saves and restores lambdaReferences and the return-type trackers, and
 * BindConditionalAccess adds and removes entries in conditionalReceiverOverrides and
 * conditionalAccessesBeingBound.
 */
using System.Runtime.InteropServices;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Binds a property pattern such as { X: 1, Inner: { Y: 2 } } against the public instance
    /// fields of declaringType, recursing for nested braces. Each bad entry reports SS3082, sets
    /// invalid and is skipped, so the returned list may hold only the good entries. Callers must
    /// check invalid rather than compare list lengths.
    /// </summary>
    IReadOnlyList<BoundSwitchPropertyPattern> BindSwitchPropertyPatterns(
        TypeSymbol declaringType,
        IReadOnlyList<SwitchPropertyPatternSyntax> properties, out bool invalid)
    {
        invalid = false;
        var result = new List<BoundSwitchPropertyPattern>();
        var seen = new HashSet<FieldSymbol>();
        foreach (var property in properties)
        {
            // Fields are matched by name using the configured identifier comparer, so case
            // sensitivity follows the options. Static fields are never candidates, and a type
            // without a UserType yields null, so every field name on such a type is rejected.
            var field = declaringType.UserType?.AllFields.FirstOrDefault(candidate =>
                !candidate.IsStatic && options.IdentifierComparer.Equals(candidate.Name, property.Name.Text));
            if (field is null || field.Access != AccessModifier.Public)
            {
                Report("SS3082", $"Property pattern field '{property.Name.Text}' is not a public instance field of '{declaringType}'.", property.Name.Span);
                invalid = true; continue;
            }
            // seen holds resolved fields rather than spellings, so two spellings that the comparer
            // treats as equal are still caught as a duplicate.
            if (!seen.Add(field))
            {
                Report("SS3082", $"Property pattern field '{property.Name.Text}' is specified more than once.", property.Name.Span);
                invalid = true; continue;
            }
            // A nested pattern needs a field whose type has fields of its own. The nested list is
            // added even when it reported errors, and the failure travels out through the combined
            // invalid flag.
            if (property.Nested.Count > 0)
            {
                if (field.Type.UserType is null)
                {
                    Report("SS3082", $"Field '{field.Name}' does not have fields for a nested property pattern.", property.Name.Span);
                    invalid = true;
                    continue;
                }
                var nested = BindSwitchPropertyPatterns(field.Type, property.Nested, out var nestedInvalid);
                invalid |= nestedInvalid;
                result.Add(new BoundSwitchPropertyPattern(field, null, nested));
                continue;
            }
            // An entry with neither nested braces nor a value has nothing to test, so it is
            // rejected.
            if (property.Value is null)
            {
                Report("SS3082", $"Nested property pattern for '{field.Name}' must contain at least one field constraint.", property.Name.Span);
                invalid = true; continue;
            }
            // The expected value is bound against the field type and then converted to it. Only
            // values the constant evaluator can fold are accepted, because a pattern compares
            // against a fixed value.
            var value = BindConversion(BindExpression(property.Value, field.Type), field.Type, property.Value.Span);
            if (value.Type != SemanticType.Error
                && !ConstantEvaluator.TryEvaluate(value, out _, out _))
            {
                Report("SS3082", "A property-pattern expected value must be a compile-time constant.", property.Value.Span);
                value = new BoundError(property.Value.Span);
            }
            // Conversion failures and non-constant values both end here as Error, so such an entry
            // is dropped and only invalid records it.
            if (value.Type == SemanticType.Error)
                invalid = true;
            else result.Add(new BoundSwitchPropertyPattern(field, value, []));
        }
        return result.AsReadOnly();
    }

    /// <summary>
    /// Binds a positional pattern such as Point(1, 2) by pairing each argument with the instance
    /// field at the same index, which requires a primary constructor and an exact count. For
    /// example, a type with three instance fields given two values reports SS3083 and returns an
    /// empty list.
    /// </summary>
    IReadOnlyList<BoundSwitchPropertyPattern> BindSwitchPositionalPatterns(
        TypeSymbol declaringType, IReadOnlyList<ExpressionSyntax> positions,
        SourceSpan patternSpan, out bool invalid)
    {
        invalid = false;
        var userType = declaringType.UserType;
        if (userType is null || !userType.HasPrimaryConstructor)
        {
            Report("SS3083", $"Type '{declaringType}' has no primary-constructor positional pattern.", patternSpan);
            invalid = true; return [];
        }
        var fields = userType.InstanceFields;
        if (positions.Count != fields.Count)
        {
            Report("SS3083", $"Positional pattern for '{declaringType}' requires {fields.Count} value(s), but received {positions.Count}.", patternSpan);
            invalid = true;
            return [];
        }
        var result = new List<BoundSwitchPropertyPattern>();
        for (int position = 0; position < positions.Count; position++)
        {
            var syntax = positions[position];
            var field = fields[position];
            // A call-shaped argument is a nested positional pattern. Its callee must be a plain
            // name equal, under the identifier comparer, to the field's declared type name:
            // Inner(3) is accepted for a field of type Inner, and Other(3) is rejected.
            if (syntax is CallExpressionSyntax nestedCall)
            {
                if (nestedCall.Callee is not NameExpressionSyntax callee
                    || field.Type.UserType is null
                    || !options.IdentifierComparer.Equals(callee.IdentifierToken.Text, field.Type.UserType.Name))
                {
                    Report("SS3083", $"Nested positional pattern for field '{field.Name}' must use its declared type '{field.Type}'.", syntax.Span);
                    invalid = true;
                    continue;
                }
                var nested = BindSwitchPositionalPatterns(field.Type, nestedCall.Arguments, nestedCall.Span, out var nestedInvalid);
                invalid |= nestedInvalid;
                // Unlike the property form, a nested positional pattern that reported errors is
                // left out of the result entirely.
                if (!nestedInvalid)
                    result.Add(new BoundSwitchPropertyPattern(field, null, nested));
                continue;
            }
            var value = BindConversion(BindExpression(syntax, field.Type), field.Type, syntax.Span);
            if (value.Type != SemanticType.Error
                && !ConstantEvaluator.TryEvaluate(value, out _, out _))
            {
                Report("SS3083", "A positional-pattern expected value must be a compile-time constant.", syntax.Span);
                value = new BoundError(syntax.Span);
            }
            if (value.Type == SemanticType.Error)
                invalid = true;
            else result.Add(new BoundSwitchPropertyPattern(field, value, []));
        }
        return result.AsReadOnly();
    }

    /// <summary>
    /// A throw expression has no type of its own, so it takes the expected type as its result type.
    /// With no target it is rejected. Both the code and the message are bound and converted as
    /// strings, and a failure in either collapses the whole expression to an error.
    /// </summary>
    BoundExpression BindThrowExpression(ThrowExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        if (expectedType is null)
        {
            Report("SS3080", "A throw expression requires a target value type.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        var code = BindConversion(BindExpression(syntax.Code, TypeSymbol.String), TypeSymbol.String, syntax.Code.Span);
        var message = BindConversion(BindExpression(syntax.Message, TypeSymbol.String), TypeSymbol.String, syntax.Message.Span);
        return code.Type != SemanticType.Error && message.Type != SemanticType.Error
            ? new BoundThrowExpression(code, message, expectedType, syntax.Span)
            : new BoundError(syntax.Span);
    }

    /// <summary>
    /// Binds cond ? a : b. When there is no target type and exactly one branch is a throw, the
    /// other branch is bound first and its type becomes the throw's target. For example, c ? throw
    /// E("x", "y") : 5 binds 5 as Int and then binds the throw with Int. If that branch is an
    /// error, the throw gets no target and reports SS3080 as well.
    /// </summary>
    BoundExpression BindConditionalExpression(ConditionalExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        var condition = BindConversion(BindExpression(syntax.Condition, TypeSymbol.Bool), TypeSymbol.Bool, syntax.Condition.Span);
        BoundExpression whenTrue;
        BoundExpression whenFalse;
        // Binding order differs between the two throw cases: the false branch is bound before the
        // true one here, so its diagnostics appear first.
        if (expectedType is null && syntax.WhenTrue is ThrowExpressionSyntax && syntax.WhenFalse is not ThrowExpressionSyntax)
        {
            var whenFalseBeforeConversion = BindExpression(syntax.WhenFalse, null);
            whenTrue = BindExpression(syntax.WhenTrue, whenFalseBeforeConversion.Type == SemanticType.Error ? null : whenFalseBeforeConversion.ResolvedType);
            whenFalse = whenFalseBeforeConversion;
        }
        else if (expectedType is null && syntax.WhenFalse is ThrowExpressionSyntax && syntax.WhenTrue is not ThrowExpressionSyntax)
        {
            whenTrue = BindExpression(syntax.WhenTrue, null);
            whenFalse = BindExpression(syntax.WhenFalse, whenTrue.Type == SemanticType.Error ? null : whenTrue.ResolvedType);
        }
        else
        {
            // When both branches are throws, or neither is, both are bound against the outer
            // target, which may be null.
            whenTrue = BindExpression(syntax.WhenTrue, expectedType);
            whenFalse = BindExpression(syntax.WhenFalse, expectedType);
        }
        if (condition.Type == SemanticType.Error || whenTrue.Type == SemanticType.Error || whenFalse.Type == SemanticType.Error)
            return new BoundError(syntax.Span);
        TypeSymbol type;
        // The result type is chosen in this order: the outer target with both branches converted
        // to it, then identical branch types, then numeric promotion to a shared primitive kind;
        // otherwise SS3075 is reported.
        if (expectedType is not null)
        {
            whenTrue = BindConversion(whenTrue, expectedType, syntax.WhenTrue.Span);
            whenFalse = BindConversion(whenFalse, expectedType, syntax.WhenFalse.Span);
            type = expectedType;
        }
        else if (whenTrue.ResolvedType.Equals(whenFalse.ResolvedType))
            type = whenTrue.ResolvedType;
        else if (TryPromoteNumeric(whenTrue, whenFalse, out var promotedTrue, out var promotedFalse, out var numericKind))
        {
            whenTrue = promotedTrue;
            whenFalse = promotedFalse;
            type = TypeSymbol.FromPrimitive(numericKind);
        }
        else
        {
            Report("SS3075", $"Conditional branches must have a common type; received '{whenTrue.ResolvedType}' and '{whenFalse.ResolvedType}'.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        // The conversions or promotion above can themselves produce errors, so the branches are
        // checked again before the node is built.
        return whenTrue.Type != SemanticType.Error && whenFalse.Type != SemanticType.Error
            ? new BoundConditionalExpression(condition, whenTrue, whenFalse, type, syntax.Span)
            : new BoundError(syntax.Span);
    }

    /// <summary>
    /// Binds a null-safe access such as a?.b. The receiver must be T? or Optional&lt;T&gt;. While
    /// bindAccess runs, a BoundConditionalReceiver marker of the unwrapped element type is
    /// registered under the receiver syntax, and the access syntax is flagged as being bound. The
    /// finally block removes both entries even when binding throws, so the entries never outlive
    /// this call.
    /// </summary>
    BoundExpression BindConditionalAccess(ExpressionSyntax receiverSyntax, ExpressionSyntax accessSyntax, Func<BoundExpression> bindAccess)
    {
        var receiver = BindExpression(receiverSyntax, null);
        if (receiver.ResolvedType.Kind is not (SemanticType.Nullable or SemanticType.Optional))
        {
            Report("SS3073", "Conditional access requires an optional receiver such as T? or Optional<T>.", receiverSyntax.Span);
            return new BoundError(accessSyntax.Span);
        }
        // Optional keeps its payload in ElementType, while Nullable keeps it as the first entry of
        // ElementTypes.
        var receiverElement = receiver.ResolvedType.Kind == SemanticType.Optional ? receiver.ResolvedType.ElementType! : receiver.ResolvedType.ElementTypes[0];
        var marker = new BoundConditionalReceiver(receiverElement, receiverSyntax.Span);
        conditionalReceiverOverrides.Add(receiverSyntax, marker);
        conditionalAccessesBeingBound.Add(accessSyntax);
        try
        {
            var access = bindAccess();
            // On failure the access error is returned unwrapped, so no conditional node ever wraps
            // an error.
            return access.Type != SemanticType.Error ? new BoundConditionalAccess(receiver, marker, access, accessSyntax.Span) : access;
        }
        finally
        {
            conditionalAccessesBeingBound.Remove(accessSyntax);
            conditionalReceiverOverrides.Remove(receiverSyntax);
        }
    }

    /// <summary>
    /// Reports whether an expression sits anywhere in a ?. or ?[ ] chain by walking targets, with a
    /// call following its callee. For example, in a?.b.c the outer member c is not conditional, but
    /// its target a?.b is, so the result is true. A plain f() ends at a name and gives false.
    /// </summary>
    static bool IsConditionalChainResult(ExpressionSyntax syntax) => syntax switch
    {
        MemberAccessExpressionSyntax member => member.IsConditional || IsConditionalChainResult(member.Target),
        IndexExpressionSyntax index => index.IsConditional || IsConditionalChainResult(index.Target),
        CallExpressionSyntax call => IsConditionalChainResult(call.Callee),
        _ => false
    };

    /// <summary>
    /// Binds a lambda against a Callable target whose ElementTypes are the parameter types and
    /// whose ElementType is the return type. A Error return kind means the return type is to be
    /// inferred from the body. Without an explicit parameter list, one synthetic parameter is
    /// created per target parameter.
    /// </summary>
    BoundExpression BindLambda(LambdaExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        if (expectedType?.Kind != SemanticType.Callable)
        {
            Report("SS3063", "A lambda requires a target Action or Func type.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        if (syntax.HasExplicitParameterList && syntax.Parameters.Count != expectedType.ElementTypes.Count)
        {
            Report("SS3063", $"Lambda expects {expectedType.ElementTypes.Count} parameter(s), but declares {syntax.Parameters.Count}.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        var outer = scope;
        // Snapshots every symbol visible outside the lambda, looking each distinct name up once so
        // that a shadowed name resolves to its nearest declaration. Captures are later the body's
        // references that fall in this set, which excludes the lambda's own parameters and locals.
        var outerReferencedSymbols = outer.Names()
            .Distinct(options.IdentifierComparer)
            .Select(name => { outer.TryLookup(name, out var symbol); return symbol; })
            .ToHashSet();
        // lambdaReferences is swapped for a fresh set so only this body's references are counted.
        // The enclosing set, which is null outside any lambda, is restored afterwards.
        var outerReferences = lambdaReferences;
        lambdaReferences = [];
        scope = new BindingScope(outer, options.IdentifierComparer);
        var parameters = new List<VariableSymbol>();
        int expectedParameterCount = syntax.HasExplicitParameterList ? syntax.Parameters.Count : expectedType.ElementTypes.Count;
        for (int position = 0; position < expectedParameterCount; position++)
        {
            var expectedParameterType = expectedType.ElementTypes[position];
            if (!syntax.HasExplicitParameterList)
            {
                parameters.Add(new VariableSymbol($"<anonymous{position}>", expectedParameterType, BindingKind.Mutable, syntax.Arrow.Span));
                continue;
            }

            var parameter = syntax.Parameters[position];
            if (parameter.ModeKeyword is not null)
                Report("SS3063", "Anonymous methods assigned to Action or Func cannot declare in, ref, or out parameters.", parameter.ModeKeyword.Span);
            // A mismatched or moded parameter is reported, but binding continues, and the symbol
            // always takes the target's type, so the body still binds against the correct
            // signature. A duplicate name is reported, yet the parameter is still added to keep
            // positions aligned.
            if (!parameter.Type.NameToken.IsMissing && !ResolveType(parameter.Type).Equals(expectedParameterType))
                Report("SS3063", $"Lambda parameter '{parameter.Identifier.Text}' must be {expectedParameterType}.", parameter.Type.Span);
            var symbol = new VariableSymbol(parameter.Identifier.Text, expectedParameterType, BindingKind.Mutable, parameter.Identifier.Span);
            if (!scope.TryDeclare(symbol))
                Report("SS3001", $"Lambda parameter '{symbol.Name}' is duplicated.", parameter.Identifier.Span);
            parameters.Add(symbol);
        }

        bool inferResult = expectedType.ElementType.Kind == SemanticType.Error;
        var savedReturns = currentReturnTypes;
        var savedExpected = currentExpectedReturnType;
        // Return statements inside a block body are collected into currentReturnTypes and checked
        // against currentExpectedReturnType. The outer values are saved because lambdas nest
        // within functions and other lambdas.
        currentReturnTypes = [];
        currentExpectedReturnType = inferResult ? null : expectedType.ElementType;
        var returnType = expectedType.ElementType;
        BoundBlock body;
        if (syntax.ExpressionBody is not null)
        {
            var value = BindExpression(syntax.ExpressionBody, inferResult ? null : expectedType.ElementType);
            if (!inferResult) value = BindConversion(value, expectedType.ElementType, syntax.ExpressionBody.Span);
            else returnType = value.ResolvedType;
            // An expression body whose type is Unit becomes a statement followed by an empty
            // return. Any other expression body becomes a return of that value, so
            // DefinitelyReturns always holds for expression bodies.
            body = returnType.Kind == SemanticType.Unit
                ? new BoundBlock([new BoundExpressionStatement(value), new BoundReturn([], syntax.ExpressionBody.Span)], syntax.Span)
                : new BoundBlock([new BoundReturn([value], syntax.ExpressionBody.Span)], syntax.Span);
        }
        else
        {
            // lambdaDepth marks the block as lambda-owned while it binds, and the finally block
            // restores the depth even if binding throws.
            lambdaDepth++;
            try { body = BindBlock(syntax.BlockBody!); }
            finally { lambdaDepth--; }
        }
        // For a block body with an inferred result, the first observed return type wins and every
        // other type must match it. No value returns infers Unit. For example, returns of Int and
        // String report SS3063 and set the return type to Error.
        if (inferResult && syntax.BlockBody is not null)
        {
            var observed = currentReturnTypes.ToArray();
            returnType = observed.Length == 0 ? TypeSymbol.Unit : observed[0];
            if (observed.Any(candidate => !candidate.Equals(returnType)))
            {
                Report("SS3063", "An inferred lambda must return one consistent type on every value-returning path.", syntax.Span);
                returnType = TypeSymbol.Error;
            }
        }
        // When inference is used, a fresh Callable type is built from the target's parameter types
        // and the inferred return type. Otherwise the target type is kept as it is.
        var type = inferResult ? TypeSymbol.Callable(expectedType.ElementTypes, returnType) : expectedType;
        // Any non-Unit return type requires every path to return, and this includes the Error type
        // left by an inference conflict.
        if (returnType.Kind != SemanticType.Unit && !DefinitelyReturns(body))
            Report("SS3063", "A Func lambda must return a value on every path.", syntax.Span);
        currentReturnTypes = savedReturns;
        currentExpectedReturnType = savedExpected;
        scope = outer;
        var captures = lambdaReferences.Where(outerReferencedSymbols.Contains).ToArray();
        lambdaReferences = outerReferences;
        // Captures are copied into the enclosing lambda's set, so an outer lambda also captures
        // variables that only its inner lambda uses.
        if (lambdaReferences is not null)
            foreach (var capture in captures)
                lambdaReferences.Add(capture);
        return new BoundLambda(parameters.AsReadOnly(), body, captures, type, syntax.Span);
    }

    /// <summary>
    /// Binds a query in clause order inside one new scope: source and range variable, then
    /// additional from and join clauses, lets, predicate, orderings and selector. Each later clause
    /// sees the variables declared by the earlier ones. Most problems are reported without
    /// stopping. Only a non-array primary source, or a projection of Error or Unit, turns the whole
    /// query into an error.
    /// </summary>
    BoundExpression BindQuery(QueryExpressionSyntax syntax)
    {
        var source = BindExpression(syntax.Source, null);
        if (source.ResolvedType.Kind != SemanticType.Array)
        {
            Report("SS3096", "The core query source must be a typed array.", syntax.Source.Span);
            return new BoundError(syntax.Span);
        }
        var outer = scope;
        scope = new BindingScope(outer, options.IdentifierComparer);
        var rangeType = source.ResolvedType.ElementType!;
        // An explicit range type that differs from the element type is reported, but the declared
        // type is still used for the variable.
        var declaredRangeType = syntax.RangeType is null ? rangeType : ResolveType(syntax.RangeType);
        if (syntax.RangeType is not null && !declaredRangeType.Equals(rangeType))
            Report("SS3004", $"Explicit query range type '{declaredRangeType}' does not match source element type '{rangeType}'.", syntax.RangeType.Span);
        var range = new VariableSymbol(syntax.RangeVariable.Text, declaredRangeType, BindingKind.ReadOnly, syntax.RangeVariable.Span);
        if (!scope.TryDeclare(range))
            Report("SS3001", $"Query range variable '{range.Name}' is duplicated.", syntax.RangeVariable.Span);
        var froms = new List<BoundQueryFrom>();
        foreach (var from in syntax.AdditionalFroms)
        {
            var fromSource = BindExpression(from.Source, null);
            if (fromSource.ResolvedType.Kind != SemanticType.Array)
            {
                Report("SS3096", "A subsequent query source must be a typed array.", from.Source.Span);
                fromSource = new BoundError(from.Source.Span);
            }
            // The outer join key is bound before the new range variable is declared, so it cannot
            // see that variable. The inner key is bound after the declaration and can.
            var outerKey = from.OuterKey is null ? null : BindExpression(from.OuterKey, null);
            // A rejected source becomes a BoundError with no element type, so Error is used and
            // binding can continue.
            var joinSourceElementType = fromSource.ResolvedType.ElementType ?? TypeSymbol.Error;
            var joinRangeType = from.RangeType is null ? joinSourceElementType : ResolveType(from.RangeType);
            if (from.RangeType is not null && !joinRangeType.Equals(joinSourceElementType))
                Report("SS3004", $"Explicit query range type '{joinRangeType}' does not match source element type '{joinSourceElementType}'.", from.RangeType.Span);
            var joinRange = new VariableSymbol(from.Name.Text, joinRangeType, BindingKind.ReadOnly, from.Name.Span);
            bool joinDeclared = scope.TryDeclare(joinRange);
            if (!joinDeclared) Report("SS3001", $"Query range variable '{joinRange.Name}' is duplicated.", from.Name.Span);
            var innerKey = from.InnerKey is null ? null : BindExpression(from.InnerKey, null);
            if (outerKey is not null && innerKey is not null && !outerKey.ResolvedType.Equals(innerKey.ResolvedType))
                Report("SS3004", $"Query join key types '{outerKey.ResolvedType}' and '{innerKey.ResolvedType}' must match exactly.", from.InnerKey!.Span);
            VariableSymbol? groupRange = null;
            if (from.GroupVariable is not null)
            {
                // A group join replaces the scalar element variable with the
                // array of matching elements.
                if (joinDeclared) scope.Remove(joinRange);
                // The group variable's type is an array of the source element type, even when an
                // explicit range type was written.
                groupRange = new VariableSymbol(from.GroupVariable.Text, TypeSymbol.ArrayOf(joinSourceElementType), BindingKind.ReadOnly, from.GroupVariable.Span);
                if (!scope.TryDeclare(groupRange)) Report("SS3001", $"Query group variable '{groupRange.Name}' is duplicated.", from.GroupVariable.Span);
            }
            froms.Add(new BoundQueryFrom(joinRange, fromSource, outerKey, innerKey, groupRange));
        }
        var lets = new List<BoundQueryLet>();
        foreach (var let in syntax.Lets)
        {
            // Each let takes the type of its bound value and is visible to later lets, the
            // predicate, the orderings and the selector.
            var value = BindExpression(let.Expression, null);
            var symbol = new VariableSymbol(let.Name.Text, value.ResolvedType, BindingKind.ReadOnly, let.Name.Span);
            if (!scope.TryDeclare(symbol)) Report("SS3001", $"Query variable '{symbol.Name}' is duplicated.", let.Name.Span);
            lets.Add(new BoundQueryLet(symbol, value));
        }
        BoundExpression? predicate = null;
        if (syntax.Predicate is not null)
        {
            predicate = BindExpression(syntax.Predicate, TypeSymbol.Bool);
            predicate = BindConversion(predicate, TypeSymbol.Bool, syntax.Predicate.Span);
        }
        var orderings = new List<BoundQueryOrdering>();
        foreach (var ordering in syntax.Orderings)
        {
            var key = BindExpression(ordering.Key, null);
            var keyKind = key.ResolvedType.Kind;
            bool orderable = keyKind is SemanticType.Bool or SemanticType.Int or SemanticType.Float or SemanticType.Decimal or SemanticType.String or SemanticType.Quantity or SemanticType.BigInt;
            // A key that cannot be ordered is reported but still kept in the ordering list.
            if (!orderable) Report("SS3096", $"Query ordering requires an orderable scalar key, not '{key.ResolvedType}'.", ordering.Key.Span);
            orderings.Add(new BoundQueryOrdering(key, ordering.IsDescending));
        }
        BoundExpression selector;
        if (syntax.Selector is QueryGroupingExpressionSyntax grouping)
        {
            var element = BindExpression(grouping.Element, null);
            var key = BindExpression(grouping.Key, null);
            if (element.ResolvedType.Kind is SemanticType.Error or SemanticType.Unit) Report("SS3096", "A query grouping element must produce a typed value.", grouping.Element.Span);
            if (key.ResolvedType.Kind is SemanticType.Error or SemanticType.Unit or SemanticType.Array or SemanticType.View) Report("SS3096", "A query grouping key must be a typed scalar value.", grouping.Key.Span);
            selector = new BoundQueryGrouping(element, key, grouping.Span);
        }
        else
            selector = BindExpression(syntax.Selector, null);
        // The query scope is dropped before the final check so that no range variable leaks out on
        // any return path.
        scope = outer;
        if (selector.ResolvedType.Kind is SemanticType.Error or SemanticType.Unit)
        {
            Report("SS3096", "A query projection must produce a typed value.", syntax.Selector.Span);
            return new BoundError(syntax.Span);
        }
        return new BoundQuery(source, range, predicate, froms.AsReadOnly(), lets.AsReadOnly(), orderings.AsReadOnly(), selector, syntax.Span);
    }

    /// <summary>
    /// The operand is bound before the async check, so the operand's own diagnostics come first.
    /// Outside an async function, await is reported, but binding continues. Only a non-Task operand
    /// yields an error.
    /// </summary>
    BoundExpression BindAwait(AwaitExpressionSyntax syntax)
    {
        var operand = BindExpression(syntax.Operand, null);
        if (currentFunction?.IsAsync != true)
            Report("SS3065", "The await operator is valid only inside an async function.", syntax.Keyword.Span);
        if (operand.ResolvedType.Kind != SemanticType.Task)
        {
            Report("SS3065", $"The await operator requires Task or Task<T>, not '{operand.ResolvedType}'.", syntax.Operand.Span);
            return new BoundError(syntax.Span);
        }
        return new BoundAwait(operand, syntax.Span);
    }

    /// <summary>
    /// Accepts only a plain variable name that resolves in scope and is not readonly. Conditional
    /// access is tested first so that it gets its own SS3073 message instead of the generic SS3035.
    /// </summary>
    BoundExpression BindIncrement(IncrementExpressionSyntax syntax)
    {
        if (syntax.Operand is MemberAccessExpressionSyntax { IsConditional: true } or IndexExpressionSyntax { IsConditional: true })
        {
            Report("SS3073", "Increment and decrement are not supported through conditional access.", syntax.Operand.Span);
            return new BoundError(syntax.Span);
        }
        if (syntax.Operand is not NameExpressionSyntax name
            || !scope.TryLookup(name.IdentifierToken.Text, out var variable))
        {
            Report("SS3035", "Increment and decrement require a mutable variable operand.", syntax.Operand.Span);
            return new BoundError(syntax.Span);
        }
        if (variable.IsReadOnly)
        {
            Report("SS3008", $"'{variable.Name}' is readonly and cannot be modified.", syntax.Operand.Span);
            return new BoundError(syntax.Span);
        }
        // The modified variable counts as a lambda reference, so a write inside a lambda body
        // makes the variable a capture just like a read does.
        lambdaReferences?.Add(variable);
        if (variable.ResolvedType.UserType is { } structure)
        {
            // A user type may define <Type>_increment and <Type>_decrement
            // functions; they take precedence over the built-in scalar operator.
            bool increment = syntax.OperatorToken.Kind == TokenKind.PlusPlus;
            // For a user type named Vec, ++ looks for functions named Vec_increment and -- looks
            // for Vec_decrement. The result replaces the variable, so the resolved function must
            // return exactly the variable's type.
            var prefixName = structure.Name + "_" + (increment ? "increment" : "decrement");
            var overloads = FindFunctions(prefixName);
            if (overloads.Count > 0)
            {
                var operand = new BoundVariable(variable, syntax.Operand.Span);
                var operatorFunction = ResolveOverload(syntax.OperatorToken.Text, overloads, [operand], syntax.OperatorToken.Span, true);
                if (operatorFunction is null) return new BoundError(syntax.Span);
                if (!operatorFunction.ReturnType.Equals(variable.ResolvedType))
                { Report("SS3035", $"User-defined '{syntax.OperatorToken.Text}' must return '{variable.ResolvedType}', but returns '{operatorFunction.ReturnType}'.", syntax.OperatorToken.Span); return new BoundError(syntax.Span); }
                return new BoundIncrement(variable, increment, syntax.IsPrefix, syntax.Span, overflowChecksEnabled, operatorFunction);
            }
        }
        // Built-in increment accepts real numeric scalars and dimensionless quantities only.
        // Adding a plain 1 to a quantity with a dimension would mix units, so it gets its own
        // message.
        if (!(IsRealNumeric(variable.Type)
            || variable.Type == SemanticType.Quantity && Equals(variable.ResolvedType.Dimension, PhysicalDimension.Dimensionless)))
        {
            var message = variable.Type == SemanticType.Quantity
                ? "Incrementing a physical quantity by dimensionless 1 is invalid; add an explicitly dimensioned quantity."
                : $"Operator '{syntax.OperatorToken.Text}' is not defined for {DisplayType(variable.Type)}.";
            Report("SS3035", message, syntax.OperatorToken.Span);
            return new BoundError(syntax.Span);
        }
        return new BoundIncrement(variable, syntax.OperatorToken.Kind == TokenKind.PlusPlus, syntax.IsPrefix, syntax.Span, overflowChecksEnabled);
    }

    /// <summary>
    /// Explicit cast. When both types are user types, a conversion function named
    /// Target_from_Source takes precedence and must return the target type. Otherwise only
    /// numeric-to-numeric casts are allowed. A cast to the expression's own type returns the
    /// expression unchanged, without a conversion node.
    /// </summary>
    BoundExpression BindExplicitCast(CastExpressionSyntax syntax)
    {
        var target = ResolveType(syntax.TargetType);
        var expression = BindExpression(syntax.Expression, null);
        if (target.UserType is { } targetStructure && expression.ResolvedType.UserType is { } sourceStructure)
        {
            var convert = FindFunctions(targetStructure.Name + "_from_" + sourceStructure.Name);
            if (convert.Count > 0)
            {
                var function = ResolveOverload("(" + target + ")", convert, [expression], syntax.Span, true);
                if (function is null) return new BoundError(syntax.Span);
                if (!function.ReturnType.Equals(target))
                { Report("SS3004", $"User-defined conversion '{function.Name}' must return '{target}', but returns '{function.ReturnType}'.", syntax.Span); return new BoundError(syntax.Span); }
                return BindConventionCall(function, [expression], syntax.Span);
            }
        }
        // Complex-to-real is rejected before the general numeric check, so the diagnostic can
        // point to real, imag, abs or arg instead of giving a generic cast error.
        if (ComplexKind(expression.ResolvedType) is not null && IsRealNumeric(target.Kind))
        {
            Report("SS3004", $"A complex value cannot be cast to {target}; use real(...), imag(...), abs(...), or arg(...) explicitly.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        if (!IsNumeric(target.Kind) || !IsNumeric(expression.Type))
        {
            Report("SS3004", $"An explicit numeric cast cannot convert {expression.ResolvedType} to {target}.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        return expression.ResolvedType.Equals(target)
            ? expression
            : new BoundConversion(expression, target, overflowChecksEnabled);
    }

    /// <summary>
    /// Both bounds are converted to Int. Failed bounds are not collapsed into a BoundError, so the
    /// range node can hold error operands. The order of start and end is not checked here.
    /// </summary>
    BoundExpression BindRange(RangeExpressionSyntax syntax)
    {
        var start = BindConversion(BindExpression(syntax.Start, TypeSymbol.Int), TypeSymbol.Int, syntax.Start.Span);
        var end = BindConversion(BindExpression(syntax.End, TypeSymbol.Int), TypeSymbol.Int, syntax.End.Span);
        return new BoundRange(start, end, syntax.IsInclusive, syntax.Span);
    }

    /// <summary>
    /// The literal magnitude must parse to a finite double. It is then converted to the unit's
    /// coherent value, which is checked for finiteness again, because scaling a finite value can
    /// overflow. For example, 1e308 scaled by 10 becomes infinity. A unit resolution failure
    /// returns an error without reporting a diagnostic here.
    /// </summary>
    BoundExpression BindQuantity(QuantityExpressionSyntax syntax)
    {
        if (!TryParseQuantityMagnitude(syntax.Number.LiteralToken, out double magnitude) || !double.IsFinite(magnitude))
        {
            Report("SS3007", $"Quantity magnitude '{syntax.Number.LiteralToken.Text}' is not a finite double value.", syntax.Number.Span);
            return new BoundError(syntax.Span);
        }
        if (!TryResolveUnitExpression(syntax.Terms, out var unit))
            return new BoundError(syntax.Span);
        double coherent = unit.ToCoherent(magnitude);
        if (!double.IsFinite(coherent))
        {
            Report("SS3007", "The quantity literal is outside the supported finite range.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        return new BoundQuantityLiteral(coherent, TypeSymbol.Quantity(unit), syntax.Span);
    }
}
