/*
 * Turns a loop nest that dependence analysis has already marked GPU-eligible into one of two
 * kernel shapes, and prints that shape as OpenCL C or CUDA source. The first shape is a
 * per-element write to a float or double array; the second is the per-iteration term of a float or
 * double += sum. ComputationalKernelBuilder.TryBuild walks perfectly nested C-style loops into at
 * most three dimensions and matches the innermost body. It translates bounds, the output index and
 * the value into C text, and each free scalar or array it reads becomes a numbered parameter. An
 * untranslatable node sets a shared failure flag instead of throwing, and TryBuild checks that
 * flag after each translation step to pick its failure message. ComputationalKernelEmitter only
 * formats the finished ComputationalKernel: it maps each global work-item id back to loop
 * coordinates and writes one output element per item.
 */
namespace SS.Compiler;

using System.Globalization;
using System.Text;

/// <summary>Recognizes a canonical serial loop induction before device emission.</summary>
public sealed class ComputationalKernelBuilder
{
    /// <summary>
    /// Kernel parameters in first-use order, which is also their order in the emitted signature.
    /// </summary>
    private readonly List<ComputationalKernelParameter> parameters = [];
    /// <summary>
    /// Functions currently being inlined; a call to a function already in this set fails, which
    /// stops recursion, and each entry is removed when its inlining ends so the same function can
    /// be inlined again at a later call site.
    /// </summary>
    private readonly HashSet<FunctionSymbol> functionsBeingEmitted = [];
    /// <summary>
    /// Maps each induction variable to its emitted coordinate name; EmitExpression checks this map
    /// before locals and parameters, so induction variables never become kernel parameters.
    /// </summary>
    private readonly Dictionary<VariableSymbol, string> inductionNames = [];
    /// <summary>
    /// Sticky failure flag set by any untranslatable node; emission goes on with a placeholder, so
    /// callers check it once after each translation step instead of on every recursive call.
    /// </summary>
    private bool failed;
    /// <summary>
    /// Set when EmitExpression prints an induction coordinate; TryBuild reads it after the bounds
    /// are emitted.
    /// </summary>
    private bool readsInduction;

    public bool TryBuild(ComputationalLoop loop, out ComputationalKernel? kernel,
        out string failure)
    {
        ArgumentNullException.ThrowIfNull(loop);
        // The fields are reused across calls, so leftover parameters, inlining entries or a stale
        // failed flag would leak into the next kernel without this reset.
        parameters.Clear();
        functionsBeingEmitted.Clear();
        inductionNames.Clear();
        failed = false;
        readsInduction = false;
        kernel = null;
        failure = string.Empty;
        if (!loop.IsGpuEligible)
        {
            failure = "Dependence analysis did not prove GPU legality.";
            return false;
        }
        // Only BoundCStyleFor statements are handled; other loop forms fail even when
        // GPU-eligible.
        if (loop.Statement is not BoundCStyleFor loopStatement)
        {
            failure = "Only canonical C-style loops are currently emitted.";
            return false;
        }
        if (!TryCollectDimensions(loopStatement, out var dimensions, out var body, out failure))
            return false;
        // Induction names must be registered before any bound is emitted so that an inner bound
        // such as j < i is seen to read the outer coordinate i instead of becoming a parameter.
        foreach (var dimension in dimensions)
            inductionNames[dimension.Variable!] = dimension.Name;
        foreach (var dimension in dimensions)
        {
            // A single loop keeps its range entirely in the start and end kernel arguments, and
            // the emitter sets its coordinate straight from ss_gid, so its literal bounds are not
            // used in the output.
            if (dimensions.Count == 1)
            {
                dimension.StartCode = "start";
                dimension.ExtentCode = "end-start";
                continue;
            }
            // A literal start is printed as is; otherwise the start expression is translated,
            // which can register scalar parameters ahead of any body parameter.
            dimension.StartCode = dimension.Start?
                .ToString(CultureInfo.InvariantCulture)
                ?? EmitExpression(dimension.SourceStart!, new Dictionary<VariableSymbol, BoundExpression>(), null);
            // ExtentCode uses end only when the extent is not a literal; for (j = 0; j <= n; j++)
            // with n first seen as p0 gives ExtentCode ((p0)-(0)+1).
            string end = dimension.SourceEnd is null
                ? (checked(dimension.Start!.Value + dimension.Extent!.Value
                    - (dimension.Inclusive ? 1 : 0))
                    .ToString(CultureInfo.InvariantCulture))
                : EmitExpression(dimension.SourceEnd, new Dictionary<VariableSymbol, BoundExpression>(), null);
            dimension.ExtentCode = dimension.Extent?.ToString(CultureInfo.InvariantCulture)
                ?? $"(({end})-({dimension.StartCode}){(dimension.Inclusive ? "+1" : string.Empty)})";
        }
        // EmitExpression only sets the flag, so a bound containing any unsupported node is caught
        // here once for all dimensions.
        if (failed)
        {
            failure = "A dynamic loop bound has no portable scalar kernel expression.";
            return false;
        }
        // A bound that reads a coordinate, such as j < i, makes the nest triangular; the emitter
        // and the runtimes flatten a nest as the product of extents fixed before any coordinate
        // exists, so such a nest is not built.
        if (readsInduction)
        {
            failure = "A nested device loop bound depends on another loop's coordinate.";
            return false;
        }
        // Locals map each declared body scalar to its initializer; every reference is inlined as
        // text at its use instead of being emitted as a C declaration.
        var locals = new Dictionary<VariableSymbol, BoundExpression>();
        if (TryExtractReduction(body.Statements, locals, out var reduction))
        {
            if (reduction!.Variable.ResolvedType.Kind is not (
                SemanticType.Float or SemanticType.Double))
            {
                failure = $"Reduction output type '{reduction.Variable.ResolvedType}' is not float or double.";
                return false;
            }
            var reductionTerm = GetReductionTerm(reduction);
            string sum = EmitExpression(reductionTerm, locals, null);
            if (failed)
            {
                failure = "The reduction expression contains an operation without portable kernel IR.";
                return false;
            }
            // Every array parameter must share the accumulator's type, because the emitter
            // declares all arrays with the single scalar type chosen from Precision.
            if (parameters.Any(item => item.IsArray
                && item.Variable.ResolvedType.ElementType.Kind
                    != reduction.Variable.ResolvedType.Kind))
            {
                failure = "Mixed binary32/binary64 array storage requires a host conversion stage.";
                return false;
            }
            // OutputIndex ss_gid-start stores each work item's term at a zero-based slot; with
            // start 10, the item with ss_gid 13 writes output[3].
            kernel = new(ComputationalKernelKind.SumReduction, dimensions,
                reduction.Variable, [.. parameters], "ss_gid-start", sum,
                reduction.Span);
            return true;
        }
        // TryExtractReduction may have recorded locals before rejecting the body; they are
        // discarded so the assignment pass rebuilds its own.
        locals.Clear();
        if (!TryExtractAssignment(body.Statements, locals,
            out var assignment, out var value) || assignment is null || value is null)
        {
            failure = "The device loop body is not a single-output scalar computation.";
            return false;
        }
        // The written array must be a plain variable because it becomes the emitter's fixed output
        // buffer rather than a numbered parameter.
        if (assignment.Target is not BoundVariable output)
        {
            failure = "The device output is not a direct array binding.";
            return false;
        }
        if (!IsFloatingCollection(output.Variable.ResolvedType))
        {
            failure = $"Device output type '{output.Variable.ResolvedType}' is not a contiguous float/double array or view.";
            return false;
        }
        // The index is translated with the same locals as the value, so an index held in a local
        // is inlined too.
        string indexCode = EmitExpression(assignment.Index, locals, null);
        if (failed)
        {
            failure = "The output index has no canonical device expression.";
            return false;
        }
        string expression = EmitExpression(value, locals, null);
        if (failed)
        {
            failure = "The loop expression contains an operation without portable kernel IR.";
            return false;
        }
        // Same single-scalar-type rule as the reduction, checked against the output array's
        // element kind.
        if (parameters.Any(item => item.IsArray
            && item.Variable.ResolvedType.ElementType.Kind
                != output.Variable.ResolvedType.ElementType.Kind))
        {
            failure = "Mixed binary32/binary64 array storage requires a host conversion stage.";
            return false;
        }
        kernel = new(ComputationalKernelKind.Elementwise, dimensions, output.Variable,
            [.. parameters], indexCode, expression, assignment.Span);
        return true;
    }

    /// <summary>
    /// Drops a leading copy of the accumulator: an expression s + a[i]*b[i] whose left side is the
    /// reduction variable s yields a[i]*b[i]; any other shape, including a[i] + s, is kept whole.
    /// </summary>
    private BoundExpression GetReductionTerm(BoundAssignment reduction)
    {
        if (reduction.Expression is BoundBinary additive
            && additive.OperatorKind == TokenKind.Plus
            && additive.Left is BoundVariable variable
            && ReferenceEquals(variable.Variable, reduction.Variable))
            return additive.Right;
        return reduction.Expression;
    }
    /// <summary>
    /// Accepts a body of scalar declarations, recorded into locals, plus exactly one += assignment;
    /// any other statement, a non-scalar declaration, a second += or a body with no += rejects it.
    /// </summary>
    private bool TryExtractReduction(IReadOnlyList<BoundStatement> statements,
        Dictionary<VariableSymbol, BoundExpression> locals, out BoundAssignment? reduction)
    {
        reduction = null;
        foreach (var statement in statements)
        {
            if (statement is BoundVariableDeclaration declaration
                && IsKernelScalar(declaration.Variable.ResolvedType))
                locals[declaration.Variable] = declaration.Initializer;
            else if (statement is BoundAssignment assignment
                && assignment.OperatorKind == TokenKind.PlusEquals && reduction is null)
                reduction = assignment;
            else
                return false;
        }
        return reduction is not null;
    }

    /// <summary>
    /// Descends one nesting level per iteration while a loop body is a single for statement; each
    /// level must read for (v = a; v &lt; b or v &lt;= b; v++) with the same variable in all three
    /// clauses.
    /// </summary>
    private bool TryCollectDimensions(BoundCStyleFor root,
        out IReadOnlyList<ComputationalKernelDimension> dimensions,
        out BoundBlock body, out string failure)
    {
        var collected = new List<ComputationalKernelDimension>();
        var current = root;
        while (true)
        {
            if (current.Initializer is not BoundVariableDeclaration induction
                || current.Condition is not BoundBinary condition
                || condition.Left is not BoundVariable conditionVariable
                || !ReferenceEquals(conditionVariable.Variable, induction.Variable)
                || condition.OperatorKind is not (TokenKind.Less or TokenKind.LessEquals)
                || current.Increment is not BoundExpressionStatement
                { Expression: BoundIncrement increment }
                || !increment.IsIncrement
                || !ReferenceEquals(increment.Variable, induction.Variable))
            {
                dimensions = [];
                body = current.Body;
                failure = "The loop nest contains a noncanonical induction.";
                return false;
            }
            int? start = LiteralInteger(induction.Initializer);
            int? bound = LiteralInteger(condition.Right);
            // Extent exists only when both bounds are integer literals: for (i = 2; i <= 10; i++)
            // gives 10 - 2 + 1 = 9; checked arithmetic throws OverflowException instead of
            // wrapping on extreme literals.
            int? extent = start is null || bound is null ? null
                : checked(bound.Value - start.Value
                    + (condition.OperatorKind == TokenKind.LessEquals ? 1 : 0));
            // Names follow depth, outermost first: i, i1, i2.
            string name = collected.Count == 0 ? "i" : $"i{collected.Count}";
            collected.Add(new(induction.Variable, name, start, extent)
            {
                SourceStart = induction.Initializer,
                SourceEnd = condition.Right,
                Inclusive = condition.OperatorKind == TokenKind.LessEquals
            });
            // Any body other than exactly one nested for, including a for preceded by a
            // declaration, ends the nest here and becomes the kernel body.
            if (current.Body.Statements.Count != 1
                || current.Body.Statements[0] is not BoundCStyleFor child)
            {
                body = current.Body;
                break;
            }
            current = child;
        }
        body = current.Body;
        if (collected.Count > 3)
        {
            dimensions = [];
            failure = "Device loop nests are limited to three dimensions.";
            return false;
        }
        // A negative literal extent is rejected only for nests, since the emitter takes remainders
        // and divides by each extent when recovering coordinates; a single loop uses only start
        // and end.
        if (collected.Count > 1
            && collected.Any(item => item.Extent is < 0))
        {
            dimensions = [];
            failure = "Nested device loop bounds must have nonnegative extents.";
            return false;
        }
        dimensions = collected.AsReadOnly();
        failure = string.Empty;
        return true;
    }

    /// <summary>
    /// Peels any number of conversions and accepts an int literal or a long literal within int
    /// range, so 5L gives 5; anything else, a variable included, gives null.
    /// </summary>
    private int? LiteralInteger(BoundExpression expression)
    {
        if (expression is BoundConversion conversion)
            return LiteralInteger(conversion.Expression);
        if (expression is BoundLiteral { Value: int value }) return value;
        if (expression is BoundLiteral { Value: long wide }
            && wide is >= int.MinValue and <= int.MaxValue)
            return (int)wide;
        return null;
    }

    /// <summary>
    /// Accepts scalar declarations plus exactly one output write, either a direct indexed
    /// assignment or an if/else pair folded into one conditional value; a second write in any form,
    /// or any other statement, rejects the body.
    /// </summary>
    private bool TryExtractAssignment(IReadOnlyList<BoundStatement> statements,
        Dictionary<VariableSymbol, BoundExpression> locals,
        out BoundIndexAssignment? assignment,
        out BoundExpression? value)
    {
        assignment = null;
        value = null;
        foreach (var statement in statements)
        {
            if (statement is BoundVariableDeclaration declaration)
            {
                if (!IsKernelScalar(declaration.Variable.ResolvedType))
                    return false;
                locals[declaration.Variable] = declaration.Initializer;
                continue;
            }
            if (statement is BoundIndexAssignment candidate)
            {
                if (assignment is not null) return false;
                assignment = candidate;
                value = candidate.Value;
                continue;
            }
            // An if/else write counts only while no write has been seen yet; an if that does not
            // fold falls through to rejection.
            if (statement is BoundIf conditional
                && assignment is null
                && TryConditionalAssignment(conditional,
                    out var conditionalAssignment, out var conditionalValue))
            {
                assignment = conditionalAssignment;
                value = conditionalValue;
                continue;
            }
            return false;
        }
        return assignment is not null;
    }

    /// <summary>
    /// Folds if (c) a[i] = x; else { a[i] = y; } into a[i] = c ? x : y; an if without an else
    /// block, or with more than one statement in either branch, does not match.
    /// </summary>
    private bool TryConditionalAssignment(BoundIf conditional,
        out BoundIndexAssignment? assignment,
        out BoundExpression? value)
    {
        assignment = null;
        value = null;
        if (conditional.ThenBlock.Statements.Count != 1
            || conditional.ThenBlock.Statements[0] is not BoundIndexAssignment whenTrue
            || conditional.ElseStatement is not BoundBlock
            {
                Statements: [BoundIndexAssignment whenFalse]
            }
            || whenTrue.Target is not BoundVariable targetTrue
            || whenFalse.Target is not BoundVariable targetFalse
            || !ReferenceEquals(targetTrue.Variable, targetFalse.Variable)
            || !EquivalentIndex(whenTrue.Index, whenFalse.Index))
            return false;
        // The then-branch assignment supplies target and index for both branches, which the checks
        // above have shown to match.
        assignment = whenTrue;
        value = new BoundConditionalKernelExpression(conditional.Condition,
            whenTrue.Value, whenFalse.Value, conditional.Span);
        return true;
    }

    /// <summary>
    /// Index equality is structural and narrow: only the same variable, possibly inside matching
    /// conversions, matches, so a[0] with a[0] or a[i+1] with a[i+1] do not.
    /// </summary>
    private bool EquivalentIndex(BoundExpression left, BoundExpression right)
    {
        if (left is BoundVariable leftVariable && right is BoundVariable rightVariable)
            return ReferenceEquals(leftVariable.Variable, rightVariable.Variable);
        if (left is BoundConversion leftConversion && right is BoundConversion rightConversion)
            return EquivalentIndex(leftConversion.Expression, rightConversion.Expression);
        return false;
    }

    /// <summary>
    /// Translates to C text by structural recursion. Variable cases are tried in order: induction
    /// name, then a parameter of a function being inlined, then a body local, then a free scalar
    /// that becomes a kernel parameter. Unsupported nodes set failed and return 0.0 so the
    /// surrounding text stays well formed.
    /// </summary>
    private string EmitExpression(BoundExpression expression,
        IReadOnlyDictionary<VariableSymbol, BoundExpression> locals,
        IReadOnlyDictionary<VariableSymbol, BoundExpression>? substitutions)
    {
        switch (expression)
        {
            case BoundLiteral literal:
                return EmitLiteral(literal.Value);
            case BoundQuantityLiteral quantity:
                return FloatingText(quantity.CoherentValue.ToString("R",
                    CultureInfo.InvariantCulture));
            case BoundVariable variable when inductionNames
                .TryGetValue(variable.Variable, out string? inductionName):
                readsInduction = true;
                return inductionName;
            case BoundVariable variable when substitutions is not null
                && substitutions.TryGetValue(variable.Variable, out var replacement):
                return EmitExpression(replacement, locals, substitutions);
            case BoundVariable variable
                when locals.TryGetValue(variable.Variable, out var local):
                return EmitExpression(local, locals, substitutions);
            case BoundVariable variable when IsKernelScalar(variable.Variable.ResolvedType):
                return Parameter(variable.Variable, false);
            // Only forward indexing into a float or double array or view is accepted, with the
            // index cast to int; a[i] with a first seen as p0 gives p0[(int)(i)].
            case BoundIndex { IsFromEnd: false } index
                when index.Target is BoundVariable array
                && IsFloatingCollection(array.Variable.ResolvedType):
                return Parameter(array.Variable, true) + "["
                    + "(int)(" + EmitExpression(index.Index, locals, substitutions) + ")]";
            // Conversions emit no cast; the operand's text is used as is.
            case BoundConversion conversion:
                return EmitExpression(conversion.Expression, locals, substitutions);
            case BoundUnary { OperatorKind:
                TokenKind.Plus or TokenKind.Minus or TokenKind.Bang } unary:
                return $"({Operator(unary.OperatorKind)}{EmitExpression(unary.Operand, locals, substitutions)})";
            // Caret is power and has no C operator, so it becomes pow(l,r). C's % takes no float or
            // double operand, which parameters and array elements are here, so a floating
            // remainder becomes fmod(l,r) and an integral one casts both sides to long. Every other
            // binary is fully parenthesized, so source precedence carries over without reordering.
            case BoundBinary binary
                when IsKernelBinary(binary.OperatorKind):
                if (binary.OperatorKind == TokenKind.Caret)
                    return $"pow({EmitExpression(binary.Left, locals, substitutions)},{EmitExpression(binary.Right, locals, substitutions)})";
                if (binary.OperatorKind == TokenKind.Percent)
                    return binary.ResolvedType.Kind is SemanticType.Int or SemanticType.Long
                        ? $"((long)({EmitExpression(binary.Left, locals, substitutions)}){Operator(binary.OperatorKind)}(long)({EmitExpression(binary.Right, locals, substitutions)}))"
                        : $"fmod({EmitExpression(binary.Left, locals, substitutions)},{EmitExpression(binary.Right, locals, substitutions)})";
                return $"({EmitExpression(binary.Left, locals, substitutions)}{Operator(binary.OperatorKind)}{EmitExpression(binary.Right, locals, substitutions)})";
            case BoundMathCall math
                when TryMathName(math.Operation, out string name):
                return $"{name}({string.Join(',', math.Arguments.Select(argument => EmitExpression(argument, locals, substitutions)))})";
            case BoundFunctionCall call:
                return EmitFunctionCall(call, locals, substitutions);
            case BoundConditionalKernelExpression conditional:
                return $"({EmitExpression(conditional.Condition, locals, substitutions)}?{EmitExpression(conditional.WhenTrue, locals, substitutions)}:{EmitExpression(conditional.WhenFalse, locals, substitutions)})";
            default:
                failed = true;
                return "0.0";
        }
    }

    /// <summary>
    /// Inlines a user function whose body is only declarations and one single-value return,
    /// translating the returned expression with each callee parameter replaced by the caller's
    /// argument. External, async and bodiless functions, in-out or out parameters, and calls to a
    /// function already being inlined fail; that includes f(f(x)), because the inner call is
    /// emitted while f is still in progress.
    /// </summary>
    private string EmitFunctionCall(BoundFunctionCall call,
        IReadOnlyDictionary<VariableSymbol, BoundExpression> locals,
        IReadOnlyDictionary<VariableSymbol, BoundExpression>? substitutions)
    {
        if (call.Function.IsExternal || call.Function.IsAsync
            || call.Function.Body is null
            || call.Function.Parameters.Any(parameter => parameter.ParameterMode
                is ParameterMode.Ref or ParameterMode.Out)
            || !functionsBeingEmitted.Add(call.Function))
            return MarkFailure();
        try
        {
            // Arguments extend a copy of the outer substitutions so an argument that names an
            // enclosing function's parameter still resolves when emitted inside this callee.
            var arguments = substitutions is null
                ? new Dictionary<VariableSymbol, BoundExpression>()
                : new Dictionary<VariableSymbol, BoundExpression>(substitutions);
            for (int index = 0; index < call.Function.Parameters.Count; ++index)
                arguments[call.Function.Parameters[index]] = call.Arguments[index];
            // Callee locals are layered over a copy, so the caller's map never changes and caller
            // locals used in arguments still resolve.
            var callLocals = new Dictionary<VariableSymbol, BoundExpression>(locals);
            BoundExpression? result = null;
            // Declarations may sit on either side of the single return; a second return or any
            // other statement fails the call.
            foreach (var statement in call.Function.Body.Statements)
            {
                if (statement is BoundVariableDeclaration declaration)
                    callLocals[declaration.Variable] = declaration.Initializer;
                else if (statement is BoundReturn { Values.Count: 1 } ret && result is null)
                    result = ret.Values[0];
                else
                    return MarkFailure();
            }
            if (result is null)
                return MarkFailure();
            // f(v) { return v*2; } called as f(a[i]) emits ((p0[(int)(i)]*2)).
            string value = EmitExpression(result, callLocals, arguments);
            return "(" + value + ")";
        }
        finally { functionsBeingEmitted.Remove(call.Function); }
    }

    /// <summary>
    /// Reuses the name of an entry with the same variable and array flag, else appends the next pN;
    /// reading x twice and then array a gives p0 for x both times and p1 for a.
    /// </summary>
    private string Parameter(VariableSymbol variable, bool array)
    {
        var existing = parameters.FirstOrDefault(item => ReferenceEquals(item.Variable, variable)
            && item.IsArray == array);
        if (existing is not null) return existing.Name;
        string name = $"p{parameters.Count}";
        parameters.Add(new(variable, array, name));
        return name;
    }

    /// <summary>
    /// Types that may be inlined as locals or passed as scalar parameters; the emitter declares
    /// every scalar parameter, integers and bool included, with the kernel's float or double type.
    /// </summary>
    private bool IsKernelScalar(TypeSymbol type)
        => type.Kind is SemanticType.Float or SemanticType.Double or SemanticType.Long
            or SemanticType.Int or SemanticType.Bool or SemanticType.Decimal
            or SemanticType.Quantity;

    /// <summary>
    /// Output and array reads require an array or view whose elements are float or double.
    /// </summary>
    private static bool IsFloatingCollection(TypeSymbol type)
        => type.Kind is SemanticType.Array or SemanticType.View
            && type.ElementType.Kind is SemanticType.Float or SemanticType.Double;

    /// <summary>
    /// Caret is accepted here but printed by EmitExpression as pow, because Operator has no text
    /// for it; it prints Percent as fmod, or as Operator's % between long casts.
    /// </summary>
    private bool IsKernelBinary(TokenKind kind)
        => kind is TokenKind.Plus or TokenKind.Minus or TokenKind.Star or TokenKind.Slash
            or TokenKind.Percent or TokenKind.Caret or TokenKind.EqualsEquals
            or TokenKind.BangEquals or TokenKind.AmpersandAmpersand
            or TokenKind.PipePipe or TokenKind.Less or TokenKind.LessEquals
            or TokenKind.Greater or TokenKind.GreaterEquals;

    /// <summary>
    /// Covers every operator IsKernelBinary accepts except Caret, plus unary Bang; Plus and Minus
    /// serve both unary and binary forms.
    /// </summary>
    private string Operator(TokenKind kind)
        => kind switch
        {
            TokenKind.Plus => "+",
            TokenKind.Minus => "-",
            TokenKind.Star => "*",
            TokenKind.Slash => "/",
            TokenKind.Percent => "%",
            TokenKind.Less => "<",
            TokenKind.LessEquals => "<=",
            TokenKind.Greater => ">",
            TokenKind.GreaterEquals => ">=",
            TokenKind.EqualsEquals => "==",
            TokenKind.BangEquals => "!=",
            TokenKind.AmpersandAmpersand => "&&",
            TokenKind.PipePipe => "||",
            TokenKind.Bang => "!",
            _ => string.Empty
        };

    /// <summary>
    /// Bool becomes 1 or 0, a float gets an f suffix to stay a single-precision C literal, R keeps
    /// round-trip digits, and any other value, null included, fails. A float, double or decimal
    /// whose text has no point or exponent gets ".0", so 2.0 prints 2.0 (2.0f for a float) and
    /// stays a floating C literal rather than an int.
    /// </summary>
    private string EmitLiteral(object? value)
        => value switch
        {
            bool boolean => boolean ? "1" : "0",
            int integer => integer.ToString(CultureInfo.InvariantCulture),
            long wide => wide.ToString(CultureInfo.InvariantCulture),
            float single => FloatingText(single.ToString("R", CultureInfo.InvariantCulture)) + "f",
            double floating => FloatingText(floating.ToString("R", CultureInfo.InvariantCulture)),
            decimal exact => FloatingText(exact.ToString(CultureInfo.InvariantCulture)),
            _ => MarkFailure()
        };

    private static string FloatingText(string text) => text.IndexOfAny(['.', 'E']) < 0 ? text + ".0" : text;

    /// <summary>
    /// Returns the same placeholder as EmitExpression's default so a failing site still yields text
    /// that fits inside an expression.
    /// </summary>
    private string MarkFailure()
    {
        failed = true;
        return "0.0";
    }

    /// <summary>
    /// Square maps to ss_square, which Emit defines in the kernel prelude; an unmapped operation
    /// returns false, so the math call falls to EmitExpression's default failure.
    /// </summary>
    private bool TryMathName(MathOperation operation, out string name)
    {
        name = operation switch
        {
            MathOperation.Square => "ss_square",
            MathOperation.SquareRoot => "sqrt",
            MathOperation.CubeRoot => "cbrt",
            MathOperation.Power => "pow",
            MathOperation.Hypotenuse => "hypot",
            MathOperation.Sin => "sin",
            MathOperation.Cos => "cos",
            MathOperation.Tan => "tan",
            MathOperation.Asin => "asin",
            MathOperation.Acos => "acos",
            MathOperation.Atan => "atan",
            MathOperation.Atan2 => "atan2",
            MathOperation.Sinh => "sinh",
            MathOperation.Cosh => "cosh",
            MathOperation.Tanh => "tanh",
            MathOperation.Exp => "exp",
            MathOperation.Log => "log",
            MathOperation.Log10 => "log10",
            MathOperation.Log2 => "log2",
            MathOperation.Abs => "fabs",
            MathOperation.Min => "fmin",
            MathOperation.Max => "fmax",
            MathOperation.Floor => "floor",
            MathOperation.Ceiling => "ceil",
            MathOperation.Round => "rint",
            MathOperation.Truncate => "trunc",
            MathOperation.Remainder => "remainder",
            MathOperation.Modulus => "fmod",
            _ => string.Empty
        };
        return name.Length > 0;
    }
}

/// <summary>
/// Synthetic node for an if/else output write folded into one value; its type comes from the
/// then-value, and EmitExpression prints it as a C ?: expression.
/// </summary>
internal sealed class BoundConditionalKernelExpression : BoundExpression
{
    internal BoundConditionalKernelExpression(BoundExpression condition,
        BoundExpression whenTrue, BoundExpression whenFalse, SourceSpan span)
        : base(span, whenTrue.ResolvedType)
    {
        Condition = condition;
        WhenTrue = whenTrue;
        WhenFalse = whenFalse;
    }
    internal BoundExpression Condition { get; }
    internal BoundExpression WhenTrue { get; }
    internal BoundExpression WhenFalse { get; }
}

/// <summary>
/// Emits portable OpenCL C and CUDA bodies from validated embarrassingly parallel
/// loops.
/// </summary>
public sealed class ComputationalKernelEmitter
{
    public string EmitOpenCl(ComputationalKernel kernel)
        => Emit(kernel, false);

    public string EmitCuda(ComputationalKernel kernel)
        => Emit(kernel, true);

    /// <summary>
    /// Builds one line of C: the ss_square helper, the entry point ss_generated(output, p0..pN,
    /// start, end), a global id offset by start, a guard against end, coordinate recovery, then one
    /// store.
    /// </summary>
    private string Emit(ComputationalKernel kernel, bool cuda)
    {
        ArgumentNullException.ThrowIfNull(kernel);
        // One scalar type serves the output buffer, every array parameter and every scalar
        // parameter.
        bool single = kernel.Precision == ComputationalKernelPrecision.Float32;
        string scalar = single ? "float" : "double";
        string parameters = string.Concat(kernel.Parameters.Select(parameter =>
            parameter.IsArray
                ? "," + (cuda ? "const " + scalar + "*" : "__global const " + scalar + "*") + parameter.Name
                : "," + scalar + " " + parameter.Name));
        string signature = cuda
            ? $"__device__ {scalar} ss_square({scalar} x){{return x*x;}}\nextern \"C\" __global__ void ss_generated({scalar}* output"
            : $"{(single ? string.Empty : "#pragma OPENCL EXTENSION cl_khr_fp64 : enable\n")}inline {scalar} ss_square({scalar} x){{return x*x;}}\n__kernel void ss_generated(__global {scalar}* output";
        // ss_gid counts up from start; the ss_gid<end guard in the final line discards any work
        // item whose id reaches end.
        string grid = cuda
            ? "int ss_gid=start+(int)(blockIdx.x*blockDim.x+threadIdx.x);"
            : "int ss_gid=start+(int)get_global_id(0);";
        string coordinates;
        if (kernel.Dimensions.Count == 1)
            coordinates = "int " + kernel.Dimensions[0].Name + "=ss_gid;";
        else
        {
            // Coordinates are peeled innermost first, each adding its StartCode; with start 0 and
            // extents 4 then 3 for i and i1, ss_gid 7 gives i1 = 7%3 = 1, then 7/3 = 2 gives i =
            // 2%4 = 2, so the last dimension varies fastest.
            var recovery = new StringBuilder("int ss_coordinate=ss_gid;");
            for (int index = kernel.Dimensions.Count - 1; index >= 0; index--)
            {
                var dimension = kernel.Dimensions[index];
                recovery.Append("int ").Append(dimension.Name).Append("=(int)(")
                    .Append(dimension.StartCode).Append(")+ss_coordinate%(int)(")
                    .Append(dimension.ExtentCode).Append(");")
                    .Append("ss_coordinate/=(int)(")
                    .Append(dimension.ExtentCode).Append(");");
            }
            coordinates = recovery.ToString();
        }
        // OutputIndex and Expression are pasted exactly as the builder produced them.
        return $"{signature}{parameters},int start,int end){{{grid}if(ss_gid<end){{{coordinates}output[(int)({kernel.OutputIndex})]={kernel.Expression};}}}}";
    }
}
