/*
 * Walks a bound expression tree depth-first, recursing into the child expressions of every node
 * kind it knows, and records what native lowering needs from it. With collectJacobians true it
 * gives each Jacobian and nonlinear-solve call a generated name in the jacobians and
 * nonlinearSolves maps, and registers the called function for differentiation at its active
 * argument. With it false it skips those calls and instead registers every ordinary function call
 * with no active argument index. Lambda captures are added to capturedVariables in both modes.
 * These collections are instance state shared across calls, so results accumulate over every
 * expression visited.
 */
using System.Collections.Generic;
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Node kinds that no case matches, such as leaves, fall out of the switch and end the
    /// recursion there. Children are always visited in a fixed order, and each generated name takes
    /// its number from the map size at that moment, so this order decides which call gets which
    /// number.
    /// </summary>
    private void Visit(BoundProgram program, BoundExpression expression, bool collectJacobians)
    {
        switch (expression)
        {
            case BoundJacobianCall jacobian:
                // When not collecting, the whole subtree under a Jacobian call is skipped, its
                // arguments included, so calls nested inside them are not seen in that mode.
                if (!collectJacobians) break;
                // The suffix is the map size before insertion, so the first distinct call becomes
                // ss_jacobian_0 and the second ss_jacobian_1. A key already present keeps its
                // name, so visiting the same node again adds no new entry.
                if (!jacobians.ContainsKey(jacobian)) jacobians[jacobian] = $"ss_jacobian_{jacobians.Count}";
                // The active argument index picks which argument of the called function the
                // derivative is taken with respect to.
                AddDifferentiatedFunction(program, jacobian.FunctionCall.Function, jacobian.ActiveArgumentIndex);
                // Only the arguments are visited, never the wrapped FunctionCall node itself, so
                // the BoundFunctionCall case below does not also see this call.
                foreach (BoundExpression argument in jacobian.FunctionCall.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundNonlinearSolveCall solve:
                // As with Jacobians, the non-collecting mode skips this node and everything under
                // it.
                if (!collectJacobians) break;
                // Solver names count from zero independently of the Jacobian names, because each
                // uses the size of its own map.
                if (!nonlinearSolves.ContainsKey(solve)) nonlinearSolves[solve] = $"ss_nonlinear_{nonlinearSolves.Count}";
                AddDifferentiatedFunction(program, solve.FunctionCall.Function, solve.ActiveArgumentIndex);
                foreach (BoundExpression argument in solve.FunctionCall.Arguments) Visit(program, argument, collectJacobians);
                // The solver settings are visited after the function arguments, so any calls
                // inside them are numbered after calls in the arguments.
                Visit(program, solve.AbsoluteTolerance, collectJacobians);
                Visit(program, solve.RelativeTolerance, collectJacobians);
                Visit(program, solve.MaximumIterations, collectJacobians);
                break;
            case BoundGpuQuery gpu:
                foreach (BoundExpression argument in gpu.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundHeterogeneousCall heterogeneous:
                foreach (BoundExpression argument in heterogeneous.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundUnary unary:
                Visit(program, unary.Operand, collectJacobians);
                break;
            case BoundAssignmentExpression assignment:
                Visit(program, assignment.Value, collectJacobians);
                break;
            case BoundInterpolatedString interpolated:
                foreach (BoundExpression part in interpolated.Expressions) Visit(program, part, collectJacobians);
                break;
            case BoundTupleExpression tuple:
                foreach (BoundExpression element in tuple.Elements) Visit(program, element, collectJacobians);
                break;
            case BoundQueryGrouping grouping:
                Visit(program, grouping.Element, collectJacobians);
                Visit(program, grouping.Key, collectJacobians);
                break;
            // A typeof node has no child expression to visit.
            case BoundTypeOf:
                break;
            // Only the target expression is walked; the member access itself has nothing further
            // to record.
            case BoundTypeInfoMember runtimeType:
                Visit(program, runtimeType.Target, collectJacobians);
                break;
            case BoundBinary binary:
                Visit(program, binary.Left, collectJacobians);
                Visit(program, binary.Right, collectJacobians);
                break;
            case BoundTypeTest runtimeTest:
                Visit(program, runtimeTest.Expression, collectJacobians);
                break;
            case BoundSafeCast safe:
                Visit(program, safe.Expression, collectJacobians);
                break;
            case BoundNullAssertion assertion:
                Visit(program, assertion.Operand, collectJacobians);
                break;
            case BoundConditionalExpression conditional:
                Visit(program, conditional.Condition, collectJacobians);
                Visit(program, conditional.WhenTrue, collectJacobians);
                Visit(program, conditional.WhenFalse, collectJacobians);
                break;
            // Only the two operands are stored on this node, so both are visited.
            case BoundUserConditionalOperator conditional:
                Visit(program, conditional.Left, collectJacobians);
                Visit(program, conditional.Right, collectJacobians);
                break;
            case BoundSwitchExpression switchExpression:
                Visit(program, switchExpression.Subject, collectJacobians);
                foreach (BoundSwitchExpressionArm arm in switchExpression.Arms)
                {
                    // The pattern is optional. Each logical alternative is itself a list of terms,
                    // and the value of every term in every alternative is visited.
                    if (arm.Pattern is not null) Visit(program, arm.Pattern, collectJacobians);
                    foreach (IReadOnlyList<BoundSwitchLogicalPatternTerm> alternative in arm.LogicalAlternatives)
                        foreach (BoundSwitchLogicalPatternTerm term in alternative)
                            Visit(program, term.Value, collectJacobians);
                    // Property subpatterns are flattened to plain expressions by
                    // SwitchPropertyValues before they are visited.
                    foreach (BoundExpression property in SwitchPropertyValues(arm.Properties)) Visit(program, property, collectJacobians);
                    // The arm's result is visited last, after everything that decides whether the
                    // arm matches.
                    Visit(program, arm.Value, collectJacobians);
                }
                break;
            case BoundThrowExpression thrown:
                Visit(program, thrown.Code, collectJacobians);
                Visit(program, thrown.Message, collectJacobians);
                break;
            case BoundConversion conversion:
                Visit(program, conversion.Expression, collectJacobians);
                break;
            case BoundOptionalSome optional:
                Visit(program, optional.Value, collectJacobians);
                break;
            case BoundResultOk ok:
                Visit(program, ok.Value, collectJacobians);
                break;
            case BoundResultError error:
                Visit(program, error.Error, collectJacobians);
                break;
            case BoundConditionalAccess conditional:
                Visit(program, conditional.Receiver, collectJacobians);
                Visit(program, conditional.WhenPresent, collectJacobians);
                break;
            case BoundCoalesce coalesce:
                Visit(program, coalesce.Optional, collectJacobians);
                Visit(program, coalesce.Fallback, collectJacobians);
                break;
            case BoundAwait await:
                Visit(program, await.Task, collectJacobians);
                break;
            case BoundWhenAll whenAll:
                foreach (BoundExpression task in whenAll.Tasks) Visit(program, task, collectJacobians);
                break;
            case BoundTaskRun run:
                Visit(program, run.Work, collectJacobians);
                break;
            case BoundConcurrencyCall concurrency:
                foreach (BoundExpression argument in concurrency.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundCancellationTokenAccess token:
                Visit(program, token.Source, collectJacobians);
                break;
            case BoundCancellationOperation operation:
                Visit(program, operation.Target, collectJacobians);
                break;
            case BoundArray array:
                foreach (BoundExpression element in array.Elements) Visit(program, element, collectJacobians);
                break;
            case BoundArrayCreation creation:
                // The length is optional, so it is visited only when present. The elements are
                // visited either way.
                if (creation.Length is not null) Visit(program, creation.Length, collectJacobians);
                foreach (BoundExpression element in creation.Elements) Visit(program, element, collectJacobians);
                break;
            case BoundObjectCreation creation:
                foreach (BoundExpression argument in creation.Arguments) Visit(program, argument, collectJacobians);
                // Constructor arguments come first, then object initializer values, then the
                // arguments of each collection initializer.
                foreach (BoundObjectInitializer initializer in creation.Initializers) Visit(program, initializer.Value, collectJacobians);
                foreach (BoundCollectionInitializer initializer in creation.CollectionInitializers)
                    foreach (BoundExpression element in initializer.Arguments) Visit(program, element, collectJacobians);
                break;
            case BoundFieldAccess field:
                Visit(program, field.Target, collectJacobians);
                break;
            // A static field access has no receiver expression, so there is nothing below it to
            // visit.
            case BoundStaticFieldAccess:
                break;
            case BoundIndex index:
                Visit(program, index.Target, collectJacobians);
                Visit(program, index.Index, collectJacobians);
                break;
            case BoundCollectionCall collection:
                foreach (BoundExpression argument in collection.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundIoCall io:
                foreach (BoundExpression argument in io.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundDataCall data:
                foreach (BoundExpression argument in data.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundQuantityCall quantity:
                Visit(program, quantity.Quantity, collectJacobians);
                break;
            case BoundMathCall math:
                foreach (BoundExpression argument in math.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundFunctionCall call:
                // Ordinary calls are registered only in the non-collecting mode, passing null for
                // the active argument index. Their arguments are walked in both modes, so Jacobian
                // calls nested in arguments are still found during collection.
                if (!collectJacobians)
                    AddDifferentiatedFunction(program, call.Function, null);
                foreach (BoundExpression argument in call.Arguments) Visit(program, argument, collectJacobians);
                break;
            // The receiver is visited before the arguments.
            case BoundInterfaceCall call:
                Visit(program, call.Receiver, collectJacobians);
                foreach (BoundExpression argument in call.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundPrintCall print:
                foreach (BoundExpression argument in print.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundDelegateCall invocation:
                Visit(program, invocation.Target, collectJacobians);
                foreach (BoundExpression argument in invocation.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundEventInvocation invocation:
                Visit(program, invocation.Target, collectJacobians);
                foreach (BoundExpression argument in invocation.Arguments) Visit(program, argument, collectJacobians);
                break;
            case BoundLambda lambda:
                // Captures are added before the body is walked, so a nested lambda's captures end
                // up in the same collection when the recursion reaches it.
                capturedVariables.UnionWith(lambda.Captures);
                Visit(program, lambda.Body, collectJacobians);
                break;
            case BoundQuery query:
                Visit(program, query.Source, collectJacobians);
                // All extra source expressions are visited in a first loop, and the join keys in a
                // second, so calls in every source are numbered before calls in any key.
                foreach (BoundQueryFrom additional in query.AdditionalFroms) Visit(program, additional.Source, collectJacobians);
                foreach (BoundQueryFrom additional in query.AdditionalFroms)
                {
                    // Outer and inner keys are each optional and are visited only when present.
                    if (additional.OuterKey is not null) Visit(program, additional.OuterKey, collectJacobians);
                    if (additional.InnerKey is not null) Visit(program, additional.InnerKey, collectJacobians);
                }
                // After the from clauses come the let expressions, then the optional predicate,
                // then the ordering keys.
                foreach (BoundQueryLet let in query.Lets) Visit(program, let.Expression, collectJacobians);
                if (query.Predicate is not null) Visit(program, query.Predicate, collectJacobians);
                foreach (BoundQueryOrdering ordering in query.Orderings) Visit(program, ordering.Key, collectJacobians);
                // The selector is visited last.
                Visit(program, query.Selector, collectJacobians);
                break;
        }
    }

    /// <summary>
    /// Returns the symbol text for an operator token. The unary operators (Bang, Tilde) and the
    /// binary ones share this one table, and any kind not listed yields "?" rather than throwing.
    /// </summary>
    private static string Operator(TokenKind kind)
        => kind switch
        {
            TokenKind.Plus => "+",
            TokenKind.Minus => "-",
            TokenKind.LessLess => "<<",
            TokenKind.GreaterGreater => ">>",
            TokenKind.GreaterGreaterGreater => ">>>",
            TokenKind.Bang => "!",
            TokenKind.Tilde => "~",
            TokenKind.EqualsEquals => "==",
            TokenKind.BangEquals => "!=",
            TokenKind.Less => "<",
            TokenKind.LessEquals => "<=",
            TokenKind.Greater => ">",
            TokenKind.GreaterEquals => ">=",
            TokenKind.AmpersandAmpersand => "&&",
            TokenKind.PipePipe => "||",
            TokenKind.Ampersand => "&",
            TokenKind.Pipe => "|",
            _ => "?"
        };
}
