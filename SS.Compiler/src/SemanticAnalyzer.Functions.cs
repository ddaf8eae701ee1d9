/*
 * Registers each function-like declaration as a symbol, then binds its body and checks the body
 * against that symbol. DeclareFunction resolves type parameters, parameters, return type, access
 * and modifiers into a FunctionSymbol and files it by name as an overload. BindFunction later
 * looks that symbol up, binds the body in a fresh scope and runs flow checks for returns, out
 * parameters and constructor field assignment. Both methods temporarily replace shared analyzer
 * state (declaringTypeParameters, scope, currentFunction, the return-type trackers) and restore it
 * before returning, so nested declarations and bodies see only their own context.
 */
namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    private void DeclareFunction(FunctionDeclarationSyntax syntax)
    {
        // Collects the function's own type parameters with their constraints; a missing constraint
        // becomes "any", and a name constraint is accepted only if it names a known interface
        // type.
        var typeParameters = new Dictionary<string, string>(options.IdentifierComparer);
        foreach (var parameter in syntax.TypeParameters)
        {
            // A parameter whose name is missing was already reported by the parser.
            if (parameter.Name.IsMissing) continue;
            var constraint = parameter.Constraint?.Text ?? "any";
            if (constraint is not ("any" or "value" or "reference" or "numeric") &&
                (!userTypes.TryGetValue(constraint, out var constrained) || constrained.Kind != UserTypeKind.Interface))
                Report("SS3047", $"Unknown generic constraint '{constraint}'. Use value, reference, or numeric.", parameter.Constraint!.Span);
            if (!typeParameters.TryAdd(parameter.Name.Text, constraint))
                Report("SS3047", $"Generic parameter '{parameter.Name.Text}' is declared more than once.", parameter.Name.Span);
        }
        // The casts to nullable tuples let each conditional yield null when the syntax is not a
        // type member or an extension member.
        var method = methodDeclarations.TryGetValue(syntax, out var declaredMethod) ? ((UserTypeSymbol Type, MethodDeclarationSyntax Declaration)?)declaredMethod : null;
        var extension = extensionDeclarations.TryGetValue(syntax, out var declaredExtension) ? ((ExtensionDeclarationSyntax Extension, MethodDeclarationSyntax Declaration, ExtensionMemberKind Kind)?)declaredExtension : null;
        var previousTypeParameters = declaringTypeParameters;
        // Copies the declaring type's type parameters into a new dictionary, so adding the
        // method's own parameters never changes the type's dictionary.
        var declaredTypeParameters = method is null ? new Dictionary<string, string>(options.IdentifierComparer) :
            new Dictionary<string, string>(method.Value.Type.TypeParameters, options.IdentifierComparer);
        foreach (var (name, constraint) in typeParameters)
            if (!declaredTypeParameters.TryAdd(name, constraint))
                Report("SS3047", $"Generic parameter '{name}' shadows a parameter on the declaring type.", syntax.Identifier.Span);
        declaringTypeParameters = declaredTypeParameters;
        var resolvedParameters = new List<VariableSymbol>();
        var parameterNames = new HashSet<string>(options.IdentifierComparer);
        foreach (var parameter in syntax.Parameters)
        {
            var type = ResolveType(parameter.Type);
            var mode = ParameterModeOf(parameter.ModeKeyword);
            // Only in-mode parameters are immutable; value, ref and out parameters bind as
            // mutable.
            var symbol = new VariableSymbol(parameter.Identifier.Text, type,
                mode == ParameterMode.In ? BindingKind.ReadOnly : BindingKind.Mutable, parameter.Identifier.Span, parameterMode: mode);
            if (!parameterNames.Add(symbol.Name))
                Report("SS3014", $"Parameter '{symbol.Name}' is declared more than once.", parameter.Identifier.Span);
            resolvedParameters.Add(symbol);
        }
        var hasReturnType = syntax.ReturnType is not null || syntax.TupleReturnTypes.Count > 0;
        // With neither a single nor a tuple return type, the type stays Error and hasReturnType
        // stays false, which later lets BindFunction infer the type from the body.
        var returnType = syntax.ReturnType is not null ? ResolveType(syntax.ReturnType) :
            syntax.TupleReturnTypes.Count > 0 ? TypeSymbol.TupleOf(syntax.TupleReturnTypes.Select(ResolveType).ToArray()) : TypeSymbol.Error;
        // A constructor declared inside a type is an instance constructor returning Unit, while a
        // free constructor returns the constructed type; for type Point the symbol is named
        // Point_new either way.
        var constructor = syntax.Keyword.Kind == TokenKind.ConstructorKeyword;
        var instanceConstructor = constructor && method is not null;
        if (constructor)
        {
            if (!userTypes.TryGetValue(syntax.Identifier.Text, out var target) ||
                target.Kind is UserTypeKind.Enumeration or UserTypeKind.Record)
                Report("SS3044", $"Constructor target '{syntax.Identifier.Text}' is not a constructible type.", syntax.Identifier.Span);
            else
                returnType = instanceConstructor ? TypeSymbol.Unit : TypeSymbol.User(target);
            if (instanceConstructor) hasReturnType = true;
        }
        // Default access is private for type members and internal for extension members and
        // top-level functions.
        var access = method is not null ? ResolveAccess(method.Value.Declaration.Modifiers, AccessModifier.Private, method.Value.Declaration.SourceName.Span) :
            extension is not null ? ResolveAccess(extension.Value.Declaration.Modifiers, AccessModifier.Internal, extension.Value.Declaration.SourceName.Span) : AccessModifier.Internal;
        var extensionReceiverType = extension is null ? null : ResolveType(extension.Value.Extension.ReceiverType);
        var symbolName = constructor ? syntax.Identifier.Text + "_new" : syntax.Identifier.Text;
        var function = new FunctionSymbol(symbolName, resolvedParameters.AsReadOnly(), returnType, hasReturnType,
            syntax.Identifier.Span, syntax.ExportKeyword is not null, syntax.NativeLibrary?.ValueText, typeParameters,
            method?.Item1, access, method?.Item2.IsStatic ?? extension?.Item2.IsStatic ?? false, syntax.ExtensionKeyword is not null, extensionReceiverType,
            extension?.Item2.SourceName.Text, extension?.Item3 ?? ExtensionMemberKind.Method)
            { IsAsync = syntax.AsyncKeyword is not null || (method?.Declaration.Modifiers.Any(item => item.Kind == TokenKind.AsyncKeyword) ?? false) };
        // A function marked extension with no extension block must be top-level and take at least
        // one parameter to act as the receiver.
        if (function.IsExtension && extension is null && (method is not null || resolvedParameters.Count == 0))
            Report("SS3047", "An extension function must be a top-level function with a receiver as its first parameter.", syntax.Identifier.Span);
        function.IsConstructor = instanceConstructor;
        if (function.IsAsync)
        {
            // For async functions the declared type must be Task or Task<T>; BindFunction later
            // unwraps Task<T> so that return statements are checked against T.
            if (!hasReturnType || returnType.Kind != SemanticType.Task)
                Report("SS3065", "An async function requires an explicit Task or Task<T> return type.", syntax.Identifier.Span);
            if (constructor) Report("SS3065", "A constructor cannot be async.", syntax.Identifier.Span);
            if (resolvedParameters.Any(parameter => parameter.ParameterMode is ParameterMode.Ref or ParameterMode.Out))
                Report("SS3065", "An async function cannot declare ref or out parameters.", syntax.Identifier.Span);
        }
        if (method is not null)
        {
            var modifiers = method.Value.Declaration.Modifiers;
            function.IsAbstract = modifiers.Any(item => item.Kind == TokenKind.AbstractKeyword);
            function.IsOverride = modifiers.Any(item => item.Kind == TokenKind.OverrideKeyword);
            // Abstract and override imply virtual, so a later derived override can find this
            // method as overridable.
            function.IsVirtual = function.IsAbstract || function.IsOverride || modifiers.Any(item => item.Kind == TokenKind.VirtualKeyword);
            function.IsSealedOverride = function.IsOverride && modifiers.Any(item => item.Kind == TokenKind.SealedKeyword);
            // A body counts as omitted only when its opening brace is missing and it holds no
            // statements.
            if (syntax.Body.OpenBraceToken.IsMissing && syntax.Body.Statements.Count == 0 && !function.IsAbstract)
                Report("SS3062", "Only an abstract method may omit its body.", method.Value.Declaration.SourceName.Span);
            if (function.IsStatic && function.IsVirtual)
                Report("SS3062", "A static method cannot be abstract, virtual, or override.", method.Value.Declaration.SourceName.Span);
            // The base lookup matches by name and parameter count only, taking the first match;
            // the slice drops the declaring type's name plus one character, so a candidate named
            // Shape_Area compares as Area.
            var baseMethod = method.Value.Type.BaseType?.AllMethods.FirstOrDefault(candidate =>
                !candidate.IsStatic && NameEquals(candidate.Name[(candidate.DeclaringType!.Name.Length + 1)..], method.Value.Declaration.SourceName.Text) &&
                candidate.Parameters.Count == function.Parameters.Count);
            if (function.IsOverride)
            {
                // An override needs a virtual base method that is not a sealed override and has an
                // identical return type; only then is the link recorded.
                if (baseMethod is not { IsVirtual: true } || baseMethod.IsSealedOverride)
                    Report("SS3062", $"Method '{method.Value.Declaration.SourceName.Text}' has no overridable base declaration.", method.Value.Declaration.SourceName.Span);
                else if (!baseMethod.ReturnType.Equals(function.ReturnType))
                    Report("SS3062", $"Override '{method.Value.Declaration.SourceName.Text}' must preserve the base return type.", method.Value.Declaration.SourceName.Span);
                else
                {
                    function.OverriddenMethod = baseMethod;
                }
            }
            else if (baseMethod is not null && !modifiers.Any(item => item.Kind == TokenKind.NewKeyword))
                Report("SS3062", $"Method '{method.Value.Declaration.SourceName.Text}' hides an inherited member; use override or new.", method.Value.Declaration.SourceName.Span);
        }
        // Members are added to their declaring type even when a diagnostic was reported, so later
        // lookups still find them.
        method?.Type.AddMethod(function);
        declaringTypeParameters = previousTypeParameters;
        if (syntax.ExternKeyword is not null)
        {
            var target = syntax.NativeLibrary?.ValueText;
            // The two case-insensitive prefixes mark a managed package target, which allows a
            // wider set of signature types than a native import.
            var managedPackageTarget = target is not null && (target.StartsWith("nuget::", StringComparison.OrdinalIgnoreCase) ||
                target.StartsWith("dotnet::", StringComparison.OrdinalIgnoreCase));
            if (!hasReturnType || syntax.TupleReturnTypes.Count > 0) Report("SS3026", "An external function requires one explicit scalar return type.", syntax.Identifier.Span);
            // IsManagedForeignScalar admits decimal, string, type parameters and arrays of those,
            // while IsForeignScalar admits only the numeric and bool kinds.
            var validScalar = managedPackageTarget ? IsManagedForeignScalar(returnType) : returnType.Kind == SemanticType.Unit || IsForeignScalar(returnType);
            if (!validScalar || resolvedParameters.Any(parameter => !(managedPackageTarget ? IsManagedForeignScalar(parameter.ResolvedType) : IsForeignScalar(parameter.ResolvedType))))
                Report("SS3026", managedPackageTarget ? "Managed NuGet functions currently support int, long, float, double, bool, or string signature types." : "External functions currently support only int, long, float, double, bool, or unit ABI types.", syntax.Identifier.Span);
            if (resolvedParameters.Any(parameter => parameter.ParameterMode != ParameterMode.Value))
                Report("SS3026", "External functions do not support in, ref, or out parameters in ABI version 1.0.", syntax.Identifier.Span);
            if (string.IsNullOrWhiteSpace(syntax.NativeLibrary?.ValueText)) Report("SS3026", "An external function requires a nonempty native import-library path.", syntax.Identifier.Span);
        }
        // Overloads are grouped by symbol name; a duplicate is one with the same declaring type
        // and the same signature per SameSignature.
        if (!functions.TryGetValue(function.Name, out var overloads)) functions.Add(function.Name, overloads = new List<FunctionSymbol>());
        if (overloads.Any(candidate => ReferenceEquals(candidate.DeclaringType, function.DeclaringType) && SameSignature(candidate, function)))
        {
            Report("SS3014", $"Function overload '{FormatSignature(function)}' is already declared.", syntax.Identifier.Span);
        }
        else overloads.Add(function);
        functionDeclarations[syntax] = function;
    }
    private BoundFunctionDeclaration BindFunction(FunctionDeclarationSyntax syntax)
    {
        // Results are cached per syntax node, so repeated requests bind each body only once.
        if (boundFunctions.TryGetValue(syntax, out var cached)) return cached;
        if (!functionDeclarations.TryGetValue(syntax, out var function))
        {
            Report("SS3014", "Function declarations are supported only at file scope.", syntax.Keyword.Span);
            DeclareFunction(syntax);
            function = functionDeclarations[syntax];
        }
        if (syntax.ExportKeyword is not null && lexicalDepth != 0)
            Report("SS3024", "An export declaration is valid only at module scope.", syntax.ExportKeyword.Span);
        if (function.IsExternal)
        {
            // External functions get their body bound but skip scope setup and all return and
            // out-parameter checks.
            var externalDeclaration = new BoundFunctionDeclaration(function, BindBlock(syntax.Body), syntax.Span);
            function.Body = externalDeclaration.Body;
            boundFunctions[syntax] = externalDeclaration;
            return externalDeclaration;
        }
        // Re-entry for the same syntax means body binding reached this function again while
        // inferring its return type; the empty result is not cached, so the outer binding still
        // completes and caches normally.
        if (!functionsBeingBound.Add(syntax))
        {
            Report("SS3016", $"Function '{function.Name}' needs an explicit return type because its return type depends recursively on itself.", syntax.Identifier.Span);
            return new BoundFunctionDeclaration(function, new BoundBlock([], syntax.Body.Span), syntax.Span);
        }
        // Saves the enclosing function context so it can be restored on both exit paths, letting
        // nested function bodies bind without disturbing the outer one.
        var enclosing = scope; var previousFunction = currentFunction; var returns = currentReturnTypes; var expected = currentExpectedReturnType;
        scope = new BindingScope(enclosing, options.IdentifierComparer);
        // The expected return type is null when the return type is inferred; for an async
        // Task<int> function it is int.
        currentFunction = function; currentReturnTypes = []; currentExpectedReturnType = function.HasExplicitReturnType ? (function.IsAsync && function.ReturnType.Kind == SemanticType.Task ? function.ReturnType.ElementType : function.ReturnType) : null;
        foreach (var parameter in function.Parameters) scope.TryDeclare(parameter);
        // The initializer binds before the body so that ChainedConstructor is known when the
        // field-assignment check below runs.
        if (function.IsConstructor && syntax.ConstructorInitializer is not null)
            BindConstructorInitializer(function, syntax.ConstructorInitializer);
        // gpuDepth is raised only while the body binds, and the finally block lowers it again even
        // if binding throws.
        gpuDepth++;
        BoundBlock body;
        try { body = BindBlock(syntax.Body); }
        finally { gpuDepth--; }
        if (function.IsConstructor && function.ChainedConstructor is null)
        {
            // Parameters[0] serves as the receiver; fields that have no initializer and are
            // immutable, string-typed or of a reference user type must be assigned through it. A
            // chained constructor is trusted to assign them.
            var assignedFields = DefinitelyAssignedFields(body, function.Parameters[0]);
            foreach (var field in function.DeclaringType!.InstanceFields.Where(item => item.Initializer is null && (!item.IsMutable || item.Type.Kind == SemanticType.String || item.Type.UserType?.IsReferenceType == true)))
                if (!assignedFields.Contains(field))
                    Report("SS3057", $"Constructor '{function.DeclaringType.Name}' does not definitely assign field '{field.Name}'.", syntax.Identifier.Span);
        }
        // Abstract methods skip return inference and return-path checks, but they still restore
        // context and are cached like any other.
        if (function.IsAbstract)
        {
            if (function.DeclaringType?.IsAbstract != true)
                Report("SS3062", "An abstract method must be declared in an abstract class.", syntax.Identifier.Span);
            scope = enclosing; currentFunction = previousFunction; currentReturnTypes = returns; currentExpectedReturnType = expected;
            functionsBeingBound.Remove(syntax); var abstractDeclaration = new BoundFunctionDeclaration(function, body, syntax.Span);
            function.Body = body; boundFunctions[syntax] = abstractDeclaration;
            return abstractDeclaration;
        }
        // Inference uses the return types that binding collected into currentReturnTypes for this
        // function only.
        if (!function.HasExplicitReturnType)
            function.ReturnType = InferFunctionReturnType(function, currentReturnTypes, syntax.Identifier.Span);
        // Async functions are checked against Task's element type, so an async function returning
        // plain Task, which unwraps to Unit, needs no return statement.
        if ((function.IsAsync && function.ReturnType.Kind == SemanticType.Task ? function.ReturnType.ElementType : function.ReturnType).Kind != SemanticType.Unit && !DefinitelyReturns(body))
            Report("SS3019", $"Function '{function.Name}' does not return a value on every path.", syntax.Identifier.Span);
        foreach (var outParameter in function.Parameters.Where(item => item.ParameterMode == ParameterMode.Out))
        {
            // Each out parameter is traced through the body; the check fails when no normal exit
            // is reachable or when some exit leaves it unassigned.
            var exitState = OutParameterAssignedOnEveryExit(body, outParameter, false);
            if (!exitState.AssignedOnEveryExit || (!DefinitelyReturns(body) && !exitState.DefinitelyAssigned))
                Report("SS3053", $"Out parameter '{outParameter.Name}' must be assigned before every normal return.", outParameter.DeclarationSpan);
        }
        // The same restore sequence as the abstract path; removing the syntax from
        // functionsBeingBound allows later lookups to hit the cache.
        scope = enclosing; currentFunction = previousFunction; currentReturnTypes = returns; currentExpectedReturnType = expected;
        functionsBeingBound.Remove(syntax);
        var declaration = new BoundFunctionDeclaration(function, body, syntax.Span);
        function.Body = body; boundFunctions[syntax] = declaration;
        return declaration;
    }
    private void BindConstructorInitializer(FunctionSymbol function, CallExpressionSyntax syntax)
    {
        // Only this(...) or base(...) are accepted as constructor initializers.
        if (syntax.Callee is not NameExpressionSyntax name || name.IdentifierToken.Text is not ("this" or "base"))
        {
            Report("SS3058", "Base-constructor invocation requires a declared base class.", syntax.Callee.Span);
            return;
        }
        var arguments = syntax.Arguments.Select(item => BindExpression(item)).ToList();
        var argumentList = new List<BoundExpression>(1 + arguments.Count) { new BoundVariable(function.Parameters[0], syntax.Callee.Span) };
        argumentList.AddRange(arguments);
        var modes = new List<SyntaxToken?>(1 + syntax.ArgumentModes.Count) { null };
        modes.AddRange(syntax.ArgumentModes);
        // this(...) searches the declaring type's own constructors and base(...) searches the base
        // type's; with no base type the call is reported.
        var containingType = name.IdentifierToken.Text == "base" ? function.DeclaringType!.BaseType : function.DeclaringType;
        if (containingType is null)
        {
            Report("SS3058", $"Class '{function.DeclaringType!.Name}' has no base class constructor.", syntax.Callee.Span);
            return;
        }
        // The current constructor is excluded from its own candidates so that this(...) cannot
        // select itself.
        var candidate = ResolveOverload(containingType.Name, [.. containingType.Methods.Where(item => item.IsConstructor && item != function)],
            argumentList, syntax.Span, true, modes);
        if (candidate is null) return;
        // The call syntax is rebuilt with the extended mode list so that BindFunctionArguments
        // sees one mode per bound argument, receiver included.
        var normalizedSyntax = new CallExpressionSyntax(syntax.Callee, syntax.OpenParenthesisToken, syntax.Arguments,
            modes, syntax.CommaTokens, syntax.CloseParenthesisToken);
        var bound = (BoundFunctionCall)BindFunctionArguments(candidate, argumentList, normalizedSyntax);
        function.ChainedConstructor = candidate;
        // Skip(1) drops the receiver, leaving only the arguments the source wrote.
        function.ChainedArguments = bound.Arguments.Skip(1).ToArray();
    }
    /// <summary>
    /// The analysis is conservative: a block unions what its statements assign, an if with an else
    /// keeps only fields assigned on both branches, and every other statement assigns nothing. For
    /// if c { this.x = 1 } else { this.x = 2; this.y = 3 } the result is {x}.
    /// </summary>
    private static HashSet<FieldSymbol> DefinitelyAssignedFields(BoundStatement statement, VariableSymbol receiver)
    {
        switch (statement)
        {
            case BoundFieldAssignment { Target: BoundVariable target } assignment when target.Variable == receiver:
                return [assignment.Field];
            case BoundBlock block:
                var fields = new HashSet<FieldSymbol>();
                foreach (var item in block.Statements) fields.UnionWith(DefinitelyAssignedFields(item, receiver));
                return fields;
            case BoundIf { ElseStatement: not null } @if:
                var thenFields = DefinitelyAssignedFields(@if.ThenBlock, receiver);
                thenFields.IntersectWith(DefinitelyAssignedFields(@if.ElseStatement, receiver));
                return thenFields;
        }
        return [];
    }
    private bool IsForeignScalar(TypeSymbol type) => type.Kind is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Bool;
    /// <summary>
    /// The array case recurses, so int[][] qualifies because its innermost element type is int.
    /// </summary>
    private bool IsManagedForeignScalar(TypeSymbol type) => IsForeignScalar(type) ||
        type.Kind is SemanticType.Decimal or SemanticType.String or SemanticType.TypeParameter ||
        (type.Kind == SemanticType.Array && IsManagedForeignScalar(type.ElementType!));
    /// <summary>
    /// No returns yields Unit, and any mismatch yields Error; returns of int and int give int,
    /// while int and string are reported.
    /// </summary>
    private TypeSymbol InferFunctionReturnType(FunctionSymbol function, IReadOnlyList<TypeSymbol> returns, SourceSpan span)
    {
        if (returns.Count == 0) return TypeSymbol.Unit;
        var first = returns[0];
        if (returns.Any(candidate => !candidate.Equals(first)))
        {
            Report("SS3016", $"Function '{function.Name}' has incompatible inferred return types.", span);
            return TypeSymbol.Error;
        }
        return first;
    }
    /// <summary>
    /// A block returns if any statement in it definitely returns; a try returns when its finally
    /// returns or when its body and any catch return, and an if needs an else with both branches
    /// returning.
    /// </summary>
    private bool DefinitelyReturns(BoundStatement statement) => statement switch
    {
        BoundReturn => true,
        BoundBlock block => block.Statements.Any(DefinitelyReturns),
        BoundResourceScope resource => DefinitelyReturns(resource.Body),
        BoundThrow => true,
        BoundTry { FinallyBody: not null } protectedScope when DefinitelyReturns(protectedScope.FinallyBody) => true,
        BoundTry protectedScope => DefinitelyReturns(protectedScope.Body) && (protectedScope.CatchBody is null || DefinitelyReturns(protectedScope.CatchBody)),
        BoundIf { ElseStatement: not null } conditional => DefinitelyReturns(conditional.ThenBlock) && DefinitelyReturns(conditional.ElseStatement),
        _ => false,
    };
    private BoundResourceScope BindResourceScope(ResourceScopeStatementSyntax syntax)
    {
        var enclosing = scope;
        scope = new BindingScope(enclosing, options.IdentifierComparer);
        var declaration = BindVariableDeclaration(syntax.Declaration);
        var resourceType = declaration.Variable.ResolvedType;
        // A user type qualifies when it has an instance method named <Type>_Dispose that takes
        // exactly one parameter, the receiver, and returns Unit.
        var hasDispose = resourceType.UserType is { } resourceClass && resourceClass.AllMethods.Any(method => !method.IsStatic && method.Parameters.Count == 1 &&
            NameEquals(method.Name, resourceClass.Name + "_Dispose") && method.ReturnType.Kind == SemanticType.Unit);
        // Built-in file, connection, transaction and command-result kinds are accepted without a
        // dispose method.
        if (resourceType.Kind is not (SemanticType.File or SemanticType.Connection or SemanticType.Transaction or SemanticType.CommandResult) && !hasDispose)
            Report("SS3044", "A using scope requires an owned resource or borrowed view.", syntax.Declaration.Initializer.Span);
        var body = BindBlock(syntax.Body);
        scope = enclosing;
        return new BoundResourceScope(declaration, body, syntax.Span);
    }
}
