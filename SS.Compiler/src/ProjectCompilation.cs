/*
 * Parses and checks every source document of a project, then binds the modules in dependency order
 * so that each module sees what its imports export. Analyze first builds one module unit per
 * document and records which units each one imports. Visit then orders the units so that
 * dependencies come before the modules that import them. Every unit has its symbols declared
 * before any unit is analyzed. Only the entry module, what it imports and the units that share
 * partial type names add statements to the bound program. Problems are reported as diagnostics and
 * do not stop the process.
 */
namespace SS.Compiler;

/// <summary>
/// Analyzes the source documents of a project and their explicit local imports without executing code.
/// </summary>
public sealed class ProjectCompilation
{
    /// <summary>
    /// The list is kept as given, and Analyze reads it once per call.
    /// </summary>
    private readonly IReadOnlyList<SourceDocument> documents;
    /// <summary>
    /// Compared ordinally against SourceDocument.Name to find the entry module, unlike module
    /// names, which follow the identifier comparer.
    /// </summary>
    private readonly string entryDocumentName;
    private readonly CompilationOptions options;
    public ProjectCompilation(IReadOnlyList<SourceDocument> documents, string entryDocumentName, CompilationOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(documents);
        if (documents.Count == 0)
            throw new ArgumentException("A project must contain at least one source document.", nameof(documents));
        ArgumentException.ThrowIfNullOrWhiteSpace(entryDocumentName);
        this.documents = documents;
        this.entryDocumentName = entryDocumentName;
        this.options = options ?? new CompilationOptions();
    }

    /// <summary>
    /// One module per document, holding its parse tree, the units it imports and, after the second
    /// pass of Analyze, its full exports.
    /// </summary>
    private sealed class ModuleUnit(SourceDocument document, string name, ParseResult parse)
    {
        internal List<ModuleUnit> Dependencies { get; } = new();
        /// <summary>
        /// Maps each imported unit to the binding name that exposes its exports in the importing
        /// module, which is the alias if one is given.
        /// </summary>
        internal Dictionary<ModuleUnit, string> DependencyNames { get; } = new();
        internal SourceDocument Document { get; } = document;
        internal string Name { get; } = name;
        internal ParseResult Parse { get; } = parse;
        /// <summary>
        /// Stays null until AnalyzeDeclaredSymbols has run for this unit in the second pass.
        /// </summary>
        internal ModuleExports? Exports { get; set; }
    }

    /// <summary>
    /// A unit with no entry in the states dictionary has not been visited yet, so only two states
    /// need storing.
    /// </summary>
    private enum VisitState
    {
        Visiting,
        Visited,
    }

    public SemanticResult Analyze()
    {
        var identifierComparer = options.IdentifierComparer;
        var units = new Dictionary<string, ModuleUnit>(identifierComparer);
        var diagnostics = new List<Diagnostic>();
        ModuleUnit? entry = null;

        foreach (var document in documents)
        {
            var lexResult = new Lexer(document.Text).Lex();
            var parseResult = new Parser(lexResult).Parse();
            diagnostics.AddRange(DocumentationCommentProcessor.Process(document.Text).Diagnostics
                .Select(item => item.WithSourceName(document.Name)));
            // A document with no module declaration takes its file name without the extension, so
            // "Heat.ss" becomes module "Heat".
            var name = parseResult.Root.ModuleDeclaration?.Name.Text ?? Path.GetFileNameWithoutExtension(document.Name);
            var unit = new ModuleUnit(document, name, parseResult);
            // A second document with the same module name is reported and left out of units, so it
            // is never ordered, declared or bound.
            if (!units.TryAdd(name, unit))
            {
                var span = parseResult.Root.ModuleDeclaration?.Name.Span ?? parseResult.Root.EndOfFileToken.Span;
                diagnostics.Add(new Diagnostic("SS3021", DiagnosticSeverity.Error,
                    $"A module named '{name}' is already present under the configured identifier case policy.", span, document.Name));
            }
            // The entry is found by an ordinal match on the document name, so it can still point
            // at a document whose unit was rejected as a duplicate.
            if (string.Equals(document.Name, entryDocumentName, StringComparison.Ordinal)) entry = unit;
        }

        // A project with only one document uses that document as the entry even if
        // entryDocumentName does not match it.
        entry ??= documents.Count == 1 ? units.Values.FirstOrDefault() : null;
        if (entry is null)
        {
            var position = new SourcePosition(0, 1, 1);
            diagnostics.Add(new Diagnostic("SS3021", DiagnosticSeverity.Error,
                $"The entry source '{entryDocumentName}' is not listed in this project.", new SourceSpan(position, position), entryDocumentName));
        }

        foreach (var unit in units.Values)
        {
            var seenModules = new HashSet<string>(identifierComparer);
            var seenBindings = new HashSet<string>(identifierComparer);
            foreach (var import in unit.Parse.Root.Imports)
            {
                // The checks run in this order: a repeated module name, then a repeated binding
                // name, then a module missing from the project. An import that fails any check is
                // not added as a dependency.
                if (!seenModules.Add(import.Name.Text))
                {
                    diagnostics.Add(new Diagnostic("SS3023", DiagnosticSeverity.Error,
                        $"Module '{import.Name.Text}' is imported more than once.", import.Name.Span, unit.Document.Name));
                    continue;
                }
                if (!seenBindings.Add(import.BindingName))
                {
                    diagnostics.Add(new Diagnostic("SS3023", DiagnosticSeverity.Error,
                        $"The import binding name '{import.BindingName}' is used more than once.", (import.Alias ?? import.Name).Span, unit.Document.Name));
                    continue;
                }
                if (!units.TryGetValue(import.Name.Text, out var dependency))
                {
                    diagnostics.Add(new Diagnostic("SS3022", DiagnosticSeverity.Error,
                        $"Imported module '{import.Name.Text}' is not present in the project sources.", import.Name.Span, unit.Document.Name));
                    continue;
                }
                unit.Dependencies.Add(dependency);
                unit.DependencyNames[dependency] = import.BindingName;
            }
        }

        var order = new List<ModuleUnit>();
        var states = new Dictionary<ModuleUnit, VisitState>();
        // Running the visit from every unit places modules that the entry never reaches into the
        // order too, so their symbols are still declared and their diagnostics reported.
        foreach (var unit in units.Values) Visit(unit, states, order, diagnostics);

        var executableUnits = new HashSet<ModuleUnit>();
        var sharedLock = new object();
        // CollectDependencies adds the entry and everything it imports, directly or indirectly, to
        // the set of units whose statements are run.
        if (entry is not null) CollectDependencies(entry, executableUnits);
        // Holds every type name that is declared partial anywhere in the project, compared with
        // the identifier comparer.
        var sharedPartialNames = new HashSet<string>(units.Values
            .SelectMany(unit => unit.Parse.Root.Statements.OfType<TypeDeclarationSyntax>())
            .Where(type => type.Modifiers.Any(modifier => modifier.Kind == TokenKind.PartialKeyword))
            .Select(type => type.Name.Text), identifierComparer);
        // A unit that declares a type with one of those names becomes executable even if the entry
        // never imports it. This applies whether or not that unit's own declaration is partial.
        foreach (var unit in units.Values.Where(candidate => candidate.Parse.Root.Statements
            .OfType<TypeDeclarationSyntax>().Any(type => sharedPartialNames.Contains(type.Name.Text))))
            executableUnits.Add(unit);
        var sharedTypes = new Dictionary<string, UserTypeSymbol>(identifierComparer);
        var dependencyExports = new Dictionary<ModuleUnit, Dictionary<string, ModuleExports>>();
        var declarers = new Dictionary<ModuleUnit, SemanticAnalyzer>();
        // First pass: declare symbols in dependency order. A dependency that has no declarer yet
        // is skipped and left out of the exports map. That happens when a cycle put the importing
        // module earlier in the order.
        foreach (var unit in order)
        {
            var exports = new Dictionary<string, ModuleExports>(identifierComparer);
            foreach (var dependency in unit.Dependencies)
                if (declarers.TryGetValue(dependency, out var dependencyAnalyzer)) exports[unit.DependencyNames[dependency]] = dependencyAnalyzer.DeclaredExports;
            // The same dictionary is kept so that the second pass can replace the declared exports
            // with full exports in the map that the analyzer's constructor received.
            dependencyExports[unit] = exports;
            var declarer = new SemanticAnalyzer(unit.Parse, options, exports, ReferenceEquals(unit, entry),
                sharedLock, sharedTypes, sharedPartialNames);
            declarers[unit] = declarer;
            declarer.DeclareSymbols();
        }

        var boundStatements = new List<BoundStatement>();
        // Second pass: analyze bodies in the same order. The full exports of each dependency that
        // was analyzed earlier replace its declared-only exports before this unit is analyzed.
        foreach (var unit in order)
        {
            var exports = dependencyExports[unit];
            foreach (var dependency in unit.Dependencies)
                if (dependency.Exports is not null) exports[unit.DependencyNames[dependency]] = dependency.Exports;
            var analyzer = declarers[unit];
            var result = analyzer.AnalyzeDeclaredSymbols();
            // Each bound statement, including nested ones, is tagged with the name of the document
            // it came from.
            foreach (var statement in result.Program.Statements) AttachSource(statement, unit.Document.Name);
            unit.Exports = analyzer.Exports;
            // Statements of units that are not executable are still bound and checked, but they
            // are left out of the program.
            if (executableUnits.Contains(unit)) boundStatements.AddRange(result.Program.Statements);
            diagnostics.AddRange(result.Diagnostics.Select(item => item.WithSourceName(unit.Document.Name)));
        }

        // units is never empty here, because the first document's TryAdd always succeeds on an
        // empty dictionary.
        var location = entry?.Parse.Root.Span ?? units.Values.First().Parse.Root.Span;
        // Diagnostics are sorted by document name, then start offset, then code. OrderBy is
        // stable, so ties keep the order in which they were added.
        var orderedDiagnostics = diagnostics.OrderBy(item => item.SourceName, StringComparer.Ordinal)
            .ThenBy(item => item.Span.Start.Offset).ThenBy(item => item.Code, StringComparer.Ordinal).ToList().AsReadOnly();
        return new SemanticResult(new BoundProgram(boundStatements.AsReadOnly(), location), orderedDiagnostics);
    }

    /// <summary>
    /// Walks down into the statement kinds that hold nested statements and sets SourceName on each
    /// one. Any other kind gets only its own SourceName set. For example, a BoundIf inside a
    /// function body is reached through BoundFunctionDeclaration and then its Body.
    /// </summary>
    private static void AttachSource(BoundStatement statement, string sourceName)
    {
        statement.SourceName = sourceName;
        switch (statement)
        {
            case BoundDestructuringDeclaration declaration:
                foreach (var variable in declaration.Declarations) AttachSource(variable, sourceName);
                break;
            case BoundDestructuringAssignment assignment:
                foreach (var variable in assignment.TargetPreparations) AttachSource(variable, sourceName);
                AttachSource(assignment.Temporary, sourceName);
                foreach (var step in assignment.DeconstructionSteps) AttachSource(step, sourceName);
                foreach (var variable in assignment.ConvertedValues) AttachSource(variable, sourceName);
                foreach (var store in assignment.Assignments) AttachSource(store, sourceName);
                break;
            case BoundBlock block:
                foreach (var item in block.Statements) AttachSource(item, sourceName);
                break;
            case BoundGpuBlock gpu:
                AttachSource(gpu.Body, sourceName);
                break;
            case BoundResourceScope resource:
                AttachSource(resource.Declaration, sourceName);
                AttachSource(resource.Body, sourceName);
                break;
            case BoundTry tryStatement:
                AttachSource(tryStatement.Body, sourceName);
                if (tryStatement.CatchBody is not null) AttachSource(tryStatement.CatchBody, sourceName);
                if (tryStatement.FinallyBody is not null) AttachSource(tryStatement.FinallyBody, sourceName);
                break;
            case BoundIf conditional:
                AttachSource(conditional.ThenBlock, sourceName);
                if (conditional.ElseStatement is not null) AttachSource(conditional.ElseStatement, sourceName);
                break;
            case BoundWhile loop: AttachSource(loop.Body, sourceName); break;
            case BoundFor loop: AttachSource(loop.Body, sourceName); break;
            case BoundCStyleFor loop:
                if (loop.Initializer is not null) AttachSource(loop.Initializer, sourceName);
                if (loop.Increment is not null) AttachSource(loop.Increment, sourceName);
                AttachSource(loop.Body, sourceName);
                break;
            case BoundSwitch switchStatement:
                foreach (var arm in switchStatement.Arms) AttachSource(arm.Body, sourceName);
                break;
            case BoundFunctionDeclaration function:
                AttachSource(function.Body, sourceName);
                break;
        }
    }

    private static void CollectDependencies(ModuleUnit unit, HashSet<ModuleUnit> units)
    {
        // The set also serves as the visited marker, so an import cycle ends the recursion instead
        // of looping.
        if (!units.Add(unit)) return;
        foreach (var dependency in unit.Dependencies) CollectDependencies(dependency, units);
    }

    /// <summary>
    /// A depth-first walk that adds a unit only after all its dependencies have been handled. If A
    /// imports B and B imports C, the order is C, B, A.
    /// </summary>
    private static void Visit(ModuleUnit unit, Dictionary<ModuleUnit, VisitState> states, List<ModuleUnit> order, List<Diagnostic> diagnostics)
    {
        if (states.TryGetValue(unit, out var state))
        {
            // Reaching a unit that is still Visiting means a cycle. For A→B→A the error is
            // reported on A, and the order comes out as B, A.
            if (state is VisitState.Visiting)
            {
                var span = unit.Parse.Root.ModuleDeclaration?.Name.Span ?? unit.Parse.Root.EndOfFileToken.Span;
                diagnostics.Add(new Diagnostic("SS3023", DiagnosticSeverity.Error,
                    $"The import graph contains a cycle involving module '{unit.Name}'.", span, unit.Document.Name));
            }
            return;
        }
        states[unit] = VisitState.Visiting;
        foreach (var dependency in unit.Dependencies) Visit(dependency, states, order, diagnostics);
        states[unit] = VisitState.Visited;
        if (!order.Contains(unit)) order.Add(unit);
    }
}
