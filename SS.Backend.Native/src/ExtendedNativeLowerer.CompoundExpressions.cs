/*
 * Lowers bound expression nodes to C++ expression text, mostly as immediately invoked `[&]`
 * lambdas that bind operands to named temporaries, each in its own statement, so they are
 * evaluated once and in source order before the result is returned. Unique temporary names come
 * from the shared counter conditionalId, which each helper reads and then increments. Conditional
 * access and conditional assignment map their placeholder to the unwrapped value's name in
 * conditionalReceivers while the present branch is lowered, and always remove that entry
 * afterwards. Expressions are returned as strings. Statements are appended to the shared source
 * builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
	/// <summary>
	/// Expects one more text segment than expressions. The lambda starts the string with segment 0,
	/// then for each hole appends the rendered value and the segment after it. For example, with
	/// segments ["a", "b"], one expression x, alignment 5 and no format, it appends
	/// ss_interpolation_align(ss_display(x),5) and then "b".
	/// </summary>
	private string InterpolatedString(BoundInterpolatedString interpolation)
	{
		// The counter keeps the result variable distinct when interpolations are nested inside one
		// another.
		string result = $"ss_interpolation_{conditionalId++}";
		StringBuilder expression = new($"[&](){{std::string {result}={Utf8Literal(interpolation.TextSegments[0])};");
		for(int index = 0; index < interpolation.Expressions.Count; index++)
		{
			// A missing alignment becomes 0. When a format is present, the numeric helper always
			// receives an alignment, even if none was written.
			int alignment = interpolation.Alignments[index] ?? 0;
			string alignmentExpression = alignment.ToString(System.Globalization.CultureInfo.InvariantCulture);
			string value = PrintArgument(interpolation.Expressions[index]);
			string rendered = interpolation.Formats[index] switch
			{
				null => interpolation.Alignments[index] is not null ? $"ss_interpolation_align(ss_display({value}),{alignmentExpression})" : $"ss_display({value})",
				{} format => $"ss_interpolation_numeric({value},{alignmentExpression},{Utf8Literal(format)})"
			};
			expression.Append(result).Append("+=").Append(rendered).Append(';').
				Append(result).Append("+=").Append(Utf8Literal(interpolation.TextSegments[index + 1])).Append(';');
		}
		return expression.Append("return ").Append(result).Append(";}()").ToString();
	}

	/// <summary>
	/// JSON serialization turns each name into a double-quoted, escaped string literal. For a type
	/// printed as Foo, this yields ss_type_info{"Foo","SS.Foo"}.
	/// </summary>
	private static string TypeOf(BoundTypeOf typeOf)
	{
		string name = typeOf.TargetType.ToString();
		return $"ss_type_info{{{JsonSerializer.Serialize(name)},{JsonSerializer.Serialize("SS." + name)}}}";
	}

	private string ThrowExpression(BoundThrowExpression expression)
	{
		// The explicit return type lets a lambda whose body only throws stand where a value of the
		// expression's type is expected.
		return $"[&]() -> {Type(expression.ResolvedType)} {{throw ss_failure({Expression(expression.Code)},{Expression(expression.Message)});}}()";
	}

	/// <summary>
	/// Every term begins with "&amp;&amp;", so the result must be appended after an existing
	/// condition. An empty list yields an empty string. A property with nested patterns does not
	/// compare its own value. Instead the function recurses with the extended path and the field's
	/// type, which chooses "-&gt;" or "." again at each level. For example, reference-type receiver
	/// s and property X with value v give "&amp;&amp;(s-&gt;X==v)".
	/// </summary>
	private string SwitchPropertyPredicate(string receiver, TypeSymbol receiverType, IReadOnlyList<BoundSwitchPropertyPattern> properties)
	{
		string access = receiverType is { Kind: SemanticType.User, UserType.IsReferenceType: true } ? "->" : ".";
		StringBuilder predicate = new();
		foreach(BoundSwitchPropertyPattern property in properties)
		{
			string path = receiver + access + Sanitize(property.Field.Name);
			predicate.Append(property.Nested.Count == 0 ? $"&&({path}=={Expression(property.Value!)})" : SwitchPropertyPredicate(path, property.Field.Type, property.Nested));
		}
		return predicate.ToString();
	}

	/// <summary>
	/// The outer list is ORed and each inner list is ANDed, with every term parenthesized. For a
	/// non-decimal subject x, [[a, b], [c]] gives ((x op a)&amp;&amp;(x op b))||((x op c)). A term
	/// without a relational operator compares for equality. Decimal subjects go through
	/// ss_decimal_compare with a one-character predicate.
	/// </summary>
	private string SwitchLogicalPredicate(string subject, TypeSymbol subjectType, IReadOnlyList<IReadOnlyList<BoundSwitchLogicalPatternTerm>> alternatives)
	{
		return string.Join("||", alternatives.Select(alternative => "(" + string.Join("&&", alternative.Select(term =>
		{
			TokenKind comparison = term.RelationalOperator ?? TokenKind.EqualsEquals;
			string comparisonText = subjectType.Kind == SemanticType.Decimal
				? $"ss_decimal_compare({subject},{Expression(term.Value)},'{DecimalPredicate(comparison)}')"
				: subject + Operator(comparison) + Expression(term.Value);
			return term.Negated ? $"!({comparisonText})" : "(" + comparisonText + ")";
		})) + ")"));
	}

	/// <summary>
	/// Walks depth first. It yields a property's own value, when it has one, before the values of
	/// its nested properties.
	/// </summary>
	private static IEnumerable<BoundExpression> SwitchPropertyValues(IReadOnlyList<BoundSwitchPropertyPattern> properties)
	{
		foreach(BoundSwitchPropertyPattern property in properties)
		{
			if(property.Value is not null) yield return property.Value;
			foreach(BoundExpression expression in SwitchPropertyValues(property.Nested)) yield return expression;
		}
	}

	/// <summary>
	/// Any other operation goes to UnsupportedExpression rather than throwing here.
	/// </summary>
	private string Cancellation(BoundCancellationOperation cancellation)
	{
		return cancellation.Operation switch
		{
			CancellationOperation.Cancel => $"ss_cancel({Expression(cancellation.Target)})",
			CancellationOperation.ThrowIfCancellationRequested => $"ss_throw_if_cancelled({Expression(cancellation.Target)})",
			CancellationOperation.IsCancellationRequested => $"ss_is_cancelled({Expression(cancellation.Target)})",
			_ => UnsupportedExpression(cancellation)
		};
	}

	private string ConditionalAccess(BoundConditionalAccess access)
	{
		// The source and value names share one counter value, because only the second line
		// increments it.
		string receiver = $"ss_conditional_source_{conditionalId}";
		string value = $"ss_conditional_value_{conditionalId++}";
		// WhenPresent refers to the unwrapped receiver through this placeholder, so the mapping
		// must exist before WhenPresent is lowered. The finally block removes it even if lowering
		// throws.
		conditionalReceivers.Add(access.Placeholder, value);
		try
		{
			string present = Expression(access.WhenPresent);
			string result = Type(access.ResolvedType);
			// When WhenPresent already has the receiver's kind, its value is returned as it is.
			// Otherwise it is lifted into the result type: with ::ok for a failable receiver, or
			// by brace initialization for any other receiver.
			string lifted = access.WhenPresent.ResolvedType.Kind == access.Receiver.ResolvedType.Kind
				? present
				: access.Receiver.ResolvedType.Kind == SemanticType.Result ? result + "::ok(" + present + ")" : result + "{" + present + "}";
			// An absent failable receiver passes its own error on. Any other absent receiver
			// yields a default-constructed result.
			string absent = access.Receiver.ResolvedType.Kind == SemanticType.Result ? result + "::error(" + receiver + ".error_value())" : result + "{}";
			// The receiver is evaluated once. Only when it tests true is it dereferenced into the
			// value variable that the lowered WhenPresent uses.
			return $"[&](){{auto {receiver}={Expression(access.Receiver)};if(!{receiver})return {absent};auto {value}=*{receiver};return {lifted};}}()";
		}
		finally { conditionalReceivers.Remove(access.Placeholder); }
	}

	/// <summary>
	/// Statement form of conditional access. The receiver is evaluated once, and the body is
	/// emitted inside an if block, indented two more spaces, only for a receiver that tests true.
	/// </summary>
	private void EmitConditionalAssignment(BoundConditionalAssignment assignment, int indent)
	{
		string prefix = new(' ', indent);
		string receiver = $"ss_conditional_source_{conditionalId}";
		string value = $"ss_conditional_value_{conditionalId++}";
		source.Append(prefix).Append("auto ").Append(receiver).Append("=").Append(Expression(assignment.Receiver)).AppendLine(";");
		source.Append(prefix).Append("if(").Append(receiver).AppendLine("){");
		source.Append(prefix).Append("  auto ").Append(value).Append("=*").Append(receiver).AppendLine(";");
		conditionalReceivers.Add(assignment.Placeholder, value);
		try { EmitStatement(assignment.WhenPresent, indent + 2, topLevel: false); }
		finally { conditionalReceivers.Remove(assignment.Placeholder); }
		source.Append(prefix).AppendLine("}");
	}

	private string Coalesce(BoundCoalesce coalesce)
	{
		string temp = $"ss_coalesce_{conditionalId++}";
		// The optional is evaluated once. C++ evaluates only the chosen branch of ?:, so the
		// fallback runs only when the optional is empty.
		return $"[&](){{auto {temp}={Expression(coalesce.Optional)};return {temp}?*{temp}:{Expression(coalesce.Fallback)};}}()";
	}

	/// <summary>
	/// Each argument is bound to a temporary in order before the print call. The temporary names
	/// are fixed, but each set lives in its own lambda scope, so nested prints shadow rather than
	/// clash.
	/// </summary>
	private string Print(BoundPrintCall print)
	{
		string[] temps = print.Arguments.Select((_, index) => $"ss_print_arg_{index}").ToArray();
		string declarations = string.Join(' ', print.Arguments.Select((argument, index) => $"auto {temps[index]} = {PrintArgument(argument)};"));
		string call = print.AppendNewLine ? "ss_print_line" : "ss_print";
		return $"[&](){{ {declarations} {call}({string.Join(", ", temps)}); }}()";
	}

	/// <summary>
	/// With a constructor symbol, the arguments are evaluated first. Storage is then created,
	/// shared for reference types and a plain value otherwise. Types with a primary constructor get
	/// each instance field value-initialized. The constructor function is then called with the
	/// instance as its first argument. Without a constructor symbol, the arguments go straight to
	/// the C++ constructor, and a lambda is used only when there are arguments. Both paths end in
	/// ObjectInitializers.
	/// </summary>
	private string ObjectCreation(BoundObjectCreation creation)
	{
		string typeName = UserTypeName(creation.ResolvedType);
		string[] argumentNames = creation.Arguments.Select((_, index) => $"ss_constructor_arg_{index}").ToArray();
		string argumentDeclarations = string.Join(' ', creation.Arguments.Select((argument, index) => $"auto {argumentNames[index]}={Expression(argument)};"));
		string arguments = string.Join(", ", argumentNames);
		if(creation.Constructor is not null)
		{
			string fieldDefaults = creation.Declaration.HasPrimaryConstructor
				? string.Join(", ", creation.Declaration.InstanceFields.Select(item => NormalType(item.Type) + "{}")) : "";
			string storage = creation.Declaration.IsReferenceType ? $"ss_make_shared<{typeName}>({fieldDefaults})" : typeName + "(" + fieldDefaults + ")";
			// functions maps a function symbol to its emitted C++ name.
			string constructor = functions[creation.Constructor];
			string instance = creation.Declaration.IsReferenceType ? "instance" : "instance";
			string constructed = $"[&](){{ {argumentDeclarations} auto instance={storage}; {constructor}({instance}{(arguments.Length == 0 ? "" : ", " + arguments)}); return instance; }}()";
			return ObjectInitializers(creation, constructed);
		}
		string direct = creation.Declaration.IsReferenceType ? $"ss_make_shared<{typeName}>({arguments})" : typeName + "(" + arguments + ")";
		string value = creation.Arguments.Count == 0 ? direct : $"[&](){{{argumentDeclarations}return {direct};}}()";
		return ObjectInitializers(creation, value);
	}

	/// <summary>
	/// Returns the constructed text unchanged when there is nothing to apply. Otherwise it binds
	/// the instance once and applies member initializers in order, then collection initializers. A
	/// field is assigned directly. A property uses its backing field when it has one, and otherwise
	/// calls its setter function with the instance.
	/// </summary>
	private string ObjectInitializers(BoundObjectCreation creation, string constructed)
	{
		if(creation.Initializers.Count == 0 && creation.CollectionInitializers.Count == 0) return constructed;
		StringBuilder value = new("[&](){auto instance=" + constructed + ";");
		string access = creation.Declaration.IsReferenceType ? "->" : ".";
		foreach(BoundObjectInitializer initializer in creation.Initializers)
		{
			if(initializer.Field is { } field) value.Append("instance").Append(access).Append(Sanitize(field.Name)).Append('=').Append(Expression(initializer.Value)).Append(';');
			else if(initializer.Property.BackingField is { } backingField) value.Append("instance").Append(access).Append(Sanitize(backingField.Name)).Append('=').Append(Expression(initializer.Value)).Append(';');
			else value.Append(functions[initializer.Property.Setter!]).Append("(instance,").Append(Expression(initializer.Value)).Append(");");
		}
		foreach(BoundCollectionInitializer initializer in creation.CollectionInitializers)
		{
			// Strips the "DeclaringType." prefix from the function name to get the member name.
			// For example, "Bag.Add" on type Bag gives "Add".
			string method = initializer.Function.Name[(initializer.Function.DeclaringType.Name.Length + 1)..];
			value.Append("instance").Append(access).Append(Sanitize(method)).Append('(')
				.Append(string.Join(", ", initializer.Arguments.Select(Expression))).Append(");");
		}
		return value.Append("return instance;}()").ToString();
	}

	private string FieldAccess(BoundFieldAccess field)
	{
		string target = Expression(field.Target);
		// The target is parenthesized so its operators bind before the member access.
		return $"({target}){(field.Target.ResolvedType.UserType.IsReferenceType ? "->" : ".")}{Sanitize(field.Field.Name)}";
	}

	/// <summary>
	/// Base dispatch, free, static, constructor and property accessor calls go to the named
	/// function, with the receiver passed as an ordinary argument. Other calls become member calls
	/// on argument 0. With two or more explicit arguments, the receiver and arguments are bound to
	/// temporaries in order.
	/// </summary>
	private string MethodOrFunctionCall(BoundFunctionCall call, string target)
	{
		if(call.IsBaseDispatch || call.Function.DeclaringType is null || call.Function.IsStatic || call.Function.IsConstructor || IsPropertyAccessor(call.Function))
			return OrderedCall(target, call.Arguments.Select((argument, index) => CallArgument(call.Function, argument, index)).ToArray());
		string name = call.Function.Name[(call.Function.DeclaringType.Name.Length + 1)..];
		string receiver = Expression(call.Arguments[0]);
		string operation = call.Arguments[0].ResolvedType.UserType?.IsReferenceType == true ? "->" : ".";
		string[] arguments = call.Arguments.Skip(1).Select(Expression).ToArray();
		if(arguments.Length < 2) return $"({receiver}){operation}{Sanitize(name)}({string.Join(", ", arguments)})";
		int callId = conditionalId++;
		string receiverTemp = $"ss_call_receiver_{callId}";
		string[] temporaries = arguments.Select((_, index) => $"ss_call_arg_{callId}_{index}").ToArray();
		// Aligns the explicit arguments with the trailing parameters. For example, 3 parameters
		// and 2 arguments give an offset of 1, so argument 0 reads the mode of parameter 1.
		int parameterOffset = call.Function.Parameters.Count - arguments.Length;
		string declarations = $"auto {receiverTemp}={receiver}; " + string.Join(' ', arguments.Select((argument, index) =>
		{
			ParameterMode mode = call.Function.Parameters[index + parameterOffset].ParameterMode;
			// auto&& keeps reference and out arguments bound to their referent instead of copying
			// them.
			string declaredType = mode is ParameterMode.Ref or ParameterMode.Out ? "auto&&" : "auto";
			return $"{declaredType} {temporaries[index]}={argument};";
		}));
		return $"([&](){{{declarations} return ({receiverTemp}){operation}{Sanitize(name)}({string.Join(", ", temporaries)});}}())";
	}

	/// <summary>
	/// Zero or one argument has no ordering to enforce, so the call is emitted directly. Otherwise
	/// each argument is evaluated into its own temporary, left to right.
	/// </summary>
	private string OrderedCall(string target, IReadOnlyList<string> arguments)
	{
		if(arguments.Count < 2) return target + "(" + string.Join(", ", arguments) + ")";
		int callId = conditionalId++;
		string[] temporaries = arguments.Select((_, index) => $"ss_call_arg_{callId}_{index}").ToArray();
		string declarations = string.Join(' ', arguments.Select((argument, index) => $"auto {temporaries[index]}={argument};"));
		return $"([&](){{{declarations} return {target}({string.Join(", ", temporaries)});}}())";
	}

	/// <summary>
	/// When there are arguments, the callable expression is evaluated into a temporary first, so it
	/// runs before any argument.
	/// </summary>
	private string OrderedCallableCall(string callable, IReadOnlyList<string> arguments)
	{
		if(arguments.Count == 0) return callable + "()";
		int callId = conditionalId++;
		string target = $"ss_call_target_{callId}";
		string[] temporaries = arguments.Select((_, index) => $"ss_call_arg_{callId}_{index}").ToArray();
		string declarations = $"auto {target}={callable}; " + string.Join(' ', arguments.Select((argument, index) => $"auto {temporaries[index]}={argument};"));
		return $"([&](){{{declarations} return {target}({string.Join(", ", temporaries)});}}())";
	}

	/// <summary>
	/// Each operation reads fixed argument positions. For example, compare-exchange reads five and
	/// load reads two. An unknown operation throws here, unlike in Cancellation.
	/// </summary>
	private string Concurrency(BoundConcurrencyCall call)
	{
		return call.Operation switch
		{
			ConcurrencyOperation.AtomicInt32Create => "std::make_shared<ss_atomic_i32>(" + Expression(call.Arguments[0]) + ")",
			ConcurrencyOperation.AtomicInt32Load => $"ss_atomic_load({Expression(call.Arguments[0])}, {Expression(call.Arguments[1])})",
			ConcurrencyOperation.AtomicInt32Store => $"ss_atomic_store({Expression(call.Arguments[0])}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
			ConcurrencyOperation.AtomicInt32Exchange => $"ss_atomic_exchange({Expression(call.Arguments[0])}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
			ConcurrencyOperation.AtomicInt32FetchAdd => $"ss_atomic_fetch_add({Expression(call.Arguments[0])}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
			ConcurrencyOperation.AtomicInt32FetchSubtract => $"ss_atomic_fetch_subtract({Expression(call.Arguments[0])}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
			ConcurrencyOperation.AtomicInt32CompareExchange => $"ss_atomic_compare_exchange({Expression(call.Arguments[0])}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])}, {Expression(call.Arguments[3])}, {Expression(call.Arguments[4])})",
			ConcurrencyOperation.CurrentThreadId => "ss_current_thread_id()",
			ConcurrencyOperation.ProcessorCount => "static_cast<std::int32_t>(std::max(1u, std::thread::hardware_concurrency()))",
			ConcurrencyOperation.ParallelFor => "ss_concurrency_parallel_for(" + string.Join(", ", call.Arguments.Select(Expression)) + ")",
			ConcurrencyOperation.ParallelReduce => "ss_concurrency_parallel_reduce(" + string.Join(", ", call.Arguments.Select(Expression)) + ")",
			_ => throw new InvalidOperationException("Unknown concurrency operation.")
		};
	}

	/// <summary>
	/// The invocation text is placed between the parenthesized receiver and the argument list. With
	/// arguments, the receiver is evaluated before them, in order.
	/// </summary>
	private string OrderedReceiverCall(string receiver, string invocation, IReadOnlyList<string> arguments)
	{
		if(arguments.Count == 0) return $"({receiver}){invocation}()";
		int callId = conditionalId++;
		string receiverTemp = $"ss_call_receiver_{callId}";
		string[] temporaries = arguments.Select((_, index) => $"ss_call_arg_{callId}_{index}").ToArray();
		string declarations = $"auto {receiverTemp}={receiver}; " + string.Join(' ', arguments.Select((argument, index) => $"auto {temporaries[index]}={argument};"));
		return $"([&](){{{declarations} return ({receiverTemp}){invocation}({string.Join(", ", temporaries)});}}())";
	}

	/// <summary>
	/// The left operand is evaluated once. When the truth test accepts it, it is returned and the
	/// right operand is never evaluated. Otherwise the combination function receives the left and
	/// right operands.
	/// </summary>
	private string UserConditionalOperator(BoundUserConditionalOperator conditional)
	{
		string temp = $"ss_conditional_{conditionalId++}";
		string test = functions[conditional.TruthTest];
		string combination = functions[conditional.Combination];
		return $"([&](){{auto {temp}={Expression(conditional.Left)};return {test}({temp})?{temp}:{combination}({temp},{Expression(conditional.Right)});}}())";
	}

	/// <summary>
	/// By-value parameters get the plain expression. For reference modes, a bound variable uses its
	/// reference form. Any other expression is wrapped in ss_in_reference for in-parameters, or has
	/// its address taken for ref and out parameters.
	/// </summary>
	private string CallArgument(FunctionSymbol function, BoundExpression argument, int index)
	{
		ParameterMode mode = function.Parameters[index].ParameterMode;
		if(mode is not (ParameterMode.Ref or ParameterMode.In or ParameterMode.Out)) return Expression(argument);
		if(argument is BoundVariable bound) return Reference(bound.Variable);
		return mode == ParameterMode.In ? "ss_in_reference(" + Expression(argument) + ")" : "&(" + Expression(argument) + ")";
	}

	/// <summary>
	/// Each captured variable is copied into the closure under its storage name. A parameter that
	/// inner closures capture is received under its input name and rebound into a cell under its
	/// storage name. The captured storage names also go to the closure constructor through
	/// ss_capture_nodes, or an empty vector when nothing is captured.
	/// </summary>
	private string Lambda(BoundLambda lambda)
	{
		string capture = string.Join(", ", lambda.Captures.Select(variable => StorageName(variable) + "=" + StorageName(variable)));
		string parameters = string.Join(", ", lambda.Parameters.Select(parameter => "[[maybe_unused]] " + NormalType(parameter.ResolvedType) +
			" " + (capturedVariables.Contains(parameter) ? InputName(parameter) : StorageName(parameter))));
		string declarations = string.Join(' ', lambda.Parameters.Where(capturedVariables.Contains).Select(parameter =>
			$"auto {StorageName(parameter)}=ss_make_cell<{NormalType(parameter.ResolvedType)}>({InputName(parameter)});"));
		string body = string.Join(' ', lambda.Body.Statements.Select(LambdaStatement));
		string captures = string.Join(", ", lambda.Captures.Select(StorageName));
		string keepAlive = captures.Length == 0 ? "std::vector<std::shared_ptr<ss_cycle_object>>{}" : "ss_capture_nodes(" + captures + ")";
		// mutable allows the body to modify its copied captures.
		return $"{NormalType(lambda.ResolvedType)}([{capture}]({parameters}) mutable {{ {declarations} {body} }}, {keepAlive})";
	}
}
