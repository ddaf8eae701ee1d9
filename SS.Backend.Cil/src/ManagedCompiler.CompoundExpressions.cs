/*
 * The expression forms of the emitter that call into the emitted runtime or need more than one
 * template: increments, user-defined conditional operators, switch expressions, print arguments
 * for quantities, object creation with initializers, lambdas, queries, concurrency calls and
 * ordinary function or method calls. Each returns C# expression text. Values that must be read
 * once are bound with an `is var` pattern so no lambda is needed, because a lambda cannot capture
 * ref parameters. Lambda and query bodies are written through EmitStatement into the shared text
 * builder and cut out again, so they keep their #line positions.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Cil;

public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// Built-in numbers go through the emitted Increment(ref value, delta, prefix, check). A
        /// user ++ or -- function replaces the arithmetic: the prefix form assigns and yields the
        /// new value, the postfix form assigns through a tuple whose second item keeps the old one.
        /// </summary>
        private string Increment(BoundIncrement increment)
        {
            string target = Name(increment.Variable);
            if (increment.Convention is not null)
            {
                string updated = functions[increment.Convention] + "(" + target + ")";
                return increment.IsPrefix
                    ? $"({target} = {updated})"
                    : $"(({target}, _) = ({updated}, {target})).Item2";
            }
            return $"Increment(ref {target}, {(increment.IsIncrement ? "1" : "-1")}, " +
                   $"{(increment.IsPrefix ? "true" : "false")}, {(increment.IsChecked ? "true" : "false")})";
        }

        /// <summary>
        /// The left operand is evaluated once. When the truth test accepts it, it is the result and
        /// the right operand is never evaluated; otherwise the combination gets both.
        /// </summary>
        private string UserConditionalOperator(BoundUserConditionalOperator conditional)
        {
            string left = $"__conditionalLeft{nextConditional++}";
            return $"({Expression(conditional.Left)} is var {left} ? " +
                   $"({functions[conditional.TruthTest]}({left}) ? {left} : " +
                   $"{functions[conditional.Combination]}({left}, {Expression(conditional.Right)})) : default!)";
        }

        /// <summary>
        /// The subject is evaluated once and the arms are tested in order as a chain of
        /// conditionals, so the first match decides. A declaration arm tests the type and binds its
        /// variable, a logical arm tests its alternatives, an arm without a pattern always matches
        /// and any other arm compares with its pattern. No match throws, as the interpreter does.
        /// </summary>
        private string SwitchExpression(BoundSwitchExpression expression)
        {
            string subject = $"__switchValue{nextConditional++}";
            string subjectType = Type(expression.Subject.ResolvedType);
            string resultType = Type(expression.ResolvedType);
            var chain = new StringBuilder();
            foreach (BoundSwitchExpressionArm arm in expression.Arms)
            {
                string condition;
                if (arm.DeclarationType is { } declarationType)
                {
                    string type = Type(declarationType);
                    string receiver = arm.DeclarationVariable is null
                        ? $"(({type}){subject})"
                        : Name(arm.DeclarationVariable);
                    condition = (arm.DeclarationVariable is null
                                    ? $"{subject} is {type}"
                                    : $"{subject} is {type} {receiver}") +
                                SwitchPropertyPredicate(receiver, arm.Properties);
                }
                else if (arm.LogicalAlternatives.Count != 0)
                    condition = SwitchLogicalPredicate(subject, subjectType, arm.LogicalAlternatives);
                else if (arm.Pattern is null)
                    condition = "true";
                else if (arm.RelationalOperator is null)
                    condition = $"EqualityComparer<{subjectType}>.Default.Equals({subject}, {Expression(arm.Pattern)})";
                else
                    condition = subject + Operator(arm.RelationalOperator.Value) + "(" + Expression(arm.Pattern) + ")";
                chain.Append('(').Append(condition).Append(") ? (").Append(resultType).Append(")(")
                    .Append(Expression(arm.Value)).Append(") : ");
            }
            chain.Append("throw new InvalidOperationException(\"The switch expression has no matching arm.\")");
            return $"({Expression(expression.Subject)} is var {subject} ? ({chain}) : default!)";
        }

        /// <summary>
        /// A quantity, or an array of quantities, prints in its preferred unit with the emitted
        /// FormatQuantity helpers; without a preferred unit the scale is 1, the offset 0 and the
        /// symbol the dimension. Every other argument is its plain expression.
        /// </summary>
        private string PrintArgument(BoundExpression argument)
        {
            string value = Expression(argument);
            bool collection = argument.ResolvedType.Kind is SemanticType.Array or SemanticType.View;
            TypeSymbol? measurement = argument.ResolvedType.Kind == SemanticType.Quantity
                ? argument.ResolvedType
                : collection && argument.ResolvedType.ElementType?.Kind == SemanticType.Quantity
                    ? argument.ResolvedType.ElementType
                    : null;
            if (measurement is null) return value;
            string scale = (measurement.PreferredUnit?.Scale ?? 1.0).ToString("R", CultureInfo.InvariantCulture) + "D";
            string offset = (measurement.PreferredUnit?.Offset ?? 0.0).ToString("R", CultureInfo.InvariantCulture) + "D";
            string symbol = JsonSerializer.Serialize(measurement.PreferredUnit?.Symbol ?? measurement.Dimension!.ToString());
            // Complex quantities are scaled without an offset; single marks the 32-bit form.
            if (measurement.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
            {
                string single = measurement.ElementType.Kind == SemanticType.ComplexFloat ? "true" : "false";
                return collection
                    ? $"FormatComplexQuantityCollection(((System.Collections.IEnumerable)({value})).Cast<Complex>(), {scale}, {symbol}, {single})"
                    : $"FormatComplexQuantity((Complex)({value}), {scale}, {symbol}, {single})";
            }
            return collection
                ? $"FormatQuantityCollection(((System.Collections.IEnumerable)({value})).Cast<double>(), {scale}, {offset}, {symbol})"
                : $"FormatQuantity((double)({value}), {scale}, {offset}, {symbol})";
        }

        /// <summary>
        /// User constructors and the implicit constructor are C# constructors of the emitted type,
        /// so the arguments go to `new` in source order. Initializers then set fields and
        /// properties through the generated setters and call the collection Add methods; a class
        /// instance goes through InitializeObject, a value through a local it can mutate.
        /// </summary>
        private string ObjectCreation(BoundObjectCreation creation)
        {
            string constructed = $"new {UserTypeName(creation.ResolvedType)}({string.Join(", ", creation.Arguments.Select(Expression))})";
            if (creation.Initializers.Count == 0 && creation.CollectionInitializers.Count == 0) return constructed;
            string instance = $"__instance{nextConditional++}";
            var body = new StringBuilder();
            foreach (BoundObjectInitializer initializer in creation.Initializers)
            {
                if (initializer.Field is { } field)
                    body.Append(instance).Append(".__ss_set_").Append(Sanitize(field.Name));
                else if (initializer.Property.SetterAccess is not null)
                    body.Append(instance).Append(".__ss_setp_").Append(Sanitize(initializer.Property.Name));
                else
                {
                    body.Append(instance).Append('.').Append(Sanitize(initializer.Property.BackingField!.Name))
                        .Append(" = ").Append(Expression(initializer.Value)).Append("; ");
                    continue;
                }
                body.Append('(').Append(Expression(initializer.Value)).Append("); ");
            }
            foreach (BoundCollectionInitializer initializer in creation.CollectionInitializers)
            {
                // "Bag.Add" on type Bag names the member Add.
                string method = initializer.Function.Name[(initializer.Function.DeclaringType!.Name.Length + 1)..];
                body.Append(instance).Append('.').Append(Sanitize(method)).Append('(')
                    .Append(string.Join(", ", initializer.Arguments.Select(Expression))).Append("); ");
            }
            return creation.Declaration.IsReferenceType
                ? $"InitializeObject({constructed}, {instance} => {{ {body}}})"
                : $"((Func<{UserTypeName(creation.ResolvedType)}>)(() => {{ var {instance} = {constructed}; {body}return {instance}; }}))()";
        }

        /// <summary>
        /// A typed C# lambda cast to the delegate type of the SS callable, whose block body is
        /// written by EmitBlock and cut back out of the shared builder.
        /// </summary>
        private string Lambda(BoundLambda lambda)
        {
            string parameters = string.Join(", ", lambda.Parameters.Select(parameter =>
                Type(parameter.ResolvedType) + " " + Name(parameter)));
            string body = Capture(() => EmitBlock(lambda.Body, 4));
            return $"(({Type(lambda.ResolvedType)})(({parameters}) =>{Environment.NewLine}{body}))";
        }

        /// <summary>
        /// Runs an emitting action and returns, and removes, the text it appended.
        /// </summary>
        private string Capture(Action emit)
        {
            int start = text.Length;
            emit();
            string written = text.ToString(start, text.Length - start);
            text.Length = start;
            return written;
        }

        /// <summary>
        /// Nested loops over the source and each additional from, inside an invoked Func. A join
        /// skips pairs whose keys differ, a group join collects the matching inner values into its
        /// group variable instead of looping. Lets are bound before the where test, as in the
        /// native back end. With orderings each accepted row is kept with its keys and arrival
        /// index and emitted after a sort that breaks ties by arrival, so equal keys keep source
        /// order. A grouping selector files each element under its key in first-appearance order.
        /// </summary>
        private string Query(BoundQuery query)
        {
            int id = nextLoop++;
            string result = $"__queryResult{id}", rows = $"__queryRows{id}";
            var grouping = query.Selector as BoundQueryGrouping;
            string emitRow;
            if (grouping is null)
                emitRow = $"{result}.Add({Expression(query.Selector)});";
            else
            {
                string keyType = Type(grouping.Key.ResolvedType);
                emitRow = $"{{ var __key{id} = {Expression(grouping.Key)}; int __group{id} = {result}.FindIndex(" +
                          $"__item{id} => EqualityComparer<{keyType}>.Default.Equals(__item{id}.Item1, __key{id})); " +
                          $"if (__group{id} < 0) {result}.Add((__key{id}, new {Type(TypeSymbol.ArrayOf(grouping.Element.ResolvedType))} {{ {Expression(grouping.Element)} }})); " +
                          $"else {result}[__group{id}].Item2.Add({Expression(grouping.Element)}); }}";
            }
            var code = new StringBuilder();
            code.Append("((Func<").Append(Type(query.ResolvedType)).Append(">)(() => { var ").Append(result)
                .Append(" = new ").Append(Type(query.ResolvedType)).Append("(); ");
            if (query.Orderings.Count != 0)
                code.Append("var ").Append(rows).Append(" = new List<(object[] Keys, int Index, Action Emit)>(); ");
            code.Append("foreach (var ").Append(Name(query.RangeVariable)).Append(" in ").Append(Expression(query.Source)).Append(") { ");
            int depth = 1;
            foreach (BoundQueryFrom from in query.AdditionalFroms)
            {
                if (from.IsGroupJoin)
                {
                    string group = Name(from.GroupVariable);
                    code.Append("var ").Append(group).Append(" = new ").Append(Type(from.GroupVariable.ResolvedType))
                        .Append("(); foreach (var ").Append(Name(from.Variable)).Append(" in ").Append(Expression(from.Source))
                        .Append(") if (Equals(").Append(Expression(from.OuterKey)).Append(", ").Append(Expression(from.InnerKey))
                        .Append(")) ").Append(group).Append(".Add(").Append(Name(from.Variable)).Append("); ");
                    continue;
                }
                code.Append("foreach (var ").Append(Name(from.Variable)).Append(" in ").Append(Expression(from.Source)).Append(") { ");
                depth++;
                if (from.IsJoin)
                    code.Append("if (!Equals(").Append(Expression(from.OuterKey)).Append(", ")
                        .Append(Expression(from.InnerKey)).Append(")) continue; ");
            }
            foreach (BoundQueryLet let in query.Lets)
                code.Append("var ").Append(Name(let.Variable)).Append(" = ").Append(Expression(let.Expression)).Append("; ");
            if (query.Predicate is not null)
                code.Append("if (!(").Append(Expression(query.Predicate)).Append(")) continue; ");
            if (query.Orderings.Count == 0) code.Append(emitRow);
            else
                code.Append(rows).Append(".Add((new object[] { ")
                    .Append(string.Join(", ", query.Orderings.Select(ordering => Expression(ordering.Key))))
                    .Append(" }, ").Append(rows).Append(".Count, () => { ").Append(emitRow).Append(" }));");
            code.Append(string.Concat(Enumerable.Repeat(" }", depth))).Append(' ');
            if (query.Orderings.Count != 0)
            {
                // Comparer<object>.Default compares keys with their own IComparable, as the
                // interpreter does; a descending key flips the sign.
                code.Append(rows).Append($".Sort((__left{id}, __right{id}) => {{ int __order{id}; ");
                for (int index = 0; index < query.Orderings.Count; index++)
                    code.Append($"__order{id} = Comparer<object>.Default.Compare(__left{id}.Keys[{index}], __right{id}.Keys[{index}]); ")
                        .Append($"if (__order{id} != 0) return {(query.Orderings[index].IsDescending ? "-" : "")}__order{id}; ");
                code.Append($"return __left{id}.Index.CompareTo(__right{id}.Index); }}); foreach (var __row{id} in {rows}) __row{id}.Emit(); ");
            }
            return code.Append("return ").Append(result).Append("; }))()").ToString();
        }

        /// <summary>
        /// Atomic operations are members of the emitted SsAtomicInt32, the parallel helpers take
        /// their arguments in the order the front end binds them.
        /// </summary>
        private string Concurrency(BoundConcurrencyCall call)
        {
            var arguments = call.Arguments.Select(Expression).ToArray();
            string Member(string name) => $"({arguments[0]}).{name}({string.Join(", ", arguments.Skip(1))})";
            return call.Operation switch
            {
                ConcurrencyOperation.AtomicInt32Create => $"new SsAtomicInt32({arguments[0]})",
                ConcurrencyOperation.AtomicInt32Load => Member("Load"),
                ConcurrencyOperation.AtomicInt32Store => Member("Store"),
                ConcurrencyOperation.AtomicInt32Exchange => Member("Exchange"),
                ConcurrencyOperation.AtomicInt32FetchAdd => Member("FetchAdd"),
                ConcurrencyOperation.AtomicInt32FetchSubtract => Member("FetchSubtract"),
                ConcurrencyOperation.AtomicInt32CompareExchange => Member("CompareExchange"),
                ConcurrencyOperation.CurrentThreadId => "Environment.CurrentManagedThreadId",
                ConcurrencyOperation.ProcessorCount => "Environment.ProcessorCount",
                ConcurrencyOperation.ParallelFor => $"ConcurrencyParallelFor({string.Join(", ", arguments)})",
                ConcurrencyOperation.ParallelReduce => $"ConcurrencyParallelReduce({string.Join(", ", arguments)})",
                _ => UnsupportedExpression(call)
            };
        }

        /// <summary>
        /// External targets go through ExternalCall. Base dispatch, free, static, constructor and
        /// property-accessor calls, and methods of kinds that get no C# members, call the generated
        /// function with the receiver as an ordinary argument. Other instance methods dispatch
        /// through the receiver's internal __ss_call_ entry, so overrides run.
        /// </summary>
        private string MethodOrFunctionCall(BoundFunctionCall call, string name)
        {
            FunctionSymbol function = call.Function;
            if (function.IsExternal) return ExternalCall(call, name);
            if (call.IsBaseDispatch || function.DeclaringType is null || function.IsStatic || function.IsConstructor ||
                IsPropertyAccessor(function) || function.DeclaringType.Kind is not (UserTypeKind.Class or UserTypeKind.Structure))
                return $"{name}({CallArguments(call)})";
            string member = function.Name[(function.DeclaringType.Name.Length + 1)..];
            string arguments = string.Join(", ", call.Arguments.Skip(1).Select((argument, index) =>
                ParameterModePrefix(function.Parameters[index + 1]) + Expression(argument)));
            return $"({Expression(call.Arguments[0])}).__ss_call_{Sanitize(member)}({arguments})";
        }
    }
}
