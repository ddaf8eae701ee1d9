/*
 * Performs semantic analysis of one parsed file in two phases, and the second phase depends on the
 * first. DeclareSymbols registers symbols in a fixed order: type identities, units, type members,
 * top-level functions, methods with property accessors, extension members, then indexers inferred
 * from naming. AnalyzeDeclaredSymbols then binds field initializers, validates type contracts and
 * binds every statement and method body in source order. After binding, it checks constructor
 * chains, prepends anonymous types, appends a call to an explicit main, publishes Exports and
 * merges parser and semantic diagnostics by offset. Name lookups throughout use the identifier
 * comparer from CompilationOptions.
 */
namespace SS.Compiler;

/// <summary>Performs compile-time name and type validation, then creates the typed representation.</summary>
public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Overloads are grouped under one name, and the key comparison uses the options' identifier
    /// comparer.
    /// </summary>
    private readonly Dictionary<string, List<FunctionSymbol>> functions;
    private readonly IReadOnlyDictionary<string, ModuleExports> importedModules;
    /// <summary>
    /// Seeded in the constructor with every type exported by imported modules, before any local
    /// type is declared.
    /// </summary>
    private readonly Dictionary<string, UserTypeSymbol> userTypes;
    private readonly Dictionary<string, VariableSymbol> fileVariables;
    private readonly List<Diagnostic> diagnostics = new();
    private readonly ParseResult parseResult;
    private readonly CompilationOptions options;
    private readonly UnitRegistry unitRegistry;
    private readonly bool allowExplicitEntryPoint;
    /// <summary>
    /// Never null: the constructor substitutes a fresh object when the caller passes none.
    /// </summary>
    private readonly object assemblyBoundary;
    private readonly IDictionary<string, UserTypeSymbol>? sharedPartialTypes;
    private readonly ISet<string>? sharedPartialNames;
    /// <summary>
    /// Filled by DeclareFunction and read right after it when wiring property accessors, and again
    /// when inferring indexers.
    /// </summary>
    private readonly Dictionary<FunctionDeclarationSyntax, FunctionSymbol> functionDeclarations = new();
    /// <summary>
    /// Recorded before DeclareFunction runs for the method, so the method-to-type pairing already
    /// exists while its signature is declared.
    /// </summary>
    private readonly Dictionary<FunctionDeclarationSyntax, (UserTypeSymbol Type, MethodDeclarationSyntax Declaration)> methodDeclarations = new();
    /// <summary>
    /// The stored kind comes from the classification in DeclareSymbols, which picks among static,
    /// indexer, property and plain members.
    /// </summary>
    private readonly Dictionary<FunctionDeclarationSyntax, (ExtensionDeclarationSyntax Extension, MethodDeclarationSyntax Declaration, ExtensionMemberKind Kind)> extensionDeclarations = new();
    private readonly Dictionary<FunctionDeclarationSyntax, BoundFunctionDeclaration> boundFunctions = new();
    private readonly HashSet<FunctionDeclarationSyntax> functionsBeingBound = new();
    private readonly Dictionary<ExpressionSyntax, BoundExpression> conditionalReceiverOverrides = new();
    private readonly HashSet<ExpressionSyntax> conditionalAccessesBeingBound = new();
    /// <summary>
    /// Starts as a root scope with no parent, built with the same identifier comparer as the symbol
    /// tables.
    /// </summary>
    private BindingScope scope;
    private FunctionSymbol? currentFunction;
    private IReadOnlyDictionary<string, string>? declaringTypeParameters;
    private List<TypeSymbol>? currentReturnTypes;
    private TypeSymbol? currentExpectedReturnType;
    private readonly List<UserTypeSymbol> anonymousTypes = new();
    private HashSet<VariableSymbol>? lambdaReferences;
    private int loopDepth;
    private int switchDepth;
    private int lexicalDepth;
    /// <summary>
    /// BindStatement only considers GPU offloading while this is zero.
    /// </summary>
    private int gpuDepth;
    private int catchDepth;
    private int lambdaDepth;
    private int hiddenVariableId;
    private bool hasAnalyzed;
    private bool symbolsDeclared;
    /// <summary>
    /// Starts enabled for every analyzer instance.
    /// </summary>
    private bool overflowChecksEnabled = true;
    /// <summary>
    /// Several declarations can share one symbol, so every reader of Values passes it through
    /// Distinct first.
    /// </summary>
    private readonly Dictionary<TypeDeclarationSyntax, UserTypeSymbol> typeDeclarations = new();

    /// <summary>
    /// Creates an analyzer for one parsed source file.
    /// </summary>
    /// <param name="parseResult">The syntax and parser diagnostics produced for the file.</param>
    public SemanticAnalyzer(ParseResult parseResult)
        : this(parseResult, new CompilationOptions())
    {
    }

    /// <summary>Creates an analyzer with the feature settings used by the current compilation.</summary>
    public SemanticAnalyzer(ParseResult parseResult, CompilationOptions options)
        : this(
            parseResult,
            options,
            new Dictionary<string, ModuleExports>(options?.IdentifierComparer ?? StringComparer.Ordinal),
            allowExplicitEntryPoint: true)
    {
    }

    /// <summary>Exposes the completed environment to the build's dependency graph.</summary>
    internal ModuleExports Exports { get; private set; } = ModuleExports.Empty;

    /// <summary>
    /// Receives the imports and the shared partial-type tables used when a file is analyzed as part
    /// of a larger build; the public constructors supply an empty import map.
    /// </summary>
    internal SemanticAnalyzer(
        ParseResult parseResult,
        CompilationOptions options,
        IReadOnlyDictionary<string, ModuleExports> importedModules,
        bool allowExplicitEntryPoint = true,
        object? assemblyBoundary = null,
        IDictionary<string, UserTypeSymbol>? sharedPartialTypes = null,
        ISet<string>? sharedPartialNames = null)
    {
        // Null checks run before any table is built, so a failed construction never leaves
        // half-initialized dictionaries.
        this.parseResult = parseResult ?? throw new ArgumentNullException(nameof(parseResult));
        this.options = options ?? throw new ArgumentNullException(nameof(options));
        this.importedModules = importedModules ?? throw new ArgumentNullException(nameof(importedModules));
        this.allowExplicitEntryPoint = allowExplicitEntryPoint;
        this.assemblyBoundary = assemblyBoundary ?? new object();
        this.sharedPartialTypes = sharedPartialTypes;
        this.sharedPartialNames = sharedPartialNames;
        // Both tables use the options' comparer, so lookups agree with imports on case rules.
        functions = new Dictionary<string, List<FunctionSymbol>>(options.IdentifierComparer);
        userTypes = new Dictionary<string, UserTypeSymbol>(options.IdentifierComparer);
        // TryAdd keeps the first type seen under a name, so when two imported modules export the
        // same name, the one enumerated first wins silently.
        foreach (ModuleExports module in importedModules.Values)
        {
            foreach (UserTypeSymbol type in module.ExportedTypes)
            {
                userTypes.TryAdd(type.Name, type);
            }
        }

        fileVariables = new Dictionary<string, VariableSymbol>(options.IdentifierComparer);
        unitRegistry = new UnitRegistry(options.IdentifierComparer);
        scope = new BindingScope(null, options.IdentifierComparer);
    }

    /// <summary>Returns the symbols exposed by this module without requiring its bodies to typecheck.</summary>
    internal ModuleExports DeclaredExports =>
        new(functions,
            fileVariables,
            typeDeclarations.Values.DistinctBy(type => type.Name, options.IdentifierComparer).ToDictionary(type => type.Name, options.IdentifierComparer),
            options.IdentifierComparer);

    /// <summary>
    /// Declares every compile-time symbol in this module, then binds its statements.
    /// </summary>
    /// <returns>The bound syntax tree and all semantic diagnostics discovered so far.</returns>
    public SemanticResult Analyze()
    {
        // The flag is set before any work, so an analysis that throws part-way still blocks a
        // second call on the same instance.
        if (hasAnalyzed)
        {
            throw new InvalidOperationException("A semantic analyzer instance can analyze its syntax tree only once.");
        }

        hasAnalyzed = true;
        DeclareSymbols();
        return AnalyzeDeclaredSymbols();
    }

    /// <summary>
    /// Registers this module's types, variables and signatures after imports have been injected.
    /// The operation is idempotent so the dependency graph can fully declare cyclic libraries
    /// before binding any body.
    /// </summary>
    internal void DeclareSymbols()
    {
        // Makes repeated calls no-ops, which lets AnalyzeDeclaredSymbols call this again without
        // declaring anything twice.
        if (symbolsDeclared)
        {
            return;
        }

        symbolsDeclared = true;
        // A type whose name is missing was already reported by the parser and declares nothing.
        var types = parseResult.Root.Statements.OfType<TypeDeclarationSyntax>().Where(type => !type.Name.IsMissing).ToArray();

        // A type's identity must be visible before its members or globals can mention it.
        foreach (TypeDeclarationSyntax type in types)
        {
            // Fills typeDeclarations, which the later loops index directly and would throw on if a
            // type were missing.
            DeclareTypeIdentity(type);
        }

        // Units are registered after type identities and before any member or function is
        // declared.
        foreach (UnitDeclarationSyntax unit in parseResult.Root.Statements.OfType<UnitDeclarationSyntax>())
        {
            RegisterUnit(unit);
        }

        foreach (TypeDeclarationSyntax type in types)
        {
            DeclareTypeMembers(type);
        }

        foreach (FunctionDeclarationSyntax function in parseResult.Root.Statements.OfType<FunctionDeclarationSyntax>())
        {
            DeclareFunction(function);
        }

        foreach (TypeDeclarationSyntax type in types)
        {
            // Safe to index because the identity loop above added an entry for every type
            // declaration in the same root.
            UserTypeSymbol symbol = typeDeclarations[type];

            foreach (MethodDeclarationSyntax method in type.Methods)
            {
                // Property accessors are matched by naming convention: in a type named Point with
                // property X, a method named Point_get_X becomes X's getter and Point_set_X its
                // setter. Every property is checked against every method, comparing with
                // NameEquals.
                methodDeclarations[method.Function] = (symbol, method);
                DeclareFunction(method.Function);
                // Relies on DeclareFunction having just added this syntax node; the indexer throws
                // if it did not.
                FunctionSymbol function = functionDeclarations[method.Function];

                foreach (PropertySymbol property in symbol.Properties)
                {
                    if (NameEquals(function.Name, symbol.Name + "_get_" + property.Name))
                    {
                        property.Getter = function;
                    }

                    if (NameEquals(function.Name, symbol.Name + "_set_" + property.Name))
                    {
                        property.Setter = function;
                    }
                }
            }
        }

        foreach (ExtensionDeclarationSyntax extension in parseResult.Root.Statements.OfType<ExtensionDeclarationSyntax>())
        {
            foreach (MethodDeclarationSyntax method in extension.Methods)
            {
                // Rules are tried in order and the first match wins: static methods first. An
                // indexer getter or setter needs the extension to declare an indexer, the source
                // name "this" and an identifier containing "_get_Item" or "_set_Item", compared
                // ordinally and case-sensitively. A property accessor needs a property whose name
                // equals the source name and an identifier containing "_get_" or "_set_". For
                // example, source name Length with identifier ending "_get_Length" in an extension
                // with property Length yields PropertyGetter. Anything else is a plain Method.
                ExtensionMemberKind kind = method.IsStatic
                    ? ExtensionMemberKind.StaticMethod
                    : extension.Indexers.Count != 0 && method.SourceName.Text == "this" && method.Function.Identifier.Text.Contains("_get_Item", StringComparison.Ordinal)
                        ? ExtensionMemberKind.IndexGetter
                        : extension.Indexers.Count != 0 && method.SourceName.Text == "this" && method.Function.Identifier.Text.Contains("_set_Item", StringComparison.Ordinal)
                            ? ExtensionMemberKind.IndexSetter
                            : extension.Properties.Any(property => NameEquals(property.Name.Text, method.SourceName.Text) && method.Function.Identifier.Text.Contains("_get_", StringComparison.Ordinal))
                                ? ExtensionMemberKind.PropertyGetter
                                : extension.Properties.Any(property => NameEquals(property.Name.Text, method.SourceName.Text) && method.Function.Identifier.Text.Contains("_set_", StringComparison.Ordinal))
                                    ? ExtensionMemberKind.PropertySetter
                                    : ExtensionMemberKind.Method;
                extensionDeclarations[method.Function] = (extension, method, kind);
                DeclareFunction(method.Function);
            }
        }

        // Runs last so every method of every declared type already has a FunctionSymbol to match
        // by name.
        RegisterConventionalIndexers();
    }

    /// <summary>
    /// A type with get_Item/set_Item acquires the usual indexer syntax and
    /// assignment syntax even when the methods are ordinary declarations.
    /// </summary>
    private void RegisterConventionalIndexers()
    {
        // Takes one snapshot of distinct symbols so the setter search does not re-enumerate the
        // dictionary for each getter.
        FunctionSymbol[] all = functionDeclarations.Values.Distinct().ToArray();
        foreach (UserTypeSymbol type in typeDeclarations.Values.Distinct())
        {
            // A getter qualifies with exactly two parameters, and parameter 1 supplies the index
            // type. For example, in type Grid, Grid_get_Item with parameters of types Grid and int
            // gives an int indexer.
            foreach (FunctionSymbol getter in all.Where(function =>
                function.DeclaringType == type &&
                NameEquals(function.Name, type.Name + "_get_Item") &&
                function.Parameters.Count == 2))
            {
                TypeSymbol indexType = getter.Parameters[1].ResolvedType;
                // The setter must take three parameters with the same index type at position 1;
                // when none matches, the indexer is registered with a null setter.
                FunctionSymbol? setter = all.FirstOrDefault(candidate =>
                    candidate.DeclaringType == type &&
                    NameEquals(candidate.Name, type.Name + "_set_Item") &&
                    candidate.Parameters.Count == 3 &&
                    candidate.Parameters[1].ResolvedType.Equals(indexType));
                // An indexer already present for this index type is kept, so among getters with
                // the same index type only the first one found is registered.
                if (!type.Indexers.Any(indexer => indexer.IndexType.Equals(indexType)))
                {
                    type.AddIndexer(new IndexerSymbol(indexType, getter.ReturnType, getter, setter));
                }
            }
        }
    }

    internal SemanticResult AnalyzeDeclaredSymbols()
    {
        // Ensures declarations exist when called directly; a no-op if the dependency graph already
        // declared them.
        DeclareSymbols();

        // Field initializers are bound before contracts and before any function body.
        BindFieldInitializers();

        // Type contracts are validated before any function body is bound.
        ValidateTypeContracts();

        List<BoundStatement> boundStatements = new List<BoundStatement>();

        foreach (StatementSyntax syntax in parseResult.Root.Statements)
        {
            // An extension contributes no statement of its own, only its bound methods, in
            // declaration order.
            if (syntax is ExtensionDeclarationSyntax extension)
            {
                boundStatements.AddRange(extension.Methods.Select(method => BindFunction(method.Function)));
                continue;
            }

            if (syntax is TypeDeclarationSyntax { Name.IsMissing: true }) continue;
            boundStatements.Add(BindStatement(syntax));

            // A type's bound methods are placed immediately after its type declaration node.
            if (syntax is TypeDeclarationSyntax typeSyntax)
            {
                boundStatements.AddRange(typeSyntax.Methods
                    .Select(method => BindFunction(method.Function)));
            }
        }

        // Runs only after every body has been bound, and reads each constructor's
        // ChainedConstructor.
        ValidateConstructorChains();

        if (anonymousTypes.Count != 0)
        {
            // Anonymous types found during binding go ahead of every other statement in the
            // program.
            boundStatements.InsertRange(0, anonymousTypes.Select(type => new BoundUserTypeDeclaration(type, type.DeclarationSpan)));
        }

        // The call to main, if any, is appended after all declarations.
        AddExplicitEntryPoint(boundStatements);
        Exports = new ModuleExports(
            functions,
            fileVariables,
            typeDeclarations.Values.DistinctBy(type => type.Name, options.IdentifierComparer).ToDictionary(type => type.Name, options.IdentifierComparer),
            options.IdentifierComparer);
        var program = new BoundProgram(boundStatements.AsReadOnly(), parseResult.Root.Span);
        // OrderBy is a stable sort, so when diagnostics share a start offset the parser's
        // diagnostics stay ahead of the semantic ones.
        IReadOnlyList<Diagnostic> allDiagnostics = parseResult.Diagnostics.Concat(diagnostics).OrderBy(diagnostic => diagnostic.Span.Start.Offset).ToList().AsReadOnly();

        return new SemanticResult(program, allDiagnostics);
    }

    /// <summary>
    /// Adds main() only after every declaration is known and only when explicit entry points are allowed.
    /// </summary>
    private void AddExplicitEntryPoint(List<BoundStatement> statements)
    {
        // Does nothing when no function named main exists under the identifier comparer, or when
        // this analyzer forbids an explicit entry point.
        if (!allowExplicitEntryPoint || !functions.TryGetValue("main", out List<FunctionSymbol>? overloads))
            return;
        // A candidate takes no parameters and is not generic. It returns int or unit, or it is
        // async and returns Task with an int or unit element.
        FunctionSymbol[] entries = overloads.Where(function => function.Parameters.Count == 0 && !function.IsGeneric && (function.ReturnType.Kind is SemanticType.Int or SemanticType.Unit || (function.IsAsync && function.ReturnType.Kind == SemanticType.Task && function.ReturnType.ElementType.Kind is SemanticType.Int or SemanticType.Unit))).ToArray();
        // Exactly one overload may exist and it must qualify. For example, main() plus main(int)
        // fails even though one of them qualifies, and the error points at the first overload.
        if (entries.Length != 1 || overloads.Count != 1)
        {
            Report("SS3054", "An explicit entry point must be one non-generic main() returning void/unit, int, Task, or Task<int>.", overloads[0].DeclarationSpan);
            return;
        }
        // Any top-level statement other than a function, extension, type or unit declaration
        // counts as executable code.
        if (parseResult.Root.Statements.Any(statement => statement is not FunctionDeclarationSyntax and not ExtensionDeclarationSyntax and not TypeDeclarationSyntax and not UnitDeclarationSyntax))
        {
            Report("SS3054", "A program cannot combine top-level executable statements with main(). Move the statements into main or remove main.", entries[0].DeclarationSpan);
            return;
        }
        // Adds a synthesized zero-argument call to main, located at main's declaration.
        statements.Add(new BoundExpressionStatement(new BoundFunctionCall(entries[0], Array.Empty<BoundExpression>(), entries[0].DeclarationSpan)));
    }

    /// <summary>
    /// Reports constructors whose chain of delegated constructors loops back on itself.
    /// </summary>
    private void ValidateConstructorChains()
    {
        foreach (FunctionSymbol constructor in typeDeclarations.Values.Distinct().SelectMany(item => item.Methods).Where(item => item.IsConstructor))
        {
            // Follows ChainedConstructor until it reaches null or a constructor already seen.
            // Stopping on a repeat means a cycle. For A→B→A, seen becomes {A, B}, adding A again
            // fails and A is reported. A constructor C→A→B→A that only leads into a cycle is
            // reported as well.
            HashSet<FunctionSymbol> seen = new();
            FunctionSymbol? current = constructor;
            while (current is not null && seen.Add(current))
                current = current.ChainedConstructor;
            if (current is not null)
                Report("SS3058", "Constructor chaining for '" + constructor.DeclaringType.Name + "' contains a cycle.", constructor.DeclarationSpan);
        }
    }

    /// <summary>
    /// Dispatches a parsed statement to the semantic binder for its construct. The resulting node
    /// replaces the trivia-heavy syntax in the typed tree.
    /// </summary>
    private BoundStatement BindStatement(StatementSyntax syntax)
    {
        // Any syntax kind without a case here throws rather than producing a diagnostic.
        BoundStatement bound = syntax switch
        {
            UnitDeclarationSyntax unit => BindUnitDeclaration(unit),
            TypeDeclarationSyntax type => BindTypeDeclaration(type),
            ExtensionDeclarationSyntax extension => ReportNotAtFileScope("Extension", extension.ExtensionKeyword),
            VariableDeclarationSyntax variable => BindVariableDeclaration(variable),
            ReferenceVariableDeclarationSyntax reference => BindReferenceVariableDeclaration(reference),
            DestructuringDeclarationSyntax destructuring => BindDestructuringDeclaration(destructuring),
            DestructuringAssignmentSyntax destructuringAssignment => BindDestructuringAssignment(destructuringAssignment),
            ResourceScopeStatementSyntax resource => BindResourceScope(resource),
            GpuStatementSyntax gpu => BindGpu(gpu),
            TryStatementSyntax tryStatement => BindTry(tryStatement),
            ThrowStatementSyntax thrown => BindThrow(thrown),
            AssignmentStatementSyntax assignment => BindAssignment(assignment),
            IndexAssignmentStatementSyntax indexAssignment => BindIndexAssignment(indexAssignment),
            MemberAssignmentStatementSyntax memberAssignment => BindMemberAssignment(memberAssignment),
            IfStatementSyntax ifStatement => BindIf(ifStatement),
            WhileStatementSyntax whileStatement => BindWhile(whileStatement),
            ForStatementSyntax forStatement => BindFor(forStatement),
            CStyleForStatementSyntax cStyleFor => BindCStyleFor(cStyleFor),
            SwitchStatementSyntax switchStatement => BindSwitch(switchStatement),
            LoopControlStatementSyntax loopControl => BindLoopControl(loopControl),
            ReturnStatementSyntax returnStatement => BindReturn(returnStatement),
            FunctionDeclarationSyntax function => BindFunction(function),
            BlockStatementSyntax block => BindBlock(block),
            ExpressionStatementSyntax expressionStatement => new BoundExpressionStatement(BindExpression(expressionStatement.Expression)),
            _ => throw new InvalidOperationException($"Unsupported syntax node '{syntax.GetType().Name}'.")
        };

        // The check runs on the bound node, so an operation counts as vector-wide only after its
        // type is resolved.
        if (gpuDepth == 0 && IsGpuCandidate(bound))
        {
            // Advice is only issued when explicit entry points are allowed. The mode strings are
            // compared ordinally and case-sensitively.
            if (allowExplicitEntryPoint && options.Gpu.Optimization == "advise")
                diagnostics.Add(new Diagnostic("SS4500", DiagnosticSeverity.Advice, "This elementwise vector operation is eligible for a gpu block or project auto offload.", syntax.Span, null));
            // In auto mode the statement is wrapped in a one-statement GPU block that reuses its
            // span, instead of producing advice.
            if (options.Gpu.Optimization == "auto")
                return new BoundGpuBlock(new BoundBlock([bound], bound.Span), options.Gpu, ExecutionIntent.Gpu, bound.Span);
        }
        return bound;
    }

    /// <summary>
    /// Matches only when the top-level expression is a binary operation typed as an array, in a
    /// declaration, assignment or expression statement. For example, c = a + b with array operands
    /// qualifies; f(a + b) does not.
    /// </summary>
    private static bool IsGpuCandidate(BoundStatement statement) => statement is BoundVariableDeclaration { Initializer: BoundBinary { ResolvedType.Kind: SemanticType.Array } } or BoundAssignment { Expression: BoundBinary { ResolvedType.Kind: SemanticType.Array } } or BoundExpressionStatement { Expression: BoundBinary { ResolvedType.Kind: SemanticType.Array } };
}
