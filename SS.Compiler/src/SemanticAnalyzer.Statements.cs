/*
 * Binds parsed statements and expressions into the typed bound tree. Each diagnostic still yields
 * a node, so binding can continue after an error. BindExpression dispatches each expression kind,
 * and the statement binders call it with an expected type, then use BindConversion to reach the
 * declared type. Compound assignments are rewritten as: read the current value, apply the mapped
 * binary operator, convert, and store, with receivers spilled into hidden temporaries. Conditional
 * targets bind the receiver once, then re-enter the binder with a witness node standing in for
 * that receiver. The scope, the loop, switch and lexical depths, and the overflow flag are shared
 * analyzer state that each binder sets and restores around nested binding.
 */
namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Chooses the assignment form from the kind of node the target binds to: extension property
    /// getter call, event, property, static field or instance field. Any other target is rejected
    /// with SS3044. Each branch reports its problems but still binds the right-hand side, so errors
    /// inside it are found too.
    /// </summary>
    BoundStatement BindMemberAssignment(MemberAssignmentStatementSyntax syntax)
    {
        // A conditional target, or a receiver that itself ends a conditional chain, sends the
        // whole statement through BindConditionalAssignment, which calls back into this method.
        // The in-progress check stops that callback from redirecting again, because
        // BindConditionalAssignment adds syntax.Target to the set before invoking it.
        if ((syntax.Target.IsConditional || IsConditionalChainResult(syntax.Target.Target)) && !conditionalAccessesBeingBound.Contains(syntax.Target))
        {
            return BindConditionalAssignment(
                syntax.Target.Target,
                syntax.Target,
                () => BindMemberAssignment(syntax));
        }

        // Binding the target as an ordinary expression gives its read form (getter call, event,
        // property or field access); the branches below turn that read into the matching write.
        BoundExpression target = BindExpression(syntax.Target);
        // An extension property read binds to a call of its getter, whose first argument is the
        // receiver.
        if (target is BoundFunctionCall getterCall && getterCall.Function is { ExtensionMemberKind: ExtensionMemberKind.PropertyGetter } getter)
        {
            // Candidate setters are the functions declared here plus those exported by imported
            // modules, deduplicated. A match must be an extension setter with the same member name
            // under NameEquals (a null name counts as empty), exactly two parameters for receiver
            // and value, and a receiver type equal to the getter's. The first match wins.
            FunctionSymbol? setter = functionDeclarations.Values
                .Concat(importedModules.Values.SelectMany(module => module.ExportedFunctions))
                .Distinct()
                .FirstOrDefault(function => function.IsExtension
                    && function.ExtensionMemberKind == ExtensionMemberKind.PropertySetter
                    && NameEquals(function.ExtensionMemberName ?? string.Empty, getterCall.Function.ExtensionMemberName ?? string.Empty)
                    && function.Parameters.Count == 2
                    && function.Parameters[0].ResolvedType.Equals(getterCall.Function.Parameters[0].ResolvedType));
            // With no setter the property is read-only; the getter call is kept as a statement so
            // the tree still holds a node for the target.
            if (setter == null)
            {
                Report("SS3044", $"Extension property '{getterCall.Function.ExtensionMemberName}' is read-only.", syntax.Target.Name.Span);
                return new BoundExpressionStatement(target);
            }

            BoundExpression setterValue = BindExpression(syntax.Expression, getterCall.ResolvedType);
            // For a compound operator the getter call supplies the current value, so p.X += 2
            // becomes setter(p, p.X + 2); the result is then converted to the property type.
            if (syntax.OperatorToken.Kind != TokenKind.Equals)
                setterValue = BindBinaryOperation(getterCall, AssignmentBinaryOperator(syntax.OperatorToken.Kind), setterValue, syntax.OperatorToken.Span, syntax.Span, getterCall.ResolvedType.Kind);
            setterValue = BindConversion(setterValue, getterCall.ResolvedType, syntax.Expression.Span);
            // The setter receives the getter call's receiver argument and then the new value.
            return new BoundExpressionStatement(BindConventionCall(setter, [getterCall.Arguments[0], setterValue], syntax.Span));
        }

        if (target is BoundEventAccess eventAccess)
        {
            // Any other operator is reported but binding continues; the add flag passed below is
            // true only for +=.
            if (syntax.OperatorToken.Kind is not (TokenKind.PlusEquals or TokenKind.MinusEquals))
                Report("SS3064", $"Event '{eventAccess.Event.Name}' supports only += and -=.", syntax.OperatorToken.Span);
            // The handler is bound against, and converted to, the event's declared type.
            BoundExpression eventValue = BindExpression(syntax.Expression, eventAccess.Event.Type);
            eventValue = BindConversion(eventValue, eventAccess.Event.Type, syntax.Expression.Span);
            return new BoundEventSubscription(eventAccess.Target, eventAccess.Event, eventValue,
                syntax.OperatorToken.Kind == TokenKind.PlusEquals, syntax.Span);
        }

        if (target is BoundPropertyAccess propertyAccess)
        {
            // A missing setter (SS3044) and an inaccessible one (SS3043) are reported separately.
            // Accessibility is checked against the getter's declaring type, else the setter's,
            // else the receiver's user type. In either case the value is still bound.
            if (propertyAccess.Property.SetterAccess is null)
            {
                Report("SS3044", $"Property '{propertyAccess.Property.Name}' is read-only.", syntax.Target.Name.Span);
            }
            else if (!CanAccess(
                propertyAccess.Property.SetterAccess.Value,
                propertyAccess.Property.Getter?.DeclaringType ?? propertyAccess.Property.Setter?.DeclaringType ?? propertyAccess.Target.ResolvedType.UserType))
            {
                Report("SS3043", $"Setter for property '{propertyAccess.Property.Name}' is inaccessible.", syntax.Target.Name.Span);
            }
            BoundExpression propertyValue = BindExpression(syntax.Expression, propertyAccess.ResolvedType);
            // Plain = stores the converted value straight through the original receiver, so no
            // temporary is needed.
            if (syntax.OperatorToken.Kind == TokenKind.Equals)
                return new BoundPropertyAssignment(propertyAccess.Target, propertyAccess.Property,
                    BindConversion(propertyValue, propertyAccess.ResolvedType, syntax.Expression.Span), syntax.Span);
            // For compound operators the receiver is read once into a read-only hidden variable
            // whose running counter keeps each name unique. Reading and writing through it binds
            // obj().P += 1 as { tmp = obj(); tmp.P = tmp.P + 1 }, so obj() is evaluated once.
            var temp = new VariableSymbol(
                $"<propertyTarget{hiddenVariableId++}>", propertyAccess.Target.ResolvedType, BindingKind.ReadOnly,
                propertyAccess.Target.Span, false, ParameterMode.Value, false);
            var tempVariable = new BoundVariable(temp, propertyAccess.Target.Span);
            var current = new BoundPropertyAccess(tempVariable, propertyAccess.Property, propertyAccess.ResolvedType, propertyAccess.Span);
            propertyValue = BindBinaryOperation(current, AssignmentBinaryOperator(syntax.OperatorToken.Kind), propertyValue,
                syntax.OperatorToken.Span, syntax.Span, propertyAccess.ResolvedType.Kind);
            propertyValue = BindConversion(propertyValue, propertyAccess.ResolvedType, syntax.Expression.Span);
            // The declaration must come before the assignment in the block, because the assignment
            // both reads and writes through the temporary.
            return new BoundBlock([
                new BoundVariableDeclaration(temp, propertyAccess.Target, propertyAccess.Target.Span),
                new BoundPropertyAssignment(tempVariable, propertyAccess.Property, propertyValue, syntax.Span),
            ], syntax.Span);
        }

        // Static fields have no receiver expression, so a compound operator reads the field node
        // directly without a temporary. An immutable field is reported, but the assignment is
        // still built.
        if (target is BoundStaticFieldAccess staticField)
        {
            if (!staticField.Field.IsMutable) Report("SS3044", $"Field '{staticField.Field.Name}' is immutable.", syntax.Target.Name.Span);
            BoundExpression staticValue = BindExpression(syntax.Expression, staticField.ResolvedType);
            if (syntax.OperatorToken.Kind != TokenKind.Equals)
                staticValue = BindBinaryOperation(staticField, AssignmentBinaryOperator(syntax.OperatorToken.Kind), staticValue,
                    syntax.OperatorToken.Span, syntax.Span, staticField.Type);
            staticValue = BindConversion(staticValue, staticField.ResolvedType, syntax.Expression.Span);
            return new BoundStaticFieldAssignment(staticField.DeclaringType, staticField.Field, staticValue, syntax.Span);
        }

        // Any other bound target is reported and kept only as an expression statement.
        if (target is not BoundFieldAccess fieldAccess)
        {
            Report("SS3044", "Only a mutable instance field can be assigned.", syntax.Target.Span);
            return new BoundExpressionStatement(target);
        }

        // Inside a constructor, writes through the receiver variable named exactly "this" may set
        // immutable fields. Writes through any other receiver, or outside a constructor, still
        // need a mutable field.
        bool inConstructorReceiver = currentFunction?.IsConstructor == true && fieldAccess.Target is BoundVariable { Variable.Name: "this" };
        if (!fieldAccess.Field.IsMutable && !inConstructorReceiver) Report("SS3044", $"Field '{fieldAccess.Field.Name}' is immutable.", syntax.Target.Name.Span);
        BoundExpression value = BindExpression(syntax.Expression, fieldAccess.ResolvedType);
        if (syntax.OperatorToken.Kind == TokenKind.Equals)
            return new BoundFieldAssignment(fieldAccess.Target, fieldAccess.Field,
                BindConversion(value, fieldAccess.ResolvedType, syntax.Expression.Span), syntax.Span);
        // Compound assignment to an instance field uses the same hidden-temporary rewrite as
        // properties, so the receiver expression runs once and both the read and the write go
        // through the temporary.
        var receiverTemp = new VariableSymbol(
            $"<fieldTarget{hiddenVariableId++}>", fieldAccess.Target.ResolvedType, BindingKind.ReadOnly,
            fieldAccess.Target.Span, false, ParameterMode.Value, false);
        var receiverVariable = new BoundVariable(receiverTemp, fieldAccess.Target.Span);
        var currentField = new BoundFieldAccess(receiverVariable, fieldAccess.Field, fieldAccess.ResolvedType, fieldAccess.Span);
        value = BindBinaryOperation(currentField, AssignmentBinaryOperator(syntax.OperatorToken.Kind), value,
            syntax.OperatorToken.Span, syntax.Span, fieldAccess.ResolvedType.Kind);
        value = BindConversion(value, fieldAccess.ResolvedType, syntax.Expression.Span);
        return new BoundBlock([
            new BoundVariableDeclaration(receiverTemp, fieldAccess.Target, fieldAccess.Target.Span),
            new BoundFieldAssignment(receiverVariable, fieldAccess.Field, value, syntax.Span),
        ], syntax.Span);
    }

    /// <summary>
    /// Binds an assignment whose receiver may be absent. The receiver is bound once and must have
    /// an optional type. While bindAssignment rebinds the access, a witness node of the unwrapped
    /// element type stands in for the receiver. The result pairs the real receiver with that inner
    /// assignment; for a?.b = 1 with a of type T?, the inner statement is witness.b = 1 over a T.
    /// </summary>
    BoundStatement BindConditionalAssignment(ExpressionSyntax receiverSyntax, ExpressionSyntax accessSyntax, Func<BoundStatement> bindAssignment)
    {
        BoundExpression receiver = BindExpression(receiverSyntax);
        if (receiver.ResolvedType.Kind != SemanticType.Optional)
        {
            // A non-optional receiver yields SS3073 and an error statement, and the callback is
            // never run.
            Report("SS3073", "Conditional assignment requires an optional receiver such as T? or Optional<T>.", receiverSyntax.Span);
            return new BoundExpressionStatement(new BoundError(accessSyntax.Span));
        }

        var witness = new BoundConditionalReceiver(receiver.ResolvedType.ElementType, receiverSyntax.Span);
        // The override makes BindExpression return the witness for receiverSyntax instead of
        // binding it again. Marking accessSyntax as in progress keeps the callback from routing
        // back here.
        conditionalReceiverOverrides.Add(receiverSyntax, witness);
        conditionalAccessesBeingBound.Add(accessSyntax);
        try
        {
            BoundStatement assignment = bindAssignment();
            return new BoundConditionalAssignment(receiver, witness, assignment, accessSyntax.Span);
        }
        finally
        {
            // Both entries are removed in finally, even when binding throws, so later bindings of
            // the same syntax nodes take the ordinary path.
            conditionalAccessesBeingBound.Remove(accessSyntax);
            conditionalReceiverOverrides.Remove(receiverSyntax);
        }
    }

    /// <summary>
    /// The block's statements get a fresh child scope using the configured identifier comparer, so
    /// their declarations vanish when the outer scope is restored. lexicalDepth counts the nesting
    /// while they are bound.
    /// </summary>
    BoundBlock BindBlock(BlockStatementSyntax syntax)
    {
        BindingScope outer = scope;
        scope = new BindingScope(outer, options.IdentifierComparer);
        lexicalDepth++;
        var statements = new List<BoundStatement>();
        foreach (StatementSyntax statement in syntax.Statements)
            statements.Add(BindStatement(statement));
        lexicalDepth--;
        scope = outer;
        return new BoundBlock(statements.AsReadOnly(), syntax.Span);
    }

    BoundIf BindIf(IfStatementSyntax syntax)
    {
        // The condition is bound with Bool as the expected type and then converted, so a non-Bool
        // condition is left to BindConversion to accept or report.
        BoundExpression condition = BindExpression(syntax.Condition, TypeSymbol.Bool);
        condition = BindConversion(condition, TypeSymbol.Bool, syntax.Condition.Span);
        BoundBlock thenBlock = BindBlock(syntax.ThenBlock);
        // The else part binds as any statement, which lets an else-if chain nest another if.
        BoundStatement? elseStatement = syntax.ElseStatement == null ? null : BindStatement(syntax.ElseStatement);
        return new BoundIf(condition, thenBlock, elseStatement, syntax.Span);
    }

    BoundWhile BindWhile(WhileStatementSyntax syntax)
    {
        BoundExpression condition = BindExpression(syntax.Condition, TypeSymbol.Bool);
        condition = BindConversion(condition, TypeSymbol.Bool, syntax.Condition.Span);
        // Only the body is bound with loopDepth raised, which is what lets break and continue
        // inside it pass BindLoopControl.
        loopDepth++; BoundBlock body = BindBlock(syntax.Body); loopDepth--;
        return new BoundWhile(condition, body, syntax.Span);
    }

    BoundFor BindFor(ForStatementSyntax syntax)
    {
        BoundExpression collection = BindExpression(syntax.Collection);
        // Arrays and views iterate their element type, strings iterate as String values, and any
        // other collection gets Error.
        TypeSymbol elementType = collection.ResolvedType.Kind switch
        {
            SemanticType.Array or SemanticType.View => collection.ResolvedType.ElementType,
            SemanticType.String => TypeSymbol.String,
            _ => TypeSymbol.Error,
        };
        // After SS3015 the loop is still bound with an Error-typed variable, so errors in the body
        // are still found.
        if (elementType.Kind == SemanticType.Error)
            Report("SS3015", "A for-in loop requires an array, view, or string collection.", syntax.Collection.Span);

        // The read-only loop variable lives in its own scope, which encloses the body's block
        // scope; it is visible in the body but not after the loop.
        BindingScope outer = scope;
        scope = new BindingScope(outer, options.IdentifierComparer);
        var variable = new VariableSymbol(syntax.Identifier.Text, elementType, BindingKind.ReadOnly, syntax.Identifier.Span, false, ParameterMode.Value, false);
        scope.TryDeclare(variable);
        loopDepth++; BoundBlock body = BindBlock(syntax.Body); loopDepth--;
        scope = outer;
        return new BoundFor(variable, collection, body, syntax.Span);
    }

    BoundCStyleFor BindCStyleFor(CStyleForStatementSyntax syntax)
    {
        // This scope covers the initializer, condition, increment and body, so a variable declared
        // in the initializer is visible to all of them and disappears after the loop.
        BindingScope outer = scope;
        scope = new BindingScope(outer, options.IdentifierComparer);
        BoundStatement? initializer = syntax.Initializer == null ? null : BindStatement(syntax.Initializer);
        // A missing condition becomes the literal true, located at the keyword, so the loop runs
        // until something leaves it.
        BoundExpression? condition = syntax.Condition == null
            ? new BoundLiteral(true, SemanticType.Bool, syntax.Keyword.Span)
            : BindConversion(BindExpression(syntax.Condition, TypeSymbol.Bool), TypeSymbol.Bool, syntax.Condition.Span);
        // The increment and body are bound with loopDepth raised; the initializer and condition
        // are not.
        loopDepth++;
        BoundStatement? increment = syntax.Increment == null ? null : BindStatement(syntax.Increment);
        BoundBlock body = BindBlock(syntax.Body);
        loopDepth--;
        scope = outer;
        return new BoundCStyleFor(initializer, condition, increment, body, syntax.Span);
    }

    /// <summary>
    /// Binds a switch statement. The tag is bound without an expected type, and each label is bound
    /// against and converted to the tag's type. A null label is the default arm, allowed once.
    /// Other labels must still be literals after conversion, and duplicates are found by their
    /// literal values under default equality, so case 1 written twice reports SS3036.
    /// </summary>
    BoundSwitch BindSwitch(SwitchStatementSyntax syntax)
    {
        BoundExpression tag = BindExpression(syntax.Expression);
        var arms = new List<BoundSwitchArm>();
        var seenLabels = new HashSet<object?>();
        bool sawDefault = false;
        // Raising switchDepth lets break inside an arm pass BindLoopControl even outside any loop;
        // continue still needs a loop.
        switchDepth++;
        foreach (SwitchArmSyntax arm in syntax.Arms)
        {
            BoundExpression? label = arm.Label == null ? null : BindExpression(arm.Label, tag.ResolvedType);
            if (label == null)
            {
                if (sawDefault) Report("SS3036", "A switch may contain only one default arm.", arm.Keyword.Span);
                sawDefault = true;
            }
            else
            {
                label = BindConversion(label, tag.ResolvedType, arm.Label!.Span);
                if (label is not BoundLiteral literalLabel) Report("SS3036", "A case label must be a compile-time literal.", arm.Label.Span);
                else if (!seenLabels.Add(literalLabel.Value)) Report("SS3036", "Duplicate case label.", arm.Label.Span);
            }
            // Arms are kept even after a diagnostic. Each arm's statements get their own scope, so
            // declarations do not leak between arms.
            arms.Add(new BoundSwitchArm(label, BindStatementsInScope(arm.Statements, arm.Span)));
        }
        switchDepth--;
        return new BoundSwitch(tag, arms.AsReadOnly(), syntax.Span);
    }

    /// <summary>
    /// Like BindBlock, this binds the statements in a fresh child scope and restores the outer one.
    /// Unlike it, lexicalDepth is left unchanged and the block takes the supplied span.
    /// </summary>
    BoundBlock BindStatementsInScope(IReadOnlyList<StatementSyntax> syntax, SourceSpan span)
    {
        BindingScope outer = scope;
        scope = new BindingScope(outer, options.IdentifierComparer);
        var statements = syntax.Select(BindStatement).ToList();
        scope = outer;
        return new BoundBlock(statements.AsReadOnly(), span);
    }

    BoundLoopControl BindLoopControl(LoopControlStatementSyntax syntax)
    {
        // break is accepted inside a loop or a switch, continue only inside a loop; a continue in
        // a switch arm outside any loop reports SS3015.
        if (loopDepth == 0 && (switchDepth == 0 || syntax.Keyword.Kind != TokenKind.BreakKeyword)) Report("SS3015", $"'{syntax.Keyword.Text}' is valid only inside a loop.", syntax.Span);
        // Any keyword other than break is bound as Continue.
        return new BoundLoopControl(syntax.Keyword.Kind == TokenKind.BreakKeyword ? LoopControlKind.Break : LoopControlKind.Continue, syntax.Span);
    }

    /// <summary>
    /// Binds a return statement, giving each value an expected type drawn from the declared return
    /// type. That is the matching element of a tuple type, the whole type when there is a single
    /// value, and none otherwise.
    /// </summary>
    BoundReturn BindReturn(ReturnStatementSyntax syntax)
    {
        var values = syntax.Values.Select((value, index) => BindExpression(value,
            currentExpectedReturnType?.Kind == SemanticType.Tuple && index < currentExpectedReturnType.ElementTypes.Count ? currentExpectedReturnType.ElementTypes[index]
            : syntax.Values.Count == 1 ? currentExpectedReturnType : null)).ToList();
        // No values give Unit, one value gives its own type, and several form a tuple of their
        // types, all taken before conversion.
        TypeSymbol returnType = values.Count switch { 0 => TypeSymbol.Unit, 1 => values[0].ResolvedType, _ => TypeSymbol.TupleOf(values.Select(value => value.ResolvedType).ToArray()) };
        // Outside both a function and a lambda the return is reported and its type is not
        // recorded.
        if (currentFunction == null && lambdaDepth == 0)
        {
            Report("SS3016", "A return statement is valid only inside a function.", syntax.Keyword.Span);
            return new BoundReturn(values.AsReadOnly(), syntax.Span);
        }
        // The unconverted type is recorded in currentReturnTypes, which is assumed non-null
        // whenever a function or lambda is being bound.
        currentReturnTypes!.Add(returnType);
        TypeSymbol? expectedReturn = currentExpectedReturnType;
        if (expectedReturn is not null)
        {
            // With a declared type, a tuple with a matching element count converts value by value,
            // and a single value converts to the whole type. Otherwise the types must be equal: a
            // bare return in a function declared with a non-Unit type compares Unit against it and
            // reports SS3016.
            if (expectedReturn.Kind == SemanticType.Tuple && values.Count == expectedReturn.ElementTypes.Count)
                for (int i = 0; i < values.Count; i++) values[i] = BindConversion(values[i], expectedReturn.ElementTypes[i], values[i].Span);
            else if (values.Count == 1) values[0] = BindConversion(values[0], expectedReturn, values[0].Span);
            else if (!returnType.Equals(expectedReturn)) Report("SS3016", $"Return values do not match declared type {expectedReturn}.", syntax.Span);
        }
        return new BoundReturn(values.AsReadOnly(), syntax.Span);
    }

    /// <summary>
    /// Central dispatch for expression binding. The first arm must stay first: a syntax node
    /// registered as a conditional receiver returns its witness instead of being rebound.
    /// Conditional member and index accesses, and accesses on the result of a conditional chain, go
    /// through BindConditionalAccess unless already in progress, so those guarded arms must precede
    /// the plain ones. Parentheses pass the expected type through. Error syntax becomes BoundError
    /// with no new diagnostic, and any unhandled syntax throws InvalidOperationException.
    /// </summary>
    BoundExpression BindExpression(ExpressionSyntax syntax, TypeSymbol? expectedType = null) => syntax switch
    {
        _ when conditionalReceiverOverrides.TryGetValue(syntax, out BoundExpression? receiver) => receiver,
        LiteralExpressionSyntax literal => BindLiteral(literal, expectedType),
        InterpolatedStringExpressionSyntax interpolated => BindInterpolatedString(interpolated),
        TypeOfExpressionSyntax typeOf => BindTypeOf(typeOf),
        OverflowContextExpressionSyntax overflow => BindOverflowContext(overflow, expectedType),
        DefaultValueExpressionSyntax defaultValue => BindDefaultValue(defaultValue, expectedType),
        ImaginaryLiteralExpressionSyntax imaginary => BindImaginaryLiteral(imaginary, expectedType),
        QuantityExpressionSyntax quantity => BindQuantity(quantity),
        NameExpressionSyntax name => BindName(name, expectedType),
        AssignmentExpressionSyntax assignment => BindAssignmentExpression(assignment),
        UnaryExpressionSyntax unary => BindUnary(unary, expectedType),
        IncrementExpressionSyntax increment => BindIncrement(increment),
        NullAssertionExpressionSyntax nullAssertion => BindNullAssertion(nullAssertion),
        BinaryExpressionSyntax binary => BindBinary(binary, expectedType),
        TypeTestExpressionSyntax typeTest => BindTypeTest(typeTest),
        SafeCastExpressionSyntax safeCast => BindSafeCast(safeCast),
        ConditionalExpressionSyntax conditional => BindConditionalExpression(conditional, expectedType),
        SwitchExpressionSyntax switchExpression => BindSwitchExpression(switchExpression, expectedType),
        ThrowExpressionSyntax throwExpression => BindThrowExpression(throwExpression, expectedType),
        RangeExpressionSyntax range => BindRange(range),
        ParenthesizedExpressionSyntax parenthesized => BindExpression(parenthesized.Expression, expectedType),
        TupleExpressionSyntax tuple => BindTupleExpression(tuple, expectedType),
        CastExpressionSyntax cast => BindExplicitCast(cast),
        CallExpressionSyntax call => BindCall(call, expectedType),
        NewExpressionSyntax creation => BindNewExpression(creation, expectedType),
        AnonymousObjectCreationExpressionSyntax anonymous => BindAnonymousObjectCreation(anonymous),
        NewArrayExpressionSyntax array => BindArrayCreation(array),
        DelegateCreationExpressionSyntax delegateCreation => BindDelegateCreation(delegateCreation),
        LambdaExpressionSyntax lambda => BindLambda(lambda, expectedType),
        QueryExpressionSyntax query => BindQuery(query),
        AwaitExpressionSyntax await => BindAwait(await),
        MemberAccessExpressionSyntax member when member.IsConditional &&
                                                  !conditionalAccessesBeingBound.Contains(member) => BindConditionalAccess(
            member.Target,
            member,
            () => BindMemberAccess(member)),
        MemberAccessExpressionSyntax member when IsConditionalChainResult(member.Target) &&
                                                  !conditionalAccessesBeingBound.Contains(member) => BindConditionalAccess(
            member.Target,
            member,
            () => BindMemberAccess(member)),
        MemberAccessExpressionSyntax member => BindMemberAccess(member),
        BracketedExpressionSyntax bracket => BindBracketed(bracket, expectedType),
        IndexExpressionSyntax index when index.IsConditional &&
                                          !conditionalAccessesBeingBound.Contains(index) => BindConditionalAccess(
            index.Target,
            index,
            () => BindIndex(index)),
        IndexExpressionSyntax index when IsConditionalChainResult(index.Target) &&
                                          !conditionalAccessesBeingBound.Contains(index) => BindConditionalAccess(
            index.Target,
            index,
            () => BindIndex(index)),
        IndexExpressionSyntax index => BindIndex(index),
        ErrorExpressionSyntax error => new BoundError(error.Span),
        _ => throw new InvalidOperationException($"Unsupported expression syntax '{syntax.GetType().Name}'."),
    };

    /// <summary>
    /// Binds an assignment used as an expression; only a simple name that resolves in the current
    /// scope can be its target. A name that fails lookup reports SS3002, while any other target
    /// shape returns BoundError without a diagnostic here.
    /// </summary>
    BoundExpression BindAssignmentExpression(AssignmentExpressionSyntax syntax)
    {
        if (syntax.Target is not NameExpressionSyntax name || !scope.TryLookup(name.IdentifierToken.Text, out VariableSymbol? variable))
        {
            if (syntax.Target is NameExpressionSyntax unknownName) Report("SS3002", $"Unknown variable '{unknownName.IdentifierToken.Text}'. Declare it before assignment.", unknownName.Span);
            return new BoundError(syntax.Span);
        }
        // When lambdaReferences is set, the assigned variable is recorded in it, before the
        // read-only check.
        lambdaReferences?.Add(variable);
        if (variable.IsReadOnly)
            Report("SS3006", $"Readonly variable '{variable.Name}' cannot be reassigned after initialization.", syntax.Target.Span);
        BoundExpression value = BindExpression(syntax.Value, variable.ResolvedType);
        // Plain = converts the value to the variable's type. A compound operator reads the
        // variable, applies the mapped operator and then converts, so x -= 1 binds as x = x - 1.
        if (syntax.OperatorToken.Kind == TokenKind.Equals)
        {
            value = BindConversion(value, variable.ResolvedType, syntax.Value.Span);
        }
        else
        {
            BoundExpression current = new BoundVariable(variable, syntax.Target.Span);
            value = BindConversion(
                BindBinaryOperation(current, AssignmentBinaryOperator(syntax.OperatorToken.Kind), value,
                    syntax.OperatorToken.Span, syntax.Span, variable.Type),
                variable.ResolvedType,
                syntax.Value.Span);
        }
        // An Error-typed value is returned as is, without an assignment node around it.
        return value.Type == SemanticType.Error ? value : new BoundAssignmentExpression(variable, value, syntax.Span);
    }

    /// <summary>
    /// Binds the inner expression with overflow checks switched as the syntax requests, then
    /// restores the previous setting even on exception. An unchecked expression nested inside a
    /// checked one therefore leaves checking on again for the rest of the outer expression.
    /// </summary>
    BoundExpression BindOverflowContext(OverflowContextExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        bool previous = overflowChecksEnabled;
        overflowChecksEnabled = syntax.IsChecked;
        try { return BindExpression(syntax.Expression, expectedType); }
        finally { overflowChecksEnabled = previous; }
    }

    /// <summary>
    /// Binds a tuple, giving each element the matching element of an expected tuple type.
    /// Conversions apply only when the counts agree. With an expected (A, B), (x, y) converts x to
    /// A and y to B, while (x, y, z) gets expected types for its first two elements but no
    /// conversions.
    /// </summary>
    BoundExpression BindTupleExpression(TupleExpressionSyntax syntax, TypeSymbol? expectedType)
    {
        IReadOnlyList<TypeSymbol> expectedElements = expectedType?.Kind == SemanticType.Tuple ? expectedType.ElementTypes : [];
        var elements = syntax.Elements.Select((element, index) => BindExpression(
            element, index < expectedElements.Count ? expectedElements[index] : null)).ToList();
        if (expectedType?.Kind == SemanticType.Tuple && expectedElements.Count == elements.Count)
            for (int index = 0; index < elements.Count; index++)
                elements[index] = BindConversion(elements[index], expectedElements[index], syntax.Elements[index].Span);
        return new BoundTupleExpression(elements.AsReadOnly(), syntax.Span);
    }
}
