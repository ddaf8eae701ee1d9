/*
 * Walks the top-level statements of a GPU region, analyzes each for loop it meets, and returns the
 * loops, region-level restrictions and a dependency schedule. For each loop it collects a perfect
 * nest of canonical dimensions and then inspects the innermost body. That inspection gathers
 * reads, writes and restrictions, and clears CPU-parallel or GPU eligibility flags passed by
 * reference. Disjointness of indexed writes is proved from constant strides, from row-major
 * mixed-radix shapes, or accepted under a runtime guard for scatter through an index array. Called
 * functions are inspected inline, with an instance-level set of functions on the current call
 * chain used to reject recursion.
 */
namespace SS.Compiler;

/// <summary>
/// Analyzes a GPU body after binding and before backend lowering.
/// A loop becomes parallel only when it has a deterministic iteration
/// space and every observably visible write is indexed by the distinct
/// induction variable.
/// </summary>
public sealed class ComputationalAnalyzer
{
    /// <summary>
    /// Region-level restrictions come only from VisitBlock, while each loop keeps its own list.
    /// BuildSchedule runs after the walk so it sees every loop in the order found, and each
    /// schedule node index equals that loop's position in the loop list.
    /// </summary>
    public ComputationalRegionAnalysis Analyze(BoundGpuBlock block)
    {
        ArgumentNullException.ThrowIfNull(block);

        var loops = new List<ComputationalLoop>();
        var restrictions = new List<ComputationalRestriction>();
        VisitBlock(block.Body, loops, restrictions, 0);
        return new ComputationalRegionAnalysis(loops.AsReadOnly(), restrictions.AsReadOnly(), BuildSchedule(loops));
    }

    /// <summary>
    /// Only loops and if-branches are descended into; loops found inside branches join the same
    /// flat list as top-level loops. Declarations and assignments outside loops produce nothing.
    /// Every other statement kind adds an SS4510 host-effect restriction to the region list rather
    /// than to any loop.
    /// </summary>
    private void VisitBlock(BoundBlock block,
                            List<ComputationalLoop> loops,
                            List<ComputationalRestriction> restrictions,
                            int nesting)
    {
        foreach (var statement in block.Statements)
        {
            switch (statement)
            {
                case BoundCStyleFor or BoundFor:
                    var loop = AnalyzeLoop(statement);
                    loops.Add(loop);
                    break;
                case BoundIf branch:
                    VisitBlock(branch.ThenBlock, loops, restrictions, nesting);
                    // Else-if chains are followed to their final else; only a final else that is a
                    // block is walked, and one of any other statement kind is passed over without a
                    // restriction.
                    var elseStatement = branch.ElseStatement;
                    while (elseStatement is BoundIf elseIf)
                    {
                        VisitBlock(elseIf.ThenBlock, loops, restrictions, nesting);
                        elseStatement = elseIf.ElseStatement;
                    }
                    if (elseStatement is BoundBlock alternate)
                        VisitBlock(alternate, loops, restrictions, nesting);
                    break;
                case BoundVariableDeclaration or BoundAssignment or BoundIndexAssignment:
                    break;
                default:
                    restrictions.Add(new("SS4510", $"'{Describe(statement)}' remains host-executed because it has no device statement lowering.", ComputationalDependencyKind.HostEffect, statement.Span));
                    break;
            }
        }
    }

    /// <summary>
    /// Builds one ComputationalLoop from a C-style or range-style for statement. The locals set
    /// starts with every nest induction variable and later gains variables declared in the body, so
    /// both are excluded from the captured values.
    /// </summary>
    private ComputationalLoop AnalyzeLoop(BoundStatement statement)
    {
        var dimensions = new List<LoopDimension>();
        // For a loop that is not canonical, dimensions stays empty and the loop's own body is
        // returned for inspection.
        var innermostBody = CollectPerfectLoopNest(statement, dimensions);
        var variable = dimensions.FirstOrDefault()?.Variable;
        var locals = dimensions.Select(item => item.Variable).ToHashSet();
        var reads = new HashSet<VariableSymbol>();
        var writes = new HashSet<VariableSymbol>();
        var restrictions = new List<ComputationalRestriction>();
        // Eligibility starts true only when the outermost loop has a canonical induction; every
        // later step can only clear these flags, never set them again.
        var parallelEligible = variable is not null;
        var gpuEligible = variable is not null;
        var hasIndexedWrite = false;
        var hasReduction = false;
        var requiresIndexGuard = false;

        if (variable is null)
            restrictions.Add(new("SS4511", "The loop bounds are not a canonical integral induction and remain sequential.", ComputationalDependencyKind.ReadAfterWrite, statement.Span));

        // InspectStatements fills locals, reads, writes and restrictions, and may clear the
        // eligibility flags or set the output markers through the ref arguments.
        loopWriteIndices.Clear();
        loopLocalValues.Clear();
        loopReductions.Clear();
        callHasHostEffect = false;
        InspectStatements(innermostBody.Statements, dimensions, locals, reads, writes, restrictions, ref parallelEligible, ref gpuEligible, ref hasIndexedWrite, ref hasReduction, ref requiresIndexGuard);
        // A called function with statement effects, or a reduction scalar that the body also
        // reads outside its own accumulation, ties iterations together.
        if (callHasHostEffect)
        {
            parallelEligible = false;
            gpuEligible = false;
        }
        var readReduction = loopReductions.FirstOrDefault(reads.Contains);
        if (readReduction is not null)
        {
            parallelEligible = false;
            gpuEligible = false;
            restrictions.Add(new("SS4515", $"Scalar '{readReduction.Name}' is shared across iterations and requires ordered execution or reduction lowering.", ComputationalDependencyKind.ReadAfterWrite, statement.Span));
        }
        reads.UnionWith(loopReductions);
        // A loop must produce at least one disjoint indexed write or += reduction. A body that
        // only declares locals or writes through an unproven index has nothing proven disjoint and
        // stays sequential.
        if (!hasIndexedWrite && !hasReduction)
        {
            parallelEligible = false;
            gpuEligible = false;
            restrictions.Add(new("SS4512", "The loop has no provably disjoint indexed output.", ComputationalDependencyKind.WriteAfterWrite, statement.Span));
        }

        // Ordering by declaration offset keeps the read and write arrays deterministic,
        // independent of HashSet enumeration order.
        var orderedReads = reads.OrderBy(item => item.DeclarationSpan.Start.Offset).ToArray();
        var orderedWrites = writes.OrderBy(item => item.DeclarationSpan.Start.Offset).ToArray();
        // Captured values are read but neither nest-local nor written. For out[i] = a[i] * k this
        // yields a and k: out is excluded because it is written, and i because it is an induction
        // variable.
        var captured = orderedReads.Where(item => !locals.Contains(item) && !writes.Contains(item)).ToArray();
        // Transfers are flagged when some array or view is read and some array or view is written.
        // An indexed write inspects its target as a read, so a single write such as out[i] = 0 to
        // an array already satisfies both sides.
        var requiresTransfers = orderedReads.Any(read => read.ResolvedType.Kind is SemanticType.Array or SemanticType.View)
                                && orderedWrites.Any(write => write.ResolvedType.Kind is SemanticType.Array or SemanticType.View);
        // A loop with no canonical induction still reports one dimension.
        return new(statement, Math.Max(1, dimensions.Count), parallelEligible, gpuEligible, requiresTransfers, requiresIndexGuard, hasReduction, orderedReads, orderedWrites, captured, restrictions.AsReadOnly());
    }

    /// <summary>
    /// Each loop depends on every earlier loop with which it shares a variable in a write-read,
    /// write-write or read-write relation. Edges therefore only point backward in source order, and
    /// the graph cannot contain a cycle. For example, if loop 0 writes a and loop 2 reads a, node 2
    /// lists 0. The pairwise check is quadratic in the number of loops.
    /// </summary>
    private ComputationalScheduleGraph BuildSchedule(IReadOnlyList<ComputationalLoop> loops)
    {
        var nodes = new List<ComputationalScheduleNode>();
        for (var index = 0; index < loops.Count; index++)
        {
            var dependencies = new List<int>();
            for (var earlier = 0; earlier < index; earlier++)
            {
                var producer = loops[earlier];
                var consumer = loops[index];
                if (producer.Writes.Intersect(consumer.Reads).Any()
                    || producer.Writes.Intersect(consumer.Writes).Any()
                    || producer.Reads.Intersect(consumer.Writes).Any())
                {
                    dependencies.Add(earlier);
                }
            }
            nodes.Add(new(index, loops[index], dependencies.AsReadOnly()));
        }
        return new(nodes.AsReadOnly());
    }

    /// <summary>
    /// Recursively inspects loop-body statements, sharing one set of collections and flags for the
    /// whole loop including branch bodies. parallelEligible tracks whether CPU-parallel execution
    /// is still allowed, and gpuEligible is cleared by anything without device lowering. Both flags
    /// are only ever cleared, while hasIndexedWrite, hasReduction and requiresIndexGuard are only
    /// ever set.
    /// </summary>
    private void InspectStatements(IReadOnlyList<BoundStatement> statements,
                                   IReadOnlyList<LoopDimension> dimensions,
                                   HashSet<VariableSymbol> locals,
                                   HashSet<VariableSymbol> reads,
                                   HashSet<VariableSymbol> writes,
                                   List<ComputationalRestriction> restrictions,
                                   ref bool parallelEligible,
                                   ref bool gpuEligible,
                                   ref bool hasIndexedWrite,
                                   ref bool hasReduction,
                                   ref bool requiresIndexGuard)
    {
        foreach (var statement in statements)
        {
            switch (statement)
            {
                case BoundVariableDeclaration declaration:
                    // Recording the declared variable in locals makes later assignments to it
                    // match the local-assignment case instead of being treated as shared scalars.
                    locals.Add(declaration.Variable);
                    loopLocalValues.Add(declaration.Initializer);
                    InspectExpression(declaration.Initializer, reads, restrictions, ref gpuEligible);
                    break;
                case BoundIndexAssignment indexed:
                    // The target is inspected as an expression, so the written array is also
                    // recorded as a read.
                    InspectExpression(indexed.Target, reads, restrictions, ref gpuEligible);
                    InspectExpression(indexed.Index, reads, restrictions, ref gpuEligible);
                    InspectExpression(indexed.Value, reads, restrictions, ref gpuEligible);
                    if (indexed.Target is BoundVariable targetVariable)
                    {
                        writes.Add(targetVariable.Variable);
                        if (!loopWriteIndices.TryAdd(targetVariable.Variable, indexed.Index)
                            && !EquivalentExpression(loopWriteIndices[targetVariable.Variable], indexed.Index))
                        {
                            parallelEligible = false;
                            gpuEligible = false;
                            restrictions.Add(new("SS4513", $"Indexed writes to '{targetVariable.Variable.Name}' use different indices in one iteration and can overlap across iterations.", ComputationalDependencyKind.WriteAfterWrite, indexed.IndexSpan));
                        }
                        // A read of the same array at a different index ties one iteration to
                        // another. For example, out[i] = out[i - 1] + 1 is rejected, while out[i]
                        // = out[i] * 2 is not.
                        if (HasConflictingSelfRead(indexed.Value, targetVariable.Variable, indexed.Index)
                            || loopLocalValues.Any(value => HasConflictingSelfRead(value, targetVariable.Variable, indexed.Index)))
                        {
                            parallelEligible = false;
                            gpuEligible = false;
                            restrictions.Add(new(
                                "SS4522",
                                $"Indexed reads from '{targetVariable.Variable.Name}' do not match the current iteration's write index and create a loop-carried dependency.",
                                ComputationalDependencyKind.ReadAfterWrite,
                                indexed.Value.Span));
                        }
                        // An index proven one-to-one over the whole nest, such as 4 * i + 1 over
                        // one dimension, marks a disjoint write. With no dimensions neither test
                        // below can succeed, and the write falls to SS4513.
                        var usesBodyLocal = locals.Any(local => dimensions.All(dimension => !ReferenceEquals(dimension.Variable, local)) && ReferencesVariable(indexed.Index, local));
                        if (dimensions.Count > 0 && !usesBodyLocal && IsDisjointIndex(indexed.Index, dimensions))
                            hasIndexedWrite = true;
                        else if (dimensions.Count == 1 && CanRuntimeGuardScatter(indexed.Index, dimensions[0].Variable))
                        {
                            // Reaching here means a one-dimensional write through an array or view
                            // lookup such as out[perm[i + 1]]. The values in perm are unknown
                            // statically, so the write counts as output only under a runtime
                            // distinctness and bounds guard, and GPU execution is cleared.
                            hasIndexedWrite = true;
                            gpuEligible = false;
                            requiresIndexGuard = true;
                            restrictions.Add(new("SS4523", "The scatter index requires a distinctness and bounds guard before CPU-parallel execution; GPU execution remains unavailable.", ComputationalDependencyKind.WriteAfterWrite, indexed.IndexSpan));
                        }
                        else
                        {
                            parallelEligible = false;
                            gpuEligible = false;
                            restrictions.Add(new("SS4513", "The indexed write is not a one-to-one affine function of the loop induction variable.", ComputationalDependencyKind.WriteAfterWrite, indexed.IndexSpan));
                        }
                    }
                    else
                    {
                        // A target other than a plain variable cannot be tied to one tracked
                        // symbol, so nothing is added to writes and both CPU and GPU parallelism
                        // are cleared.
                        parallelEligible = false; gpuEligible = false;
                        restrictions.Add(new("SS4514", "The indexed write target is not a directly tracked array binding.", ComputationalDependencyKind.PossibleAlias, indexed.Target.Span));
                    }
                    break;
                case BoundIf branch:
                    // Both branches share the loop's collections and flags, so a disjoint write in
                    // either branch counts as the loop's output.
                    InspectExpression(branch.Condition, reads, restrictions, ref gpuEligible);
                    InspectStatements(branch.ThenBlock.Statements, dimensions, locals, reads, writes, restrictions, ref parallelEligible, ref gpuEligible, ref hasIndexedWrite, ref hasReduction, ref requiresIndexGuard);
                    // Only a block else is inspected; any other non-null else clears both flags
                    // without adding a restriction.
                    if (branch.ElseStatement is BoundBlock alternate)
                        InspectStatements(alternate.Statements, dimensions, locals, reads, writes, restrictions, ref parallelEligible, ref gpuEligible, ref hasIndexedWrite, ref hasReduction, ref requiresIndexGuard);
                    else if (branch.ElseStatement is not null)
                    { parallelEligible = false; gpuEligible = false; }
                    break;
                // Assignments to body-declared locals stay private to an iteration and contribute
                // only their reads, while one to an induction variable makes the loop sequential.
                // This case must come before the reduction case so that x += 1 on a local is not
                // treated as a reduction.
                case BoundAssignment { Variable: var named } assignment when locals.Contains(named):
                    loopLocalValues.Add(assignment.Expression);
                    InspectExpression(assignment.Expression, reads, restrictions, ref gpuEligible);
                    if (dimensions.Any(dimension => ReferenceEquals(dimension.Variable, named)))
                    {
                        parallelEligible = false; gpuEligible = false;
                        restrictions.Add(new("SS4511", "The loop bounds are not a canonical integral induction and remain sequential.", ComputationalDependencyKind.ReadAfterWrite, assignment.Span));
                    }
                    break;
                // A += to a non-local scalar is accepted as a reduction: the scalar is recorded as
                // written and the loop counts as having output, with both flags left unchanged.
                // The scalar's own read in scalar + term is kept out of reads, so that AnalyzeLoop
                // sees only reads of it from elsewhere in the body.
                case BoundAssignment { OperatorKind: TokenKind.PlusEquals } reduction:
                    writes.Add(reduction.Variable); loopReductions.Add(reduction.Variable);
                    if (reduction.Expression is BoundBinary { OperatorKind: TokenKind.Plus, Left: BoundVariable accumulator } sum && ReferenceEquals(accumulator.Variable, reduction.Variable))
                    {
                        InspectExpression(accumulator, [], restrictions, ref gpuEligible);
                        InspectExpression(sum.Right, reads, restrictions, ref gpuEligible);
                    }
                    else InspectExpression(reduction.Expression, reads, restrictions, ref gpuEligible);
                    hasReduction = true;
                    break;
                // Any other assignment to a non-local scalar clears both flags. A *= is reported
                // as read-after-write and every other operator as write-after-write.
                case BoundAssignment plain:
                    writes.Add(plain.Variable); InspectExpression(plain.Expression, reads, restrictions, ref gpuEligible);
                    parallelEligible = false; gpuEligible = false;
                    restrictions.Add(new("SS4515", $"Scalar '{plain.Variable.Name}' is shared across iterations and requires ordered execution or reduction lowering.", plain.OperatorKind == TokenKind.StarEquals ? ComputationalDependencyKind.ReadAfterWrite : ComputationalDependencyKind.WriteAfterWrite, plain.Span));
                    break;
                // A nested loop outside the perfect nest clears GPU eligibility. A canonical one
                // has its bounds and body inspected with its induction variable as a body local;
                // any other nested loop also clears CPU eligibility.
                case BoundCStyleFor or BoundFor:
                    gpuEligible = false;
                    if (TryGetDimension(statement, out var nestedDimension, out var nestedBody))
                    {
                        locals.Add(nestedDimension!.Variable);
                        InspectExpression(nestedDimension.Start, reads, restrictions, ref gpuEligible);
                        InspectExpression(nestedDimension.End, reads, restrictions, ref gpuEligible);
                        InspectStatements(nestedBody!.Statements, dimensions, locals, reads, writes, restrictions, ref parallelEligible, ref gpuEligible, ref hasIndexedWrite, ref hasReduction, ref requiresIndexGuard);
                    }
                    else
                    {
                        parallelEligible = false;
                        restrictions.Add(new("SS4511", "The loop bounds are not a canonical integral induction and remain sequential.", ComputationalDependencyKind.ReadAfterWrite, statement.Span));
                    }
                    break;
                default:
                    // Output, try, while, resource scopes, returns and any other statement land
                    // here; Describe turns them into readable names for the message.
                    parallelEligible = false; gpuEligible = false;
                    restrictions.Add(new("SS4516", $"'{Describe(statement)}' has an externally observable or unsupported effect.", ComputationalDependencyKind.HostEffect, statement.Span));
                    break;
            }
        }
    }

    /// <summary>
    /// Recursively records every variable an expression reads and clears gpuEligible for constructs
    /// without device lowering. It never touches CPU eligibility itself; only a called function
    /// with statement effects makes the loop sequential, through AnalyzeLoop. The same method also
    /// serves called function bodies, where reads is
    /// the callee's closure set.
    /// </summary>
    private void InspectExpression(BoundExpression expression,
                                   HashSet<VariableSymbol> reads,
                                   List<ComputationalRestriction> restrictions,
                                   ref bool gpuEligible)
    {
        // This check runs on every visited node before the switch, so a tree with several
        // complex-typed nodes adds one SS4525 restriction per node.
        if ((expression.ResolvedType.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
            || (expression.ResolvedType.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble))
        {
            gpuEligible = false;
            restrictions.Add(new(ComplexDeviceSupport.UnsupportedDiagnostic, "Complex device lowering is not available in the current CUDA/OpenCL runtime; CPU execution preserves the declared component precision.", ComputationalDependencyKind.HostEffect, expression.Span));
        }

        switch (expression)
        {
            case BoundLiteral or BoundQuantityLiteral or BoundTypeOf:
                break;
            case BoundTypeInfoMember info:
                InspectExpression(info.Target, reads, restrictions, ref gpuEligible);
                gpuEligible = false;
                restrictions.Add(new("SS4517", "Type metadata inspection requires host reflection semantics.", ComputationalDependencyKind.HostEffect, info.Span));
                break;
            case BoundInterpolatedString interpolated:
                foreach (var part in interpolated.Expressions) InspectExpression(part, reads, restrictions, ref gpuEligible);
                gpuEligible = false;
                restrictions.Add(new("SS4517", "String interpolation requires host formatting semantics.", ComputationalDependencyKind.HostEffect, interpolated.Span));
                break;
            // Every variable read is recorded, including induction variables and locals;
            // AnalyzeLoop filters those out when computing captured values.
            case BoundVariable variable:
                reads.Add(variable.Variable);
                break;
            case BoundConversion conversion:
                InspectExpression(conversion.Expression, reads, restrictions, ref gpuEligible);
                break;
            case BoundUnary unary:
                InspectExpression(unary.Operand, reads, restrictions, ref gpuEligible);
                break;
            case BoundBinary binary:
                InspectExpression(binary.Left, reads, restrictions, ref gpuEligible);
                InspectExpression(binary.Right, reads, restrictions, ref gpuEligible);
                break;
            case BoundTypeTest typeTest:
                InspectExpression(typeTest.Expression, reads, restrictions, ref gpuEligible);
                gpuEligible = false;
                restrictions.Add(new("SS4517", "Runtime nominal type tests require host object identity semantics.", ComputationalDependencyKind.HostEffect, typeTest.Span));
                break;
            case BoundSafeCast safeCast:
                InspectExpression(safeCast.Expression, reads, restrictions, ref gpuEligible);
                gpuEligible = false;
                restrictions.Add(new("SS4517", "Safe nominal conversions require host object identity semantics.", ComputationalDependencyKind.HostEffect, safeCast.Span));
                break;
            case BoundNullAssertion nullAssertion:
                InspectExpression(nullAssertion.Operand, reads, restrictions, ref gpuEligible);
                gpuEligible = false;
                restrictions.Add(new("SS4517", "Optional assertions retain host failure semantics.", ComputationalDependencyKind.HostEffect, nullAssertion.Span));
                break;
            case BoundConditionalExpression conditional:
                InspectExpression(conditional.Condition, reads, restrictions, ref gpuEligible);
                InspectExpression(conditional.WhenTrue, reads, restrictions, ref gpuEligible);
                InspectExpression(conditional.WhenFalse, reads, restrictions, ref gpuEligible);
                break;
            case BoundSwitchExpression switchExpression:
                InspectExpression(switchExpression.Subject, reads, restrictions, ref gpuEligible);
                foreach (var arm in switchExpression.Arms)
                {
                    if (arm.Pattern is not null)
                        InspectExpression(arm.Pattern, reads, restrictions, ref gpuEligible);
                    foreach (var logicalValue in SwitchLogicalValues(arm.LogicalAlternatives))
                        InspectExpression(logicalValue, reads, restrictions, ref gpuEligible);
                    foreach (var propertyValue in SwitchPropertyValues(arm.Properties))
                        InspectExpression(propertyValue, reads, restrictions, ref gpuEligible);
                    InspectExpression(arm.Value, reads, restrictions, ref gpuEligible);
                }
                gpuEligible = false;
                restrictions.Add(new("SS4517", "Switch expressions require host pattern-selection semantics.", ComputationalDependencyKind.HostEffect, switchExpression.Span));
                break;
            case BoundThrowExpression thrown:
                InspectExpression(thrown.Code, reads, restrictions, ref gpuEligible);
                InspectExpression(thrown.Message, reads, restrictions, ref gpuEligible);
                gpuEligible = false;
                restrictions.Add(new("SS4517", "Throw expressions require host failure semantics.", ComputationalDependencyKind.HostEffect, thrown.Span));
                break;
            // Only indexing from the start has a device form; the from-end form falls through to
            // the next case.
            case BoundIndex { IsFromEnd: false } index:
                InspectExpression(index.Target, reads, restrictions, ref gpuEligible);
                InspectExpression(index.Index, reads, restrictions, ref gpuEligible);
                break;
            case BoundIndex index:
                InspectExpression(index.Target, reads, restrictions, ref gpuEligible);
                InspectExpression(index.Index, reads, restrictions, ref gpuEligible);
                gpuEligible = false;
                restrictions.Add(new("SS4517", "Index-from-end access requires host collection length semantics.", ComputationalDependencyKind.HostEffect, index.Span));
                break;
            // Math calls are treated as device intrinsics, so only their arguments are inspected.
            case BoundMathCall math:
                foreach (var argument in math.Arguments) InspectExpression(argument, reads, restrictions, ref gpuEligible);
                break;
            // Arguments are inspected before the callee. The callee's reads of variables outside
            // its parameters and locals are then merged into reads by IsPureComputationalFunction.
            case BoundFunctionCall call:
                foreach (var argument in call.Arguments) InspectExpression(argument, reads, restrictions, ref gpuEligible);
                if (!IsPureComputationalFunction(call.Function, reads, restrictions)) gpuEligible = false;
                break;
            // Unrecognized expression kinds are reported by their runtime type name.
            default:
                gpuEligible = false;
                restrictions.Add(new("SS4517", $"Expression '{expression.GetType().Name}' has no portable device lowering.", ComputationalDependencyKind.HostEffect, expression.Span));
                break;
        }
    }

    /// <summary>
    /// Decides whether a call can be inlined on a device by checking the callee's signature and
    /// then its body, which may only declare locals and return one value. Reads of variables that
    /// are neither parameters nor body locals are added to the caller's reads, so globals used by
    /// the callee count as loop inputs. Restrictions found in the body go to the caller's list.
    /// </summary>
    private bool IsPureComputationalFunction(FunctionSymbol function,
                                             HashSet<VariableSymbol> reads,
                                             List<ComputationalRestriction> restrictions)
    {
        // External, async or body-less functions, and any with out or inout parameters, are
        // rejected before their body is looked at.
        if (function.IsExternal || function.IsAsync
            || function.Parameters.Any(parameter => parameter.ParameterMode is ParameterMode.Ref or ParameterMode.Out)
            || function.Body is null)
        {
            restrictions.Add(new("SS4518", $"Function '{function.Name}' is external, asynchronous, unavailable, or can mutate caller-visible state.", ComputationalDependencyKind.HostEffect, function.DeclarationSpan));
            return false;
        }
        // Add returns false when the function is already on the current call chain, which means
        // direct or mutual recursion. This path returns before the try, so the outer frame that
        // added the entry still owns its removal.
        if (!functionsBeingInspected.Add(function))
        {
            restrictions.Add(new("SS4519", $"Recursive function '{function.Name}' cannot be bounded for device execution.", ComputationalDependencyKind.ReadAfterWrite, function.DeclarationSpan));
            return false;
        }
        var eligible = true;
        try
        {
            // closure collects every read in the body; only the part outside parameters and
            // declared locals is exported at the end.
            var locals = function.Parameters.ToHashSet();
            var closure = new HashSet<VariableSymbol>();
            foreach (var statement in function.Body.Statements)
            {
                switch (statement)
                {
                    case BoundVariableDeclaration declaration:
                        // eligible is passed by reference, so any host-only expression anywhere in
                        // the body makes the whole call ineligible.
                        InspectExpression(declaration.Initializer, closure, restrictions, ref eligible);
                        locals.Add(declaration.Variable);
                        break;
                    // Only a return carrying exactly one value is accepted; returns with no value
                    // or several values fall to the default case.
                    case BoundReturn { Values.Count: 1 } returned:
                        InspectExpression(returned.Values[0], closure, restrictions, ref eligible);
                        break;
                    default:
                        restrictions.Add(new("SS4520", $"Function '{function.Name}' contains '{Describe(statement)}'; device functions may contain only local scalar declarations and one value return.", ComputationalDependencyKind.HostEffect, statement.Span));
                        eligible = false;
                        if (statement is not BoundAssignment { Variable: var assigned } || !locals.Contains(assigned))
                            callHasHostEffect = true;
                        break;
                }
            }
            // Two one-value returns each pass the loop above but fail here, as does a body with no
            // return at all.
            if (function.Body.Statements.Count(statement => statement is BoundReturn) != 1)
            {
                restrictions.Add(new("SS4521", $"Function '{function.Name}' must have one statically identifiable value return for device inlining.", ComputationalDependencyKind.HostEffect, function.DeclarationSpan));
                eligible = false;
            }
            foreach (var variable in closure.Where(variable => !locals.Contains(variable))) reads.Add(variable);
            return eligible;
        }
        finally
        {
            // Removal in finally limits the set to the active call chain, so the same function
            // called twice in one loop is not mistaken for recursion. The entry is also cleared
            // when inspection throws.
            functionsBeingInspected.Remove(function);
        }
    }

    /// <summary>
    /// Accepts a range-based for, or a C-style for of the form var i = start; i &lt; end or i &lt;=
    /// end; i++ where the same symbol appears in all three parts. A decrement, any other
    /// comparison, or a condition whose left side is a different variable returns null.
    /// </summary>
    private VariableSymbol? GetInductionVariable(BoundStatement statement)
    {
        if (statement is BoundFor { Collection: BoundRange } forLoop)
            return forLoop.Variable;
        if (statement is not BoundCStyleFor cStyle || cStyle.Initializer is not BoundVariableDeclaration declaration || cStyle.Condition is not BoundBinary { Left: BoundVariable condition } comparison || !ReferenceEquals(condition.Variable, declaration.Variable))
            return null;
        if (comparison.OperatorKind is not (TokenKind.Less or TokenKind.LessEquals) || cStyle.Increment is not BoundExpressionStatement { Expression: BoundIncrement { IsIncrement: true } increment } || !ReferenceEquals(increment.Variable, declaration.Variable))
            return null;
        return declaration.Variable;
    }

    /// <summary>
    /// Descends while each loop is canonical and its body is exactly one nested loop, appending one
    /// dimension per level from outermost to innermost. For example, for i in 0..4 { for j in 0..3
    /// { out[i * 3 + j] = 0 } } yields dimensions i and j and returns the inner body. The statement
    /// must be a C-style or range-style for, which the cast below relies on.
    /// </summary>
    private BoundBlock CollectPerfectLoopNest(BoundStatement statement, List<LoopDimension> dimensions)
    {
        var current = statement;
        while (TryGetDimension(current, out var dimension, out var body))
        {
            dimensions.Add(dimension!);
            if (body!.Statements.Count != 1 || body.Statements[0] is not (BoundCStyleFor or BoundFor))
                return body;
            current = body.Statements[0];
        }
        // Reached when a loop in the chain is not canonical. The outermost loop's body is
        // returned, so a non-canonical inner loop is inspected as a nested statement and clears
        // both eligibility flags.
        return statement is BoundCStyleFor cStyle ? cStyle.Body : ((BoundFor)statement).Body;
    }

    /// <summary>
    /// For a C-style loop, Start is the declaration's initializer and End is the comparison's right
    /// operand. For example, for (var i = 0; i &lt; n; i++) gives start 0, end n and Inclusive
    /// false, while i &lt;= n sets Inclusive. The pattern match here only shapes the output;
    /// GetInductionVariable performs the full check.
    /// </summary>
    private bool TryGetDimension(BoundStatement statement, out LoopDimension? dimension, out BoundBlock? body)
    {
        dimension = null;
        body = null;
        if (statement is BoundFor { Collection: BoundRange range } forLoop)
        {
            dimension = new(forLoop.Variable, range.Start, range.End, range.IsInclusive);
            body = forLoop.Body;
            return true;
        }
        if (statement is not BoundCStyleFor { Initializer: BoundVariableDeclaration declaration, Condition: BoundBinary { Left: BoundVariable } condition } cStyle)
            return false;
        var variable = GetInductionVariable(cStyle);
        if (variable is null)
            return false;
        dimension = new(variable, declaration.Initializer, condition.Right, condition.OperatorKind == TokenKind.LessEquals);
        body = cStyle.Body;
        return true;
    }

    /// <summary>
    /// A single dimension needs any nonzero constant stride, since distinct i then give distinct
    /// c·i + d. A nest is accepted either in row-major mixed-radix form, which allows symbolic
    /// extents, or by the stride test, which needs literal bounds.
    /// </summary>
    private bool IsDisjointIndex(BoundExpression expression, IReadOnlyList<LoopDimension> dimensions)
    {
        if (dimensions.Count == 1)
            return IsInjectiveAffineIndex(expression, dimensions[0].Variable);
        return IsMixedRadixIndex(expression, dimensions, dimensions.Count)
               || IsProvablyInjectiveAffineIndex(expression, dimensions);
    }

    /// <summary>
    /// Proves the index is one-to-one over the nest from per-dimension constant strides and literal
    /// extents. Working from the innermost dimension outward, each stride's magnitude must exceed
    /// the largest offset all inner dimensions together can reach. That way no step of an outer
    /// variable can be cancelled by the inner ones.
    /// </summary>
    private bool IsProvablyInjectiveAffineIndex(BoundExpression expression,
                                                IReadOnlyList<LoopDimension> dimensions)
    {
        var strides = new long[dimensions.Count];
        var extents = new int[dimensions.Count];
        for (var index = 0; index < dimensions.Count; index++)
        {
            if (!TryGetConstantStride(expression, dimensions[index].Variable, out strides[index])
                || !TryStaticExtent(dimensions[index], out extents[index]))
                return false;
            // A dimension with more than one iteration and zero stride would repeat the same
            // index. Extents of 0 or 1 cannot collide and are exempt.
            if (extents[index] > 1 && strides[index] == 0)
                return false;
        }

        // Take i in 0..4 and j in 0..3. For i * 3 + j, j has distance 1 > 0 and the reach becomes
        // 2, then i's distance 3 > 2 passes. For i * 2 + j, i's distance 2 is not above 2, so the
        // index is rejected, since (1, 0) and (0, 2) both give 2.
        var nextReach = 0L;
        for (var index = dimensions.Count - 1; index >= 0; index--)
        {
            long distance;
            // Math.Abs throws OverflowException for long.MinValue, which is treated as unprovable.
            try { distance = Math.Abs(strides[index]); }
            catch (OverflowException) { return false; }
            if (extents[index] > 1 && distance <= nextReach)
                return false;
            try { nextReach = checked(nextReach + distance * Math.Max(0, extents[index] - 1)); }
            catch (OverflowException) { return false; }
        }
        return true;
    }

    /// <summary>
    /// Counts iterations from literal bounds: 2..5 gives 3 exclusive and 4 inclusive. Non-literal
    /// bounds, overflow or a negative count fail, while a zero count succeeds.
    /// </summary>
    private bool TryStaticExtent(LoopDimension dimension, out int extent)
    {
        extent = 0;
        if (!TryLiteralInteger(dimension.Start, out var start)
            || !TryLiteralInteger(dimension.End, out var end))
            return false;
        try { extent = checked(end - start + (dimension.Inclusive ? 1 : 0)); }
        catch (OverflowException) { return false; }
        return extent >= 0;
    }

    /// <summary>
    /// A nonzero coefficient on one induction variable is injective by itself over a single
    /// dimension; for example, 2 * i + 5 has stride 2.
    /// </summary>
    private bool IsInjectiveAffineIndex(BoundExpression expression, VariableSymbol induction)
        => TryGetConstantStride(expression, induction, out var stride) && stride != 0;

    /// <summary>
    /// Computes the coefficient of induction in an affine expression, treating every subexpression
    /// that does not mention it as a constant with stride 0. Where the variable appears, only +, −
    /// and multiplication by an integer literal are understood; for 2 * (i + 1) - k the result is
    /// 2. A unary operator on the variable, other operators, or a product of two non-literal terms
    /// fail, as does overflow.
    /// </summary>
    private bool TryGetConstantStride(BoundExpression expression,
                                      VariableSymbol induction,
                                      out long stride)
    {
        switch (expression)
        {
            case BoundConversion conversion:
                return TryGetConstantStride(conversion.Expression, induction, out stride);
            case BoundVariable variable:
                // Any other variable contributes stride 0, whether or not it is loop-invariant.
                stride = ReferenceEquals(variable.Variable, induction) ? 1 : 0;
                return true;
            default:
                // Checking references first lets any expression that does not mention the
                // induction, including calls and indexing, act as a constant offset.
                if (!ReferencesVariable(expression, induction))
                {
                    stride = 0;
                    return true;
                }
                break;
        }
        if (expression is BoundBinary
            {
                OperatorKind: TokenKind.Plus or TokenKind.Minus,
            } additive
            && TryGetConstantStride(additive.Left, induction, out var leftStride)
            && TryGetConstantStride(additive.Right, induction, out var rightStride))
        {
            try
            {
                stride = additive.OperatorKind == TokenKind.Plus
                    ? checked(leftStride + rightStride)
                    : checked(leftStride - rightStride);
            }
            catch (OverflowException)
            {
                stride = 0;
                return false;
            }
            return true;
        }
        // Either operand may be the literal factor, so 3 * i and i * 3 both give stride 3.
        if (expression is BoundBinary { OperatorKind: TokenKind.Star } product)
        {
            if (TryLiteralInteger(product.Left, out var literal)
                && TryGetConstantStride(product.Right, induction, out var scaled))
            {
                try { stride = checked(literal * scaled); }
                catch (OverflowException) { stride = 0; return false; }
                return true;
            }
            if (TryLiteralInteger(product.Right, out literal)
                && TryGetConstantStride(product.Left, induction, out scaled))
            {
                try { stride = checked(literal * scaled); }
                catch (OverflowException) { stride = 0; return false; }
                return true;
            }
        }
        stride = 0;
        return false;
    }

    /// <summary>
    /// Structural search for the symbol through the expression kinds listed; every kind not listed,
    /// such as literals, yields false.
    /// </summary>
    private bool ReferencesVariable(BoundExpression expression, VariableSymbol variable)
    {
        return expression switch
        {
            BoundVariable value => ReferenceEquals(value.Variable, variable),
            BoundConversion value => ReferencesVariable(value.Expression, variable),
            BoundUnary value => ReferencesVariable(value.Operand, variable),
            BoundBinary value => ReferencesVariable(value.Left, variable) || ReferencesVariable(value.Right, variable),
            BoundTypeTest value => ReferencesVariable(value.Expression, variable),
            BoundSafeCast value => ReferencesVariable(value.Expression, variable),
            BoundNullAssertion value => ReferencesVariable(value.Operand, variable),
            BoundConditionalExpression value => ReferencesVariable(value.Condition, variable) || ReferencesVariable(value.WhenTrue, variable) || ReferencesVariable(value.WhenFalse, variable),
            BoundSwitchExpression value => ReferencesVariable(value.Subject, variable)
                || value.Arms.Any(arm =>
                    (arm.Pattern is not null && ReferencesVariable(arm.Pattern, variable))
                    || SwitchLogicalValues(arm.LogicalAlternatives).Any(logicalValue => ReferencesVariable(logicalValue, variable))
                    || SwitchPropertyValues(arm.Properties).Any(propertyValue => ReferencesVariable(propertyValue, variable))
                    || ReferencesVariable(arm.Value, variable)),
            BoundIndex value => ReferencesVariable(value.Target, variable) || ReferencesVariable(value.Index, variable),
            BoundMathCall value => value.Arguments.Any(argument => ReferencesVariable(argument, variable)),
            BoundFunctionCall value => value.Arguments.Any(argument => ReferencesVariable(argument, variable)),
            _ => false,
        };
    }

    /// <summary>
    /// Flattens property patterns depth-first, yielding each property's value before the values of
    /// its nested patterns.
    /// </summary>
    private static IEnumerable<BoundExpression> SwitchPropertyValues(IReadOnlyList<BoundSwitchPropertyPattern> properties)
    {
        foreach (var property in properties)
        {
            if (property.Value is not null)
                yield return property.Value;
            foreach (var nestedValue in SwitchPropertyValues(property.Nested))
                yield return nestedValue;
        }
    }

    /// <summary>
    /// Yields every term value of every alternative in order, so InspectExpression and
    /// ReferencesVariable reach values inside logical patterns.
    /// </summary>
    private static IEnumerable<BoundExpression> SwitchLogicalValues(IReadOnlyList<IReadOnlyList<BoundSwitchLogicalPatternTerm>> alternatives)
    {
        foreach (var alternative in alternatives)
        {
            foreach (var term in alternative)
                yield return term.Value;
        }
    }

    /// <summary>
    /// Matches a write index that looks up an array or view variable at a unit-stride position,
    /// such as idx[i] or idx[i - 1], after removing conversions. The caller only tries this after
    /// the static proofs fail and only with one dimension.
    /// </summary>
    private bool CanRuntimeGuardScatter(BoundExpression expression, VariableSymbol induction)
    {
        if (expression is BoundConversion conversion)
            return CanRuntimeGuardScatter(conversion.Expression, induction);
        return expression is BoundIndex { Target: BoundVariable { Variable.ResolvedType.Kind: SemanticType.Array or SemanticType.View } } index
               && IsUnitStrideIndex(index.Index, induction);
    }

    /// <summary>
    /// Recognizes the row-major form ((i0 * E1 + i1) * E2 + i2) for the first count dimensions,
    /// peeling off the innermost dimension at each step. For i in 0..4 and j in 0..n, i * n + j
    /// matches: j is the unit-stride term, n matches j's extent, and i alone matches the
    /// one-dimension base case. Unit-stride terms may carry literal offsets.
    /// </summary>
    private bool IsMixedRadixIndex(BoundExpression expression, IReadOnlyList<LoopDimension> dimensions, int count)
    {
        if (count == 1)
            return IsUnitStrideIndex(expression, dimensions[0].Variable);
        if (expression is BoundConversion conversion)
            return IsMixedRadixIndex(conversion.Expression, dimensions, count);
        if (expression is not BoundBinary { OperatorKind: TokenKind.Plus } add)
            return false;

        // Addition is accepted in either operand order.
        return MatchesMixedRadix(add.Left, add.Right, dimensions, count)
               || MatchesMixedRadix(add.Right, add.Left, dimensions, count);
    }

    /// <summary>
    /// The product must multiply the remaining prefix by the last dimension's extent, with the two
    /// factors in either order. The prefix is then matched recursively with one fewer dimension.
    /// </summary>
    private bool MatchesMixedRadix(BoundExpression productExpression,
                                   BoundExpression lastExpression,
                                   IReadOnlyList<LoopDimension> dimensions,
                                   int count)
    {
        if (!IsUnitStrideIndex(lastExpression, dimensions[count - 1].Variable)
            || productExpression is not BoundBinary { OperatorKind: TokenKind.Star } product)
            return false;
        var lastDimension = dimensions[count - 1];
        var rightMatches = MatchesExtent(product.Right, lastDimension);
        var leftMatches = MatchesExtent(product.Left, lastDimension);
        return (rightMatches && IsMixedRadixIndex(product.Left, dimensions, count - 1))
               || (leftMatches && IsMixedRadixIndex(product.Right, dimensions, count - 1));
    }

    /// <summary>
    /// With literal bounds starting at 0, the factor must be the literal extent, such as 4 for
    /// 0..=3. Otherwise the loop must be exclusive from literal 0, and the factor must be
    /// structurally equal to the end bound, as n is for 0..n.
    /// </summary>
    private bool MatchesExtent(BoundExpression expression, LoopDimension dimension)
    {
        if (TryStaticZeroBasedExtent(dimension, out var staticExtent))
            return IsLiteralInteger(expression, staticExtent);
        return !dimension.Inclusive
               && IsLiteralInteger(dimension.Start, 0)
               && EquivalentExpression(expression, dimension.End);
    }

    /// <summary>
    /// Only literal-zero starts qualify. An inclusive end of int.MaxValue overflows and fails.
    /// </summary>
    private bool TryStaticZeroBasedExtent(LoopDimension dimension, out int extent)
    {
        extent = 0;
        if (!IsLiteralInteger(dimension.Start, 0)
            || !TryLiteralInteger(dimension.End, out var end))
            return false;
        try
        {
            extent = dimension.Inclusive ? checked(end + 1) : end;
        }
        catch (OverflowException)
        {
            return false;
        }
        return extent >= 0;
    }

    private bool IsLiteralInteger(BoundExpression expression, int expected)
        => TryLiteralInteger(expression, out var actual) && actual == expected;

    /// <summary>
    /// Unwraps conversions and accepts int literals, or long literals within int range; a long
    /// outside that range or any non-literal fails.
    /// </summary>
    private bool TryLiteralInteger(BoundExpression expression, out int value)
    {
        switch (expression)
        {
            case BoundConversion conversion:
                return TryLiteralInteger(conversion.Expression, out value);
            case BoundLiteral { Value: int literal }:
                value = literal;
                return true;
            case BoundLiteral { Value: long literal64 } when literal64 >= int.MinValue && literal64 <= int.MaxValue:
                value = (int)literal64;
                return true;
            default:
                value = 0;
                return false;
        }
    }

    /// <summary>
    /// Accepts the variable, the variable plus or minus a literal, or a literal plus the variable,
    /// through any conversions and repeated offsets such as (i + 1) - 2. A literal minus the
    /// variable is rejected because its stride is −1.
    /// </summary>
    private bool IsUnitStrideIndex(BoundExpression expression, VariableSymbol induction)
    {
        return expression switch
        {
            BoundVariable variable => ReferenceEquals(variable.Variable, induction),
            BoundConversion conversion => IsUnitStrideIndex(conversion.Expression, induction),
            BoundBinary { OperatorKind: TokenKind.Plus or TokenKind.Minus } binary =>
                (IsUnitStrideIndex(binary.Left, induction) && binary.Right is BoundLiteral)
                || (binary.OperatorKind == TokenKind.Plus && binary.Left is BoundLiteral && IsUnitStrideIndex(binary.Right, induction)),
            _ => false,
        };
    }

    /// <summary>
    /// Searches the written value for indexing into the output variable and reports a conflict when
    /// the read index is not structurally equal to the write index. Equality is syntactic, so
    /// reading out[1 + i] while writing out[i + 1] counts as a conflict.
    /// </summary>
    private bool HasConflictingSelfRead(BoundExpression expression, VariableSymbol output, BoundExpression writeIndex)
    {
        switch (expression)
        {
            // A matching self-read returns at once without searching inside its own index
            // expression.
            case BoundIndex { Target: BoundVariable source } index when ReferenceEquals(source.Variable, output):
                return !EquivalentExpression(index.Index, writeIndex);
            case BoundConversion conversion:
                return HasConflictingSelfRead(conversion.Expression, output, writeIndex);
            case BoundUnary unary:
                return HasConflictingSelfRead(unary.Operand, output, writeIndex);
            case BoundBinary binary:
                return HasConflictingSelfRead(binary.Left, output, writeIndex)
                       || HasConflictingSelfRead(binary.Right, output, writeIndex);
            case BoundTypeTest typeTest:
                return HasConflictingSelfRead(typeTest.Expression, output, writeIndex);
            case BoundSafeCast safeCast:
                return HasConflictingSelfRead(safeCast.Expression, output, writeIndex);
            case BoundNullAssertion nullAssertion:
                return HasConflictingSelfRead(nullAssertion.Operand, output, writeIndex);
            // Indexing into any other target is searched in both target and index, so a[out[i -
            // 1]] is still found as a conflicting read of out.
            case BoundIndex index:
                return HasConflictingSelfRead(index.Target, output, writeIndex)
                       || HasConflictingSelfRead(index.Index, output, writeIndex);
            case BoundMathCall math:
                return math.Arguments.Any(argument => HasConflictingSelfRead(argument, output, writeIndex));
            case BoundFunctionCall call:
                return call.Arguments.Any(argument => HasConflictingSelfRead(argument, output, writeIndex));
            case BoundConditionalExpression conditional:
                return HasConflictingSelfRead(conditional.Condition, output, writeIndex)
                       || HasConflictingSelfRead(conditional.WhenTrue, output, writeIndex)
                       || HasConflictingSelfRead(conditional.WhenFalse, output, writeIndex);
            default:
                return false;
        }
    }

    /// <summary>
    /// Structural equality: conversions on either side are ignored, variables must be the same
    /// symbol, literals must be equal boxed values, and binaries need the same operator with
    /// pairwise-equal operands in the same order. object.Equals on boxed values also compares type,
    /// so an int 1 and a long 1 differ. Any other pair compares unequal.
    /// </summary>
    private bool EquivalentExpression(BoundExpression left, BoundExpression right)
    {
        if (left is BoundConversion convertedLeft)
            return EquivalentExpression(convertedLeft.Expression, right);
        if (right is BoundConversion convertedRight)
            return EquivalentExpression(left, convertedRight.Expression);
        if (left is BoundVariable leftVariable && right is BoundVariable rightVariable)
            return ReferenceEquals(leftVariable.Variable, rightVariable.Variable);
        if (left is BoundLiteral leftLiteral && right is BoundLiteral rightLiteral)
            return Equals(leftLiteral.Value, rightLiteral.Value);
        if (left is BoundBinary leftBinary
            && right is BoundBinary rightBinary
            && leftBinary.OperatorKind == rightBinary.OperatorKind)
        {
            return EquivalentExpression(leftBinary.Left, rightBinary.Left)
                   && EquivalentExpression(leftBinary.Right, rightBinary.Right);
        }
        return false;
    }

    /// <summary>
    /// Readable names for statements used in restriction messages; other kinds fall back to the
    /// runtime type name.
    /// </summary>
    private string Describe(BoundStatement statement) => statement switch
    {
        BoundExpressionStatement { Expression: BoundPrintCall } => "console output",
        BoundTry => "exception handling",
        BoundWhile => "dependency-sensitive while loop",
        BoundResourceScope => "resource scope",
        BoundReturn => "return",
        _ => statement.GetType().Name,
    };

    /// <summary>
    /// Functions on the call chain currently being inspected. This instance state is shared by
    /// every Analyze call on the analyzer and is empty between top-level calls, because each entry
    /// is removed in a finally block.
    /// </summary>
    private readonly HashSet<FunctionSymbol> functionsBeingInspected = [];

    /// <summary>
    /// Per-loop state reset by AnalyzeLoop: the first write index of each indexed output, the
    /// values given to body locals, the += reduction scalars, and whether a called function has
    /// statement effects.
    /// </summary>
    private readonly Dictionary<VariableSymbol, BoundExpression> loopWriteIndices = new();
    private readonly List<BoundExpression> loopLocalValues = new();
    private readonly HashSet<VariableSymbol> loopReductions = new();
    private bool callHasHostEffect;

    /// <summary>
    /// One dimension of a perfect loop nest. Start and End are unevaluated bound expressions, and
    /// End is exclusive unless Inclusive is set.
    /// </summary>
    private sealed record LoopDimension(VariableSymbol Variable,
                                        BoundExpression Start,
                                        BoundExpression End,
                                        bool Inclusive);
}
