/*
 * Turns pieces of the checked program into C# source text: types, literal values, operator tokens,
 * variable and parameter names, and calls to external .NET members. TryBindManagedExternal parses
 * a function's binding text into a target string with a kind marker in front, and ExternalCall
 * later reads that marker to choose constructor, instance method, property, field or static call
 * syntax. Each variable symbol is named once and cached, so every use prints the same identifier.
 * PrepareDifferentiation and AddDifferentiatedFunction share the differentiatedFunctions map and
 * use Visit to walk every statement shape down to its nested expressions.
 */
using System.Globalization;
using System.Numerics;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Cil;

public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// Generic arguments are printed with NormalType, so a user type with arguments int and
        /// string prints as its name followed by "&lt;int, string&gt;"; with no arguments only the
        /// name is printed.
        /// </summary>
        private static string UserTypeName(TypeSymbol type)
            => type.TypeArguments.Count == 0
                ? UserTypeName(type.UserType)
                : $"{UserTypeName(type.UserType)}<{string.Join(", ", type.TypeArguments.Select(NormalType))}>";

        /// <summary>
        /// Double and Int both become Dual, and containers are rebuilt around differentiated
        /// element types, so a List of Real gives "List&lt;Dual&gt;" and a tuple of Real and
        /// Integer gives "(Dual, Dual)". ElementType is assumed non-null for List, ImmutableView
        /// and Optional; every other kind keeps its normal type.
        /// </summary>
        private static string DifferentiatedType(TypeSymbol type)
            => type.Kind switch
            {
                SemanticType.Double or SemanticType.Int => "Dual",
                SemanticType.Array => $"List<{DifferentiatedType(type.ElementType!)}>",
                SemanticType.View => $"SsView<{DifferentiatedType(type.ElementType!)}>",
                SemanticType.Optional => $"SsOptional<{DifferentiatedType(type.ElementType!)}>",
                SemanticType.Result => $"SsResult<{DifferentiatedType(type.ElementTypes[0])}, {DifferentiatedType(type.ElementTypes[1])}>",
                SemanticType.Tuple => $"({string.Join(", ", type.ElementTypes.Select(DifferentiatedType))})",
                _ => NormalType(type)
            };

        private static string Literal(BoundLiteral literal)
            => literal.Value switch
            {
                null => "null",
                string text => JsonSerializer.Serialize(text),
                bool boolean => boolean ? "true" : "false",
                int integer => integer.ToString(CultureInfo.InvariantCulture),
                long longInteger => longInteger.ToString(CultureInfo.InvariantCulture) + "L",
                float single => single.ToString("R", CultureInfo.InvariantCulture) + "F",
                double @double => @double.ToString("R", CultureInfo.InvariantCulture) + "D",
                Complex complex => $"new Complex({complex.Real.ToString("R", CultureInfo.InvariantCulture)}D, {complex.Imaginary.ToString("R", CultureInfo.InvariantCulture)}D)",
                decimal decimalValue => decimalValue.ToString(CultureInfo.InvariantCulture) + "M",
                _ => "default!"
            };

        /// <summary>
        /// Any token not listed produces a C# block comment in place of operator text.
        /// </summary>
        private static string Operator(TokenKind kind)
            => kind switch
            {
                TokenKind.Plus => "+",
                TokenKind.Minus => "-",
                TokenKind.Star => "*",
                TokenKind.Slash => "/",
                TokenKind.Percent => "%",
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
                _ => "/* invalid */"
            };

        /// <summary>
        /// Names are cached per symbol, so the counter advances only the first time a symbol is
        /// seen. Exported symbols keep their sanitized source name so that outside code can refer
        /// to them. Internal ones get a numbered "v" prefix, which keeps them distinct when source
        /// names repeat; with nextVariable at 2, an internal "total" becomes "v2_total", or just
        /// "v2" when the internal-metadata flag is set.
        /// </summary>
        private string Name(VariableSymbol symbol)
        {
            if (!this.variables.TryGetValue(symbol, out var result))
            {
                var id = this.nextVariable++;
                result = symbol.IsExported ? Sanitize(symbol.Name) : obfuscateInternalMetadata ? $"v{id}" : $"v{id}_{Sanitize(symbol.Name)}";
                this.variables[symbol] = result;
            }
            return result;
        }

        /// <summary>
        /// A Reference parameter named x becomes "ref", then its type, then its cached name; Name
        /// is used so the declaration matches every later use of the parameter.
        /// </summary>
        private string ParameterDeclaration(VariableSymbol parameter)
            => $"{parameter.ParameterMode switch { ParameterMode.In => "in ", ParameterMode.Ref => "ref ", ParameterMode.Out => "out ", _ => string.Empty }}{Type(parameter.ResolvedType)} {Name(parameter)}";

        /// <summary>
        /// The same modifier text is repeated at call sites, because C# requires ref and out on the
        /// argument as well as on the parameter.
        /// </summary>
        private static string ParameterModePrefix(VariableSymbol parameter)
            => parameter.ParameterMode switch { ParameterMode.In => "in ", ParameterMode.Ref => "ref ", ParameterMode.Out => "out ", _ => string.Empty };

        /// <summary>
        /// Each argument takes the mode of the parameter at the same index, so the call must not
        /// have more arguments than the function has parameters.
        /// </summary>
        private string CallArguments(BoundFunctionCall call)
            => string.Join(", ", call.Arguments.Select((argument, index) => ParameterModePrefix(call.Function.Parameters[index]) + Expression(argument)));

        /// <summary>
        /// Each slice offset equals the marker's length: 5 for "$new$", 10 for "$instance$" and
        /// "$property$", and 7 for "$field$". Only the plain static form applies parameter modes,
        /// through CallArguments.
        /// </summary>
        private string ExternalCall(BoundFunctionCall call, string target)
        {
            var arguments = call.Arguments.Select(Expression).ToArray();
            if (target.StartsWith("$new$", StringComparison.Ordinal))
                return $"new {target[5..]}({string.Join(", ", arguments)})";
            if (target.StartsWith("$instance$", StringComparison.Ordinal))
            {
                if (arguments.Length == 0) return UnsupportedExpression(call);
                var member = target[10..];
                var name = member[(member.LastIndexOf('.') + 1)..];
                // The first argument is the receiver and is wrapped in parentheses so a compound
                // expression binds before the member access; for example
                // "$instance$global::System.String.Trim" with argument s gives "(s).Trim()".
                return $"({arguments[0]}).{name}({string.Join(", ", arguments.Skip(1))})";
            }
            if (target.StartsWith("$property$", StringComparison.Ordinal))
            {
                if (arguments.Length != 1) return UnsupportedExpression(call);
                var property = target[10..];
                var name = property[(property.LastIndexOf('.') + 1)..];
                return $"({arguments[0]}).{name}";
            }
            if (target.StartsWith("$field$", StringComparison.Ordinal))
            {
                var field = target[7..];
                // With no argument the field is static and is printed by its full qualified name;
                // with one argument that argument is the instance.
                if (arguments.Length == 0) return field;
                if (arguments.Length == 1) return $"({arguments[0]}).{field[(field.LastIndexOf('.') + 1)..]}";
                return UnsupportedExpression(call);
            }
            return $"{target}({CallArguments(call)})";
        }

        /// <summary>
        /// The counter is passed by ref and incremented, so successive calls give distinct names:
        /// prefix "t", counter 4 and source "a-b" give "t4_a_b" and leave the counter at 5.
        /// </summary>
        private static string SafeIdentifier(string source, ref int counter, string prefix)
            => $"{prefix}{counter++}_{Sanitize(source)}";

        /// <summary>
        /// Every character that is not a letter, digit or underscore becomes an underscore, keeping
        /// the length: "a.b c" becomes "a_b_c".
        /// </summary>
        private static string Sanitize(string value)
            => new(value.Select(character => char.IsLetterOrDigit(character) || character == '_' ? character : '_').ToArray());

        /// <summary>
        /// Only an int literal index is read; any other index expression yields 0.
        /// </summary>
        private static int TupleIndex(BoundIndex index)
            => index.Index is BoundLiteral { Value: int integer } ? integer : 0;

        /// <summary>
        /// The binding text has the form assembly, "::", an optional kind word and a space, then a
        /// dotted member path. Splitting at the last "::" and rejecting a separator at position 0
        /// or within the final two characters rules out an empty assembly and an empty member.
        /// </summary>
        private bool TryBindManagedExternal(FunctionSymbol function, out string target)
        {
            target = string.Empty;
            var bindingText = function.NativeLibrary;
            var separator = bindingText.LastIndexOf("::", StringComparison.Ordinal);
            if (separator <= 0 || separator >= bindingText.Length - 2) return false;
            var assembly = bindingText[..separator];
            var memberText = bindingText[(separator + 2)..];
            var member = "static";
            var explicitKind = memberText.IndexOf(' ');
            // A kind word is taken only when the space is not the first character; a leading space
            // is left in place and then fails the path check below.
            if (explicitKind > 0)
            {
                member = memberText[..explicitKind];
                memberText = memberText[(explicitKind + 1)..];
            }
            // Every dotted part must be non-empty and made only of letters, digits or underscores,
            // so the emitted target is a plain qualified name.
            if (memberText.Split('.').Any(part => string.IsNullOrEmpty(part) || part.Any(character => !char.IsLetterOrDigit(character) && character != '_')))
                return false;

            // NuGet references are resolved and copied into the application or library
            // output by the managed publish step. Local .NET paths remain build-time
            // dependencies because they are arbitrary file-system references.
            if (!string.Equals(assembly, "nuget", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(assembly, "dotnet", StringComparison.OrdinalIgnoreCase))
            {
                // Relative paths resolve against the current working directory; the file must
                // exist, and it is added to References only once under a case-insensitive
                // comparison.
                var full = Path.GetFullPath(assembly);
                if (!File.Exists(full)) return false;
                if (!References.Contains(full, StringComparer.OrdinalIgnoreCase)) References.Add(full);
            }

            // The "global::" prefix makes lookup start at the global namespace. The kind is
            // matched case-insensitively: "nuget::System.Math.Sqrt" gives
            // "global::System.Math.Sqrt", "nuget::new A.B" gives "$new$global::A.B", and an
            // unknown kind leaves the target empty so the method returns false.
            var typeName = "global::" + memberText;
            target = member.ToLowerInvariant() switch
            {
                "static" => typeName,
                "new" => "$new$" + typeName,
                "instance" => "$instance$" + typeName,
                "property" => "$property$" + typeName,
                "field" => "$field$" + typeName,
                _ => string.Empty
            };
            return target.Length != 0;
        }

        private void PrepareDifferentiation()
        {
            // The walk starts with collectJacobians true so top-level function declarations are
            // entered as well.
            foreach (var statement in program.Statements)
                Visit(statement, true);
        }

        private void AddDifferentiatedFunction(FunctionSymbol function)
        {
            // Recording the name before walking the body makes a recursive call stop at the
            // ContainsKey check. The name uses the map's current count, so the first function
            // named f becomes "__ad_0_f".
            if (function.IsExternal || differentiatedFunctions.ContainsKey(function)) return;
            differentiatedFunctions[function] = $"__ad_{differentiatedFunctions.Count}_{Sanitize(function.Name)}";
            // Only top-level declarations are searched; a function declared elsewhere is named but
            // its body is not walked here.
            if (program.Statements.OfType<BoundFunctionDeclaration>().FirstOrDefault(item => item.Function == function) is { } declaration)
                Visit(declaration.Body, false);
        }

        /// <summary>
        /// The walk only recurses into child statements and expressions. Statement kinds not
        /// listed, and BoundOutVariableDeclaration, contribute nothing.
        /// </summary>
        private void Visit(BoundStatement statement, bool collectJacobians = true)
        {
            switch (statement)
            {
                case BoundVariableDeclaration declaration:
                    Visit(declaration.Initializer, collectJacobians);
                    break;
                case BoundOutVariableDeclaration:
                    break;
                case BoundDestructuringDeclaration declaration:
                    foreach (var item in declaration.Declarations) Visit(item, collectJacobians);
                    break;
                // Parts are visited in a fixed order: target preparations, the temporary,
                // deconstruction steps, converted values, then the assignments.
                case BoundDestructuringAssignment assignment:
                    foreach (var item in assignment.TargetPreparations) Visit(item, collectJacobians);
                    Visit(assignment.Temporary, collectJacobians);
                    foreach (var step in assignment.DeconstructionSteps) Visit(step, collectJacobians);
                    foreach (var item in assignment.ConvertedValues) Visit(item, collectJacobians);
                    foreach (var item in assignment.Assignments) Visit(item, collectJacobians);
                    break;
                case BoundAssignment assignment:
                    Visit(assignment.Expression, collectJacobians);
                    break;
                case BoundConditionalAssignment assignment:
                    Visit(assignment.Receiver, collectJacobians);
                    Visit(assignment.WhenPresent, collectJacobians);
                    break;
                case BoundIndexAssignment assignment:
                    Visit(assignment.Target, collectJacobians);
                    Visit(assignment.Index, collectJacobians);
                    Visit(assignment.Value, collectJacobians);
                    break;
                case BoundFieldAssignment assignment:
                    Visit(assignment.Target, collectJacobians);
                    Visit(assignment.Value, collectJacobians);
                    break;
                case BoundPropertyAssignment assignment:
                    Visit(assignment.Target, collectJacobians);
                    Visit(assignment.Value, collectJacobians);
                    break;
                case BoundEventSubscription subscription:
                    Visit(subscription.Target, collectJacobians);
                    Visit(subscription.Handler, collectJacobians);
                    break;
                case BoundStaticFieldAssignment assignment:
                    Visit(assignment.Value, collectJacobians);
                    break;
                case BoundExpressionStatement expressionStatement:
                    Visit(expressionStatement.Expression, collectJacobians);
                    break;
                case BoundBlock block:
                    foreach (var item in block.Statements) Visit(item, collectJacobians);
                    break;
                case BoundGpuBlock gpu:
                    Visit(gpu.Body, collectJacobians);
                    break;
                case BoundIf branch:
                    Visit(branch.Condition, collectJacobians);
                    Visit(branch.ThenBlock, collectJacobians);
                    if (branch.ElseStatement is not null) Visit(branch.ElseStatement, collectJacobians);
                    break;
                case BoundWhile loop:
                    Visit(loop.Condition, collectJacobians);
                    Visit(loop.Body, collectJacobians);
                    break;
                case BoundFor loop:
                    Visit(loop.Collection, collectJacobians);
                    Visit(loop.Body, collectJacobians);
                    break;
                case BoundReturn ret:
                    foreach (var value in ret.Values) Visit(value, collectJacobians);
                    break;
                // With collectJacobians false no case matches, so a nested declaration inside a
                // differentiated body is skipped.
                case BoundFunctionDeclaration function when collectJacobians:
                    Visit(function.Body, collectJacobians);
                    break;
                case BoundResourceScope scope:
                    Visit(scope.Declaration, collectJacobians);
                    Visit(scope.Body, collectJacobians);
                    break;
                case BoundTry tryStatement:
                    Visit(tryStatement.Body, collectJacobians);
                    if (tryStatement.CatchBody is not null) Visit(tryStatement.CatchBody, collectJacobians);
                    if (tryStatement.FinallyBody is not null) Visit(tryStatement.FinallyBody, collectJacobians);
                    break;
                case BoundThrow throwStatement:
                    if (throwStatement.Code is not null) Visit(throwStatement.Code, collectJacobians);
                    if (throwStatement.Message is not null) Visit(throwStatement.Message, collectJacobians);
                    break;
            }
        }
    }
}
