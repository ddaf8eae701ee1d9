/*
 * Walks a bound expression tree depth-first to find derivative-based helper calls and the
 * functions they depend on, and reports expressions that managed output cannot express. Visit
 * calls itself on every child expression. With collectJacobians set, it gives each Jacobian and
 * nonlinear-solve call a generated helper name in the jacobians and nonlinearSolves maps;
 * otherwise it only passes plain function-call targets to AddDifferentiatedFunction. Helper names
 * come from each map's count at insertion time, so the order in which children are visited fixes
 * the numbering. UnsupportedExpression and Unsupported add an SS6001 diagnostic to Diagnostics and
 * let emission carry on.
 */
using System.Diagnostics.CodeAnalysis;

using SS.Compiler;

namespace SS.Backend.Cil;
public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// The switch has no default, so any expression kind not matched below is treated as a leaf
        /// and ends the descent without error. A null child matches no type pattern and is skipped
        /// the same way. A new node kind with children needs its own case here, or helper calls
        /// nested inside it are never reached.
        /// </summary>
        private void Visit(BoundExpression expression, bool collectJacobians)
        {
            switch (expression)
            {
                case BoundJacobianCall call:
                {
                    // In a pass without collection the whole call is skipped, so neither its
                    // target function nor anything inside its arguments is visited or registered
                    // in that pass.
                    if (!collectJacobians)
                    {
                        break;
                    }

                    // The lookup keeps the first name given to a call, so reaching the same node
                    // again neither renames it nor uses up a number.
                    if (!jacobians.ContainsKey(call))
                    {
                        // The suffix is the map's count before insertion, so names run without
                        // gaps in visit order: the first distinct call becomes __jacobian_0, the
                        // second __jacobian_1, and so on.
                        jacobians[call] = $"__jacobian_{jacobians.Count}";
                    }

                    // The target is registered only when collecting, which is the opposite
                    // condition from the plain BoundFunctionCall case further down.
                    AddDifferentiatedFunction(call.FunctionCall.Function);
                    foreach (var arg in call.FunctionCall.Arguments)
                    {
                        // Arguments are visited after the enclosing call is named. If the outer
                        // call is new and takes __jacobian_0, a new Jacobian call nested in its
                        // argument takes __jacobian_1.
                        Visit(arg, collectJacobians);
                    }
                    break;
                }
                case BoundNonlinearSolveCall call:
                {
                    if (!collectJacobians)
                    {
                        break;
                    }

                    if (!nonlinearSolves.ContainsKey(call))
                    {
                        // The numbering rule is the same as for Jacobians but counted in its own
                        // map, so __nonlinear_0 and __jacobian_0 can exist side by side.
                        nonlinearSolves[call] = $"__nonlinear_{nonlinearSolves.Count}";
                    }

                    AddDifferentiatedFunction(call.FunctionCall.Function);
                    foreach (var arg in call.FunctionCall.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }

                    // The two tolerances and the iteration limit are visited after the function
                    // arguments, in this fixed order, so any helper calls inside them are numbered
                    // after those in the arguments.
                    Visit(call.AbsoluteTolerance, collectJacobians);
                    Visit(call.RelativeTolerance, collectJacobians);
                    Visit(call.MaximumIterations, collectJacobians);
                    break;
                }
                case BoundGpuQuery query:
                    // Like the other argument-list cases below, arguments are visited left to
                    // right, which keeps helper numbering in source order.
                    foreach (var arg in query.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundHeterogeneousCall heterogeneous:
                    foreach (var arg in heterogeneous.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundUnary unary:
                    Visit(unary.Operand, collectJacobians);
                    break;
                case BoundAssignmentExpression assignment:
                    Visit(assignment.Value, collectJacobians);
                    break;
                case BoundInterpolatedString interpolated:
                    foreach (var arg in interpolated.Expressions)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundTupleExpression tuple:
                    foreach (var element in tuple.Elements)
                    {
                        Visit(element, collectJacobians);
                    }
                    break;
                case BoundQueryGrouping grouping:
                    Visit(grouping.Element, collectJacobians);
                    Visit(grouping.Key, collectJacobians);
                    break;
                // A typeof node has no child expression to descend into.
                case BoundTypeOf:
                    break;
                case BoundTypeInfoMember metadata:
                    Visit(metadata.Target, collectJacobians);
                    break;
                case BoundBinary binary:
                    // The left operand is visited before the right, so helpers found on the left
                    // get lower numbers.
                    Visit(binary.Left, collectJacobians);
                    Visit(binary.Right, collectJacobians);
                    break;
                case BoundTypeTest typeTest:
                    Visit(typeTest.Expression, collectJacobians);
                    break;
                case BoundSafeCast cast:
                    Visit(cast.Expression, collectJacobians);
                    break;
                case BoundNullAssertion assertion:
                    Visit(assertion.Operand, collectJacobians);
                    break;
                case BoundConditionalExpression conditional:
                    Visit(conditional.Condition, collectJacobians);
                    Visit(conditional.WhenTrue, collectJacobians);
                    Visit(conditional.WhenFalse, collectJacobians);
                    break;
                case BoundUserConditionalOperator operation:
                    Visit(operation.Left, collectJacobians);
                    Visit(operation.Right, collectJacobians);
                    break;
                case BoundSwitchExpression switchExpression:
                    // The subject is visited before any arm. Within each arm the order is the
                    // optional pattern, the values in its logical alternatives, its property
                    // values, then the arm's result.
                    Visit(switchExpression.Subject, collectJacobians);
                    foreach (var arm in switchExpression.Arms)
                    {
                        if (arm.Pattern is not null)
                        {
                            Visit(arm.Pattern, collectJacobians);
                        }
                        // LogicalAlternatives is nested: each alternative is a sequence of terms,
                        // and only each term's Value is visited.
                        foreach (var alternative in arm.LogicalAlternatives)
                        {
                            foreach (var term in alternative)
                            {
                                Visit(term.Value, collectJacobians);
                            }
                        }
                        // Property values are taken through SwitchPropertyValues rather than read
                        // from arm.Properties directly.
                        foreach (var propertyValue in SwitchPropertyValues(arm.Properties))
                        {
                            Visit(propertyValue, collectJacobians);
                        }
                        Visit(arm.Value, collectJacobians);
                    }
                    break;
                case BoundThrowExpression throwExpression:
                    Visit(throwExpression.Code, collectJacobians);
                    Visit(throwExpression.Message, collectJacobians);
                    break;
                case BoundConversion conversion:
                    Visit(conversion.Expression, collectJacobians);
                    break;
                case BoundOptionalSome some:
                    Visit(some.Value, collectJacobians);
                    break;
                case BoundResultOk ok:
                    Visit(ok.Value, collectJacobians);
                    break;
                case BoundResultError error:
                    Visit(error.Error, collectJacobians);
                    break;
                case BoundConditionalAccess access:
                    Visit(access.Receiver, collectJacobians);
                    Visit(access.WhenPresent, collectJacobians);
                    break;
                case BoundCoalesce coalesce:
                    Visit(coalesce.Optional, collectJacobians);
                    Visit(coalesce.Fallback, collectJacobians);
                    break;
                case BoundAwait awaited:
                    Visit(awaited.Task, collectJacobians);
                    break;
                case BoundWhenAll whenAll:
                    foreach (var task in whenAll.Tasks)
                    {
                        Visit(task, collectJacobians);
                    }
                    break;
                case BoundTaskRun taskRun:
                    Visit(taskRun.Work, collectJacobians);
                    break;
                case BoundConcurrencyCall concurrency:
                    foreach (var arg in concurrency.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundCancellationTokenAccess access:
                    Visit(access.Source, collectJacobians);
                    break;
                case BoundCancellationOperation operation:
                    Visit(operation.Target, collectJacobians);
                    break;
                case BoundArray array:
                    foreach (var element in array.Elements)
                    {
                        Visit(element, collectJacobians);
                    }
                    break;
                case BoundArrayCreation array:
                    // Length is optional and visited only when present. Elements are visited
                    // either way, and an empty element list just ends the loop.
                    if (array.Length is not null)
                    {
                        Visit(array.Length, collectJacobians);
                    }

                    foreach (var element in array.Elements)
                    {
                        Visit(element, collectJacobians);
                    }

                    break;
                case BoundObjectCreation objectCreation:
                    // Constructor arguments come first, then member initializer values, then each
                    // collection-initializer entry's arguments. This order fixes the numbering of
                    // helper calls found in each part.
                    foreach (var arg in objectCreation.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }

                    foreach (var initializer in objectCreation.Initializers)
                    {
                        Visit(initializer.Value, collectJacobians);
                    }

                    foreach (var initializer in objectCreation.CollectionInitializers)
                    {
                        foreach (var arg in initializer.Arguments)
                        {
                            Visit(arg, collectJacobians);
                        }
                    }

                    break;
                case BoundFieldAccess field:
                    Visit(field.Target, collectJacobians);
                    break;
                // A static field has no receiver expression, so the walk stops here.
                case BoundStaticFieldAccess:
                    break;
                case BoundIndex index:
                    Visit(index.Target, collectJacobians);
                    Visit(index.Index, collectJacobians);
                    break;
                case BoundCollectionCall collection:
                    foreach (var arg in collection.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundIoCall io:
                    foreach (var arg in io.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundDataCall data:
                    foreach (var arg in data.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundQuantityCall quantity:
                    Visit(quantity.Quantity, collectJacobians);
                    break;
                case BoundMathCall math:
                    Visit(math.Argument, collectJacobians);
                    break;
                case BoundFunctionCall call:
                    // Outside collection, every ordinary call target is handed to
                    // AddDifferentiatedFunction; during collection only the targets of Jacobian
                    // and nonlinear-solve calls are. Arguments are visited in both passes.
                    if (!collectJacobians)
                    {
                        AddDifferentiatedFunction(call.Function);
                    }

                    foreach (var arg in call.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundInterfaceCall call:
                    Visit(call.Receiver, collectJacobians);
                    foreach (var arg in call.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundPrintCall print:
                    foreach (var arg in print.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundDelegateCall call:
                    Visit(call.Target, collectJacobians);
                    foreach (var arg in call.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundEventInvocation invocation:
                    Visit(invocation.Target, collectJacobians);
                    foreach (var arg in invocation.Arguments)
                    {
                        Visit(arg, collectJacobians);
                    }
                    break;
                case BoundLambda lambda:
                    // Lambda bodies are walked as part of the enclosing expression, so helper
                    // calls inside a lambda share one numbering with those outside it.
                    Visit(lambda.Body, collectJacobians);
                    break;
                case BoundQuery query:
                    Visit(query.Source, collectJacobians);
                    // All extra sources are visited in one loop and their keys in a second, so
                    // every source comes before every key. Merging the two loops would renumber
                    // helpers whenever keys hold such calls.
                    foreach (var additional in query.AdditionalFroms)
                    {
                        Visit(additional.Source, collectJacobians);
                    }
                    foreach (var additional in query.AdditionalFroms)
                    {
                        if (additional.OuterKey is not null)
                        {
                            Visit(additional.OuterKey, collectJacobians);
                        }
                        if (additional.InnerKey is not null)
                        {
                            Visit(additional.InnerKey, collectJacobians);
                        }
                    }
                    foreach (var let in query.Lets)
                    {
                        Visit(let.Expression, collectJacobians);
                    }
                    // A query without a predicate skips this step. Orderings follow, and the
                    // selector is always visited last.
                    if (query.Predicate is not null)
                    {
                        Visit(query.Predicate, collectJacobians);
                    }
                    foreach (var ordering in query.Orderings)
                    {
                        Visit(ordering.Key, collectJacobians);
                    }
                    Visit(query.Selector, collectJacobians);
                    break;
            }
        }

        /// <summary>
        /// Records an SS6001 diagnostic naming the node's runtime type and returns placeholder text
        /// for the caller to emit in its place. For example, a BoundTypeOf node yields "Expression
        /// 'BoundTypeOf' is not supported by managed output."
        /// </summary>
        private string UnsupportedExpression(BoundNode node)
        {
            Unsupported(node, $"Expression '{node.GetType().Name}' is not supported by managed output.");
            // "default!" is the C# default literal with the null-forgiving operator. It takes its
            // type from the surrounding code and raises no nullable warning, so the generated text
            // keeps its shape while the diagnostic records the failure.
            return "default!";
        }
        /// <summary>
        /// The node's span gives the diagnostic its location. Nothing is thrown, so emission
        /// continues and one run can report several unsupported nodes.
        /// </summary>
        private void Unsupported(BoundNode node, string message)
            => Diagnostics.Add(new ManagedDiagnostic("SS6001", message, node.Span));
    }
}
