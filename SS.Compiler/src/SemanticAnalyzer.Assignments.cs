/*
 * Binds assignment statements by dispatching on the form of the target. A plain identifier is
 * looked up first as a variable in scope. Inside an instance method, it is then tried as an event,
 * a property or a non-static field of the declaring type, reached through the captured this. A ref
 * keyword sends the statement to reference rebinding instead. Indexed targets try a
 * conditional-access rewrite, then the user type's _set and _get functions, then extension
 * indexers, and finally arrays and views. Compound operators become a read, a binary operation and
 * a write, with read-only hidden locals so the target and index are evaluated once.
 */
using System.Collections.Generic;
using System.Linq;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Appends one out-variable declaration per output to steps, then a single Deconstruct call,
    /// and appends each hidden variable with its type to elements. When there is no unique
    /// candidate it returns false, and both lists stay exactly as they were.
    /// </summary>
    private bool TryBindUserDeconstruction(TypeSymbol sourceType, BoundExpression source, IReadOnlyList<SourceSpan> outputSpans, SourceSpan sourceSpan, List<BoundStatement> steps, List<(BoundExpression Expression, TypeSymbol Type)> elements)
    {
        int outputCount = outputSpans.Count;
        UserTypeSymbol? userType = sourceType.UserType;
        // A single output is never deconstructed here, and a type with no user type has no
        // candidates. Both cases return false without a diagnostic.
        if (userType is null || outputCount < 2)
        {
            return false;
        }
        // Instance candidates take parameter 0 for the receiver and one more per output, so a
        // three-way split needs four parameters. Distinct drops a method that AllMethods yields
        // more than once.
        FunctionSymbol[] instanceCandidates = [.. userType.AllMethods.Distinct().Where(function => function.Name == "Deconstruct" && function.Parameters.Count == outputCount + 1)];
        // Static candidates are gathered under both the plain name and the type-prefixed name.
        // They must be intrinsic, carry one extra parameter, and have a first parameter whose
        // type is exactly the source type.
        FunctionSymbol[] staticCandidates = [.. FindFunctions("Deconstruct").Concat(FindFunctions($"{userType.Name}_Deconstruct")).Distinct().Where(function => function.IsIntrinsic && function.Parameters.Count == outputCount + 1 && function.Parameters[0].ResolvedType == sourceType)];
        // Instance candidates take precedence, so static ones are considered only when no instance
        // candidate matched.
        FunctionSymbol[] candidates = instanceCandidates.Length > 0 ? instanceCandidates : staticCandidates;
        if (candidates.Length == 0)
        {
            return false;
        }
        // Two or more candidates make the deconstruction ambiguous. The diagnostic joins every
        // signature with "and", and the source is not split.
        if (candidates.Length != 1)
        {
            Report("SS3045", $"Deconstruction of '{sourceType}' is ambiguous between {string.Join(" and ", candidates.Select(FormatSignature))}.", sourceSpan);
            return false;
        }
        FunctionSymbol deconstructor = candidates[0];
        List<BoundExpression> arguments = [source];
        for (int output = 0; output < outputCount; output++)
        {
            // Each output gets a fresh mutable hidden variable typed like the matching parameter,
            // skipping parameter 0. The shared hiddenVariableId counter keeps the generated names
            // distinct.
            VariableSymbol variable = new($"<deconstructOutput{hiddenVariableId++}>", deconstructor.Parameters[output + 1].ResolvedType, BindingKind.Mutable, outputSpans[output]);
            steps.Add(new BoundOutVariableDeclaration(variable, outputSpans[output]));
            BoundVariable variableExpression = new(variable, outputSpans[output]);
            arguments.Add(variableExpression);
            // The same bound variable serves as the call's out argument and as the returned
            // element, so later steps read the value the call wrote.
            elements.Add((variableExpression, variable.ResolvedType));
        }
        // The call is appended after every declaration, so each out variable is declared before it
        // is passed.
        steps.Add(new BoundExpressionStatement(new BoundFunctionCall(deconstructor, arguments.AsReadOnly(), sourceSpan)));
        return true;
    }

    /// <summary>
    /// Local lookup runs first, so a variable in scope wins over a member with the same name.
    /// Events, properties and fields of the declaring type are tried, in that order, only when that
    /// lookup fails.
    /// </summary>
    private BoundStatement BindAssignment(AssignmentStatementSyntax syntax)
    {
        if (syntax.RefKeyword is not null)
        {
            return BindReferenceAssignment(syntax);
        }
        if (!scope.TryLookup(syntax.Identifier.Text, out VariableSymbol? variable))
        {
            UserTypeSymbol? owner = currentFunction?.DeclaringType;
            // Member targets need a non-static current function with a this variable in scope.
            // Otherwise binding falls through to the unknown-variable diagnostic.
            if (owner is not null && currentFunction is not null && !currentFunction.IsStatic && scope.TryLookup("this", out VariableSymbol? thisCapture))
            {
                // When lambdaReferences is non-null, this is recorded in it before the receiver is
                // built.
                _ = lambdaReferences?.Add(thisCapture);
                BoundVariable receiver = new(thisCapture, syntax.Identifier.Span);
                EventSymbol? eventSymbol = owner.AllEvents.FirstOrDefault(item => NameEquals(item.Name, syntax.Identifier.Text));
                if (eventSymbol is not null)
                {
                    // Any operator other than += or -= is reported, but binding continues. Because
                    // only PlusEquals sets the subscribe flag, a plain = is bound as a removal.
                    if (syntax.OperatorToken.Kind is not (TokenKind.PlusEquals or TokenKind.MinusEquals))
                    {
                        Report("SS3064", $"Event '{eventSymbol.Name}' supports only += and -= outside its invocation syntax.", syntax.OperatorToken.Span);
                    }
                    BoundExpression eventHandler = BindExpression(syntax.Expression, eventSymbol.Type);
                    eventHandler = BindConversion(eventHandler, eventSymbol.Type, syntax.Expression.Span);
                    return new BoundEventSubscription(receiver, eventSymbol, eventHandler, syntax.OperatorToken.Kind == TokenKind.PlusEquals, syntax.Span);
                }
                PropertySymbol? propertySymbol = owner.AllProperties.FirstOrDefault(item => NameEquals(item.Name, syntax.Identifier.Text));
                if (propertySymbol is not null)
                {
                    // A missing setter is reported, but the assignment is still bound so that
                    // errors in the value are reported too.
                    if (propertySymbol.SetterAccess is null)
                    {
                        Report("SS3044", $"Property '{propertySymbol.Name}' is read-only.", syntax.Identifier.Span);
                    }
                    BoundExpression value = BindExpression(syntax.Expression, propertySymbol.Type);
                    // A compound form reads the property through the same receiver. For example,
                    // Count += 2 binds Count + 2, and the result is then converted to the property
                    // type.
                    if (syntax.OperatorToken.Kind != TokenKind.Equals)
                    {
                        BoundExpression current = new BoundPropertyAccess(receiver, propertySymbol, propertySymbol.Type, syntax.Identifier.Span);
                        value = BindBinaryOperation(current, AssignmentBinaryOperator(syntax.OperatorToken.Kind), value, syntax.OperatorToken.Span, syntax.Span, propertySymbol.Type.Kind);
                    }
                    return new BoundPropertyAssignment(receiver, propertySymbol, BindConversion(value, propertySymbol.Type, syntax.Expression.Span), syntax.Span);
                }
                // Static fields are skipped, because this path always reaches members through the
                // this receiver.
                FieldSymbol? field = owner.AllFields.FirstOrDefault(item => !item.IsStatic && NameEquals(item.Name, syntax.Identifier.Text));
                if (field is not null)
                {
                    if (!field.IsMutable)
                    {
                        Report("SS3044", $"Field '{field.Name}' is immutable.", syntax.Identifier.Span);
                    }
                    BoundExpression value = BindExpression(syntax.Expression, field.Type);
                    if (syntax.OperatorToken.Kind != TokenKind.Equals)
                    {
                        BoundExpression current = new BoundFieldAccess(receiver, field, field.Type, syntax.Identifier.Span);
                        value = BindBinaryOperation(current, AssignmentBinaryOperator(syntax.OperatorToken.Kind), value, syntax.OperatorToken.Span, syntax.Span, field.Type.Kind);
                    }
                    return new BoundFieldAssignment(receiver, field, BindConversion(value, field.Type, syntax.Expression.Span), syntax.Span);
                }
            }
            // The right side is still bound so its own errors surface. The assignment then targets
            // a new error-typed variable named after the identifier.
            Report("SS3002", $"Unknown variable '{syntax.Identifier.Text}'. Declare it before assignment.", syntax.Identifier.Span);
            BoundExpression error = BindExpression(syntax.Expression);
            return new BoundAssignment(new VariableSymbol(syntax.Identifier.Text, TypeSymbol.Error, BindingKind.Mutable, syntax.Identifier.Span), syntax.OperatorToken.Kind, error, syntax.Span);
        }
        // When lambdaReferences is non-null, the assigned variable is recorded in it just as reads
        // are.
        _ = lambdaReferences?.Add(variable);
        // Readonly and constant variables are reported but still produce an assignment, so that
        // the value is checked as well.
        if (variable.IsReadOnly)
        {
            string diagnosticCode = variable.BindingKind == BindingKind.Constant ? "SS3006" : "SS3006";
            Report(diagnosticCode, variable.BindingKind == BindingKind.Constant ? $"Constant '{variable.Name}' cannot be reassigned." : $"Readonly variable '{variable.Name}' cannot be reassigned after initialization.", syntax.Identifier.Span);
        }
        BoundExpression boundValue = BindExpression(syntax.Expression, variable.ResolvedType);
        // A plain assignment converts the value directly. A compound one first combines it with
        // the variable's current value, so x -= 1 binds x - 1, and then converts the result.
        if (syntax.OperatorToken.Kind == TokenKind.Equals)
        {
            boundValue = BindConversion(boundValue, variable.ResolvedType, syntax.Expression.Span);
        }
        else
        {
            TokenKind binaryOperator = AssignmentBinaryOperator(syntax.OperatorToken.Kind);
            BoundExpression left = new BoundVariable(variable, syntax.Identifier.Span);
            BoundExpression combined = BindBinaryOperation(left, binaryOperator, boundValue, syntax.OperatorToken.Span, syntax.Span, variable.Type);
            boundValue = BindConversion(combined, variable.ResolvedType, syntax.Expression.Span);
        }
        return new BoundAssignment(variable, syntax.OperatorToken.Kind, boundValue, syntax.Span);
    }

    /// <summary>
    /// Rebinding accepts reference variables and ref, out or in parameters. The discard name _
    /// skips lookup and leaves variable null, so the source is bound against the error type.
    /// </summary>
    private BoundStatement BindReferenceAssignment(AssignmentStatementSyntax syntax)
    {
        VariableSymbol? variable = null;
        if (syntax.Identifier.Text != "_")
        {
            if (!scope.TryLookup(syntax.Identifier.Text, out variable))
            {
                Report("SS3002", $"Unknown variable '{syntax.Identifier.Text}'. Declare it before assignment.", syntax.Identifier.Span);
            }
            else if (!variable.IsReferenceVariable && variable.ParameterMode is not (ParameterMode.Ref or ParameterMode.Out or ParameterMode.In))
            {
                Report("SS3066", $"Variable '{variable.Name}' is not a rebindable reference variable.", syntax.Identifier.Span);
            }
        }
        TypeSymbol expected = variable?.ResolvedType ?? TypeSymbol.Error;
        // mustBeWritable is true only when the target is readonly or an in parameter, and false
        // when variable is null.
        bool mustBeWritable = variable?.IsReadOnly == true || variable?.ParameterMode == ParameterMode.In;
        VariableSymbol? source = BindReferenceSource(syntax.Expression, expected, mustBeWritable);
        // When no source binds, InvalidReferenceSource at the expression span is used, so the
        // statement always has a source.
        return new BoundReferenceAssignment(variable, source ?? InvalidReferenceSource(syntax.Expression.Span), syntax.Span);
    }

    /// <summary>
    /// Tries, in order, a conditional-access rewrite, the user type's named index functions,
    /// extension indexers for targets that are not arrays or views, and finally element assignment
    /// on arrays and views.
    /// </summary>
    private BoundStatement BindIndexAssignment(IndexAssignmentStatementSyntax syntax)
    {
        if (syntax.Target.IsConditional || IsConditionalChainResult(syntax.Target.Target))
        {
            // The callback re-enters this method with the same syntax. When the access is already
            // in conditionalAccessesBeingBound, that inner call skips the rewrite and binds
            // normally.
            if (!conditionalAccessesBeingBound.Contains(syntax.Target))
            {
            return BindConditionalAssignment(syntax.Target.Target, syntax.Target, () => BindIndexAssignment(syntax));
            }
        }
        BoundExpression target = BindExpression(syntax.Target.Target);
        // The index is bound expecting int and then converted to int, so every path below works
        // with an int index.
        BoundExpression rawIndex = BindExpression(syntax.Target.Index, TypeSymbol.Int);
        BoundExpression index = BindConversion(rawIndex, TypeSymbol.Int, syntax.Target.Index.Span);

        // From-end indexing is bound only for arrays and views. Other targets report the error,
        // bind the value for its own diagnostics, and mark the result as from-end.
        if (syntax.Target.IsFromEnd && target.ResolvedType.Kind is not (SemanticType.Array or SemanticType.View))
        {
            Report("SS3010", "Index-from-end assignment is supported for mutable arrays and views.", syntax.Target.Span);
            BoundExpression invalidValue = BindExpression(syntax.Expression);
            return new BoundIndexAssignment(target, index, invalidValue, syntax.Target.Index.Span, syntax.Span, true);
        }
        // A user type with exactly one function named after it with the _set suffix takes priority
        // over extension indexers.
        if (target.ResolvedType.UserType is { } userType && TryGetSingleFunction($"{userType.Name}_set", out FunctionSymbol setter))
        {
            // A setter that does not return unit is reported at its declaration, and the call is
            // still bound.
            if (setter.ReturnType.Kind != SemanticType.Unit)
            {
                Report("SS3046", $"Custom index setter '{setter.Name}' must return unit.", setter.DeclarationSpan);
            }
            if (syntax.OperatorToken.Kind == TokenKind.Equals)
            {
                BoundExpression setterValue = BindExpression(syntax.Expression);
                BoundExpression setterCall = BindConventionCall(setter, [target, index, setterValue], syntax.Span);
                return new BoundExpressionStatement(setterCall);
            }
            // The compound path stores the target and index in read-only hidden locals. Both the
            // getter and the setter use them, but each is evaluated only once.
            VariableSymbol targetValue = new($"<indexTarget{hiddenVariableId++}>", target.ResolvedType, BindingKind.ReadOnly, syntax.Target.Target.Span);
            VariableSymbol indexValue = new($"<indexValue{hiddenVariableId++}>", TypeSymbol.Int, BindingKind.ReadOnly, syntax.Target.Index.Span);
            BoundVariable targetVariable = new(targetValue, syntax.Target.Target.Span);
            BoundVariable indexVariable = new(indexValue, syntax.Target.Index.Span);
            if (!TryGetSingleFunction($"{userType.Name}_get", out FunctionSymbol getter))
            {
                Report("SS3010", $"Compound indexed assignment on '{userType.Name}' requires a custom index getter.", syntax.Target.Span);
                BoundExpression typedError = BindExpression(syntax.Expression);
                // The error spans from the start of the target to the end of the bound right side.
                return new BoundExpressionStatement(new BoundError(new SourceSpan(syntax.Target.Span.Start, typedError.Span.End)));
            }
            BoundExpression currentValue = BindConventionCall(getter, [targetVariable, indexVariable], syntax.Target.Span);
            BoundExpression right = BindExpression(syntax.Expression);
            BoundExpression combined = BindBinaryOperation(currentValue, AssignmentBinaryOperator(syntax.OperatorToken.Kind), right, syntax.OperatorToken.Span, syntax.Span, currentValue.ResolvedType.Kind);
            BoundExpression compoundSetterCall = BindConventionCall(setter, [targetVariable, indexVariable, combined], syntax.Span);
            // The target is declared before the index, matching source order, and both come before
            // the setter call that reads them.
            return new BoundBlock([
                new BoundVariableDeclaration(targetValue, target, syntax.Target.Target.Span),
                new BoundVariableDeclaration(indexValue, index, syntax.Target.Index.Span),
                new BoundExpressionStatement(compoundSetterCall)
            ], syntax.Span);
        }
        if (target.ResolvedType.Kind is not (SemanticType.Array or SemanticType.View))
        {
            // Extension setters are collected once and reused by the plain path, the compound path
            // and the read-only check below.
            FunctionSymbol[] setters = [.. ExtensionMembers(ExtensionMemberKind.IndexSetter)];
            if (setters.Length > 0)
            {
                if (syntax.OperatorToken.Kind == TokenKind.Equals)
                {
                    BoundExpression extensionValue = BindExpression(syntax.Expression, null);
                    List<BoundExpression> extensionArguments = [target, index, extensionValue];
                    // The setter is chosen using all three arguments, so the value's type takes
                    // part. If no overload fits, control falls through to the getter check and
                    // then to the general diagnostic.
                    FunctionSymbol? extensionCall = ResolveOverload("this[]", setters, extensionArguments, syntax.Span, false);
                    if (extensionCall is not null)
                    {
                        return new BoundExpressionStatement(BindConventionCall(extensionCall, extensionArguments, syntax.Span));
                    }
                }
                else
                {
                    VariableSymbol targetValue = new($"<extensionIndexTarget{hiddenVariableId++}>", target.ResolvedType, BindingKind.ReadOnly, syntax.Target.Target.Span);
                    VariableSymbol indexValue = new($"<extensionIndexValue{hiddenVariableId++}>", TypeSymbol.Int, BindingKind.ReadOnly, syntax.Target.Index.Span);
                    BoundVariable targetVariable = new(targetValue, syntax.Target.Target.Span);
                    BoundVariable indexVariable = new(indexValue, syntax.Target.Index.Span);
                    List<BoundExpression> getterArguments = [targetVariable, indexVariable];
                    // The getter is resolved against the hidden locals, so the same target and
                    // index values are passed to the setter afterwards.
                    FunctionSymbol? getter = ResolveOverload("this[]", [.. ExtensionMembers(ExtensionMemberKind.IndexGetter)], getterArguments, syntax.Target.Span, false);
                    if (getter is not null)
                    {
                        BoundExpression currentValue = BindConventionCall(getter, getterArguments, syntax.Target.Span);
                        BoundExpression right = BindExpression(syntax.Expression);
                        BoundExpression combined = BindBinaryOperation(currentValue, AssignmentBinaryOperator(syntax.OperatorToken.Kind), right, syntax.OperatorToken.Span, syntax.Span, currentValue.ResolvedType.Kind);
                        List<BoundExpression> setterArguments = [targetVariable, indexVariable, combined];
                        FunctionSymbol? extensionSetter = ResolveOverload("this[]", setters, setterArguments, syntax.Span, false);
                        if (extensionSetter is not null)
                        {
                            return new BoundBlock([
                                new BoundVariableDeclaration(targetValue, target, syntax.Target.Target.Span),
                                new BoundVariableDeclaration(indexValue, index, syntax.Target.Index.Span),
                                new BoundExpressionStatement(BindConventionCall(extensionSetter, setterArguments, syntax.Span))
                            ], syntax.Span);
                        }
                    }
                }
            }
            List<BoundExpression> getArguments = [target, index];
            FunctionSymbol? getResolution = ResolveOverload("this[]", [.. ExtensionMembers(ExtensionMemberKind.IndexGetter)], getArguments, syntax.Target.Span, false);
            // The read-only diagnostic requires an applicable getter and no extension setters at
            // all. When setters exist but none fits, the general SS3010 diagnostic is reported
            // instead, and the statement becomes the getter call.
            if (getResolution is not null && setters.Length == 0)
            {
                Report("SS3044", "The applicable extension indexer is read-only.", syntax.Target.Span);
                return new BoundExpressionStatement(BindConventionCall(getResolution, getArguments, syntax.Target.Span));
            }
            Report("SS3010", "Only mutable arrays and views support indexed assignment.", syntax.Target.Target.Span);
            BoundExpression invalidValue = BindExpression(syntax.Expression);
            return new BoundIndexAssignment(target, index, invalidValue, syntax.Target.Index.Span, syntax.Span, syntax.Target.IsFromEnd);
        }

        // Arrays and views assign elements directly, with the value bound against the element
        // type. A compound form reads the element with the same from-end flag, so a[i] *= 2 binds
        // a[i] * 2.
        TypeSymbol elementType = target.ResolvedType.ElementType;
        BoundExpression value = BindExpression(syntax.Expression, elementType);
        List<BoundStatement> hiddenDeclarations = [];
        if (syntax.OperatorToken.Kind != TokenKind.Equals)
        {
            // Only a target or index that may have side effects goes into hidden locals, so a
            // loop body such as ys[i] += xs[i] keeps the plain element write that region
            // analysis recognizes.
            static bool IsPlain(BoundExpression expression) => expression is BoundVariable or BoundLiteral
                || expression is BoundBinary binary && IsPlain(binary.Left) && IsPlain(binary.Right);
            if (target is not BoundVariable || !IsPlain(index))
            {
                VariableSymbol targetValue = new($"<elementTarget{hiddenVariableId++}>", target.ResolvedType, BindingKind.ReadOnly, syntax.Target.Target.Span);
                VariableSymbol indexValue = new($"<elementIndex{hiddenVariableId++}>", TypeSymbol.Int, BindingKind.ReadOnly, syntax.Target.Index.Span);
                hiddenDeclarations.Add(new BoundVariableDeclaration(targetValue, target, syntax.Target.Target.Span));
                hiddenDeclarations.Add(new BoundVariableDeclaration(indexValue, index, syntax.Target.Index.Span));
                target = new BoundVariable(targetValue, syntax.Target.Target.Span);
                index = new BoundVariable(indexValue, syntax.Target.Index.Span);
            }
            BoundExpression current = new BoundIndex(target, index, elementType, syntax.Target.Index.Span, syntax.Target.Span, syntax.Target.IsFromEnd);
            value = BindBinaryOperation(current, AssignmentBinaryOperator(syntax.OperatorToken.Kind), value, syntax.OperatorToken.Span, syntax.Span, elementType.Kind);
        }
        // Conversion to the element type applies to both plain and compound values, after any
        // combination.
        value = BindConversion(value, elementType, syntax.Expression.Span);
        BoundStatement elementAssignment = new BoundIndexAssignment(target, index, value, syntax.Target.Index.Span, syntax.Span, syntax.Target.IsFromEnd);
        if (hiddenDeclarations.Count == 0)
        {
            return elementAssignment;
        }
        return new BoundBlock([.. hiddenDeclarations, elementAssignment], syntax.Span);
    }
}
