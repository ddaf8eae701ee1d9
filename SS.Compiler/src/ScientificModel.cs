/*
 * Turns a checked program into a scientific model record. The builder walks the program's
 * top-level statements once. Each variable declaration becomes a value whose precision and shape
 * are read from its resolved type. Each function declaration becomes a relationship holding a
 * mathematical graph, or the reason none could be built. Solver capabilities are not derived from
 * the program: callers supply them, and they are copied into the model after each was validated
 * when constructed.
 */
namespace SS.Compiler;

public enum ScientificValueRole
{
    Unclassified,
    Parameter,
    State,
    ExplicitInput,
    Auxiliary,
    Observation,
    MathematicalConstant,
}

public enum ScientificRelationshipStatus
{
    GraphAvailable,
    UnsupportedGraph,
    ExternalModel,
}

public sealed record ScientificValue(
    string Name,
    ScientificValueRole Role,
    TypeSymbol Type,
    ScientificPrecision Precision,
    ScientificShape Shape,
    SourceSpan Span
);

public sealed record ScientificRelationship(
    string Name,
    ScientificRelationshipStatus Status,
    MathematicalFunction? Graph,
    string? Reason,
    SourceSpan Span
);

public sealed class ScientificSolverCapability
{
    /// <summary>
    /// Rejects a blank id or version and null or empty lists, so every capability names at least
    /// one family, precision and route. The lists are copied, so later changes to the caller's
    /// lists do not reach this object. Only precisions are deduplicated: [Binary64, Binary64,
    /// Binary32] becomes [Binary64, Binary32], while duplicate families and routes stay in their
    /// order.
    /// </summary>
    public ScientificSolverCapability(
        string id,
        string version,
        IReadOnlyList<string> problemFamilies,
        IReadOnlyList<ScientificPrecision> precisions,
        IReadOnlyList<string> executionRoutes,
        int selectionPriority)
    {
        if (string.IsNullOrWhiteSpace(id))
            throw new ArgumentException("Capability id must be provided.", nameof(id));
        if (string.IsNullOrWhiteSpace(version))
            throw new ArgumentException("Capability version must be provided.", nameof(version));
        ArgumentNullException.ThrowIfNull(problemFamilies);
        ArgumentNullException.ThrowIfNull(precisions);
        ArgumentNullException.ThrowIfNull(executionRoutes);
        if (problemFamilies.Count == 0) throw new ArgumentException("At least one qualified problem family is required.", nameof(problemFamilies));
        if (precisions.Count == 0) throw new ArgumentException("At least one qualified precision is required.", nameof(precisions));
        if (executionRoutes.Count == 0) throw new ArgumentException("At least one qualified execution route is required.", nameof(executionRoutes));
        Id = id;
        Version = version;
        ProblemFamilies = problemFamilies.ToArray();
        Precisions = precisions.Distinct().ToArray();
        ExecutionRoutes = executionRoutes.ToArray();
        SelectionPriority = selectionPriority;
    }

    public string Id { get; }
    public string Version { get; }
    public IReadOnlyList<string> ProblemFamilies { get; }
    public IReadOnlyList<ScientificPrecision> Precisions { get; }
    public IReadOnlyList<string> ExecutionRoutes { get; }
    public int SelectionPriority { get; }
}

public sealed record ScientificModel(
    string Schema,
    IReadOnlyList<ScientificValue> Values,
    IReadOnlyList<ScientificRelationship> Relationships,
    IReadOnlyList<ScientificSolverCapability> SolverCapabilities,
    SourceSpan Span
);

/// <summary>Typed scientific metadata derived from the semantic program.</summary>
public sealed class ScientificModelBuilder
{
    public ScientificModel Build(BoundProgram program)
    {
        // Same result as the two-argument overload with an empty capability list.
        return Build(program, Array.Empty<ScientificSolverCapability>());
    }

    public ScientificModel Build(BoundProgram program, IReadOnlyList<ScientificSolverCapability> capabilities)
    {
        ArgumentNullException.ThrowIfNull(program);
        ArgumentNullException.ThrowIfNull(capabilities);
        // Only top-level statements are scanned, and every value gets the Unclassified role
        // because no role is inferred here.
        var values = program.Statements.OfType<BoundVariableDeclaration>().Select(declaration =>
            new ScientificValue(declaration.Variable.Name, ScientificValueRole.Unclassified,
                declaration.Variable.ResolvedType, Precision(declaration.Variable.ResolvedType),
                Shape(declaration.Variable.ResolvedType), declaration.Span)).ToArray();
        // One graph builder is shared by every function declaration in this model.
        var graphs = new MathematicalGraphBuilder();
        var relationships = program.Statements.OfType<BoundFunctionDeclaration>().Select(declaration =>
            Relationship(graphs, declaration)
        ).ToArray();
        return new ScientificModel("ss-scientific-model-v1", values, relationships, capabilities.ToArray(), program.Span);
    }

    private static ScientificRelationship Relationship(MathematicalGraphBuilder graphs, BoundFunctionDeclaration declaration)
    {
        // Only an ArgumentException marks the graph as unsupported, keeping its message as the
        // reason. Any other exception escapes and aborts the whole Build, and ExternalModel is
        // never produced here.
        try
        {
            return new ScientificRelationship(
                declaration.Function.Name,
                ScientificRelationshipStatus.GraphAvailable,
                graphs.Build(declaration), null, declaration.Span);
        }
        catch (ArgumentException exception)
        {
            return new ScientificRelationship(
                declaration.Function.Name,
                ScientificRelationshipStatus.UnsupportedGraph,
                null, exception.Message, declaration.Span);
        }
    }

    private static ScientificPrecision Precision(TypeSymbol type)
    {
        // Sparse matrix types are matched by name before any kind check and always report
        // Binary64.
        if (type.UserType?.Name is "CsrMatrix" or "CscMatrix") return ScientificPrecision.Binary64;
        // Arrays and views are unwrapped one level to their element type, so an array of float
        // gives Binary32 while an array of arrays falls to NotApplicable.
        var element = type.Kind is SemanticType.Array or SemanticType.View ? type.ElementType! : type;
        return element.Kind switch
        {
            SemanticType.Float => ScientificPrecision.Binary32,
            SemanticType.Double or SemanticType.Quantity => ScientificPrecision.Binary64,
            _ => ScientificPrecision.NotApplicable,
        };
    }

    private static ScientificShape Shape(TypeSymbol type)
    {
        // The container arm must come before the plain array arm because the switch takes the
        // first match. It keeps rank and extents from the type, so a shape of [3, 4] gives rank 2.
        // Other arrays and views are rank 1 and the sparse matrices rank 2, with each of their
        // extents given as -1.
        return type.Kind switch
        {
            SemanticType.Array when type.IsScientificContainer => new ScientificShape(type.Shape.Count, type.Shape, "dense-row-major"),
            SemanticType.Array => new ScientificShape(1, [-1], "dense-contiguous"),
            SemanticType.View => new ScientificShape(1, [-1], "borrowed-contiguous"),
            SemanticType.User when type.UserType?.Name == "CsrMatrix" => new ScientificShape(2, [-1, -1], "sparse-csr"),
            SemanticType.User when type.UserType?.Name == "CscMatrix" => new ScientificShape(2, [-1, -1], "sparse-csc"),
            _ => ScientificShape.Scalar,
        };
    }
}
