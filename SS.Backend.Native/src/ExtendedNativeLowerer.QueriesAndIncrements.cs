/*
 * Turns bound tree nodes into C++ source strings that the rest of the lowerer splices into its
 * output. Queries, ranges, slices and postfix increments become immediately invoked `[&]` lambdas,
 * so each one can stand where the C++ code expects an expression. Statement translation recurses
 * into itself for nested blocks. Method adapters are appended straight to the shared `source`
 * builder. Every translator looks up emitted function names in the `functions` map and draws
 * unique temporary names from the shared `conditionalId` counter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Native;
internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Builds a lambda that returns a shared vector of selected values. The body string handed to
    /// BuildQueryLoop is placed inside the loops over the source and any additional froms.
    /// </summary>
    private string Query(BoundQuery query)
    {
        // Two separate increments give the source and result different names, and any nested query
        // draws fresh numbers, so the generated locals never collide.
        string querySource = $"ss_query_source_{conditionalId++}"
, result = $"ss_query_result_{conditionalId++}";
        string range = StorageName(query.RangeVariable);
        // A query without a where clause uses the literal `true`, so every row passes.
        string predicate = query.Predicate is null ? "true" : Expression(query.Predicate);
        var grouping = query.Selector as BoundQueryGrouping;
        string lets = string.Join(string.Empty, query.Lets.Select(item => $"auto {StorageName(item.Variable)}={Expression(item.Expression)};"));
        // Holds the range variable first, then each additional from's continuation variable; tuple
        // positions in rowType, rowValue and outputBindings all follow this order.
        VariableSymbol[] queryVariables = new[] { query.RangeVariable }.Concat(query.AdditionalFroms.Select(item => item.ContinuationVariable)).ToArray();
        // Rows are buffered only when there are orderings; otherwise the grouping statement runs
        // inline and the result keeps source order.
        if (query.Orderings.Count != 0)
        {
            string rows = $"ss_query_rows_{conditionalId++}";
            string rowType = $"std::tuple<{string.Join(",", queryVariables.Select(variable => Type(variable.ResolvedType)))}>";
            string viewType = $"std::tuple<{string.Join(",", query.Lets.Select(item => Type(item.Variable.ResolvedType)))}>";
            string rowValue = $"std::make_tuple({string.Join(",", queryVariables.Select(StorageName))})";
            string viewValue = $"std::make_tuple({string.Join(",", query.Lets.Select(item => StorageName(item.Variable)))})";
            // The keys are evaluated once per row at collection time, after the lets, so a key may
            // refer to a let variable.
            string keyValue = $"std::make_tuple({string.Join(",", query.Orderings.Select(item => Expression(item.Key)))})";
            // For each key in turn, a smaller `a` returns true when ascending and false when
            // descending, and the reverse case flips this; only `operator<` is used. If every key
            // ties, the comparator falls through to the stored index, so equal keys keep their
            // source order. For example, keys (2) and (2) at indexes 0 and 5 keep index 0 first.
            string comparison = string.Join(string.Empty, query.Orderings.Select((ordering, index) =>
                $"if(std::get<{index}>(std::get<2>(a))<std::get<{index}>(std::get<2>(b)))return {(ordering.IsDescending ? "false" : "true")};" +
                $"if(std::get<{index}>(std::get<2>(b))<std::get<{index}>(std::get<2>(a)))return {(ordering.IsDescending ? "true" : "false")};"));
            string outputLets = string.Join(string.Empty, query.Lets.Select((item, index) => $"auto {StorageName(item.Variable)}=std::get<{index}>(std::get<1>(ss_query_row));"));
            string outputBindings = string.Join(string.Empty, queryVariables.Select((variable, index) => $"auto {StorageName(variable)}=std::get<{index}>(std::get<0>(ss_query_row));"));
            // The stored tuple holds: 0 the row variables, 1 the let values, 2 the keys, and 3 the
            // arrival index. The comparator and the output loop rely on these positions.
            string storedType = $"std::tuple<{rowType},{viewType},std::tuple<{string.Join(",", query.Orderings.Select(item => Type(item.Key.ResolvedType)))}>,std::size_t>";
            // The reserve assumes the source is pointer-like with `size()`. `ss_query_index`
            // increments after the filter, so it counts every visited row, not only those kept.
            // After sorting, each row's variables and lets are rebound under their original names,
            // so the grouping statement's text works unchanged.
            return $"[&](){{auto {querySource}={Expression(query.Source)};std::vector<{storedType}> {rows};{rows}.reserve({querySource}->size());std::size_t ss_query_index=0;{BuildQueryLoop($"{lets}if({predicate}){rows}.emplace_back({rowValue},{viewValue},{keyValue},ss_query_index);++ss_query_index;")}std::stable_sort({rows}.begin(),{rows}.end(),[](const auto&a,const auto&b){{{comparison}return std::get<3>(a)<std::get<3>(b);}});auto {result}=std::make_shared<std::vector<{Type(query.Selector.ResolvedType)}>>();{result}->reserve({rows}.size());for(const auto& ss_query_row:{rows}){{{outputBindings}{outputLets}{BuildGroupingStatement()}}}return {result};}}()";
        }
        // Unordered path: it filters and appends in one pass, with no intermediate buffer.
        return $"[&](){{auto {querySource}={Expression(query.Source)};auto {result}=std::make_shared<std::vector<{Type(query.Selector.ResolvedType)}>>();{BuildQueryLoop($"{lets}if({predicate}){{{BuildGroupingStatement()}}}")}return {result};}}()";

        // Nests one loop per from in queryVariables order around the body. A join skips rows whose
        // keys differ; a group join binds the matching elements as one array instead of looping.
        string BuildQueryLoop(string body)
        {
            var loop = new System.Text.StringBuilder($"for(const auto& {range}:*{querySource}){{");
            foreach (var from in query.AdditionalFroms)
            {
                string fromSource = $"ss_query_from_{conditionalId++}", item = StorageName(from.Variable);
                loop.Append($"auto {fromSource}={Expression(from.Source)};");
                if (from.IsGroupJoin)
                    loop.Append($"auto {StorageName(from.GroupVariable)}=std::make_shared<std::vector<{Type(from.Variable.ResolvedType)}>>();for(const auto& {item}:*{fromSource})if({Expression(from.OuterKey)}=={Expression(from.InnerKey)}){StorageName(from.GroupVariable)}->push_back({item});{{");
                else
                    loop.Append($"for(const auto& {item}:*{fromSource}){{").Append(from.IsJoin ? $"if(!({Expression(from.OuterKey)}=={Expression(from.InnerKey)}))continue;" : string.Empty);
            }
            return loop.Append(body).Append('}', query.AdditionalFroms.Count + 1).ToString();
        }

        // Appends the selected value, or files the element under its key: groups keep the order
        // in which their keys first appear, as in the interpreter.
        string BuildGroupingStatement()
        {
            if (grouping is null) return $"{result}->push_back({Expression(query.Selector)});";
            string key = $"ss_query_key_{conditionalId++}", element = $"ss_query_element_{conditionalId++}", group = $"ss_query_group_{conditionalId++}", elementType = Type(grouping.Element.ResolvedType);
            return $"{{auto {key}={Expression(grouping.Key)};{elementType} {element}={Expression(grouping.Element)};auto {group}=std::find_if({result}->begin(),{result}->end(),[&](const auto& ss_group){{return std::get<0>(ss_group)=={key};}});if({group}=={result}->end()){result}->push_back(std::make_tuple({key},std::make_shared<std::vector<{elementType}>>(std::initializer_list<{elementType}>{{{element}}})));else std::get<1>(*{group})->push_back({element});}}";
        }
    }

    /// <summary>
    /// Translates statements that appear inside lambda bodies, recursing for if, while, for and
    /// block bodies. A return with more than one value, a reference assignment without a variable,
    /// and any unlisted statement all reach the throwing default.
    /// </summary>
    private string LambdaStatement(BoundStatement statement) => statement switch
    {
        BoundVariableDeclaration variable => $"{Type(variable.Variable.ResolvedType)} {Name(variable.Variable)} = {Expression(variable.Initializer)};",
        BoundReturn { Values.Count: 0 } => "return;",
        BoundReturn { Values.Count: 1 } ret => "return " + Expression(ret.Values[0]) + ";",
        BoundAssignment assignment => Name(assignment.Variable) + " = " + Expression(assignment.Expression) + ";",
        BoundReferenceAssignment assignment when assignment.Variable is not null => StorageName(assignment.Variable) + " = " + Reference(assignment.Source) + ";",
        BoundFieldAssignment assignment => $"{Expression(assignment.Target)}{(assignment.Target.ResolvedType.UserType?.IsReferenceType == true ? "->" : ".")}{Sanitize(assignment.Field.Name)} = {Expression(assignment.Value)};",
        BoundPropertyAssignment { Property.BackingField: { } field } assignment => $"{Expression(assignment.Target)}{(assignment.Target.ResolvedType.UserType?.IsReferenceType == true ? "->" : ".")}{Sanitize(field.Name)} = {Expression(assignment.Value)};",
        BoundPropertyAssignment assignment => $"{functions[assignment.Property.Setter]}({Expression(assignment.Target)}, {Expression(assignment.Value)});",
        BoundIndexAssignment assignment => $"{(assignment.IsFromEnd ? "ss_at_from_end" : "ss_at")}({Expression(assignment.Target)}, {Expression(assignment.Index)}) = {Expression(assignment.Value)};",
        BoundExpressionStatement expression => Expression(expression.Expression) + ";",
        BoundIf conditional => $"if (static_cast<bool>({Expression(conditional.Condition)})) {LambdaStatement(conditional.ThenBlock)}{(conditional.ElseStatement is null ? string.Empty : " else " + LambdaStatement(conditional.ElseStatement))}",
        BoundWhile loop => "while (static_cast<bool>(" + Expression(loop.Condition) + ")) " + LambdaStatement(loop.Body),
        BoundThrow { IsRethrow: true } => "throw;",
        BoundThrow thrown => $"throw ss_failure({Expression(thrown.Code)}, {Expression(thrown.Message)});",
        BoundCStyleFor loop => $"{{ {(loop.Initializer is null ? string.Empty : LambdaStatement(loop.Initializer))} for (; static_cast<bool>({Expression(loop.Condition)}); {InlineStatement(loop.Increment)}) {LambdaStatement(loop.Body)} }}",
        BoundBlock { Statements: var statements } => "{ " + string.Join(' ', statements.Select(LambdaStatement)) + " }",
        _ => throw new InvalidOperationException($"Lambda statement '{statement.GetType().Name}' is not supported by native output.")
    };

    /// <summary>
    /// Matches by reference identity against each property's getter and setter. A function without
    /// a declaring type is never an accessor.
    /// </summary>
    private static bool IsPropertyAccessor(FunctionSymbol function)
    {
        var type = function.DeclaringType;
        return type is not null && type.Properties.Any(property => ReferenceEquals(property.Getter, function) || ReferenceEquals(property.Setter, function));
    }

    /// <summary>
    /// For every instance, non-abstract, non-constructor method that is not a property accessor,
    /// emits an out-of-class C++ member definition. The definition forwards to the method's free
    /// function, with the object passed as the first argument.
    /// </summary>
    private void EmitConventionalMethodAdapters(BoundProgram program)
    {
        foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>().Where(item => item.Function.DeclaringType is not null && !item.Function.IsConstructor && !item.Function.IsStatic && !item.Function.IsAbstract && !IsPropertyAccessor(item.Function)))
        {
            var method = declaration.Function;
            var type = method.DeclaringType!;
            // Members of generic types need their own template header and a type name that carries
            // the parameter list.
            if (type.TypeParameters.Count > 0)
            {
                source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">");
            }
            string objectType = type.TypeParameters.Count == 0 ? UserTypeName(type) : UserTypeName(type) + "<" + string.Join(", ", type.TypeParameters.Keys.Select(Sanitize)) + ">";
            // Drops the declaring type's name plus one following character. For a 5-character type
            // name and a 10-character method name, this keeps the last 4 characters. The method
            // name must start with the type name and be longer than it.
            string methodName = method.Name[(type.Name.Length + 1)..];
            // Parameter 0 is the receiver and is skipped, so the remaining parameters are numbered
            // from value0.
            source.Append(NormalType(method.ReturnType)).Append(' ').Append(objectType).Append("::").Append(Sanitize(methodName)).Append('(')
                .Append(string.Join(", ", method.Parameters.Skip(1).Select((parameter, index) => NativeMemberParameter(parameter, index)))).Append("){ ");
            if (method.ReturnType.Kind != SemanticType.Void) source.Append("return ");
            // The shared_ptr gets a no-op deleter, so the free function can receive `this` as a
            // shared pointer without freeing the object when that temporary pointer ends.
            source.Append(functions[method]).Append("(std::shared_ptr<").Append(objectType).Append(">(this,[](").Append(objectType).Append("*){})");
            // `value{index}` here matches the numbering NativeMemberParameter used when declaring
            // the parameters.
            for (int index = 0; index < method.Parameters.Count - 1; index++)
            {
                var parameter = method.Parameters[index + 1];
                source.Append(", ");
                // For in, ref and out parameters, the forwarded argument is the address of the
                // reference parameter.
                if (parameter.ParameterMode is ParameterMode.In or ParameterMode.Ref or ParameterMode.Out) source.Append('&');
                source.Append("value").Append(index);
            }
            source.AppendLine("); }");
        }
    }

    /// <summary>
    /// In parameters become const references, ref and out parameters become mutable references, and
    /// all others are passed by value.
    /// </summary>
    private static string NativeMemberParameter(VariableSymbol parameter, int index)
    {
        string type = NormalType(parameter.ResolvedType);
        return parameter.ParameterMode switch
        {
            ParameterMode.In => $"const {type}& value{index}",
            ParameterMode.Ref or ParameterMode.Out => $"{type}& value{index}",
            _ => $"{type} value{index}"
        };
    }

    /// <summary>
    /// A property with a backing field is read directly from the parenthesised target, which
    /// assumes the target is a user type. Otherwise the getter function is called with the target.
    /// </summary>
    private string PropertyAccess(BoundPropertyAccess property)
    {
        var field = property.Property.BackingField;
        if (field is not null)
        {
            string target = Expression(property.Target);
            return $"({target}){(property.Target.ResolvedType.UserType!.IsReferenceType ? "->" : ".")}{Sanitize(field.Name)}";
        }
        return $"{functions[property.Property.Getter]}({Expression(property.Target)})";
    }

    /// <summary>
    /// Wraps a measured value, or a collection or list of measured values, in a helper that
    /// displays it in the preferred unit. Any other argument is returned as its plain expression.
    /// </summary>
    private string PrintArgument(BoundExpression argument)
    {
        string value = Expression(argument);
        var measurement = argument.Type == SemanticType.Quantity ? argument.ResolvedType :
            argument.Type == SemanticType.Array && argument.ResolvedType.ElementType?.Kind == SemanticType.Quantity ? argument.ResolvedType.ElementType : null;
        if (measurement is null) return value;
        var unit = measurement.PreferredUnit;
        // Without a preferred unit, the scale is 1, the offset is 0 and the symbol is the
        // dimension's text.
        double scale = unit?.Scale ?? 1.0;
        double offset = unit?.Offset ?? 0.0;
        string symbol = Utf8Literal(unit?.Symbol ?? measurement.Dimension!.ToString());
        // Complex quantities pass only a scale, without an offset.
        if (measurement.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
        {
            // The "R" format with the invariant culture prints doubles so they round-trip, always
            // with a period as the decimal separator.
            return argument.Type == SemanticType.Array
                ? $"ss_complex_quantity_collection({value}, {scale.ToString("R", CultureInfo.InvariantCulture)}, {symbol})"
                : $"ss_complex_quantity_display({value}, {scale.ToString("R", CultureInfo.InvariantCulture)}, {symbol})";
        }
        // A single value is built with C++ brace initialisation; a collection goes through a
        // function call.
        return argument.Type == SemanticType.Array
            ? $"ss_quantity_collection({value}, {scale.ToString("R", CultureInfo.InvariantCulture)}, {offset.ToString("R", CultureInfo.InvariantCulture)}, {symbol})"
            : $"ss_quantity_display{{{value}, {scale.ToString("R", CultureInfo.InvariantCulture)}, {offset.ToString("R", CultureInfo.InvariantCulture)}, {symbol}}}";
    }

    /// <summary>
    /// Decimal plus returns the operand unchanged and decimal minus goes through a helper. Integer
    /// and byte minus choose the checked or unchecked helper. Every other case becomes a fully
    /// parenthesised C++ operator.
    /// </summary>
    private string Unary(BoundUnary unary)
    {
        string operand = Expression(unary.Operand);
        if (unary.OperatorKind == TokenKind.Plus && unary.Type == SemanticType.Decimal)
        {
            return operand;
        }
        if (unary.OperatorKind == TokenKind.Minus && unary.Type == SemanticType.Decimal)
        {
            return "ss_decimal_negate(" + operand + ")";
        }
        if (unary.OperatorKind == TokenKind.Minus && unary.Type is SemanticType.Int or SemanticType.Long)
        {
            return (unary.IsChecked ? "ss_negate" : "ss_unchecked_negate") + "(" + operand + ")";
        }
        return $"({Operator(unary.OperatorKind)}({operand}))";
    }

    /// <summary>
    /// A prefix form assigns the new value and yields it. A postfix form captures the old value in
    /// a lambda, assigns, and then returns the old value. For example, postfix on x=5 yields 5 and
    /// leaves x at 6.
    /// </summary>
    private string Increment(BoundIncrement increment)
    {
        string target = Name(increment.Variable);
        // A user-defined increment function, when present, replaces the built-in arithmetic and is
        // called with the current value.
        if (increment.Convention is not null)
        {
            string updated = functions[increment.Convention] + "(" + target + ")";
            return increment.IsPrefix ? $"({target} = {updated})" : $"([&](){{auto old={target};{target}={updated};return old;}}())";
        }
        if (increment.Type == SemanticType.Decimal)
        {
            string updated = (increment.IsIncrement ? "ss_decimal_add" : "ss_decimal_subtract") + "(" + target + ", ss_to_decimal(1))";
            return increment.IsPrefix ? $"({target} = {updated})" : $"([&](){{auto old={target};{target}={updated};return old;}}())";
        }
        string helper = increment.IsChecked
            ? (increment.IsIncrement ? "ss_add" : "ss_subtract")
            : (increment.IsIncrement ? "ss_unchecked_add" : "ss_unchecked_subtract");
        // The 1 is cast to the variable's resolved type, so both helper arguments share one type.
        string result = $"{helper}({target}, static_cast<{Type(increment.ResolvedType)}>(1))";
        return increment.IsPrefix ? $"({target} = {result})" : $"([&](){{auto old={target};{target}={result};return old;}}())";
    }

    /// <summary>
    /// The endpoints are widened to int64 and the range steps by +1 or -1 toward `last`; inclusive
    /// ranges compare with &lt;= or &gt;=. For example, 3 to 0 exclusive gives 3,2,1, and inclusive
    /// gives 3,2,1,0. The range 2 to 2 is empty when exclusive and gives [2] when inclusive. The
    /// loop breaks after pushing INT32_MAX or INT32_MIN.
    /// </summary>
    private string Range(BoundRange range)
    {
        string inclusive = range.IsInclusive ? "true" : "false";
        return $"([&](){{auto values=std::make_shared<std::vector<std::int32_t>>();std::int64_t first={Expression(range.Start)},last={Expression(range.End)},step=first<=last?1:-1;for(std::int64_t value=first;{inclusive}?(step>0?value<=last:value>=last):(step>0?value<last:value>last);value+=step){{values->push_back(static_cast<std::int32_t>(value));if(value==(step>0?INT32_MAX:INT32_MIN))break;}}return values;}}())";
    }

    /// <summary>
    /// The target is evaluated once, and then each index from the range is read with ss_at. For
    /// example, [a,b,c,d] sliced by exclusive 1 to 3 yields b,c.
    /// </summary>
    private string Slice(BoundSlice slice)
    {
        string source = Expression(slice.Target), range = Range(slice.Range);
        return $"([&](){{auto source={source};auto indexes={range};auto selected=std::make_shared<{VectorType(slice.ResolvedType.ElementType)}>();for(auto index:*indexes)selected->push_back(ss_at(source,index));return selected;}}())";
    }
}
