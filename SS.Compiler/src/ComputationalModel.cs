/*
 * Holds the results of analysing bound statements for parallel and GPU execution. For each
 * statement, ComputationalLoop records eligibility flags, needed guards, read, write and
 * loop-invariant variables, and restrictions. ComputationalScheduleGraph lists nodes that each
 * pair a loop with integer predecessors, and ComputationalRegionAnalysis gathers the loops,
 * restrictions and schedule together. The loop, graph and analysis constructors are internal, so
 * only code inside the assembly builds them, and every list is kept as the reference passed in
 * rather than copied.
 */
namespace SS.Compiler;

public sealed record ComputationalRestriction(
    string Code,
    string Message,
    ComputationalDependencyKind Dependency,
    SourceSpan Span);

/// <summary>A bound construct analysed for parallel and GPU execution.</summary>
public sealed class ComputationalLoop
{
    /// <summary>
    /// Arguments are assigned as given with no validation, so nothing here keeps the flags,
    /// dimensions and lists consistent with one another.
    /// </summary>
    internal ComputationalLoop(
        BoundStatement statement,
        int dimensions,
        bool parallelEligible,
        bool gpuEligible,
        bool requiresAliasGuard,
        bool requiresIndexGuard,
        bool hasReduction,
        IReadOnlyList<VariableSymbol> reads,
        IReadOnlyList<VariableSymbol> writes,
        IReadOnlyList<VariableSymbol> loopInvariants,
        IReadOnlyList<ComputationalRestriction> restrictions)
    {
        Statement = statement;
        Dimensions = dimensions;
        IsParallelEligible = parallelEligible;
        IsGpuEligible = gpuEligible;
        RequiresAliasGuard = requiresAliasGuard;
        RequiresIndexGuard = requiresIndexGuard;
        HasReduction = hasReduction;
        Reads = reads;
        Writes = writes;
        LoopInvariants = loopInvariants;
        Restrictions = restrictions;
    }

    public BoundStatement Statement { get; }
    public int Dimensions { get; }
    public bool IsParallelEligible { get; }
    public bool IsGpuEligible { get; }
    public bool RequiresAliasGuard { get; }
    public bool RequiresIndexGuard { get; }
    public bool HasReduction { get; }
    public IReadOnlyList<VariableSymbol> Reads { get; }
    public IReadOnlyList<VariableSymbol> Writes { get; }
    public IReadOnlyList<VariableSymbol> LoopInvariants { get; }
    public IReadOnlyList<ComputationalRestriction> Restrictions { get; }
}

/// <summary>
/// Nothing here checks that Predecessors refer to existing nodes or that the graph has no cycles.
/// </summary>
public sealed record ComputationalScheduleNode(
    int Index,
    ComputationalLoop Loop,
    IReadOnlyList<int> Predecessors);

public sealed class ComputationalScheduleGraph
{
    internal ComputationalScheduleGraph(IReadOnlyList<ComputationalScheduleNode> nodes) => Nodes = nodes;
    public IReadOnlyList<ComputationalScheduleNode> Nodes { get; }
}

public sealed class ComputationalRegionAnalysis
{
    internal ComputationalRegionAnalysis(
        IReadOnlyList<ComputationalLoop> loops,
        IReadOnlyList<ComputationalRestriction> restrictions,
        ComputationalScheduleGraph schedule)
    {
        Loops = loops;
        Restrictions = restrictions;
        Schedule = schedule;
    }

    public IReadOnlyList<ComputationalLoop> Loops { get; }
    public IReadOnlyList<ComputationalRestriction> Restrictions { get; }
    public ComputationalScheduleGraph Schedule { get; }
    /// <summary>
    /// Both flags are recomputed by scanning Loops on every access and are false when Loops is
    /// empty.
    /// </summary>
    public bool HasParallelRegion => Loops.Any(loop => loop.IsParallelEligible);
    public bool HasGpuRegion => Loops.Any(loop => loop.IsGpuEligible);
}
