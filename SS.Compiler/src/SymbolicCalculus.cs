/*
 * Builds, canonicalizes and transforms immutable expression trees of constants, named variables,
 * n-ary sums and products, quotients, powers and a fixed set of unary functions. Public factories
 * route through Unary, Binary or Nary, and Nary sorts operands by their Format text, so operand
 * order does not change the structure. Simplify folds constants bottom-up. Substitute and
 * Differentiate first build a raw tree and then pass it to Simplify, and Integrate simplifies
 * whatever it builds. Every recursive walk except Evaluate counts visited nodes and depth against
 * a SymbolicBudget and throws SS4602 when either limit is passed, and Evaluate rejects any
 * non-finite intermediate value.
 */
using System.Numerics;
using System.Globalization;
using System.Text.Json;

namespace SS.Compiler;

/// <summary>
/// Operations on finite symbolic expressions over real variables and a small, explicitly named elementary function
/// basis. It has no dynamic equation parser and no nondeterministic resource limit.
/// </summary>
public static class SymbolicCalculus
{
    /// <summary>
    /// Compact, unindented JSON so that Serialize produces one stable line for each expression.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = false };

    public static SymbolicExpression Constant(double value)
    {
        if (!double.IsFinite(value)) throw new SymbolicException("SS4601", "Symbolic constants must be finite.");
        // Negative zero compares equal to 0.0, so this replaces -0.0 with +0.0; otherwise Format's
        // "R" output would print "-0" and two equal constants would have different canonical text.
        if (value == 0.0) value = 0.0;
        return new SymbolicExpression(SymbolicKind.Constant, value, null, []);
    }

    public static SymbolicExpression Variable(string name)
    {
        // The first character must be a letter and the rest letters, digits or underscores, so
        // "x_1" is accepted while "1x" and "a-b" throw SS4601.
        if (string.IsNullOrWhiteSpace(name) || !char.IsLetter(name[0]) || name.Any(character => !char.IsLetterOrDigit(character) && character != '_'))
            throw new SymbolicException("SS4601", "A symbolic variable must be a nonempty identifier.");
        return new SymbolicExpression(SymbolicKind.Variable, 0.0, name, []);
    }

    public static SymbolicExpression Add(params SymbolicExpression[] operands) => Nary(SymbolicKind.Add, operands);

    public static SymbolicExpression Multiply(params SymbolicExpression[] operands) => Nary(SymbolicKind.Multiply, operands);

    public static SymbolicExpression Divide(SymbolicExpression numerator, SymbolicExpression denominator) => Binary(SymbolicKind.Divide, numerator, denominator);

    public static SymbolicExpression Power(SymbolicExpression value, SymbolicExpression exponent) => Binary(SymbolicKind.Power, value, exponent);

    public static SymbolicExpression Negate(SymbolicExpression value) => Unary(SymbolicKind.Negate, value);

    public static SymbolicExpression Sin(SymbolicExpression value) => Unary(SymbolicKind.Sin, value);

    public static SymbolicExpression Cos(SymbolicExpression value) => Unary(SymbolicKind.Cos, value);

    public static SymbolicExpression Exp(SymbolicExpression value) => Unary(SymbolicKind.Exp, value);

    public static SymbolicExpression Log(SymbolicExpression value) => Unary(SymbolicKind.Log, value);

    public static SymbolicExpression Abs(SymbolicExpression value) => Unary(SymbolicKind.Abs, value);

    public static SymbolicExpression Simplify(
        SymbolicExpression expression,
        SymbolicAssumptions? assumptions = null,
        SymbolicBudget? budget = null)
    {
        ArgumentNullException.ThrowIfNull(expression);
        assumptions ??= SymbolicAssumptions.Empty;
        // When no budget is given the default is 4096 visited nodes and depth 128; Validate runs
        // in both cases.
        budget = (budget ?? new SymbolicBudget(4096, 128)).Validate();
        var created = 0;
        // The root is depth 1, and the local counter is shared by all recursive calls, so the node
        // limit covers the whole traversal.
        return Rewrite(expression, 1);

        SymbolicExpression Rewrite(SymbolicExpression node, int depth)
        {
            // The counter is incremented on every node visited, leaves included, before any
            // operand is rewritten.
            if (depth > budget.MaximumDepth || ++created > budget.MaximumNodes)
                throw new SymbolicException("SS4602", "Symbolic simplification exceeded its deterministic budget.");

            // Operands are simplified first, so each case below works on children that are already
            // folded.
            var operands = node.Operands.Select(item => Rewrite(item, depth + 1)).ToArray();
            switch (node.Kind)
            {
                case SymbolicKind.Constant:
                case SymbolicKind.Variable:
                    return node;
                case SymbolicKind.Negate:
                    if (IsConstant(operands[0], out var negated)) return Constant(-negated);
                    // Removes a double negation: neg(neg(x)) becomes x.
                    return operands[0].Kind == SymbolicKind.Negate ? operands[0].Operands[0] : Negate(operands[0]);
                case SymbolicKind.Add:
                {
                    var terms = new List<SymbolicExpression>();
                    var constant = 0.0;
                    // Nested sums are spliced in one level here, so add(x, add(2, 3)) contributes
                    // x, 2 and 3 to one list.
                    foreach (var item in operands.SelectMany(FlattenAdd))
                    {
                        if (IsConstant(item, out var value)) constant += value;
                        else terms.Add(item);
                    }
                    // Constants are summed into one term, and a zero total is dropped: add(x, 2,
                    // -2) simplifies to x. Add re-sorts the terms, so add(x, 5) comes out as
                    // add(5,x) because '5' sorts before 'x' in ordinal order.
                    if (constant != 0.0) terms.Add(Constant(constant));
                    return terms.Count == 0 ? Constant(0.0) : terms.Count == 1 ? terms[0] : Add(terms.ToArray());
                }
                case SymbolicKind.Multiply:
                {
                    var factors = new List<SymbolicExpression>();
                    var constant = 1.0;
                    foreach (var item in operands.SelectMany(FlattenMultiply))
                    {
                        if (IsConstant(item, out var value)) constant *= value;
                        else factors.Add(item);
                    }
                    // A zero product short-circuits the symbolic factors, so mul(0, x) is 0. A
                    // product of exactly 1 is dropped: mul(2, x, 0.5) simplifies to x.
                    if (constant == 0.0) return Constant(0.0);
                    if (constant != 1.0) factors.Add(Constant(constant));
                    return factors.Count == 0 ? Constant(1.0) : factors.Count == 1 ? factors[0] : Multiply(factors.ToArray());
                }
                case SymbolicKind.Divide:
                    if (IsConstant(operands[0], out var numerator) && IsConstant(operands[1], out var denominator))
                    {
                        // Two constant operands are folded, and a literal zero denominator throws
                        // SS4603 rather than producing an infinity.
                        if (denominator == 0.0) throw new SymbolicException("SS4603", "Division by zero is outside the symbolic domain.");
                        return Constant(numerator / denominator);
                    }
                    // A constant zero numerator gives 0 even when the denominator is symbolic.
                    if (IsConstant(operands[0], out numerator) && numerator == 0.0) return Constant(0.0);
                    if (IsConstant(operands[1], out denominator) && denominator == 1.0) return operands[0];
                    // x/x reduces to 1 only when IsKnownNonZero proves the operand nonzero.
                    // Otherwise the quotient is kept, because cancelling it would hide a possible
                    // zero denominator.
                    if (operands[0].Equals(operands[1]) && IsKnownNonZero(operands[0], assumptions)) return Constant(1.0);
                    return Divide(operands[0], operands[1]);
                case SymbolicKind.Power:
                    // Any base raised to a constant 0 gives 1, and this check comes before the
                    // both-constant fold.
                    if (IsConstant(operands[1], out var exponent) && exponent == 0.0) return Constant(1.0);
                    if (IsConstant(operands[1], out exponent) && exponent == 1.0) return operands[0];
                    // The folded value goes through Constant, so pow(-1, 0.5) gives NaN from
                    // Math.Pow and throws SS4601.
                    if (IsConstant(operands[0], out var baseValue) && IsConstant(operands[1], out exponent)) return Constant(Math.Pow(baseValue, exponent));
                    return Power(operands[0], operands[1]);
                case SymbolicKind.Sin:
                    if (IsConstant(operands[0], out var sinValue)) return Constant(Math.Sin(sinValue));
                    break;
                case SymbolicKind.Cos:
                    if (IsConstant(operands[0], out var cosValue)) return Constant(Math.Cos(cosValue));
                    break;
                case SymbolicKind.Exp:
                    if (IsConstant(operands[0], out var expValue)) return Constant(Math.Exp(expValue));
                    break;
                case SymbolicKind.Log:
                    // Only positive constants are folded, so log(0) and log(-1) stay symbolic.
                    if (IsConstant(operands[0], out var logValue) && logValue > 0.0) return Constant(Math.Log(logValue));
                    break;
                case SymbolicKind.Abs:
                    if (IsConstant(operands[0], out var absValue)) return Constant(Math.Abs(absValue));
                    break;
            }
            // Reached by leaves with no fold applied and by the unary functions that did not fold.
            // The node is rebuilt with its simplified operands and keeps its value and name.
            return new SymbolicExpression(node.Kind, node.Value, node.Name, operands);
        }
    }

    public static SymbolicExpression Substitute(
        SymbolicExpression expression,
        string variable,
        SymbolicExpression replacement,
        SymbolicBudget? budget = null)
    {
        ArgumentNullException.ThrowIfNull(replacement);
        var checkedBudget = (budget ?? new SymbolicBudget(4096, 128)).Validate();
        var visited = 0;
        // The substituted tree is then simplified with the same budget, and that pass keeps its
        // own separate node count.
        return Simplify(Rewrite(expression, 1), budget: checkedBudget);

        SymbolicExpression Rewrite(SymbolicExpression node, int depth)
        {
            if (depth > checkedBudget.MaximumDepth || ++visited > checkedBudget.MaximumNodes)
                throw new SymbolicException("SS4602", "Symbolic substitution exceeded its deterministic budget.");
            // Names are compared with ordinal string equality. The replacement is inserted as
            // given, without being walked or counted against the budget.
            if (node.Kind == SymbolicKind.Variable && node.Name == variable) return replacement;
            // Only nodes with operands are rebuilt, so constants and other variables are reused as
            // they are.
            return node.Operands.Count == 0
                ? node
                : new SymbolicExpression(node.Kind, node.Value, node.Name, node.Operands.Select(child => Rewrite(child, depth + 1)).ToArray());
        }
    }

    public static SymbolicExpression Differentiate(SymbolicExpression expression, string variable, SymbolicBudget? budget = null)
    {
        var checkedBudget = (budget ?? new SymbolicBudget(4096, 128)).Validate();
        var visited = 0;
        // The raw derivative tree is built first and simplified once at the end, so the budget
        // counts source nodes here and counts output nodes in Simplify.
        return Simplify(Rewrite(expression, 1), budget: checkedBudget);

        SymbolicExpression Rewrite(SymbolicExpression node, int depth)
        {
            if (depth > checkedBudget.MaximumDepth || ++visited > checkedBudget.MaximumNodes)
                throw new SymbolicException("SS4602", "Symbolic differentiation exceeded its deterministic budget.");

            // A placeholder zero for leaf nodes, so the unary arms can share one operand variable.
            var first = node.Operands.Count > 0 ? node.Operands[0] : Constant(0.0);
            // Product rule for n factors: n terms, each with one factor replaced by its
            // derivative, so d/dx mul(x, y) becomes add(mul(1,y), mul(x,0)) and simplifies to y. A
            // constant exponent uses c·f^(c−1)·f', so pow(x,3) becomes mul(3, pow(x,2)). Any other
            // power uses f^g·(g'·log f + g·f'/f). Abs throws SS4604, and the default arm, which
            // covers unevaluated integrals, throws SS4605.
            return node.Kind switch
            {
                SymbolicKind.Constant => Constant(0.0),
                SymbolicKind.Variable => Constant(node.Name == variable ? 1.0 : 0.0),
                SymbolicKind.Add => Add(node.Operands.Select(item => Rewrite(item, depth + 1)).ToArray()),
                SymbolicKind.Multiply => Add(node.Operands.Select((item, index) => Multiply(node.Operands
                    .Select((factor, factorIndex) => factorIndex == index ? Rewrite(factor, depth + 1) : factor)
                    .ToArray())).ToArray()),
                SymbolicKind.Divide => Divide(
                    Add(Multiply(Rewrite(node.Operands[0], depth + 1), node.Operands[1]),
                        Negate(Multiply(node.Operands[0], Rewrite(node.Operands[1], depth + 1)))),
                    Power(node.Operands[1], Constant(2.0))),
                SymbolicKind.Power when IsConstant(node.Operands[1], out var constantExponent) => Multiply(
                    Constant(constantExponent), Power(first, Constant(constantExponent - 1.0)), Rewrite(first, depth + 1)),
                SymbolicKind.Power => Multiply(
                    node,
                    Add(Multiply(Rewrite(node.Operands[1], depth + 1), Log(first)), Divide(Multiply(node.Operands[1], Rewrite(first, depth + 1)), first))),
                SymbolicKind.Negate => Negate(Rewrite(first, depth + 1)),
                SymbolicKind.Sin => Multiply(Cos(first), Rewrite(first, depth + 1)),
                SymbolicKind.Cos => Negate(Multiply(Sin(first), Rewrite(first, depth + 1))),
                SymbolicKind.Exp => Multiply(Exp(first), Rewrite(first, depth + 1)),
                SymbolicKind.Log => Divide(Rewrite(first, depth + 1), first),
                SymbolicKind.Abs => throw new SymbolicException("SS4604", "abs is nondifferentiable at zero; provide a piecewise domain instead."),
                _ => throw new SymbolicException("SS4605", "An unevaluated integral cannot be differentiated without resolving its family."),
            };
        }
    }

    public static SymbolicExpression Differentiate(
        SymbolicExpression expression,
        string variable,
        int order,
        SymbolicBudget? budget = null)
    {
        // Order 0 returns the input unchanged and unsimplified. Each further step simplifies and
        // gets a fresh budget count.
        if (order < 0) throw new ArgumentOutOfRangeException(nameof(order));
        var result = expression;
        for (var step = 0; step < order; step++) result = Differentiate(result, variable, budget);
        return result;
    }

    /// <summary>
    /// Joins the unit strings as text without parsing them: ("m", "s") gives "m/s", and ("m", "s",
    /// 2) gives "m/s^2". Empty or whitespace units and orders below 1 throw SS4607.
    /// </summary>
    public static string DerivativeUnit(string outputUnit, string inputUnit, int order = 1)
    {
        if (string.IsNullOrWhiteSpace(outputUnit) || string.IsNullOrWhiteSpace(inputUnit))
            throw new SymbolicException("SS4607", "Derivative units require nonempty output and input units.");
        if (order <= 0) throw new SymbolicException("SS4607", "Derivative unit order must be positive.");
        return order == 1 ? outputUnit + "/" + inputUnit : $"{outputUnit}/{inputUnit}^{order}";
    }

    /// <summary>
    /// Returns a flat row-major array: the entry at i·variables.Count + j is the derivative of
    /// function i with respect to variable j. An empty function or variable list gives an empty
    /// result.
    /// </summary>
    public static IReadOnlyList<SymbolicExpression> Jacobian(
        IReadOnlyList<SymbolicExpression> functions,
        IReadOnlyList<string> variables,
        SymbolicBudget? budget = null) =>
        functions.SelectMany(function => variables.Select(variable => Differentiate(function, variable, budget))).ToArray();

    /// <summary>
    /// Flat row-major n×n array whose entry (first, second) differentiates by first and then by
    /// second. The first derivative is recomputed for every column, and each call is budgeted on
    /// its own.
    /// </summary>
    public static IReadOnlyList<SymbolicExpression> Hessian(
        SymbolicExpression function,
        IReadOnlyList<string> variables,
        SymbolicBudget? budget = null) =>
        variables.SelectMany(first => variables.Select(second => Differentiate(Differentiate(function, first, budget), second, budget))).ToArray();

    public static AntiderivativeResult Integrate(SymbolicExpression expression, string variable, SymbolicBudget? budget = null)
    {
        // Building the target through Variable checks the variable name, so an invalid identifier
        // throws SS4601 before any matching.
        var target = Variable(variable);
        // A top-level sum is integrated term by term, recursing through Integrate. If any term
        // fails, the whole original sum is wrapped as one unevaluated integral, not a partial
        // result.
        if (expression.Kind == SymbolicKind.Add)
        {
            var parts = expression.Operands.Select(item => Integrate(item, variable, budget)).ToArray();
            return parts.All(item => item.Evaluated)
                ? new AntiderivativeResult(Simplify(Add(parts.Select(item => item.Expression!).ToArray()), budget: budget), true,
                    "A qualified elementary antiderivative was found.")
                : new AntiderivativeResult(new SymbolicExpression(SymbolicKind.UnevaluatedIntegral, 0.0, variable, [expression]), false,
                    "At least one sum term has no qualified elementary antiderivative.");
        }

        // Matches exact shapes only: a constant c gives c·x, the target x gives x²/2, and x^n with
        // a literal n other than -1 gives x^(n+1)/(n+1), so pow(x,3) gives pow(x,4)/4. Sin, cos
        // and exp match only when their argument is the target itself, so sin(mul(2,x)) is not
        // matched. A variable other than the target also matches no arm. No constant of
        // integration is added.
        var result = expression.Kind switch
        {
            SymbolicKind.Constant => Multiply(expression, target),
            SymbolicKind.Variable when expression.Name == variable => Divide(Power(target, Constant(2.0)), Constant(2.0)),
            SymbolicKind.Power when expression.Operands[0].Equals(target) && IsConstant(expression.Operands[1], out var exponent) && exponent != -1.0 =>
                Divide(Power(target, Constant(exponent + 1.0)), Constant(exponent + 1.0)),
            SymbolicKind.Sin when expression.Operands[0].Equals(target) => Negate(Cos(target)),
            SymbolicKind.Cos when expression.Operands[0].Equals(target) => Sin(target),
            SymbolicKind.Exp when expression.Operands[0].Equals(target) => Exp(target),
            _ => null,
        };

        // On failure the integral node stores the variable in its name and the integrand as its
        // only operand, which is the shape Format prints as integral(var,body).
        return result is null
            ? new AntiderivativeResult(new SymbolicExpression(SymbolicKind.UnevaluatedIntegral, 0.0, variable, [expression]), false,
                "No qualified elementary antiderivative family matched.")
            : new AntiderivativeResult(Simplify(result, budget: budget), true, "A qualified elementary antiderivative was found.");
    }

    /// <summary>
    /// Computes in double precision with no budget. The recursion depth equals the tree depth.
    /// </summary>
    public static double Evaluate(SymbolicExpression expression, IReadOnlyDictionary<string, double> variables)
    {
        return Value(expression);

        double Value(SymbolicExpression node)
        {
            var result = node.Kind switch
            {
                SymbolicKind.Constant => node.Value,
                SymbolicKind.Variable => variables.TryGetValue(node.Name!, out var variableValue) ? variableValue
                    : throw new SymbolicException("SS4606", $"Variable '{node.Name}' has no value."),
                SymbolicKind.Add => node.Operands.Sum(Value),
                SymbolicKind.Multiply => node.Operands.Aggregate(1.0, (value, item) => value * Value(item)),
                SymbolicKind.Divide => Value(node.Operands[0]) / Value(node.Operands[1]),
                SymbolicKind.Power => Math.Pow(Value(node.Operands[0]), Value(node.Operands[1])),
                SymbolicKind.Negate => -Value(node.Operands[0]),
                SymbolicKind.Sin => Math.Sin(Value(node.Operands[0])),
                SymbolicKind.Cos => Math.Cos(Value(node.Operands[0])),
                SymbolicKind.Exp => Math.Exp(Value(node.Operands[0])),
                SymbolicKind.Log => Math.Log(Value(node.Operands[0])),
                SymbolicKind.Abs => Math.Abs(Value(node.Operands[0])),
                _ => throw new SymbolicException("SS4605", "An unevaluated integral cannot be evaluated."),
            };
            // Checked at every node, not only the root, so x/0 (infinity) or log of a negative
            // value (NaN) throws SS4603 at the point where it first appears.
            if (!double.IsFinite(result)) throw new SymbolicException("SS4603", "Symbolic evaluation left the finite real domain.");
            return result;
        }
    }

    /// <summary>
    /// Writes a compact object with the schema tag, the canonical text and the hash that the
    /// expression itself provides.
    /// </summary>
    public static string Serialize(SymbolicExpression expression) =>
        JsonSerializer.Serialize(new
        {
            schema = "ss-symbolic-expression-v1",
            canonical = expression.CanonicalText,
            sha256 = expression.Sha256,
        }, JsonOptions);

    /// <summary>
    /// Prefix notation, and also the sort key Nary uses for operand order. Constants use round-trip
    /// "R" formatting with the invariant culture, so the text does not depend on the current
    /// culture and parses back to the same double.
    /// </summary>
    internal static string Format(SymbolicExpression expression) => expression.Kind switch
    {
        SymbolicKind.Constant => expression.Value.ToString("R", CultureInfo.InvariantCulture),
        SymbolicKind.Variable => expression.Name!,
        SymbolicKind.Add => "add(" + string.Join(',', expression.Operands.Select(Format)) + ")",
        SymbolicKind.Multiply => "mul(" + string.Join(',', expression.Operands.Select(Format)) + ")",
        SymbolicKind.Divide => $"div({Format(expression.Operands[0])},{Format(expression.Operands[1])})",
        SymbolicKind.Power => $"pow({Format(expression.Operands[0])},{Format(expression.Operands[1])})",
        SymbolicKind.Negate => "neg(" + Format(expression.Operands[0]) + ")",
        SymbolicKind.Sin => "sin(" + Format(expression.Operands[0]) + ")",
        SymbolicKind.Cos => "cos(" + Format(expression.Operands[0]) + ")",
        SymbolicKind.Exp => "exp(" + Format(expression.Operands[0]) + ")",
        SymbolicKind.Log => "log(" + Format(expression.Operands[0]) + ")",
        SymbolicKind.Abs => "abs(" + Format(expression.Operands[0]) + ")",
        _ => $"integral({expression.Name},{Format(expression.Operands[0])})",
    };

    private static SymbolicExpression Unary(SymbolicKind kind, SymbolicExpression value)
    {
        ArgumentNullException.ThrowIfNull(value);
        // Non-constant nodes always carry value 0.0 and no name, which keeps their canonical text
        // free of unused fields.
        return new SymbolicExpression(kind, 0.0, null, [value]);
    }

    private static SymbolicExpression Binary(SymbolicKind kind, SymbolicExpression left, SymbolicExpression right)
    {
        ArgumentNullException.ThrowIfNull(left); ArgumentNullException.ThrowIfNull(right);
        return new SymbolicExpression(kind, 0.0, null, [left, right]);
    }

    private static SymbolicExpression Nary(SymbolicKind kind, IReadOnlyList<SymbolicExpression> operands)
    {
        // An empty operand list gives the identity element: 0 for a sum and 1 for a product.
        if (operands.Count == 0) return Constant(kind == SymbolicKind.Add ? 0.0 : 1.0);
        if (operands.Any(item => item is null)) throw new ArgumentNullException(nameof(operands));
        // Operands of the same kind are spliced in one level, and the result is sorted by ordinal
        // Format text, so Add(y, x) and Add(x, y) build the same tree. A single remaining operand
        // is returned unwrapped.
        var sorted = operands.SelectMany(item => item.Kind == kind ? item.Operands : [item])
            .OrderBy(Format, StringComparer.Ordinal).ToArray();
        return sorted.Length == 1 ? sorted[0] : new SymbolicExpression(kind, 0.0, null, sorted);
    }

    private static IEnumerable<SymbolicExpression> FlattenAdd(SymbolicExpression expression) =>
        expression.Kind == SymbolicKind.Add ? expression.Operands : [expression];

    private static IEnumerable<SymbolicExpression> FlattenMultiply(SymbolicExpression expression) =>
        expression.Kind == SymbolicKind.Multiply ? expression.Operands : [expression];

    /// <summary>
    /// The out value is the node's Value field whatever its kind, so callers must check the return
    /// value before using it.
    /// </summary>
    private static bool IsConstant(SymbolicExpression expression, out double value)
    {
        value = expression.Value;
        return expression.Kind == SymbolicKind.Constant;
    }

    /// <summary>
    /// Only a nonzero constant or a variable that the assumptions mark as nonzero counts. Any
    /// compound expression gives false, so (x+1)/(x+1) is never cancelled.
    /// </summary>
    private static bool IsKnownNonZero(SymbolicExpression expression, SymbolicAssumptions assumptions) =>
        expression.Kind == SymbolicKind.Constant ? expression.Value != 0.0
            : expression.Kind == SymbolicKind.Variable && assumptions.IsNonZero(expression.Name!);
}
