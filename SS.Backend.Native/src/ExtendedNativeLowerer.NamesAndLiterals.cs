/*
 * Helpers that render parameter lists, variable references, literals and source-name constants as
 * C++ text, plus a pre-pass that decides which functions get derivative versions. StorageName
 * gives each symbol one stable identifier. A captured variable lives in a cell:
 * ParameterDeclaration names that parameter with the _input suffix, EmitCapturedParameters then
 * wraps it in a cell, and Name and Reference reach it through ->value. PrepareDifferentiation
 * fills activeParameters, fullyDifferentiatedFunctions and differentiatedFunctions, which
 * ParameterDeclaration, DifferentiatedArgument and DifferentiatedCall read later, so that pass
 * must finish before emission. RegisterSources must likewise see every statement before
 * SourceConstant is asked for a name.
 */
using System.Globalization;
using System.Numerics;
using System.Text;
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Builds one C++ parameter. When differentiating, the type comes from
    /// DifferentiatedParameterType, so only parameters marked by the pre-pass change type. Ref and
    /// InOut parameters become pointers, and so do Out parameters. A non-external
    /// array parameter that the body never assigns as a whole is passed as a const reference
    /// instead of by value.
    /// </summary>
    private string ParameterDeclaration(BoundFunctionDeclaration declaration, int index, bool differentiating)
    {
        VariableSymbol variable = declaration.Function.Parameters[index];
        string type = differentiating
            ? DifferentiatedParameterType(declaration.Function, index, variable.ResolvedType)
            : NormalType(variable.ResolvedType);
        // A captured parameter takes the _input name here, because EmitCapturedParameters declares
        // the storage name as a cell built from it at the top of the body.
        string parameterName = this.capturedVariables.Contains(variable) ? this.InputName(variable) : this.StorageName(variable);
        if (variable.ParameterMode == ParameterMode.Out)
        {
            return type + "* " + parameterName;
        }
        if (variable.ParameterMode is ParameterMode.Ref)
        {
            return type + "* " + parameterName;
        }
        // IsAssigned only sees whole-variable assignments reachable through blocks, ifs, loops,
        // switches, try and resource scopes and GPU blocks.
        // External functions keep by-value arrays whatever their bodies hold.
        bool readOnly = !declaration.Function.IsExternal
            && variable.ResolvedType.Kind == SemanticType.Array
            && !IsAssigned(declaration.Body, variable);
        return $"{(readOnly ? "const " : string.Empty)}{type}{(readOnly ? "&" : string.Empty)} {parameterName}";
    }

    /// <summary>
    /// Must run at the start of the function body, after the signature from ParameterDeclaration,
    /// and with the same differentiating flag, so the cell's element type matches the parameter
    /// type. Example: a captured x becomes "auto ss_v_3_x =
    /// ss_make_cell&lt;T&gt;(ss_v_3_x_input);".
    /// </summary>
    private void EmitCapturedParameters(BoundFunctionDeclaration declaration, bool differentiating)
    {
        for (int index = 0; index < declaration.Function.Parameters.Count; index++)
        {
            VariableSymbol variable = declaration.Function.Parameters[index];
            if (!this.capturedVariables.Contains(variable))
                continue;
            string type = differentiating
                ? DifferentiatedParameterType(declaration.Function, index, variable.ResolvedType)
                : NormalType(variable.ResolvedType);
            _ = this.source.Append("  auto ").Append(this.StorageName(variable)).Append(" = ss_make_cell<").Append(type).Append(">(")
                .Append(this.InputName(variable)).AppendLine(");");
        }
    }

    /// <summary>
    /// The dictionary indexer throws if the function was never registered in declarations.
    /// </summary>
    private BoundFunctionDeclaration Declaration(FunctionSymbol function) => this.declarations[function];

    /// <summary>
    /// Returns true only for a BoundAssignment whose target is the variable itself. Other statement
    /// kinds, apart from those searched below, count as not assigning.
    /// </summary>
    private static bool IsAssigned(BoundStatement statement, VariableSymbol variable)
    {
        return statement switch
        {
            BoundAssignment assignment => assignment.Variable == variable,
            BoundBlock block => block.Statements.Any(child => IsAssigned(child, variable)),
            BoundIf control => IsAssigned(control.ThenBlock, variable) || control.ElseStatement is not null && IsAssigned(control.ElseStatement, variable),
            BoundWhile loop => IsAssigned(loop.Body, variable),
            BoundFor loop => IsAssigned(loop.Body, variable),
            BoundCStyleFor loop => IsAssigned(loop.Body, variable),
            BoundSwitch control => control.Arms.Any(arm => IsAssigned(arm.Body, variable)),
            BoundGpuBlock gpu => IsAssigned(gpu.Body, variable),
            BoundResourceScope scope => IsAssigned(scope.Declaration, variable) || IsAssigned(scope.Body, variable),
            BoundTry controlFlow => IsAssigned(controlFlow.Body, variable)
                || controlFlow.CatchBody is not null && IsAssigned(controlFlow.CatchBody, variable)
                || controlFlow.FinallyBody is not null && IsAssigned(controlFlow.FinallyBody, variable),
            _ => false
        };
    }

    /// <summary>
    /// Converts one argument at a call into a derivative function. Parameters that need no
    /// derivative pass through unchanged. The active double array is seeded, other double arrays
    /// become constants of the given width, and double, decimal and complex scalars become duals of
    /// that width. Any other type is passed through.
    /// </summary>
    private string DifferentiatedArgument(FunctionSymbol function, VariableSymbol parameter, int index, string value, int activeIndex, string width)
    {
        if (!this.RequiresDifferentiatedParameter(function, index))
        {
            return value;
        }
        if (index == activeIndex && parameter.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
        {
            return "ss_ad_seed(" + value + ")";
        }
        if (parameter.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
        {
            return $"ss_ad_constants({value}, {width})";
        }
        return parameter.ResolvedType.Kind is SemanticType.Double or SemanticType.Float or SemanticType.Quantity ? $"ss_dual({value}, {width})" : value;
    }

    /// <summary>
    /// Used inside code that already carries derivatives: arguments to differentiated parameters
    /// are lifted with ss_ad or ss_ad_array, using the ss_ad_width name of the surrounding
    /// generated code. The Select index matches each argument to its parameter position.
    /// </summary>
    private string DifferentiatedCall(BoundFunctionCall call, string target)
    {
        IEnumerable<string> arguments = call.Arguments.Select((argument, index) =>
        {
            string value = this.Expression(argument);
            if (!this.RequiresDifferentiatedParameter(call.Function, index))
            {
                return value;
            }
            TypeSymbol type = call.Function.Parameters[index].ResolvedType;
            if (type.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
            {
                return "ss_ad_array(" + value + ", ss_ad_width)";
            }
            return type.Kind is SemanticType.Double or SemanticType.Float or SemanticType.Quantity ? "ss_ad(" + value + ")" : value;
        });
        return target + "(" + string.Join(", ", arguments) + ")";
    }

    /// <summary>
    /// A fully differentiated function needs derivatives on every parameter. Otherwise only the
    /// indices recorded in activeParameters do, and a function absent from both needs none.
    /// </summary>
    private bool RequiresDifferentiatedParameter(FunctionSymbol function, int index) => this.fullyDifferentiatedFunctions.Contains(function) || (this.activeParameters.TryGetValue(function, out HashSet<int>? active) && active.Contains(index));

    /// <summary>
    /// Maps each literal's runtime value to C++ source. Null becomes "{}", value-initialization of
    /// the target type. An unmatched value type is reported and replaced with "0".
    /// </summary>
    private string Literal(BoundLiteral literal)
    {
        // int.MinValue is written as (-2147483647 - 1) because C++ reads -2147483648 as negating
        // 2147483648, which does not fit in int. long values use a brace-initialized std::int64_t,
        // and long.MinValue uses numeric_limits for the same reason.
        return literal.Value switch
        {
            null => "{}",
            bool value => value ? "true" : "false",
            int value => value == int.MinValue ? "(-2147483647 - 1)" : value.ToString(CultureInfo.InvariantCulture),
            long value => value == long.MinValue ? "std::numeric_limits<std::int64_t>::min()" : "std::int64_t{" + value.ToString(CultureInfo.InvariantCulture) + "}",
            float value => FloatingLiteral(value) + "F",
            double value => FloatingLiteral(value),
            Complex value when literal.Type == SemanticType.ComplexFloat => $"std::complex<float>({FloatingLiteral((float)value.Real)}F,{FloatingLiteral((float)value.Imaginary)}F)",
            Complex value => $"std::complex<double>({FloatingLiteral(value.Real)},{FloatingLiteral(value.Imaginary)})",
            decimal value => DecimalLiteral(value),
            string value => Utf8Literal(value),
            _ => UnsupportedExpression(literal)
        };
    }

    /// <summary>
    /// The "R" format keeps round-trip digits. If the text has no '.' or exponent, ".0" is appended
    /// so C++ reads a floating literal, not an integer. Example: 3.0 formats as "3" and becomes
    /// "3.0", while 1E+20 stays as is.
    /// </summary>
    private static string FloatingLiteral(double value)
    {
        string result = value.ToString("R", CultureInfo.InvariantCulture);
        return result.Contains('.', StringComparison.Ordinal) || result.Contains('E', StringComparison.OrdinalIgnoreCase) ? result : result + ".0";
    }

    /// <summary>
    /// decimal.GetBits returns the 96-bit integer in the first three words and a flags word. The
    /// scale sits in bits 16 to 23 and the sign in bit 31. Example: -1.5m gives bits 15, 0, 0,
    /// scale 1, negative true.
    /// </summary>
    private static string DecimalLiteral(decimal value)
    {
        int[] bits = decimal.GetBits(value);
        int flags = bits[3];
        byte scale = (byte)((flags >> 16) & 127);
        bool negative = (flags & unchecked((int)0x80000000)) != 0;
        return $"ss_decimal({(uint)bits[0]}U,{(uint)bits[1]}U,{(uint)bits[2]}U,{scale},{(negative ? "true" : "false")})";
    }

    /// <summary>
    /// Emits the UTF-8 bytes one char each, so the C++ string needs no escaping and keeps non-ASCII
    /// text and embedded zero bytes. Example: "hé" becomes the bytes 104, 195 and 169.
    /// </summary>
    private static string Utf8Literal(string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        return "std::string({" + string.Join(",", bytes.Select(item => $"static_cast<char>({item})")) + "})";
    }

    /// <summary>
    /// Produces an lvalue expression. A captured symbol is read through its cell's value. A
    /// reference variable, or a Ref, Out or InOut parameter, holds a pointer and is dereferenced,
    /// giving (*(ss_v_0_p-&gt;value)) when both apply.
    /// </summary>
    private string Name(VariableSymbol symbol)
    {
        string name = this.capturedVariables.Contains(symbol) ? "(" + this.StorageName(symbol) + "->value)" : this.StorageName(symbol);
        return symbol.IsReferenceVariable || symbol.ParameterMode is ParameterMode.Ref or ParameterMode.Out
            ? $"(*{name})"
            : name;
    }

    /// <summary>
    /// Produces a pointer to the symbol. A symbol that already holds a pointer yields that pointer,
    /// from the cell if captured. Any other symbol yields the address of its Name.
    /// </summary>
    private string Reference(VariableSymbol symbol)
    {
        if (symbol.IsReferenceVariable || symbol.ParameterMode is ParameterMode.Ref or ParameterMode.Out)
        {
            return this.capturedVariables.Contains(symbol) ? "(" + this.StorageName(symbol) + "->value)" : this.StorageName(symbol);
        }
        return $"&{this.Name(symbol)}";
    }

    private string InputName(VariableSymbol symbol) => this.StorageName(symbol) + "_input";

    /// <summary>
    /// Names are created on first use and cached, so one symbol always gets the same name. The
    /// counter keeps names unique when source names repeat: two symbols named x give ss_v_0_x and
    /// ss_v_1_x.
    /// </summary>
    private string StorageName(VariableSymbol symbol)
    {
        if (!this.variables.TryGetValue(symbol, out string? name))
        {
            name = $"ss_v_{this.variableId++}_{Sanitize(symbol.Name)}";
            this.variables[symbol] = name;
        }
        return name;
    }

    /// <summary>
    /// Replaces every character that is not a letter, digit or underscore with '_', so "a-b"
    /// becomes "a_b".
    /// </summary>
    private static string Sanitize(string value) => new(value.Select(character => char.IsLetterOrDigit(character) || character is '_' ? character : '_').ToArray());

    /// <summary>
    /// Only a constant int index is read. Any other index expression yields 0.
    /// </summary>
    private static int TupleIndex(BoundIndex index) => index.Index is BoundLiteral { Value: int value } ? value : 0;

    /// <summary>
    /// Maps a comparison token to a one-character code. Tokens that are not comparisons map to '?'.
    /// </summary>
    private static char DecimalPredicate(TokenKind kind) => kind switch
    {
        TokenKind.EqualsEquals => 'e',
        TokenKind.BangEquals => 'n',
        TokenKind.Less => 'l',
        TokenKind.LessEquals => 'L',
        TokenKind.Greater => 'g',
        TokenKind.GreaterEquals => 'G',
        _ => '?'
    };

    /// <summary>
    /// Records the problem and returns "0" so that lowering can go on and report further
    /// diagnostics in the same run.
    /// </summary>
    private string UnsupportedExpression(BoundNode node)
    {
        this.Unsupported(node, "Expression '" + node.GetType().Name + "' has no structured native lowering.");
        return "0";
    }

    private void Unsupported(BoundNode node, string message) => Diagnostics.Add(new NativeDiagnostic("SS5001", message, node.Span));

    /// <summary>
    /// Registers the source name of this statement, falling back to this.sourceName, then recurses
    /// only into the nested statement kinds listed. Statements in any other kind are not visited,
    /// so their own source names are not registered here.
    /// </summary>
    private void RegisterSources(BoundStatement statement)
    {
        this.RegisterSource(statement.SourceName ?? this.sourceName);

        switch (statement)
        {
            case BoundBlock block:
                foreach (BoundStatement child in block.Statements)
                    this.RegisterSources(child);
                break;
            case BoundIf control:
                this.RegisterSources(control.ThenBlock);
                if (control.ElseStatement is not null)
                    this.RegisterSources(control.ElseStatement);
                break;
            case BoundWhile loop:
                this.RegisterSources(loop.Body);
                break;
            case BoundFor loop:
                this.RegisterSources(loop.Body);
                break;
            case BoundFunctionDeclaration declaration:
                this.RegisterSources(declaration.Body);
                break;
            case BoundResourceScope scope:
                this.RegisterSources(scope.Declaration);
                this.RegisterSources(scope.Body);
                break;
            case BoundTry controlFlow:
                this.RegisterSources(controlFlow.Body);
                if (controlFlow.CatchBody is not null) this.RegisterSources(controlFlow.CatchBody);
                if (controlFlow.FinallyBody is not null) this.RegisterSources(controlFlow.FinallyBody);
                break;
        }
    }

    /// <summary>
    /// Constants are numbered in first-seen order: the first name gets ss_source_name_0, and a
    /// repeated name keeps its first constant.
    /// </summary>
    private void RegisterSource(string name)
    {
        if (!this.sourceConstants.ContainsKey(name))
            this.sourceConstants[name] = $"ss_source_name_{this.sourceConstants.Count}";
    }
    /// <summary>
    /// The indexer throws for a name not registered earlier, so RegisterSources must cover a
    /// statement before its constant is emitted.
    /// </summary>
    private string SourceConstant(string name) => this.sourceConstants[name];
    /// <summary>
    /// Walks the top-level statements with the default collectJacobians true, so top-level function
    /// bodies are also entered.
    /// </summary>
    private void PrepareDifferentiation(BoundProgram program)
    {
        foreach (BoundStatement statement in program.Statements)
        {
            this.Visit(program, statement);
        }
    }

    /// <summary>
    /// With no active parameter, the function is marked fully differentiated. Otherwise the index
    /// is added to its active set, and repeated calls accumulate indices. The generated name is
    /// fixed on first registration, e.g. ss_ad_0_f. External functions are skipped entirely.
    /// </summary>
    private void AddDifferentiatedFunction(
        BoundProgram program,
        FunctionSymbol function,
        int? activeParameter = null)
    {
        if (function.IsExternal)
        {
            return;
        }
        if (activeParameter is not null)
        {
            if (!this.activeParameters.TryGetValue(function, out HashSet<int>? active))
            {
                active = [];
                this.activeParameters[function] = active;
            }
            _ = active.Add(activeParameter.Value);
        }
        else
        {
            _ = this.fullyDifferentiatedFunctions.Add(function);
        }
        if (!this.differentiatedFunctions.ContainsKey(function))
        {
            this.differentiatedFunctions[function] = $"ss_ad_{this.differentiatedFunctions.Count}_{Sanitize(function.Name)}";
        }
        // The body is walked only on the first registration, which stops recursive or mutually
        // recursive functions from looping. Later calls still update the parameter sets above.
        if (!this.differentiationDependenciesVisited.Add(function))
        {
            return;
        }
        // Only top-level declarations are searched. A function declared elsewhere is registered,
        // but its body is not walked here.
        BoundFunctionDeclaration? declaration = program.Statements
            .OfType<BoundFunctionDeclaration>()
            .FirstOrDefault(item => item.Function == function);
        if (declaration is not null)
        {
            // Walked with collectJacobians false, so function declarations nested in this body are
            // not entered.
            this.Visit(program, declaration.Body, false);
        }
    }

    /// <summary>
    /// Recurses through statements and expressions to reach calls. Child order follows source
    /// order. Kinds not listed are ignored.
    /// </summary>
    private void Visit(BoundProgram program, BoundStatement statement, bool collectJacobians = true)
    {
        switch (statement)
        {
            case BoundVariableDeclaration declaration:
                this.Visit(program, declaration.Initializer, collectJacobians);
                break;
            case BoundDestructuringDeclaration declaration:
                foreach (BoundVariableDeclaration item in declaration.Declarations)
                    this.Visit(program, item, collectJacobians);
                break;
            // Visits every step of the lowered destructuring in the order it will run: target
            // preparations, the temporary, deconstruction steps, converted values, then the final
            // assignments.
            case BoundDestructuringAssignment assignment:
                foreach (BoundVariableDeclaration item in assignment.TargetPreparations)
                    this.Visit(program, item, collectJacobians);
                this.Visit(program, assignment.Temporary, collectJacobians);
                foreach (BoundStatement step in assignment.DeconstructionSteps)
                    this.Visit(program, step, collectJacobians);
                foreach (BoundVariableDeclaration item in assignment.ConvertedValues)
                    this.Visit(program, item, collectJacobians);
                foreach (BoundStatement step in assignment.Assignments)
                    this.Visit(program, step, collectJacobians);
                break;
            // This declaration has no initializer expression to visit.
            case BoundOutVariableDeclaration:
                return;
            case BoundAssignment assignment:
                this.Visit(program, assignment.Expression, collectJacobians);
                break;
            case BoundConditionalAssignment assignment:
                this.Visit(program, assignment.Receiver, collectJacobians);
                this.Visit(program, assignment.WhenPresent, collectJacobians);
                break;
            case BoundIndexAssignment assignment:
                this.Visit(program, assignment.Target, collectJacobians);
                this.Visit(program, assignment.Index, collectJacobians);
                this.Visit(program, assignment.Value, collectJacobians);
                break;
            case BoundFieldAssignment assignment:
                this.Visit(program, assignment.Target, collectJacobians);
                this.Visit(program, assignment.Value, collectJacobians);
                break;
            case BoundPropertyAssignment assignment:
                this.Visit(program, assignment.Target, collectJacobians);
                this.Visit(program, assignment.Value, collectJacobians);
                break;
            case BoundEventSubscription subscription:
                this.Visit(program, subscription.Target, collectJacobians);
                this.Visit(program, subscription.Handler, collectJacobians);
                break;
            case BoundStaticFieldAssignment assignment:
                this.Visit(program, assignment.Value, collectJacobians);
                break;
            case BoundExpressionStatement expression:
                this.Visit(program, expression.Expression, collectJacobians);
                break;
            case BoundBlock block:
                foreach (BoundStatement child in block.Statements)
                {
                    this.Visit(program, child, collectJacobians);
                }
                break;
            case BoundGpuBlock block:
                this.Visit(program, block.Body, collectJacobians);
                break;
            case BoundIf control:
                this.Visit(program, control.Condition, collectJacobians);
                this.Visit(program, control.ThenBlock, collectJacobians);
                if (control.ElseStatement is not null)
                {
                    this.Visit(program, control.ElseStatement, collectJacobians);
                }
                break;
            case BoundWhile loop:
                this.Visit(program, loop.Condition, collectJacobians);
                this.Visit(program, loop.Body, collectJacobians);
                break;
            case BoundFor loop:
                this.Visit(program, loop.Collection, collectJacobians);
                this.Visit(program, loop.Body, collectJacobians);
                break;
            case BoundReturn value:
                foreach (BoundExpression item in value.Values)
                {
                    this.Visit(program, item, collectJacobians);
                }
                break;
            // Under a differentiated body, nested function declarations are skipped. At top level
            // their bodies are visited like any other block.
            case BoundFunctionDeclaration when !collectJacobians:
                break;
            case BoundFunctionDeclaration declaration:
                this.Visit(program, declaration.Body, collectJacobians);
                break;
            case BoundResourceScope scope:
                this.Visit(program, scope.Declaration, collectJacobians);
                this.Visit(program, scope.Body, collectJacobians);
                break;
            case BoundTry controlFlow:
                this.Visit(program, controlFlow.Body, collectJacobians);
                if (controlFlow.CatchBody is not null) this.Visit(program, controlFlow.CatchBody, collectJacobians);
                if (controlFlow.FinallyBody is not null) this.Visit(program, controlFlow.FinallyBody, collectJacobians);
                break;
            case BoundThrow throwStatement:
                if (throwStatement.Code is not null) this.Visit(program, throwStatement.Code, collectJacobians);
                if (throwStatement.Message is not null) this.Visit(program, throwStatement.Message, collectJacobians);
                break;
        }
    }
}
