/*
 * Turns bound functions and statements into C++ text appended to the shared `source` buffer. The
 * function emitters write a signature built from `ParameterDeclaration`, unpack captured
 * parameters, and pass each body statement to `EmitStatement`. `EmitStatement` writes a
 * source-position update before every statement, then dispatches on the statement kind, recursing
 * through `EmitBlock`, `EmitFor` and `EmitCStyleFor` with growing indentation. Several pieces of
 * state are shared: the `loopId` counter makes each generated C++ name unique, `emittingAsync`
 * picks `co_return` over `return`, `differentiating` is set around differentiated signatures and
 * bodies, and `executionBlock` tracks the enclosing execution block. The Jacobian and
 * nonlinear-solve wrappers call functions whose names they look up in `functions` and
 * `differentiatedFunctions`.
 */
namespace SS.Backend.Native;

using System.Globalization;
using System.Text.Json;
using SS.Compiler;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Writes one ordinary function: template prefix, signature, captured-parameter setup, a
    /// `(void)` use of every parameter, an optional chained constructor call, then the body
    /// statements at indent 2.
    /// </summary>
    private void EmitFunction(BoundFunctionDeclaration declaration)
    {
        var function = declaration.Function;
        // `emittingAsync` is saved here and restored at the end, so whatever was being emitted
        // before this function sees its own async mode again.
        var wasAsync = emittingAsync;
        emittingAsync = function.IsAsync;
        EmitTemplatePrefix(function);
        source.Append(Type(function.ReturnType)).Append(' ').Append(functions[function]).Append('(').Append(string.Join(", ", function.Parameters.Select((parameter, index) => ParameterDeclaration(declaration, index, false)))).AppendLine(") { ss_call_guard ss_guard; ss_cycle_scope ss_function_cycle_scope;");
        EmitCapturedParameters(declaration, false);
        // Each parameter is cast to void so that parameters the body never reads still count as
        // used.
        foreach (var parameter in function.Parameters) source.Append("  (void)").Append(Name(parameter)).AppendLine(";");
        // The chained constructor runs before any body statement. It receives the first parameter
        // as its first argument, followed by the chained arguments: with none it becomes
        // `Base(p0);`, and with one argument `a` it becomes `Base(p0, a);`.
        if (function.ChainedConstructor is not null) source.Append("  ").Append(functions[function.ChainedConstructor]).Append('(').Append(Name(function.Parameters[0])).Append(function.ChainedArguments.Count == 0 ? string.Empty : ", " + string.Join(", ", function.ChainedArguments.Select(Expression))).AppendLine(");");
        foreach (var statement in declaration.Body.Statements) EmitStatement(statement, 2);
        source.AppendLine("}");
        emittingAsync = wasAsync;
    }

    /// <summary>
    /// Writes `template &lt;...&gt;` when the function or its declaring type has type parameters,
    /// and writes nothing when both have none.
    /// </summary>
    private void EmitTemplatePrefix(FunctionSymbol function)
    {
        // The declaring type's parameters come first, then the function's own, and ordinal
        // `Distinct` keeps a shared name only once. For type `T` and function `T, U` the result is
        // `template <typename T, typename U>`, with each name passed through `Sanitize`.
        var templates = (function.DeclaringType?.TypeParameters.Keys ?? []).Concat(function.TypeParameters.Keys).Distinct(StringComparer.Ordinal).ToArray();
        if (templates.Length == 0) return;
        source.Append("template <").Append(string.Join(", ", templates.Select(name => "typename " + Sanitize(name)))).AppendLine(">");
    }

    /// <summary>
    /// Writes only the prototype of the differentiated variant. `differentiating` stays true while
    /// this line is built and is cleared afterwards.
    /// </summary>
    private void EmitDifferentiatedPrototype(BoundFunctionDeclaration declaration)
    {
        differentiating = true;
        source.Append(Type(declaration.Function.ReturnType)).Append(' ').Append(differentiatedFunctions[declaration.Function]).Append('(').Append(string.Join(", ", declaration.Function.Parameters.Select((parameter, index) => ParameterDeclaration(declaration, index, true)))).AppendLine(");");
        differentiating = false;
    }

    /// <summary>
    /// Writes the differentiated body under the name from `differentiatedFunctions`. Unlike
    /// `EmitFunction`, it writes no template prefix, no `(void)` parameter uses and no chained
    /// constructor call, and it leaves `emittingAsync` unchanged.
    /// </summary>
    private void EmitDifferentiatedFunction(BoundFunctionDeclaration declaration)
    {
        differentiating = true;
        source.Append(Type(declaration.Function.ReturnType)).Append(' ').Append(differentiatedFunctions[declaration.Function]).Append('(').Append(string.Join(", ", declaration.Function.Parameters.Select((parameter, index) => ParameterDeclaration(declaration, index, true)))).AppendLine(") { ss_call_guard ss_guard; ss_cycle_scope ss_function_cycle_scope;");
        EmitCapturedParameters(declaration, true);
        foreach (var statement in declaration.Body.Statements) EmitStatement(statement, 2);
        source.AppendLine("}");
        differentiating = false;
    }

    /// <summary>
    /// Writes a wrapper with the original function's parameters that returns the Jacobian as one
    /// flat vector of doubles. Each output value contributes `width` consecutive entries, where
    /// `width` is the size of the active argument.
    /// </summary>
    private void EmitJacobian(BoundJacobianCall request, string name)
    {
        var call = request.FunctionCall;
        var declaration = Declaration(call.Function);
        source.Append("std::shared_ptr<std::vector<double>> ").Append(name).Append('(').Append(string.Join(", ", call.Function.Parameters.Select((parameter, index) => ParameterDeclaration(declaration, index, false)))).AppendLine(") {");
        EmitCapturedParameters(declaration, false);
        // `width` is read from the active parameter through `->size()`, and it is also stored in
        // `ss_ad_width` before any argument is converted.
        source.Append("  std::size_t width = ").Append(Name(call.Function.Parameters[request.ActiveArgumentIndex])).AppendLine("->size(); ss_ad_width = width;");
        // The arena is reset before the differentiated call, so each Jacobian evaluation starts
        // from an empty arena.
        source.AppendLine("  ss_ad_arena.reset();");
        var arguments = new List<string>();
        for (var index = 0; index < call.Function.Parameters.Count; index++)
        {
            var parameter = call.Function.Parameters[index];
            var value = Name(parameter);
            // Every parameter is passed through `DifferentiatedArgument` with the literal width
            // expression `width`; the active index is forwarded so that the call can tell the
            // active argument from the others.
            arguments.Add(DifferentiatedArgument(call.Function, parameter, index, value, request.ActiveArgumentIndex, "width"));
        }
        source.Append("  auto result = ").Append(differentiatedFunctions[call.Function]).Append('(').Append(string.Join(", ", arguments)).AppendLine(");");
        source.AppendLine("  auto matrix = std::make_shared<std::vector<double>>(); matrix->reserve(result->size()*width);");
        // Output values whose derivative is inactive get `width` zeros. For an active argument of
        // size 3 and a result of size 2, the matrix therefore holds 6 doubles: three for the first
        // output, then three for the second.
        source.AppendLine("  for(const auto& value:*result){if(value.derivative.is_active())matrix->insert(matrix->end(),value.derivative.begin(),value.derivative.end());else matrix->insert(matrix->end(),width,0.0);}");
        source.AppendLine("  return matrix;");
        source.AppendLine("}");
    }

    /// <summary>
    /// Writes a wrapper that adds absolute tolerance, relative tolerance and maximum iterations to
    /// the original parameters and returns the five-element tuple produced by `ss_nonlinear_solve`.
    /// </summary>
    private void EmitNonlinearSolve(BoundNonlinearSolveCall request, string name)
    {
        var call = request.FunctionCall;
        var declaration = Declaration(call.Function);
        const string ReturnType = "std::tuple<std::shared_ptr<std::vector<double>>, std::shared_ptr<std::vector<double>>, std::int32_t, bool, std::string>";
        source.Append(ReturnType).Append(' ').Append(name).Append('(').Append(string.Join(", ", call.Function.Parameters.Select((parameter, index) => ParameterDeclaration(declaration, index, false)))).AppendLine(", double absolute_tolerance, double relative_tolerance, std::int32_t maximum_iterations) {");
        EmitCapturedParameters(declaration, false);
        // The plain-call argument list swaps the active parameter for the lambda's `current`. For
        // parameters `(a, x, b)` with active index 1, the call becomes `f(a, current, b)`.
        var original = call.Function.Parameters.Select((parameter, index) => index == request.ActiveArgumentIndex ? "current" : Name(parameter)).ToList();
        var derivative = new List<string>();
        for (var index = 0; index < call.Function.Parameters.Count; index++)
        {
            var parameter = call.Function.Parameters[index];
            var value = Name(parameter);
            // The differentiated argument list uses the same swap, and its width expression
            // `current->size()` is evaluated inside the lambda, so it follows the size of the
            // value being solved for.
            var fixedValue = index == request.ActiveArgumentIndex ? "current" : value;
            derivative.Add(DifferentiatedArgument(call.Function, parameter, index, fixedValue, request.ActiveArgumentIndex, "current->size()"));
        }
        // The starting value is the active parameter itself. Both lambdas capture by reference,
        // and the derivative lambda sets `ss_ad_width` and resets the arena before every
        // differentiated call.
        source.Append("  return ss_nonlinear_solve(").Append(Name(call.Function.Parameters[request.ActiveArgumentIndex])).Append(", [&](const auto& current){return ").Append(functions[call.Function]).Append('(').Append(string.Join(", ", original)).Append(");}, [&](const auto& current){ss_ad_width=current->size();ss_ad_arena.reset();return ").Append(differentiatedFunctions[call.Function]).Append('(').Append(string.Join(", ", derivative)).AppendLine(");}, absolute_tolerance, relative_tolerance, maximum_iterations);");
        source.AppendLine("}");
    }

    /// <summary>
    /// Lowers one statement at the given indentation. `topLevel` changes declarations and
    /// assignments from new locals into plain assignments to names that already exist.
    /// </summary>
    private void EmitStatement(
        BoundStatement statement,
        int indent,
        bool topLevel = false)
    {
        var indentation = new string(' ', indent);
        // Every statement kind first updates `ss_source`, `ss_line` and `ss_column`, even kinds
        // that produce no further text. The statement's own source name is preferred, and
        // `sourceName` is used when it has none.
        source.Append(indentation).Append("ss_source = &")
            .Append(SourceConstant(statement.SourceName ?? sourceName)).Append("; ss_line = ")
            .Append(statement.Span.Start.Line).Append("; ss_column = ")
            .Append(statement.Span.Start.Column).AppendLine(";");

        switch (statement)
        {
            // A captured variable outside the top level is wrapped as `auto storage =
            // ss_make_cell<T>(init);`, and at the top level it becomes `name = init;`. A variable
            // that is not captured becomes `T name = init;`, or `name = init;` at the top level.
            case BoundVariableDeclaration declaration:
                source.Append(indentation);
                if (capturedVariables.Contains(declaration.Variable))
                {
                    if (topLevel)
                    {
                        source.Append(Name(declaration.Variable));
                    }
                    else
                    {
                        source.Append("auto ").Append(StorageName(declaration.Variable))
                            .Append(" = ss_make_cell<").Append(Type(declaration.Variable.ResolvedType)).Append('>');
                    }

                    // The same initializer is written either as assignment syntax or as the
                    // constructor argument of the cell, depending on `topLevel`.
                    source.Append(topLevel ? " = " : "(").Append(Expression(declaration.Initializer)).AppendLine(topLevel ? ";" : ");");
                }
                else
                {
                    if (!topLevel)
                    {
                        source.Append(Type(declaration.Variable.ResolvedType)).Append(' ');
                    }

                    source.Append(Name(declaration.Variable)).Append(" = ")
                        .Append(Expression(declaration.Initializer)).AppendLine(";");
                }

                break;
            // A reference declaration becomes a pointer under the variable's storage name;
            // read-only references get a `const` pointee.
            case BoundReferenceDeclaration declaration:
                source.Append(indentation);
                if (declaration.Variable.IsReadOnly) source.Append("const ");
                source.Append(Type(declaration.Variable.ResolvedType)).Append("* ")
                    .Append(StorageName(declaration.Variable)).Append(" = ")
                    .Append(Reference(declaration.Source)).AppendLine(";");
                break;
            case BoundOutVariableDeclaration declaration:
                // Out variables are value-initialized with `{}`, so they hold a defined value
                // before the call that fills them.
                source.Append(indentation).Append(Type(declaration.Variable.ResolvedType)).Append(' ')
                    .Append(Name(declaration.Variable)).AppendLine("{};");
                break;
            case BoundDestructuringDeclaration declaration:
                // Each part of a destructuring declaration is lowered as its own declaration and
                // inherits `topLevel`.
                foreach (var variableDeclaration in declaration.Declarations)
                    EmitStatement(variableDeclaration, indent, topLevel);
                break;
            // The order here matters: target preparations, then the temporary holding the value,
            // then the deconstruction steps, then the conversions, and only then the assignments.
            // Only the assignments inherit `topLevel`.
            case BoundDestructuringAssignment destructuring:
                foreach (var variableDeclaration in destructuring.TargetPreparations)
                    EmitStatement(variableDeclaration, indent);
                EmitStatement(destructuring.Temporary, indent);
                foreach (var step in destructuring.DeconstructionSteps)
                    EmitStatement(step, indent);
                foreach (var conversion in destructuring.ConvertedValues)
                    EmitStatement(conversion, indent);
                foreach (var assignment in destructuring.Assignments)
                    EmitStatement(assignment, indent, topLevel);
                // When nothing is assigned, the temporary is cast to void so that it still counts
                // as used.
                if (destructuring.Assignments.Count == 0)
                    source.Append(indentation).Append("(void)").Append(Name(destructuring.Temporary.Variable))
                        .AppendLine(";");
                break;
            // A resource becomes a braced block. For user types, a scope-exit guard declared right
            // after the resource calls `Dispose` when the block is left.
            case BoundResourceScope scope:
                source.Append(indentation).AppendLine("{");
                EmitStatement(scope.Declaration, indent + 2);
                if (scope.Declaration.Variable.ResolvedType.UserType is not null)
                {
                    // `loopId` is shared by all generated names, so every guard gets a distinct
                    // suffix.
                    var guard = $"ss_resource_{loopId++}";
                    source.Append(indentation).Append("  auto ").Append(guard)
                        .Append(" = ss_scope_exit{[&](){").Append(Name(scope.Declaration.Variable))
                        .AppendLine("->Dispose();}};");
                }

                foreach (var scopeStatement in scope.Body.Statements) EmitStatement(scopeStatement, indent + 2);
                source.Append(indentation).AppendLine("}");
                break;
            // A `finally` body is placed inside a scope-exit lambda that is declared first in an
            // extra brace, so it runs however the braced region is left. Its statements are
            // written at indent + 4, inside the lambda.
            case BoundTry tryStatement:
                if (tryStatement.FinallyBody is not null)
                {
                    source.Append(indentation).AppendLine("{");
                    var guard = $"ss_finally_{loopId++}";
                    source.Append(indentation).Append("  auto ").Append(guard).AppendLine(" = ss_scope_exit{[&](){");
                    foreach (var finalizerStatement in tryStatement.FinallyBody.Statements)
                        EmitStatement(finalizerStatement, indent + 4);
                    source.Append(indentation).AppendLine("  }};");
                }

                // Without a catch body, the try body is written as plain statements, nested one
                // level deeper only when the `finally` brace encloses them.
                if (tryStatement.CatchBody is null)
                {
                    var bodyIndent = tryStatement.FinallyBody is null ? indent : indent + 2;
                    foreach (var bodyStatement in tryStatement.Body.Statements) EmitStatement(bodyStatement, bodyIndent);
                    if (tryStatement.FinallyBody is not null) source.Append(indentation).AppendLine("}");
                    break;
                }

                // When a `finally` brace is open, the `try`/`catch` shell moves in by two spaces
                // to sit inside it.
                var shellIndent = tryStatement.FinallyBody is null ? indent : indent + 2;
                var shell = new string(' ', shellIndent);
                source.Append(shell).AppendLine("try");
                EmitBlock(tryStatement.Body, shellIndent);
                if (tryStatement.CatchBody is not null)
                {
                    // Only `ss_failure` is caught. The code filter is written as a JSON string
                    // literal, and a failure whose code differs is rethrown unchanged.
                    source.Append(shell).AppendLine("catch (const ss_failure& ss_caught) {");
                    if (tryStatement.CodeFilter is not null)
                        source.Append(shell).Append("  if (ss_caught.code != ")
                            .Append(JsonSerializer.Serialize(tryStatement.CodeFilter)).AppendLine(") throw;");
                    if (tryStatement.CodeVariable is not null)
                        source.Append(shell).Append("  std::string ").Append(Name(tryStatement.CodeVariable))
                            .AppendLine(" = ss_caught.code;");
                    // The message variable is always declared from `what()`, while the code
                    // variable is declared only when one was bound.
                    source.Append(shell).Append("  std::string ").Append(Name(tryStatement.MessageVariable))
                        .AppendLine(" = ss_caught.what();");
                    foreach (var catchStatement in tryStatement.CatchBody.Statements)
                        EmitStatement(catchStatement, shellIndent + 2);
                    source.Append(shell).AppendLine("}");
                }

                if (tryStatement.FinallyBody is not null) source.Append(indentation).AppendLine("}");
                break;
            // A rethrow becomes a bare `throw;`. Any other throw builds an `ss_failure` from the
            // code expression and the message expression, in that order.
            case BoundThrow throwStatement:
                if (throwStatement.IsRethrow)
                {
                    source.Append(indentation).AppendLine("throw;");
                    break;
                }

                source.Append(indentation).Append("throw ss_failure(")
                    .Append(Expression(throwStatement.Code)).Append(", ")
                    .Append(Expression(throwStatement.Message)).AppendLine(");");
                break;
            // Unit and user-type declarations produce nothing here beyond the position update
            // already written.
            case BoundUnitDeclaration:
            case BoundUserTypeDeclaration:
                break;
            case BoundAssignment assignmentStatement:
                source.Append(indentation).Append(Name(assignmentStatement.Variable)).Append(" = ")
                    .Append(Expression(assignmentStatement.Expression)).AppendLine(";");
                break;
            case BoundReferenceAssignment referenceAssignment:
                // With no target variable, the reference is still evaluated and its result
                // discarded through a void cast.
                if (referenceAssignment.Variable is null)
                    source.Append(indentation).Append("(void)").Append(Reference(referenceAssignment.Source))
                        .AppendLine(";");
                else
                    source.Append(indentation).Append(StorageName(referenceAssignment.Variable)).Append(" = ")
                        .Append(Reference(referenceAssignment.Source)).AppendLine(";");
                break;
            case BoundConditionalAssignment conditionalAssignment:
                EmitConditionalAssignment(conditionalAssignment, indent);
                break;
            case BoundIndexAssignment indexAssignment:
                // Index assignments assign through the lvalue returned by `ss_at` or
                // `ss_at_from_end`, depending on `IsFromEnd`.
                source.Append(indentation).Append(indexAssignment.IsFromEnd ? "ss_at_from_end(" : "ss_at(")
                    .Append(Expression(indexAssignment.Target)).Append(", ")
                    .Append(Expression(indexAssignment.Index)).Append(") = ")
                    .Append(Expression(indexAssignment.Value)).AppendLine(";");
                break;
            case BoundFieldAssignment fieldAssignment:
                // Targets of reference user types are reached with `->`, and all others with `.`.
                source.Append(indentation).Append(Expression(fieldAssignment.Target))
                    .Append(fieldAssignment.Target.ResolvedType.UserType?.IsReferenceType == true ? "->" : ".")
                    .Append(Sanitize(fieldAssignment.Field.Name)).Append(" = ")
                    .Append(Expression(fieldAssignment.Value)).AppendLine(";");
                break;
            case BoundPropertyAssignment propertyAssignment:
                source.Append(indentation);
                // A property with a backing field is assigned directly, using the same `->`/`.`
                // choice. Otherwise its setter function is called with the target and the value,
                // which assumes the setter exists.
                if (propertyAssignment.Property.BackingField is { } propertyField)
                    source.Append(Expression(propertyAssignment.Target))
                        .Append(propertyAssignment.Target.ResolvedType.UserType?.IsReferenceType == true ? "->" : ".")
                        .Append(Sanitize(propertyField.Name)).Append(" = ")
                        .Append(Expression(propertyAssignment.Value)).AppendLine(";");
                else
                    source.Append(functions[propertyAssignment.Property.Setter!]).Append('(')
                        .Append(Expression(propertyAssignment.Target)).Append(", ")
                        .Append(Expression(propertyAssignment.Value)).AppendLine(");");
                break;
            case BoundEventSubscription subscription:
                // Subscribing calls `add` on the event member and unsubscribing calls `remove`,
                // always reaching the member through `->`.
                source.Append(indentation).Append("(")
                    .Append(Expression(subscription.Target)).Append(")->")
                    .Append(Sanitize(subscription.Event.Name))
                    .Append(subscription.Subscribe ? ".add(" : ".remove(")
                    .Append(Expression(subscription.Handler)).AppendLine(");");
                break;
            case BoundStaticFieldAssignment staticFieldAssignment:
                // Static fields are assigned through the qualified name `TypeName::field`.
                source.Append(indentation).Append(UserTypeName(staticFieldAssignment.DeclaringType)).Append("::")
                    .Append(Sanitize(staticFieldAssignment.Field.Name)).Append(" = ")
                    .Append(Expression(staticFieldAssignment.Value)).AppendLine(";");
                break;
            case BoundExpressionStatement
                {
                    Expression: BoundPrintCall { AppendNewLine: var appendNewLine } call
                }
                when emittingAsync:
            {
                // In async code, each print argument is first stored in its own local, and the
                // print call then receives those locals. With `printId` 7 and two arguments, the
                // locals are `ss_print_arg_7_0` and `ss_print_arg_7_1`.
                var printId = loopId++;
                for (var argumentIndex = 0; argumentIndex < call.Arguments.Count; argumentIndex++)
                {
                    source.Append(indentation).Append("auto ss_print_arg_")
                        .Append(printId).Append('_').Append(argumentIndex).Append(" = ")
                        .Append(PrintArgument(call.Arguments[argumentIndex])).AppendLine(";");
                }

                source.Append(indentation).Append(appendNewLine
                    ? "ss_print_line("
                    : "ss_print(")
                    .Append(string.Join(", ", Enumerable.Range(0, call.Arguments.Count)
                        .Select(index => $"ss_print_arg_{printId}_{index}"))).AppendLine(");");
                break;
            }
            case BoundExpressionStatement expression:
                // Any other expression statement is written as the expression followed by a
                // semicolon.
                source.Append(indentation).Append(Expression(expression.Expression)).AppendLine(";");
                break;
            case BoundBlock block:
                EmitBlock(block, indent);
                break;
            case BoundGpuBlock gpu:
                // A block that requires GPU support must fail before emitting any statement side effects.
                if (gpu.Intent == ExecutionIntent.Gpu && gpu.Options.Fallback == "error" && !gpu.Analysis.HasGpuRegion) { Unsupported(gpu, "No legality-proven GPU region is available for strict native execution."); break; }
                // Any intent other than Gpu or Parallel maps to `"accelerate"`.
                var executionKind = gpu.Intent switch { ExecutionIntent.Gpu => "gpu", ExecutionIntent.Parallel => "parallel", _ => "accelerate" };
                source.Append(indentation).AppendLine("{");
                // The scope object receives the kind and the strategy as JSON string literals, and
                // the worker count formatted with the invariant culture so that no
                // culture-specific digits appear.
                source.Append(indentation).Append("  ss_execution_scope ss_execution_region{")
                    .Append(JsonSerializer.Serialize(executionKind)).Append(",")
                    .Append(gpu.Options.Workers.ToString(CultureInfo.InvariantCulture)).Append(",")
                    .Append(JsonSerializer.Serialize(gpu.Options.Strategy)).AppendLine("};");
                // On entry to the region, the execution state is reset to a CPU backend and device
                // with an empty fallback.
                source.Append(indentation).AppendLine("  ss_execution_accelerated=false;ss_execution_backend=\"cpu\";ss_execution_device=\"cpu\";ss_execution_fallback.clear();");
                // `executionBlock` points at this block only while its body is lowered, and the
                // outer value is restored afterwards so that nested blocks unwind correctly.
                var parentExecutionBlock = executionBlock;
                executionBlock = gpu;
                foreach (var bodyStatement in gpu.Body.Statements) EmitStatement(bodyStatement, indent + 2);
                executionBlock = parentExecutionBlock;
                source.Append(indentation).AppendLine("}");
                break;
            case BoundIf ifStatement:
                // The condition is cast to bool explicitly. An else branch is written inside its
                // own braces one level deeper, so an else-if chain nests one brace deeper per
                // link.
                source.Append(indentation).Append("if (static_cast<bool>(")
                    .Append(Expression(ifStatement.Condition)).AppendLine("))");
                EmitBlock(ifStatement.ThenBlock, indent);
                if (ifStatement.ElseStatement is not null)
                {
                    source.Append(indentation).AppendLine("else { ");
                    EmitStatement(ifStatement.ElseStatement, indent + 2);
                    source.Append(indentation).AppendLine("}");
                }

                break;
            case BoundWhile whileStatement:
                source.Append(indentation).Append("while (static_cast<bool>(")
                    .Append(Expression(whileStatement.Condition)).AppendLine("))");
                EmitBlock(whileStatement.Body, indent);
                break;
            case BoundFor forStatement:
                EmitFor(forStatement, indent);
                break;
            case BoundCStyleFor cStyleFor:
                EmitCStyleFor(cStyleFor, indent);
                break;
            case BoundSwitch switchStatement:
                EmitSwitch(switchStatement, indent);
                break;
            case BoundLoopControl loopControl:
                source.Append(indentation).AppendLine(loopControl.Kind == LoopControlKind.Break ? "break;" : "continue;");
                break;
            case BoundReturn returnStatement:
                // Async functions return with `co_return`. No values gives a bare return, one
                // value is returned directly, and two or more are packed with `std::make_tuple`.
                source.Append(indentation).Append(emittingAsync ? "co_return" : "return");
                if (returnStatement.Values.Count == 1)
                {
                    source.Append(' ').Append(Expression(returnStatement.Values[0]));
                }
                else if (returnStatement.Values.Count > 1)
                {
                    source.Append(" std::make_tuple(")
                        .Append(string.Join(", ", returnStatement.Values.Select(Expression))).Append(')');
                }

                source.AppendLine(";");
                break;
            // Nested function declarations emit no inline code here.
            case BoundFunctionDeclaration:
                break;
            default:
                // Any statement kind not handled above is reported through `Unsupported` rather
                // than silently dropped.
                Unsupported(statement, $"Statement '{statement.GetType().Name}' has no structured native lowering.");
                break;
        }
    }

    /// <summary>
    /// Every block opens its own uniquely named `ss_cycle_scope` local before its statements.
    /// </summary>
    private void EmitBlock(BoundBlock block, int indent)
    {
        var indentation = new string(' ', indent);
        source.Append(indentation).AppendLine("{");
        source.Append(indentation).Append("  ss_cycle_scope ss_cycle_scope_").Append(loopId++).AppendLine(";");
        foreach (var statement in block.Statements)
        {
            EmitStatement(statement, indent + 2);
        }

        source.Append(indentation).AppendLine("}");
    }

    /// <summary>
    /// Lowers a for-each loop. The collection is evaluated once into a local. Tensors and arrays
    /// are walked by index, and any other collection through `ss_scalars`.
    /// </summary>
    private void EmitFor(BoundFor loop, int indent)
    {
        var indentation = new string(' ', indent);
        // The three names share one `loopId` value, and only the third line advances it. With
        // `loopId` 4 they are `ss_collection_4`, `ss_limit_4` and `ss_index_4`, and the cycle
        // scope inside the loop then takes 5.
        var collection = $"ss_collection_{loopId}";
        var limit = $"ss_limit_{loopId}";
        var index = $"ss_index_{loopId++}";
        source.Append(indentation).AppendLine("{");
        source.Append(indentation).Append("  auto ").Append(collection).Append(" = ")
            .Append(Expression(loop.Collection)).AppendLine(";");
        if (loop.Collection.Type is SemanticType.View or SemanticType.Array)
        {
            // The size is read once before the loop starts, so the bound stays fixed for the whole
            // loop.
            source.Append(indentation).Append("  const std::size_t ")
                .Append(limit).Append(" = ").Append(collection).AppendLine("->size();");
            source.Append(indentation).Append("  for (std::size_t ")
                .Append(index).Append(" = 0; ")
                .Append(index).Append(" < ")
                .Append(limit).Append("; ++")
                .Append(index).AppendLine(") {");
            source.Append(indentation).Append("    ss_cycle_scope ss_cycle_scope_")
                .Append(loopId++).AppendLine(";");
            // The loop variable is a typed local initialized from the element at the current
            // index, declared after the per-iteration cycle scope.
            source.Append(indentation).Append("    ")
                .Append(Type(loop.Variable.ResolvedType)).Append(' ').Append(Name(loop.Variable))
                .Append(" = (*").Append(collection).Append(")[").Append(index).AppendLine("];");
        }
        else
        {
            // For other collections, the loop variable is a `const auto&` bound to each value
            // produced by `ss_scalars`.
            source.Append(indentation).Append("  for (const auto& ")
                .Append(Name(loop.Variable)).Append(" : ss_scalars(").Append(collection).AppendLine(")) {");
            source.Append(indentation).Append("    ss_cycle_scope ss_cycle_scope_")
                .Append(loopId++).AppendLine(";");
        }

        foreach (var statement in loop.Body.Statements)
        {
            // Body statements are written at indent + 4 because they sit inside both the outer
            // brace and the loop brace.
            EmitStatement(statement, indent + 4);
        }

        source.Append(indentation).AppendLine("  }");
        source.Append(indentation).AppendLine("}");
    }

    private void EmitCStyleFor(BoundCStyleFor loop, int indent)
    {
        // `TryEmitComputationalFor` gets the first chance to lower the loop. When it succeeds,
        // nothing else is written.
        if (TryEmitComputationalFor(loop, indent)) return;
        var indentation = new string(' ', indent);
        // The outer brace limits the initializer's variables to the loop, and the C++ `for` leaves
        // its own init clause empty.
        source.Append(indentation).AppendLine("{");
        if (loop.Initializer is not null)
        {
            EmitStatement(loop.Initializer, indent + 2);
        }

        source.Append(indentation).Append("  for (; static_cast<bool>(")
            .Append(Expression(loop.Condition))
            .Append("); ")
            .Append(InlineStatement(loop.Increment)).AppendLine(")");
        // The body goes through `EmitBlock`, so each iteration gets its own cycle scope.
        EmitBlock(loop.Body, indent + 2);
        source.Append(indentation).AppendLine("}");
    }
}
