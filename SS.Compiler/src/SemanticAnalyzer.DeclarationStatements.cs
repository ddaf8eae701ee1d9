/*
 * Binds a group of statements: execution regions with their options, try/catch/throw,
 * single-variable declarations (mutable, readonly, const, exported), ref locals, destructuring
 * declarations and multi-target destructuring assignments. Every method reports problems through
 * Report and still returns a bound node, so binding continues past errors. The methods share the
 * analyzer's state: the current scope, lexicalDepth (zero means module level), catchDepth and
 * gpuDepth for nesting, fileVariables for module-level names, and hiddenVariableId, which numbers
 * the compiler-named temporaries. Destructuring assignment is built in stages: targets are bound
 * first, then the right-hand side, then BindDeconstructionLevel fills separate lists of steps,
 * converted temporaries and writes.
 */
using System.Numerics;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Starts from the configured defaults in options.Gpu, lets each option in the statement
    /// override one of them, checks the final values, then binds the body one gpuDepth level
    /// deeper. A diagnostic never stops the method, so a BoundGpuBlock is returned even when its
    /// options are invalid.
    /// </summary>
    private BoundGpuBlock BindGpu(GpuStatementSyntax syntax)
    {
        // Defaults pass through the same checks below as values written in source, so an invalid
        // configured default is reported at the region's span.
        string optimization = options.Gpu.Optimization;
        string backend      = options.Gpu.Backend;
        string? device      = options.Gpu.Device;
        string fallback     = options.Gpu.Fallback;
        int workers         = options.Gpu.Workers;
        string reproducibility = options.Gpu.Reproducibility;
        string strategy        = options.Gpu.Strategy;
        HashSet<string> seen            = new(StringComparer.OrdinalIgnoreCase);

        foreach (GpuOptionSyntax option in syntax.Options)
        {
            // Lowercasing makes option names case-insensitive, so "Backend" reaches the "backend"
            // case.
            string name = option.Name.Text.ToLowerInvariant();
            // ValueText, the decoded literal, is used when it exists. Otherwise the raw token text
            // is used with every leading and trailing double quote removed.
            string value = option.Value.ValueText ?? option.Value.Text.Trim('"');
            // A repeated option is reported but still applied, so the last one wins: backend=cuda
            // followed by backend=opencl ends as "opencl", with one SS3050.
            if (!seen.Add(name))
            {
                Report("SS3050", $"Execution option '{name}' is specified more than once.", option.Span);
            }

            switch (name)
            {
                case "optimization": optimization = value; break;
                case "backend":      backend = value; break;
                case "device":       device = value; break;
                case "fallback":     fallback = value; break;
                case "workers":
                    // NumberStyles.None allows digits only, so "-1", " 4" and "1,000" fail, and so
                    // does a value too large for int. A failed TryParse leaves workers at 0,
                    // replacing the configured default.
                    if (!int.TryParse(value, System.Globalization.NumberStyles.None,
                                      System.Globalization.CultureInfo.InvariantCulture, out workers))
                    {
                        Report("SS3050", "Execution workers must be a nonnegative integer.", option.Value.Span);
                    }
                    break;
                case "reproducibility": reproducibility = value; break;
                case "strategy": strategy = value; break;
                default:
                    Report("SS3050", $"Unknown execution option '{name}'.", option.Name.Span);
                    break;
            }
        }

        // Values are normalized after the loop so that defaults and source values are compared the
        // same way. Device is passed through exactly as written, with neither case folding nor
        // validation.
        optimization = optimization.ToLowerInvariant();
        backend      = backend.ToLowerInvariant();
        fallback     = fallback.ToLowerInvariant();
        reproducibility = reproducibility.ToLowerInvariant();
        strategy        = strategy.ToLowerInvariant();
        if (optimization is not ("advise" or "auto" or "off"))
        {
            Report("SS3050", "GPU optimization must be 'advise', 'auto', or 'off'.", syntax.Span);
        }

        if (backend is not ("auto" or "opencl" or "cuda"))
        {
            Report("SS3050", "GPU backend must be 'auto', 'opencl', or 'cuda'.", syntax.Span);
        }

        if (fallback is not ("cpu" or "error"))
        {
            Report("SS3050", "GPU fallback must be 'cpu' or 'error'.", syntax.Span);
        }

        // A parsed source value can never be negative, so from source only a value such as 2048
        // fails here. A negative configured default also fails here.
        if (workers is < 0 or > 1024)
        {
            Report("SS3050", "Execution workers must be between 0 (automatic) and 1024.", syntax.Span);
        }

        if (reproducibility is not ("strict" or "fast"))
        {
            Report("SS3050", "Execution reproducibility must be 'strict' or 'fast'.", syntax.Span);
        }

        if (strategy is not ("auto" or "gpu" or "parallel" or "sequential"))
        {
            Report("SS3050", "Execution strategy must be 'auto', 'gpu', 'parallel', or 'sequential'.", syntax.Span);
        }

        // gpuDepth counts enclosing execution regions while the body is bound. The finally block
        // restores the count even if BindBlock throws, so later statements are not treated as
        // inside the region.
        gpuDepth++;
        BoundBlock body;
        try
        {
            body = BindBlock(syntax.Body);
        }
        finally
        {
            gpuDepth--;
        }

        // The intent name is used only in the advice text below. Any intent other than Gpu or
        // Parallel is called heterogeneous.
        string intentName = syntax.Intent switch
        {
            ExecutionIntent.Gpu      => "GPU",
            ExecutionIntent.Parallel => "CPU-parallel",
            _                        => "heterogeneous",
        };
        // The advice is added straight to diagnostics with Advice severity, without going through
        // Report, and only when explicit entry points are allowed and the optimization option is
        // 'advise', as for statement-level advice.
        if (allowExplicitEntryPoint && optimization == "advise")
        {
            diagnostics.Add(new Diagnostic(
                "SS4500", DiagnosticSeverity.Advice,
                $"{intentName} region will select only legality-proven operations and retains a correct sequential implementation.",
                syntax.Span));
        }

        // The options record holds the lowercased values as they stand, including any value
        // reported above as invalid.
        return new BoundGpuBlock(body,
            new GpuExecutionOptions(optimization, backend, device, fallback, workers,
                                    reproducibility, strategy), syntax.Intent, syntax.Span);
    }
    /// <summary>
    /// The try body and the finally body are bound as ordinary blocks. The catch body gets a child
    /// scope holding its read-only string variables for the error code and message.
    /// </summary>
    private BoundTry BindTry(TryStatementSyntax syntax)
    {
        BoundBlock body = BindBlock(syntax.Body);
        VariableSymbol? codeVariable = null;
        VariableSymbol? messageVariable = null;
        BoundBlock? catchBody = null;
        if (syntax.CatchBody is not null)
        {
            // The enclosing scope is saved and restored afterwards, so the code and message
            // variables are visible only in the catch body and never in the finally body.
            BindingScope enclosingScope = scope;
            scope = new BindingScope(enclosingScope, options.IdentifierComparer);
            lexicalDepth++;
            // The code variable is optional. The message variable is always created, so
            // MessageName must be present whenever there is a catch body.
            if (syntax.CodeName is not null)
            {
                codeVariable = new VariableSymbol(syntax.CodeName.Text, TypeSymbol.String, BindingKind.ReadOnly,
                                                  syntax.CodeName.Span);
            }

            messageVariable = new VariableSymbol(syntax.MessageName.Text, TypeSymbol.String, BindingKind.ReadOnly,
                                                 syntax.MessageName.Span);
            // Both names go into the same new scope. When code and message share a name, the
            // second TryDeclare fails and the message name is reported.
            if (codeVariable is not null && !scope.TryDeclare(codeVariable))
            {
                Report("SS3001", $"A variable named '{codeVariable.Name}' is already declared in this scope.",
                       syntax.CodeName!.Span);
            }

            if (!scope.TryDeclare(messageVariable))
            {
                Report("SS3001", $"A variable named '{messageVariable.Name}' is already declared in this scope.",
                       syntax.MessageName.Span);
            }

            // catchDepth is what lets BindThrow accept a bare throw. The statements are bound one
            // by one into the scope created above, so a local declared in the catch body shares
            // that scope with the code and message variables.
            catchDepth++;
            List<BoundStatement> catchStatements = syntax.CatchBody.Statements.Select(BindStatement).ToList();
            catchDepth--;
            catchBody = new BoundBlock(catchStatements.AsReadOnly(), syntax.CatchBody.Span);
            lexicalDepth--;
            scope = enclosingScope;
        }

        BoundBlock? finallyBody = syntax.FinallyBody is null ? null : BindBlock(syntax.FinallyBody);
        return new BoundTry(body, codeVariable, messageVariable, syntax.CodeFilter?.ValueText,
                            catchBody, finallyBody, syntax.Span);
    }

    /// <summary>
    /// A bare throw becomes a BoundThrow with null code and message and is reported when it is not
    /// inside a catch body. Otherwise the code and the message are each bound with string as the
    /// expected type and then converted to string.
    /// </summary>
    private BoundThrow BindThrow(ThrowStatementSyntax syntax)
    {
        if (syntax.Code is null)
        {
            if (catchDepth == 0)
            {
                Report("SS3051", "A bare 'throw' is valid only inside a catch block.", syntax.Span);
            }

            return new BoundThrow(null, null, syntax.Span);
        }

        BoundExpression code = BindConversion(BindExpression(syntax.Code, TypeSymbol.String), TypeSymbol.String,
                                             syntax.Code.Span);
        BoundExpression message = BindConversion(BindExpression(syntax.Message, TypeSymbol.String), TypeSymbol.String,
                                                syntax.Message.Span);
        return new BoundThrow(code, message, syntax.Span);
    }

    /// <summary>
    /// The declared type is resolved and used as the expected type for the initializer, inferred
    /// when there is no type token, and refined for open-extent containers. Unit is rejected, the
    /// initializer is converted, a const is folded to a literal, and the symbol is declared and, at
    /// module level, recorded.
    /// </summary>
    private BoundVariableDeclaration BindVariableDeclaration(VariableDeclarationSyntax syntax)
    {
        // With no declared type the expected type is null, so the initializer binds without a
        // target type.
        TypeSymbol declaredType = syntax.DeclaredType is null ? TypeSymbol.Error : ResolveType(syntax.DeclaredType);
        TypeSymbol? expected = declaredType.Kind == SemanticType.Error ? null : declaredType;
        BoundExpression initializer = BindExpression(syntax.Initializer, expected);
        // Without a type token the variable takes the initializer's type exactly. An initializer
        // of type int declares an int.
        if (syntax.TypeToken is null)
        {
            declaredType = initializer.ResolvedType;
        }
        else if (declaredType.IsScientificContainer && initializer.ResolvedType.IsScientificContainer &&
                 declaredType.ScientificContainer == initializer.ResolvedType.ScientificContainer &&
                 declaredType.ElementType.Equals(initializer.ResolvedType.ElementType) &&
                 declaredType.Shape.All(extent => extent < 0) &&
                 initializer.ResolvedType.Shape.All(extent => extent >= 0))
        {
            // A local declared with a scientific container type of open extents
            // fixes its rank while deferring each concrete extent to the
            // initializer. Explicit shapes remain authoritative.
            declaredType = initializer.ResolvedType;
        }

        // This also catches an inferred type that came from a unit-valued initializer. Switching
        // to Error keeps the later conversion and uses from adding more diagnostics.
        if (declaredType.Kind == SemanticType.Unit)
        {
            Report("SS3004", "A variable cannot have type 'unit'. Choose a value type.", syntax.Identifier.Span);
            declaredType = TypeSymbol.Error;
        }

        initializer = BindConversion(initializer, declaredType, syntax.Initializer.Span);

        // A declaration with no modifier, or with any other modifier token, is mutable.
        BindingKind kind = syntax.ModifierKeyword?.Kind switch
        {
            TokenKind.ConstKeyword    => BindingKind.Constant,
            TokenKind.ReadOnlyKeyword => BindingKind.ReadOnly,
            _                         => BindingKind.Mutable
        };
        object? constantValue = null;
        // A const must be a scalar: unit, array and view types are rejected before evaluation is
        // tried. The evaluator's own message is preferred, and it is null when the type check
        // fails first. On success the initializer is replaced by a literal of the declared type,
        // and the value is also stored on the symbol.
        if (kind == BindingKind.Constant)
        {
            string? constantError = null;
            if (declaredType.Kind == SemanticType.Unit || declaredType.Kind is SemanticType.Array
                    or SemanticType.View ||
                !ConstantEvaluator.TryEvaluate(initializer, out constantValue, out constantError))
            {
                Report("SS3020", constantError ?? "A const initializer must be a compile-time scalar expression.", syntax.Initializer.Span);
            }
            else
            {
                initializer = new BoundLiteral(constantValue, declaredType, syntax.Initializer.Span);
            }
        }
        // Only module scope (lexicalDepth 0) may export. A nested export is reported, but the
        // symbol is still created with its export flag set.
        if (syntax.ExportKeyword is not null && lexicalDepth != 0)
        {
            Report("SS3024", "An export declaration is valid only at module scope.", syntax.ExportKeyword.Span);
        }
        string name = syntax.Identifier.Text;
        VariableSymbol variable = new(name, declaredType, kind, syntax.Identifier.Span, syntax.ExportKeyword is not null)
        {
            ConstantValue = constantValue
        };
        // A missing identifier from parser recovery is never put into scope, so a placeholder
        // cannot collide. The module-level branch runs whenever no duplicate was reported. There
        // it checks for a function with the same name and records the variable.
        if (!syntax.Identifier.IsMissing && !scope.TryDeclare(variable))
        {
            Report("SS3001", $"A variable named '{name}' is already declared in this scope. Rename or remove one declaration.", syntax.Identifier.Span);
        }
        else if (lexicalDepth == 0)
        {
            if (functions.ContainsKey(name))
            {
                Report("SS3001", $"A function and variable cannot share the name '{name}' in one module.", syntax.Identifier.Span);
            }

            // TryAdd keeps the first entry when a name is already in fileVariables.
            fileVariables.TryAdd(name, variable);
        }

        return new BoundVariableDeclaration(variable, initializer, syntax.Span);
    }

    /// <summary>
    /// A ref local is allowed only inside a function or block. Its source must be a named variable
    /// whose type matches exactly. The readonly form may alias read-only storage and declares a
    /// read-only local, while the plain form declares a mutable one.
    /// </summary>
    private BoundStatement BindReferenceVariableDeclaration(ReferenceVariableDeclarationSyntax syntax)
    {
        if (lexicalDepth == 0)
        {
            Report("SS3066", "A ref local must be declared inside a function or block.", syntax.RefKeyword.Span);
        }

        TypeSymbol declaredType = ResolveType(syntax.DeclaredType);
        VariableSymbol? source = BindReferenceSource(syntax.Initializer, declaredType,
                                                     syntax.ReadOnlyKeyword is not null);
        VariableSymbol variable = new(syntax.Identifier.Text, declaredType,
                                      syntax.ReadOnlyKeyword is null ? BindingKind.Mutable : BindingKind.ReadOnly,
                                      syntax.Identifier.Span, false, ParameterMode.Value, true);
        if (!syntax.Identifier.IsMissing && !scope.TryDeclare(variable))
        {
            Report("SS3001", $"A variable named '{variable.Name}' is already declared in this scope.",
                   syntax.Identifier.Span);
        }

        // When the source could not be resolved, a placeholder symbol of Error type stands in, so
        // the bound declaration is still complete.
        return new BoundReferenceDeclaration(variable, source ?? InvalidReferenceSource(syntax.Initializer.Span),
                                             syntax.Span);
    }

    /// <summary>
    /// Only a bare name that resolves in scope is accepted, so a[0] or f() is rejected. The
    /// rejected expression is still bound so that its own diagnostics appear. A resolved variable
    /// is returned even after a type or readonly error.
    /// </summary>
    private VariableSymbol? BindReferenceSource(ExpressionSyntax syntax, TypeSymbol expectedType, bool allowReadOnly)
    {
        if (syntax is not NameExpressionSyntax name || !scope.TryLookup(name.IdentifierToken.Text,
                                                                       out VariableSymbol? variable))
        {
            Report("SS3066", "A ref source must be a variable with stable storage.", syntax.Span);
            BindExpression(syntax, null);
            return null;
        }

        // The aliased variable is recorded in lambdaReferences when that set exists, in the same
        // way as any other use of it.
        lambdaReferences?.Add(variable);
        // An Error expected type skips the check to avoid a second diagnostic after an unresolved
        // type. Matching is strict equality, and no conversion is tried.
        if (expectedType.Kind != SemanticType.Error && !variable.ResolvedType.Equals(expectedType))
        {
            Report("SS3066", $"A ref source of type {variable.ResolvedType} cannot alias {expectedType}.", syntax.Span);
        }

        // Writable storage may alias neither a read-only variable nor an in parameter.
        if (!allowReadOnly && (variable.IsReadOnly || variable.ParameterMode == ParameterMode.In))
        {
            Report("SS3066", $"Writable reference storage cannot alias readonly variable '{variable.Name}'.",
                   syntax.Span);
        }

        return variable;
    }

    /// <summary>
    /// hiddenVariableId increments on every use, so placeholders are numbered &lt;invalidRef0&gt;,
    /// &lt;invalidRef1&gt; and so on, and never repeat within the analyzer.
    /// </summary>
    private VariableSymbol InvalidReferenceSource(SourceSpan span) =>
        new($"<invalidRef{hiddenVariableId++}>", TypeSymbol.Error, BindingKind.Mutable, span);
    /// <summary>
    /// The initializer is evaluated once into a hidden read-only variable, and each kept name then
    /// reads one element of it. For let (a, _, c) = f() with a three-element tuple this gives
    /// hidden = f(), a = hidden[0] and c = hidden[2].
    /// </summary>
    private BoundDestructuringDeclaration BindDestructuringDeclaration(DestructuringDeclarationSyntax syntax)
    {
        BoundExpression initializer = BindExpression(syntax.Initializer, null);
        // For a non-tuple initializer, a single placeholder declaration keeps it evaluated. None
        // of the pattern's names is declared.
        if (initializer.ResolvedType.Kind != SemanticType.Tuple)
        {
            Report("SS3051", "A destructuring initializer must produce multiple tuple results.",
                   syntax.Initializer.Span);
            return new BoundDestructuringDeclaration([new BoundVariableDeclaration(
                new VariableSymbol($"<destructure{hiddenVariableId++}>", TypeSymbol.Error, BindingKind.ReadOnly,
                                   syntax.LetKeyword.Span),
                initializer, syntax.Initializer.Span)], syntax.Span);
        }

        // A count mismatch is reported, and binding continues over the shorter of the two lists.
        // Names beyond the tuple's length are never declared.
        if (initializer.ResolvedType.ElementTypes.Count != syntax.Names.Count)
        {
            Report("SS3051", $"The destructuring pattern has {syntax.Names.Count} slot(s), but the result has {initializer.ResolvedType.ElementTypes.Count}.", syntax.Span);
        }

        VariableSymbol hidden = new($"<destructure{hiddenVariableId++}>", initializer.ResolvedType, BindingKind.ReadOnly,
                                    syntax.LetKeyword.Span);
        List<BoundVariableDeclaration> declarations = new(1)
        {
            new BoundVariableDeclaration(hidden, initializer, syntax.Initializer.Span)
        };
        // This set catches a name repeated within the pattern, using the same identifier
        // comparison as the scope. A declaration node is still emitted for a slot whose name was
        // rejected.
        HashSet<string> names = new(options.IdentifierComparer);
        for (int index = 0; index < Math.Min(syntax.Names.Count, initializer.ResolvedType.ElementTypes.Count); index++)
        {
            SyntaxToken name = syntax.Names[index];
            if (name.Text == "_")
            {
                continue; // Evaluate the tuple result, but do not localize it.
            }

            TypeSymbol elementType = initializer.ResolvedType.ElementTypes[index];
            VariableSymbol variable = new(name.Text, elementType, BindingKind.Mutable, name.Span);
            if (!names.Add(name.Text) || !scope.TryDeclare(variable))
            {
                Report("SS3001", $"A variable named '{name.Text}' is already declared in this scope. Rename or remove one declaration.", name.Span);
            }
            else if (lexicalDepth == 0)
            {
                fileVariables.TryAdd(name.Text, variable);
            }

            BoundExpression indexValue = new BoundLiteral(index, TypeSymbol.Int, name.Span);
            BoundIndex tupleIndex = new(new BoundVariable(hidden, syntax.Initializer.Span), indexValue,
                                        elementType, name.Span, name.Span, false);
            declarations.Add(new BoundVariableDeclaration(variable, tupleIndex, name.Span));
        }

        // This counts every name in the pattern, including names past the tuple's length.
        if (syntax.Names.All(name => name.Text == "_"))
        {
            Report("SS3051", "A destructuring pattern must retain at least one result.", syntax.Span);
        }

        return new BoundDestructuringDeclaration(declarations.AsReadOnly(), syntax.Span);
    }

    /// <summary>
    /// Targets are bound before the right-hand side, so receivers and indexes inside targets are
    /// captured into preparations from left to right before it runs. The result is held in a hidden
    /// variable, and BindDeconstructionLevel then splits the work into user Deconstruct steps,
    /// converted temporaries and writes, which are kept as separate lists.
    /// </summary>
    private BoundDestructuringAssignment BindDestructuringAssignment(DestructuringAssignmentSyntax syntax)
    {
        List<BoundVariableDeclaration> preparations = [];
        List<DeconstructionTarget> targets = [.. syntax.Targets.Select(target => BindDeconstructionTarget(target, preparations))];
        BoundExpression initializer = BindExpression(syntax.Expression, null);
        VariableSymbol hidden = new($"<destructureAssign{hiddenVariableId++}>", initializer.ResolvedType,
                                    BindingKind.ReadOnly, syntax.OpenParenthesis.Span);
        BoundVariableDeclaration source = new(hidden, initializer, syntax.Expression.Span);
        List<BoundStatement> deconstructions = [];
        List<BoundVariableDeclaration> convertedValues = [];
        List<BoundStatement> assignments = [];
        BoundVariable sourceValue = new(hidden, syntax.Expression.Span);
        BindDeconstructionLevel(targets, sourceValue, initializer.ResolvedType, syntax.Expression.Span,
                                deconstructions, convertedValues, assignments);
        return new BoundDestructuringAssignment(preparations.AsReadOnly(), source, deconstructions.AsReadOnly(),
            convertedValues.AsReadOnly(), assignments.AsReadOnly(), syntax.Span);
    }

    /// <summary>
    /// Each target is turned into a DeconstructionTarget: a type plus a writer that builds the
    /// store once the value is known. Nested targets recurse. A declaration target defers its type
    /// to BindDeconstructionLevel. A discard has neither type nor writer, and a rejected target
    /// gets the Error type with no writer.
    /// </summary>
    private DeconstructionTarget BindDeconstructionTarget(ExpressionSyntax targetSyntax,
        List<BoundVariableDeclaration> preparations)
    {
        if (targetSyntax is NestedDeconstructionTargetSyntax nested)
        {
            IReadOnlyList<DeconstructionTarget> children =
                [.. nested.Targets.Select(target => BindDeconstructionTarget(target, preparations))];
            return new DeconstructionTarget(null, null, nested.Span, children);
        }

        if (targetSyntax is DeclarationDeconstructionTargetSyntax declaration)
        {
            return new DeconstructionTarget(null, null, declaration.Span, null, declaration.ExplicitType,
                                            declaration.Identifier);
        }

        // The discard is matched before the general name case, so _ is never looked up in scope.
        if (targetSyntax is NameExpressionSyntax { IdentifierToken.Text: "_" })
        {
            return new DeconstructionTarget(null, null, targetSyntax.Span);
        }

        if (targetSyntax is NameExpressionSyntax name)
        {
            if (!scope.TryLookup(name.IdentifierToken.Text, out VariableSymbol? variable))
            {
                Report("SS3002", $"Unknown variable '{name.IdentifierToken.Text}'. Declare it before assignment.",
                       name.Span);
                return new DeconstructionTarget(TypeSymbol.Error, null, name.Span);
            }

            // Reassigning a read-only variable is reported, but a writer is still returned so the
            // rest of the pattern binds.
            if (variable.IsReadOnly)
            {
                Report("SS3006", $"Readonly variable '{variable.Name}' cannot be reassigned after initialization.",
                       name.Span);
            }
            return new DeconstructionTarget(variable.ResolvedType,
                value => new BoundAssignment(variable, TokenKind.Equals, value, name.Span), name.Span);
        }

        if (targetSyntax is MemberAccessExpressionSyntax member)
        {
            // Only a field or property access has a receiver to capture. Any other result becomes
            // a BoundError and is reported below, and so is a receiver that itself failed to bind.
            BoundExpression memberAccess = BindMemberAccess(member);
            BoundExpression receiver = memberAccess switch
            {
                BoundFieldAccess field => field.Target,
                BoundPropertyAccess property => property.Target,
                _ => new BoundError(member.Span)
            };
            if (receiver.Type == SemanticType.Error)
            {
                Report("SS3094", "A deconstructing member target must be a writable instance field or property.", member.Span);
                return new DeconstructionTarget(TypeSymbol.Error, null, member.Span);
            }

            // The receiver is stored in a hidden read-only variable, and the writer targets that
            // variable. For (getObj().x, y) = ..., getObj is called once, before the right-hand
            // side.
            VariableSymbol capturedReceiver = new($"<destructureTarget{hiddenVariableId++}>", receiver.ResolvedType,
                                                   BindingKind.ReadOnly, member.Target.Span);
            preparations.Add(new BoundVariableDeclaration(capturedReceiver, receiver, member.Target.Span));
            BoundVariable targetVariable = new(capturedReceiver, member.Target.Span);
            if (memberAccess is BoundFieldAccess fieldAccess)
            {
                // An immutable field is reported, but its writer is still produced.
                if (!fieldAccess.Field.IsMutable)
                {
                    Report("SS3044", $"Field '{fieldAccess.Field.Name}' is immutable.", member.Name.Span);
                }

                return new DeconstructionTarget(fieldAccess.ResolvedType,
                                                value => new BoundFieldAssignment(targetVariable, fieldAccess.Field, value, member.Span),
                                                member.Span);
            }

            // Only a property access can reach this point, since any other member result turned
            // into a BoundError above.
            BoundPropertyAccess propertyAccess = (BoundPropertyAccess)memberAccess;
            if (propertyAccess.Property.SetterAccess is null)
            {
                Report("SS3044", $"Property '{propertyAccess.Property.Name}' is read-only.", member.Name.Span);
            }
            return new DeconstructionTarget(propertyAccess.ResolvedType,
                value => new BoundPropertyAssignment(targetVariable, propertyAccess.Property, value, member.Span),
                member.Span);
        }

        if (targetSyntax is IndexExpressionSyntax indexSyntax)
        {
            // The collection and index are bound before the kind check, so their own diagnostics
            // appear even when the target is rejected. The index is converted to int.
            BoundExpression collection = BindExpression(indexSyntax.Target, null);
            BoundExpression index = BindConversion(BindExpression(indexSyntax.Index, TypeSymbol.Int),
                                                  TypeSymbol.Int, indexSyntax.Index.Span);
            if (collection.ResolvedType.Kind is not SemanticType.Array and not SemanticType.View)
            {
                Report("SS3094", "A deconstructing indexed target must be a mutable array or view element.",
                       indexSyntax.Span);
                return new DeconstructionTarget(TypeSymbol.Error, null, indexSyntax.Span);
            }

            // The collection and the index each get their own temporary, using two consecutive
            // hidden ids. Both are evaluated before the right-hand side, and IsFromEnd is kept for
            // the write.
            VariableSymbol capturedCollection = new($"<destructureTarget{hiddenVariableId++}>", collection.ResolvedType,
                                                     BindingKind.ReadOnly, indexSyntax.Target.Span);
            VariableSymbol capturedIndex = new($"<destructureIndex{hiddenVariableId++}>", TypeSymbol.Int,
                                               BindingKind.ReadOnly, indexSyntax.Index.Span);
            preparations.Add(new BoundVariableDeclaration(capturedCollection, collection, indexSyntax.Target.Span));
            preparations.Add(new BoundVariableDeclaration(capturedIndex, index, indexSyntax.Index.Span));
            BoundVariable collectionRead = new(capturedCollection, indexSyntax.Target.Span);
            BoundVariable indexRead = new(capturedIndex, indexSyntax.Index.Span);
            return new DeconstructionTarget(collection.ResolvedType.ElementType,
                value => new BoundIndexAssignment(collectionRead, indexRead, value, indexSyntax.Index.Span,
                                                 indexSyntax.Span, indexSyntax.IsFromEnd),
                indexSyntax.Span);
        }

        Report("SS3094", "A deconstructing target must be a writable variable, member, indexed element, nested target, or discard.", targetSyntax.Span);
        return new DeconstructionTarget(TypeSymbol.Error, null, targetSyntax.Span);
    }

    /// <summary>
    /// Values for each slot come either from the tuple, as one index read per element, or from a
    /// user Deconstruct bound by TryBindUserDeconstruction, which may also append setup to steps.
    /// Each target then recurses if nested, declares its variable if it is a declaration, and
    /// otherwise converts its value into a temporary and queues a write of that temporary.
    /// </summary>
    private void BindDeconstructionLevel(IReadOnlyList<DeconstructionTarget> targets, BoundExpression source,
        TypeSymbol sourceType, SourceSpan sourceSpan, List<BoundStatement> steps,
        List<BoundVariableDeclaration> convertedValues, List<BoundStatement> assignments)
    {
        List<(BoundExpression Value, TypeSymbol Type)> values = [];
        if (sourceType.Kind == SemanticType.Tuple)
        {
            for (int index = 0; index < sourceType.ElementTypes.Count; index++)
            {
                TypeSymbol elementType = sourceType.ElementTypes[index];
                // An element takes its target's span so that diagnostics point at the slot.
                // Elements past the last target use the source span.
                SourceSpan elementSpan = index < targets.Count ? targets[index].Span : sourceSpan;
                BoundLiteral indexValue = new(index, TypeSymbol.Int, elementSpan);
                values.Add((new BoundIndex(source, indexValue, elementType, elementSpan, elementSpan, false), elementType));
            }
        }
        else if (!TryBindUserDeconstruction(sourceType, source, targets.Select(target => target.Span).ToArray(),
                                           sourceSpan, steps, values))
        {
            // When no Deconstruct matches, no slot at this level is processed, so none of its
            // targets is assigned or declared.
            Report("SS3094", $"Type '{sourceType}' has no unique accessible Deconstruct method with {targets.Count} out parameter(s).", sourceSpan);
            return;
        }

        // A count mismatch is reported, and only the first Math.Min(targets, values) slots are
        // bound.
        if (values.Count != targets.Count)
        {
            Report("SS3094", $"The assignment pattern has {targets.Count} slot(s), but the result has {values.Count}.", sourceSpan);
        }

        for (int index = 0; index < Math.Min(targets.Count, values.Count); index++)
        {
            DeconstructionTarget target = targets[index];
            (BoundExpression value, TypeSymbol elementType) = values[index];
            // A nested target uses this slot's value expression as the source for its own level.
            if (target.Children is not null)
            {
                BindDeconstructionLevel(target.Children, value, elementType, target.Span, steps,
                                        convertedValues, assignments);
                continue;
            }

            // Type is null for declaration and discard targets. A declaration replaces it just
            // below, and a discard is dropped by the null writer.
            TypeSymbol assignmentType = target.Type!;
            Func<BoundExpression, BoundStatement>? assignmentWriter = target.Write;
            if (target.DeclaredName is SyntaxToken declaredName)
            {
                // An untyped declaration takes the element's type, so a slot of type int declares
                // an int.
                assignmentType = target.DeclarationType is null
                    ? elementType
                    : ResolveType(target.DeclarationType);
                VariableSymbol declared = new(declaredName.Text, assignmentType, BindingKind.Mutable,
                                              declaredName.Span);
                if (!scope.TryDeclare(declared))
                {
                    Report("SS3001", $"A variable named '{declared.Name}' is already declared in this scope. Rename or remove one declaration.", declaredName.Span);
                }
                else if (lexicalDepth == 0)
                {
                    fileVariables.TryAdd(declared.Name, declared);
                }
                // The declaration step joins the same steps list as the user Deconstruct calls,
                // and it is added even when the name was rejected as a duplicate.
                steps.Add(new BoundOutVariableDeclaration(declared, declaredName.Span));
                assignmentWriter = value => new BoundAssignment(declared, TokenKind.Equals, value, target.Span);
            }
            // Discards, unresolved targets and Error-typed declarations get neither a conversion
            // nor a write.
            if (assignmentWriter is null || assignmentType is null || assignmentType.Kind == SemanticType.Error)
            {
                continue;
            }

            // Each value is converted to the target's type and stored in a new read-only
            // temporary, and the writer receives a read of that temporary. An int element going to
            // a double target gives a double temporary holding the converted value.
            BoundExpression converted = BindConversion(value, assignmentType, target.Span);
            VariableSymbol convertedVariable = new($"<destructureValue{hiddenVariableId++}>", assignmentType,
                                                  BindingKind.ReadOnly, target.Span);
            convertedValues.Add(new BoundVariableDeclaration(convertedVariable, converted, target.Span));
            assignments.Add(assignmentWriter(new BoundVariable(convertedVariable, target.Span)));
        }
    }
}
