/*
 * Generates C# source text for a checked program by appending to the shared text builder. The two
 * static helpers rebuild a user type's member types with its generic parameters replaced by
 * concrete arguments. EmitMain writes a console Main that runs the top-level statements inside a
 * try block and turns .NET exceptions into SS error codes and exit status 1. EmitFunction writes
 * ordinary static methods with their generic constraints. EmitDifferentiatedFunction, EmitJacobian
 * and EmitNonlinearSolve write dual-number variants and wrappers around them, and they look up
 * emitted names in the functions and differentiatedFunctions tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SS.Compiler;

namespace SS.Backend.Cil;

public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// Pairs the user type's parameter names, in key order, with the type's arguments. Zip
        /// stops at the shorter sequence, so any parameter without an argument gets no entry. For
        /// example, Pair with K and V and arguments Int and Text yields K→Int and V→Text.
        /// </summary>
        private static Dictionary<string, TypeSymbol> TypeSubstitutions(TypeSymbol type)
            => type.UserType.TypeParameters.Keys
                .Zip(type.TypeArguments, (name, argument) => (name, argument))
                .ToDictionary(item => item.name, item => item.argument, StringComparer.Ordinal);

        /// <summary>
        /// Rebuilds the type bottom-up, replacing every mapped type parameter at any depth. For
        /// example, with T→Int, Array of Optional of T becomes Array of Optional of Int. A
        /// parameter name that has no mapping is returned unchanged.
        /// </summary>
        private static TypeSymbol SubstituteType(TypeSymbol type, IReadOnlyDictionary<string, TypeSymbol> substitutions)
        {
            if (type.Kind == SemanticType.TypeParameter && substitutions.TryGetValue(type.ParameterName, out TypeSymbol replacement))
            {
                return replacement;
            }

            if (type.Kind is SemanticType.Array or SemanticType.View)
            {
                return type.Kind == SemanticType.Array
                    ? TypeSymbol.ArrayOf(SubstituteType(type.ElementType, substitutions))
                    : TypeSymbol.ViewOf(SubstituteType(type.ElementType, substitutions));
            }

            if (type.Kind == SemanticType.Optional)
            {
                return TypeSymbol.OptionalOf(SubstituteType(type.ElementType, substitutions));
            }

            if (type.Kind == SemanticType.Result)
            {
                return TypeSymbol.ResultOf(
                    SubstituteType(type.ElementTypes[0], substitutions),
                    SubstituteType(type.ElementTypes[1], substitutions));
            }

            if (type.Kind == SemanticType.Task)
            {
                return TypeSymbol.TaskOf(SubstituteType(type.ElementType, substitutions));
            }

            // For function types, ElementTypes holds the parameter types and ElementType holds the
            // return type, and both are substituted.
            if (type.Kind == SemanticType.Callable)
            {
                return TypeSymbol.Callable(
                    type.ElementTypes.Select(item => SubstituteType(item, substitutions)).ToArray(),
                    SubstituteType(type.ElementType, substitutions));
            }

            if (type.Kind == SemanticType.Tuple)
            {
                return TypeSymbol.TupleOf(type.ElementTypes.Select(item => SubstituteType(item, substitutions)).ToArray());
            }

            if (type.Kind == SemanticType.User)
            {
                return TypeSymbol.User(type.UserType, type.TypeArguments.Select(item => SubstituteType(item, substitutions)).ToArray());
            }

            // Primitive and other kinds contain no type parameters, so the same instance is
            // returned.
            return type;
        }

        private void EmitMain()
        {
            // The entry call is set only when the final top-level statement is a bare call to a
            // parameterless main.
            BoundFunctionCall entryCall = null;

            BoundExpressionStatement? entry = program.Statements.LastOrDefault() as BoundExpressionStatement;
            if (entry?.Expression is BoundFunctionCall { Function.Name: "main", Function.Parameters.Count: 0 } call)
            {
                entryCall = call;
            }

            // main is treated as the entry point only if it returns Int, or if it is async and
            // returns a Task of Int or Void. Any other main, such as a synchronous Void one, stays
            // among the ordinary statements, and Main then returns 0.
            BoundExpressionStatement? integerEntryPoint = entryCall is not null
                && (entryCall.Function.ReturnType.Kind == SemanticType.Int
                    || (entryCall.Function.IsAsync && entryCall.Function.ReturnType.Kind == SemanticType.Task
                        && entryCall.Function.ReturnType.ElementType.Kind is SemanticType.Int or SemanticType.Unit))
                ? entry
                : null;
            // The generated Main is async only when a chosen entry point exists and its function
            // is async.
            bool asynchronous = (integerEntryPoint?.Expression as BoundFunctionCall)?.Function?.IsAsync == true;
            text.AppendLine(asynchronous
                ? "  public static async Task<int> Main()"
                : "  public static int Main()");
            text.AppendLine("  {");
            // The true argument makes invalid UTF-8 input throw instead of being replaced. Both
            // encodings omit the byte order mark.
            text.AppendLine("    Console.InputEncoding = new UTF8Encoding(false, true);");
            text.AppendLine("    Console.OutputEncoding = new UTF8Encoding(false);");
            text.AppendLine("    try");
            text.AppendLine("    {");
            // Function declarations are emitted as separate methods. The chosen entry call is left
            // out here because it is emitted as the return statement below and must run only once.
            foreach (BoundStatement statement in program.Statements.Where(x => x is not BoundFunctionDeclaration && x != integerEntryPoint))
            {
                EmitStatement(statement, 6, true);
            }

            // When asynchronous is true, integerEntryPoint is non-null and holds a call, so this
            // pattern always matches in that case.
            if (asynchronous && (integerEntryPoint!.Expression as BoundFunctionCall) is { } awaitedEntry)
            {
                if (awaitedEntry.Function.ReturnType.ElementType.Kind == SemanticType.Int)
                {
                    text.Append("      return await ").Append(Expression(awaitedEntry)).AppendLine(";");
                }
                else
                {
                    // A Task of Void main is awaited for its effects only, and success is reported
                    // as exit code 0.
                    text.Append("      await ").Append(Expression(awaitedEntry)).AppendLine("; return 0;");
                }
            }
            else
            {
                // The value returned by a synchronous Int main becomes the process exit code.
                text.Append("      return ").Append(integerEntryPoint is null ? "0" : Expression(integerEntryPoint.Expression)).AppendLine(";");
            }
            text.AppendLine("    }");
            // Every handler reports through RuntimeError and returns 1. The order of these clauses
            // matters: DivideByZeroException and OverflowException derive from
            // ArithmeticException, so they must come before its handler, which would otherwise be
            // a C# compile error. Exceptions that match none of these clauses escape Main.
            text.AppendLine("    catch (SsFailure e) { RuntimeError(e.Code, e.Message); return 1; }");
            text.AppendLine("    catch (DivideByZeroException) { RuntimeError(\"SS4001\", \"Division by zero is not allowed.\"); return 1; }");
            text.AppendLine("    catch (OverflowException) { RuntimeError(\"SS4002\", \"Numeric overflow.\"); return 1; }");
            text.AppendLine("    catch (IndexOutOfRangeException) { RuntimeError(\"SS4004\", \"Index is outside the valid range.\"); return 1; }");
            // ArgumentOutOfRangeException is caught here as an index error, so the
            // ArgumentException filter further down only sees other argument errors.
            text.AppendLine("    catch (ArgumentOutOfRangeException) { RuntimeError(\"SS4004\", \"Index is outside the valid range.\"); return 1; }");
            // Either a disposed object or any exception whose message begins with the SS4007 code
            // is reported as an invalid view lifetime.
            text.AppendLine("    catch (Exception e) when (e is ObjectDisposedException || e.Message.StartsWith(\"SS4007\", StringComparison.Ordinal)) { RuntimeError(\"SS4007\", \"Borrowed view lifetime is no longer valid.\"); return 1; }");
            // This clause catches arithmetic failures that the two earlier clauses did not, and it
            // passes their own message through, less the "error SS4003: " that RuntimeError adds.
            text.AppendLine("    catch (ArithmeticException e) { RuntimeError(\"SS4003\", e.Message.Replace(\"error SS4003: \", string.Empty, StringComparison.Ordinal)); return 1; }");
            text.AppendLine("    catch (JsonException e) { RuntimeError(\"SS4011\", $\"JSON operation failed: {e.Message}\"); return 1; }");
            text.AppendLine("    catch (Exception e) when (e is SocketException or TimeoutException) { RuntimeError(\"SS4012\", $\"Network operation failed: {e.Message}\"); return 1; }");
            text.AppendLine("    catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException) { RuntimeError(\"SS4010\", $\"I/O operation failed: {e.Message}\"); return 1; }");
            text.AppendLine("  }");
        }

        private void EmitFunction(BoundFunctionDeclaration declaration)
        {
            // External functions get no generated body.
            if (declaration.Function.IsExternal)
            {
                return;
            }

            foreach (VariableSymbol parameter in declaration.Function.Parameters)
            {
                // The returned names are discarded, so these calls run only for their effect on
                // each parameter before the signature and body are written.
                Name(parameter);
            }

            // A method of a generic type is emitted as a static method, so the declaring type's
            // parameters become method type parameters. The function's own parameters are then
            // added, and TryAdd keeps the type's bound if a name appears in both. For example, a
            // type with T:numeric and a method with U:any gives <T, U> and the clause where T :
            // INumber<T>.
            Dictionary<string, string> constraints = declaration.Function.DeclaringType is null
                ? new Dictionary<string, string>(declaration.Function.TypeParameters, StringComparer.Ordinal)
                : new Dictionary<string, string>(declaration.Function.DeclaringType.TypeParameters, StringComparer.Ordinal);
            foreach ((string name, string bound) in declaration.Function.TypeParameters)
            {
                constraints.TryAdd(name, bound);
            }

            string accessibility = declaration.Function.IsExported ? "public" : "private";
            text.Append("  ").Append(accessibility)
                .Append(" static ").Append(declaration.Function.IsAsync ? "async " : string.Empty)
                .Append(Type(declaration.Function.ReturnType))
                .Append(' ').Append(functions[declaration.Function]);
            // Angle brackets are written only when at least one type parameter exists.
            if (constraints.Count != 0)
            {
                text.Append('<').Append(string.Join(", ", constraints.Keys.Select(Sanitize))).Append('>');
            }

            text.Append('(');
            text.Append(string.Join(", ", declaration.Function.Parameters.Select(ParameterDeclaration)));
            text.AppendLine(")");
            foreach ((string name, string bound) in constraints)
            {
                switch (bound)
                {
                    case "value":
                        text.Append("    where ").Append(Sanitize(name)).AppendLine(" : struct");
                        break;
                    case "reference":
                        text.Append("    where ").Append(Sanitize(name)).AppendLine(" : class");
                        break;
                    case "numeric":
                        text.Append("    where ").Append(Sanitize(name)).Append(" : INumber<").Append(Sanitize(name)).AppendLine(">");
                        break;
                    default:
                        // An "any" bound adds no clause. Any other bound name is taken as a type
                        // and emitted as the generated SsType_ interface or class of that name.
                        if (bound is not "any" and not "numeric")
                        {
                            text.Append("    where ").Append(Sanitize(name)).Append(" : SsType_").AppendLine(Sanitize(bound));
                        }

                        break;
                }
            }

            EmitBlock(declaration.Body, 2);
        }

        private void EmitDifferentiatedFunction(BoundFunctionDeclaration declaration)
        {
            // The shared differentiating flag is on only while this body is written, and it is
            // switched off right after.
            differentiating = true;
            // The parameters keep their resolved types as given, unlike the wrappers below, which
            // declare NormalType forms.
            text.Append("  private static ").Append(Type(declaration.Function.ReturnType)).Append(' ')
                .Append(differentiatedFunctions[declaration.Function]).Append('(')
                .Append(string.Join(", ", declaration.Function.Parameters.Select(p => Type(p.ResolvedType) + " " + Name(p)))).AppendLine(")");
            EmitBlock(declaration.Body, 2);
            differentiating = false;
        }

        private void EmitJacobian(BoundJacobianCall request, string name)
        {
            BoundFunctionCall call = request.FunctionCall;
            text.Append("  private static List<double> ").Append(name).Append('(')
                .Append(string.Join(", ", call.Function.Parameters.Select(p => NormalType(p.ResolvedType) + " " + Name(p)))).AppendLine(")");
            text.AppendLine("  {");
            // The Jacobian width is the length of the active array argument, that is, the number
            // of independent inputs.
            text.Append("    int width = ").Append(Name(call.Function.Parameters[request.ActiveArgumentIndex])).AppendLine(".Count;");
            List<string> arguments = new();
            for (int i = 0; i < call.Function.Parameters.Count; i++)
            {
                VariableSymbol parameter = call.Function.Parameters[i];
                string value = Name(parameter);
                // Only the active Double array is passed through Seed. Other Double arrays and
                // scalar Real or Integer values are lifted to duals with the same width, and every
                // other argument is passed unchanged.
                arguments.Add(parameter.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double))
                    ? (i == request.ActiveArgumentIndex ? "Seed(" + value + ")" : "Constants(" + value + ", width)")
                    : (parameter.ResolvedType.Kind is SemanticType.Double or SemanticType.Int
                        ? "new Dual(" + value + ", width)" : value));
            }

            text.Append("    List<Dual> result = ").Append(differentiatedFunctions[call.Function])
                .Append('(').Append(string.Join(", ", arguments)).AppendLine(");");
            // The matrix is flattened row by row, with each output's derivative values appended in
            // turn. For example, 2 outputs and 3 inputs give 6 entries, where entry i*3+j is the
            // derivative of output i with respect to input j. The capacity assumes that each
            // Derivative holds width values.
            text.AppendLine("    List<double> matrix = new(result.Count * width);");
            text.AppendLine("    foreach (Dual value in result) matrix.AddRange(value.Derivative);");
            text.AppendLine("    return matrix;");
            text.AppendLine("  }");
        }

        private void EmitNonlinearSolve(BoundNonlinearSolveCall request, string name)
        {
            BoundFunctionCall call = request.FunctionCall;
            text.Append("  private static (List<double>, List<double>, int, bool, string) ").Append(name).Append('(')
                .Append(string.Join(", ", call.Function.Parameters.Select(p => NormalType(p.ResolvedType) + " " + Name(p))))
                .AppendLine(", double absoluteTolerance, double relativeTolerance, int maximumIterations)");
            text.AppendLine("  {");
            // The active argument's value passed by the caller is the starting point handed to
            // SolveNonlinear.
            string initialName = Name(call.Function.Parameters[request.ActiveArgumentIndex]);
            List<string> valueArguments = call.Function.Parameters
                .Select((p, i) => i == request.ActiveArgumentIndex ? "current" : Name(p)).ToList();
            List<string> derivativeArguments = new();
            for (int i = 0; i < call.Function.Parameters.Count; i++)
            {
                VariableSymbol p = call.Function.Parameters[i];
                string value = Name(p);
                // The derivative closure seeds current and lifts the other numeric arguments using
                // current.Count. The width therefore follows the length of the iterate at each
                // call rather than being fixed once.
                derivativeArguments.Add(i == request.ActiveArgumentIndex ? "Seed(current)"
                    : (p.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)) ? "Constants(" + value + ", current.Count)"
                        : (p.ResolvedType.Kind is SemanticType.Double or SemanticType.Int ? "new Dual(" + value + ", current.Count)" : value)));
            }

            // SolveNonlinear receives the start value, a plain evaluator, a dual-number evaluator
            // and the caller's tolerances and iteration limit, and its five-part tuple is returned
            // unchanged.
            text.Append("    return SolveNonlinear(").Append(initialName)
                .Append(", current => ").Append(functions[call.Function]).Append('(').Append(string.Join(", ", valueArguments)).Append("), current => ")
                .Append(differentiatedFunctions[call.Function]).Append('(').Append(string.Join(", ", derivativeArguments))
                .AppendLine("), absoluteTolerance, relativeTolerance, maximumIterations);");
            text.AppendLine("  }");
        }
    }
}
