/*
 * Runs a bound procedure with every floating value carried as a Dual: a primal value plus one
 * partial derivative per element of the chosen array argument, so a single run yields the outputs
 * and the whole Jacobian. The public Jacobian method sets the shared width, turns the arguments
 * into lists and Duals, seeds the active elements with unit derivatives, then calls Invoke, which
 * pushes a variable frame and runs the body through Execute. Execute walks statements and reports
 * return, break and continue as a Signal. Evaluate walks expressions and applies the chain rule to
 * arithmetic and math calls. Integers and booleans stay plain values, so comparisons and branches
 * follow primal values only.
 */
using System.Globalization;

namespace SS.Compiler;

/// <summary>
/// Computes exact forward Jacobians for ordinary procedures operating on coherent values.
/// This is a semantic derivative interpreter, not source-text differentiation.
/// </summary>
public sealed class ProceduralAutomaticDifferentiator
{
    /// <summary>
    /// Non-external function declarations keyed by symbol, used to resolve calls inside the
    /// differentiated code; ToDictionary throws if two declarations share a symbol.
    /// </summary>
    private readonly Dictionary<FunctionSymbol, BoundFunctionDeclaration> functions;
    /// <summary>
    /// One dictionary per active call; Get and Set search them from the innermost call outward.
    /// </summary>
    private readonly Stack<Dictionary<VariableSymbol, object?>> frames = new();
    /// <summary>
    /// Length of every derivative array, equal to the active argument's element count; every helper
    /// that builds a Dual reads it, and each public Jacobian call overwrites it.
    /// </summary>
    private int width;
    private int callDepth;

    public ProceduralAutomaticDifferentiator(BoundProgram program)
    {
        ArgumentNullException.ThrowIfNull(program);
        // Only declarations with bodies can be interpreted, so external functions are left out and
        // any call to them fails in InvokeCall.
        functions = program.Statements.OfType<BoundFunctionDeclaration>().Where(item => !item.Function.IsExternal).ToDictionary(
            item => item.Function);
    }

    /// <summary>
    /// Differentiates one call of the function with respect to the array argument at
    /// activeArgumentIndex; every other argument is treated as a constant.
    /// </summary>
    public ProceduralJacobianResult Jacobian(
        BoundFunctionDeclaration function,
        IReadOnlyList<object?> arguments,
        int activeArgumentIndex)
    {
        ArgumentNullException.ThrowIfNull(function);
        ArgumentNullException.ThrowIfNull(arguments);

        if (arguments.Count != function.Function.Parameters.Count)
        {
            throw new ArgumentException(
                $"Function '{function.Function.Name}' expects {function.Function.Parameters.Count} argument(s).",
                nameof(arguments));
        }

        if (activeArgumentIndex < 0 || activeArgumentIndex >= arguments.Count)
            throw new ArgumentOutOfRangeException(nameof(activeArgumentIndex));

        // Both the return type and the active parameter must be double[], so each output element
        // and each seeded input element is a single Dual.
        if (!function.Function.ReturnType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double))
            || !function.Function.Parameters[activeArgumentIndex].ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
        {
            throw new ArgumentException("Procedural Jacobians require a double[] result and active double[] parameter.", nameof(function));
        }

        // Width is taken from the raw argument before Normalize runs, because Normalize creates
        // Constant duals whose derivative arrays need this length.
        width = arguments[activeArgumentIndex] switch
        {
            System.Collections.ICollection collection => collection.Count,
            System.Collections.IEnumerable enumerable => enumerable.Cast<object?>().Count(),
            _ => throw new ArgumentException("The active argument must be an array.", nameof(arguments))
        };

        // Normalize builds new lists, so index assignments and appends inside the procedure change
        // these copies and not the caller's arrays.
        var values = arguments.Select(Normalize).ToList();
        var active = values[activeArgumentIndex] as List<object?>
            ?? throw new ArgumentException("The active argument must be an array.", nameof(arguments));

        // Seeds element i with the unit vector e_i; for a three-element input, element 1 gets
        // derivative [0, 1, 0]. Integer elements become constants first through AsDual, so they
        // are seeded too.
        for (var index = 0; index < active.Count; index++)
        {
            var element = AsDual(active[index]);
            element.Derivative[index] = 1d;
            active[index] = element;
        }

        // A body that finishes without returning yields Signal.None, whose null Value fails this
        // cast.
        var result = Invoke(function, values) as List<object?>
            ?? throw new InvalidOperationException("The differentiated function did not return an array.");

        var output = new double[result.Count];
        // Each output row is copied into its slot: with 2 outputs and width 3, row 1 fills indexes
        // 3 to 5. A plain number returned as an element becomes a constant with a zero row.
        var columns = new double[result.Count * width];
        for (var outputIndex = 0; outputIndex < result.Count; outputIndex++)
        {
            var dual = AsDual(result[outputIndex]);
            output[outputIndex] = dual.Value;
            Array.Copy(dual.Derivative, 0, columns, outputIndex * width, width);
        }

        return new ProceduralJacobianResult(
            Array.AsReadOnly(output),
            Array.AsReadOnly(columns),
            output.Length,
            width);
    }

    /// <summary>
    /// Looks up the callee's declaration in the constructor's table and differentiates it on the
    /// given arguments; the call's own argument expressions are never evaluated.
    /// </summary>
    public ProceduralJacobianResult Jacobian(
        BoundFunctionCall call,
        IReadOnlyList<object?> arguments,
        int activeArgumentIndex)
    {
        ArgumentNullException.ThrowIfNull(call);
        if (!functions.TryGetValue(call.Function, out var function))
            throw new ArgumentException($"Function '{call.Function.Name}' is not available for differentiation.", nameof(call));

        return Jacobian(function, arguments, activeArgumentIndex);
    }

    /// <summary>
    /// Binds arguments to parameters by position in a fresh frame and runs the body, returning the
    /// Value of the Signal that ends it.
    /// </summary>
    private object? Invoke(BoundFunctionDeclaration function, IReadOnlyList<object?> arguments)
    {
        // Caps recursion so deeply recursive procedures fail with a clear error and not a stack
        // overflow.
        if (++callDepth > 512)
            throw new InvalidOperationException("Differentiated function call depth exceeded 512.");

        var frame = new Dictionary<VariableSymbol, object?>();
        for (var index = 0; index < arguments.Count; index++)
            frame[function.Function.Parameters[index]] = arguments[index];
        frames.Push(frame);

        try
        {
            return Execute(function.Body).Value;
        }
        finally
        {
            frames.Pop();
            callDepth--;
        }
    }

    private Signal Execute(BoundStatement statement)
    {
        switch (statement)
        {
            // Declarations always create their slot in the current frame; Set can only overwrite
            // slots that already exist.
            case BoundVariableDeclaration declaration:
                frames.Peek()[declaration.Variable] = Evaluate(declaration.Initializer);
                return Signal.None;
            case BoundOutVariableDeclaration output:
                // Out variables get a null slot so a later assignment has a slot to find.
                frames.Peek()[output.Variable] = null;
                return Signal.None;
            case BoundDestructuringDeclaration declaration:
                foreach (var item in declaration.Declarations)
                    Execute(item);
                return Signal.None;
            // Steps run in their stored order: target preparations, the temporary, deconstruction,
            // conversions, and finally the assignments.
            case BoundDestructuringAssignment assignment:
                foreach (var item in assignment.TargetPreparations)
                    Execute(item);
                Execute(assignment.Temporary);
                foreach (var item in assignment.DeconstructionSteps)
                    Execute(item);
                foreach (var item in assignment.ConvertedValues)
                    Execute(item);
                foreach (var item in assignment.Assignments)
                    Execute(item);
                return Signal.None;
            case BoundAssignment assignment:
                Set(assignment.Variable, Evaluate(assignment.Expression));
                return Signal.None;
            case BoundIndexAssignment assignment:
                // The array is evaluated first, then the index, then the value. The index goes
                // through Integer, so a Dual index uses its primal value.
                ArrayValue(assignment.Target)[Integer(Evaluate(assignment.Index))] = Evaluate(assignment.Value);
                return Signal.None;
            case BoundExpressionStatement expression:
                Evaluate(expression.Expression);
                return Signal.None;
            // A block stops at the first return, break or continue and passes that signal up to
            // the enclosing loop or call.
            case BoundBlock block:
                foreach (var item in block.Statements)
                {
                    var signal = Execute(item);
                    if (signal.Returned || signal.Break || signal.Continue) return signal;
                }
                return Signal.None;
            // GPU blocks run their body as ordinary sequential code.
            case BoundGpuBlock gpu:
                return Execute(gpu.Body);
            case BoundIf conditional:
                return Boolean(Evaluate(conditional.Condition))
                    ? Execute(conditional.ThenBlock)
                    : conditional.ElseStatement is null
                        ? Signal.None
                        : Execute(conditional.ElseStatement);
            // A continue signal simply ends the current pass, and the condition is checked again.
            case BoundWhile loop:
                while (Boolean(Evaluate(loop.Condition)))
                {
                    var signal = Execute(loop.Body);
                    if (signal.Returned) return signal;
                    if (signal.Break) break;
                }
                return Signal.None;
            case BoundFor loop:
            {
                // ToArray snapshots the collection, so appending to it inside the body does not
                // change the iteration and does not invalidate a List enumerator.
                foreach (var item in ArrayValue(loop.Collection).ToArray())
                {
                    frames.Peek()[loop.Variable] = item;
                    var signal = Execute(loop.Body);
                    if (signal.Returned) return signal;
                    if (signal.Break) break;
                }
                return Signal.None;
            }
            case BoundLoopControl control:
                return control.Kind == LoopControlKind.Break ? Signal.BreakSignal : Signal.ContinueSignal;
            case BoundReturn value:
            {
                // No values yields null, one value yields it directly, and several yield an
                // object?[] that Index can read.
                var returned = value.Values.Count switch
                {
                    0 => null,
                    1 => Evaluate(value.Values[0]),
                    _ => value.Values.Select(Evaluate).ToArray()
                };
                return new Signal(true, false, false, returned);
            }
            // Declarations have no runtime effect here; functions were already gathered by the
            // constructor.
            case BoundUnitDeclaration:
            case BoundFunctionDeclaration:
                return Signal.None;
            default:
                throw Unsupported(statement);
        }
    }

    /// <summary>
    /// Each branch returns a Dual, an int or long, a bool, a List&lt;object?&gt; for arrays, or the
    /// object?[] of a multi-value return.
    /// </summary>
    private object? Evaluate(BoundExpression expression)
    {
        return expression switch
        {
            BoundLiteral literal => NumericLiteral(literal.Value),
            BoundQuantityLiteral quantity => Constant(quantity.CoherentValue),
            BoundVariable variable => Get(variable.Variable),
            BoundConversion conversion => Convert(Evaluate(conversion.Expression), conversion.ResolvedType),
            BoundUnary unary => Unary(unary, Evaluate(unary.Operand)),
            // && and || evaluate the right operand only when the left does not decide the result,
            // so a guard such as i < n && x[i] > 0.0 never reads past the end.
            BoundBinary { OperatorKind: TokenKind.AmpersandAmpersand } binary => Boolean(Evaluate(binary.Left)) && Boolean(Evaluate(binary.Right)),
            BoundBinary { OperatorKind: TokenKind.PipePipe } binary => Boolean(Evaluate(binary.Left)) || Boolean(Evaluate(binary.Right)),
            BoundBinary binary => Binary(binary, Evaluate(binary.Left), Evaluate(binary.Right)),
            BoundMathCall call => MathCall(call),
            BoundArray array => array.Elements.Select(Evaluate).ToList(),
            BoundIndex index => Index(index),
            BoundCollectionCall call => Collection(call),
            BoundFunctionCall call => InvokeCall(call),
            _ => throw Unsupported(expression)
        };
    }

    /// <summary>
    /// Applies the chain rule: the value is f(x) and the derivative vector is x's derivative times
    /// f'(x). For Square at x = 3 seeded as e_0, the result is 9 with derivative [6, 0, ...].
    /// </summary>
    private object? MathCall(BoundMathCall expression)
    {
        var argument = AsDual(Evaluate(expression.Argument));
        double value;
        double derivative;

        switch (expression.Operation)
        {
            case MathOperation.Square:
                value = argument.Value * argument.Value;
                derivative = 2d * argument.Value;
                break;
            case MathOperation.SquareRoot:
                // Zero is rejected as well as negatives, because the derivative 0.5 / sqrt(x)
                // would be infinite there.
                if (argument.Value <= 0d)
                    throw new ArithmeticException("Differentiated square root requires a positive value.");
                value = Math.Sqrt(argument.Value);
                derivative = 0.5d / value;
                break;
            case MathOperation.CubeRoot:
                value = Math.Cbrt(argument.Value);
                // At zero this divides by zero, and the finite check below rejects the result.
                derivative = 1d / (3d * value * value);
                break;
            case MathOperation.Sin:
                value = Math.Sin(argument.Value);
                derivative = Math.Cos(argument.Value);
                break;
            case MathOperation.Cos:
                value = Math.Cos(argument.Value);
                derivative = -Math.Sin(argument.Value);
                break;
            case MathOperation.Tan:
                value = Math.Tan(argument.Value);
                // Uses 1 + tan^2(x), which equals sec^2(x), so the value already computed is
                // reused.
                derivative = 1d + value * value;
                break;
            case MathOperation.Asin:
                value = Math.Asin(argument.Value);
                // At x = 1 or x = -1 the derivative is infinite, and the finite check rejects it.
                derivative = 1d / Math.Sqrt(1d - argument.Value * argument.Value);
                break;
            case MathOperation.Acos:
                value = Math.Acos(argument.Value);
                derivative = -1d / Math.Sqrt(1d - argument.Value * argument.Value);
                break;
            case MathOperation.Atan:
                value = Math.Atan(argument.Value);
                derivative = 1d / (1d + argument.Value * argument.Value);
                break;
            case MathOperation.Sinh:
                value = Math.Sinh(argument.Value);
                derivative = Math.Cosh(argument.Value);
                break;
            case MathOperation.Cosh:
                value = Math.Cosh(argument.Value);
                derivative = Math.Sinh(argument.Value);
                break;
            case MathOperation.Tanh:
                value = Math.Tanh(argument.Value);
                derivative = 1d - value * value;
                break;
            case MathOperation.Exp:
                value = Math.Exp(argument.Value);
                derivative = value;
                break;
            case MathOperation.ExpMinusOne:
                value = Math.Exp(argument.Value) - 1d;
                // The derivative of exp(x) - 1 is exp(x), rebuilt here by adding the 1 back.
                derivative = value + 1d;
                break;
            case MathOperation.Log:
                if (argument.Value <= 0d)
                    throw new ArithmeticException("Differentiated logarithm requires a positive value.");
                value = Math.Log(argument.Value);
                derivative = 1d / argument.Value;
                break;
            case MathOperation.Log10:
                if (argument.Value <= 0d)
                    throw new ArithmeticException("Differentiated logarithm requires a positive value.");
                value = Math.Log10(argument.Value);
                derivative = 1d / (argument.Value * Math.Log(10d));
                break;
            case MathOperation.Log2:
                if (argument.Value <= 0d)
                    throw new ArithmeticException("Differentiated logarithm requires a positive value.");
                value = Math.Log2(argument.Value);
                derivative = 1d / (argument.Value * Math.Log(2d));
                break;
            case MathOperation.LogOnePlus:
                if (argument.Value <= -1d)
                    throw new ArithmeticException("Differentiated log1p requires an argument greater than -1.");
                value = Math.Log(1d + argument.Value);
                derivative = 1d / (1d + argument.Value);
                break;
            case MathOperation.Abs:
                // Zero is rejected because the left and right slopes (-1 and 1) differ; elsewhere
                // Math.Sign supplies the slope.
                if (argument.Value == 0d)
                    throw new ArithmeticException("Absolute value is nondifferentiable at zero.");
                value = Math.Abs(argument.Value);
                derivative = Math.Sign(argument.Value);
                break;
            default:
                throw Unsupported(expression);
        }

        var scaled = new double[width];
        for (var index = 0; index < width; index++)
            scaled[index] = argument.Derivative[index] * derivative;

        // Any infinite or NaN value or partial, for example cube root at zero, is rejected here.
        if (!double.IsFinite(value) || scaled.Any(item => !double.IsFinite(item)))
            throw new ArithmeticException($"Differentiated {expression.Operation} produced a non-finite value.");

        return new Dual(value, scaled);
    }

    /// <summary>
    /// Arguments are evaluated left to right before the callee's frame is pushed, so they resolve
    /// in the caller's scope.
    /// </summary>
    private object? InvokeCall(BoundFunctionCall call)
    {
        if (!functions.TryGetValue(call.Function, out var function))
            throw Unsupported(call);

        return Invoke(function, call.Arguments.Select(Evaluate).ToArray());
    }

    private object? Index(BoundIndex index)
    {
        var target = Evaluate(index.Target);
        var offset = Integer(Evaluate(index.Index));
        // List<object?> covers arrays; object?[] covers values from a multi-value return.
        return target switch
        {
            List<object?> values => values[offset],
            object?[] values => values[offset],
            _ => throw Unsupported(index)
        };
    }

    private object? Collection(BoundCollectionCall call)
    {
        // The first argument must evaluate to an array for every operation, and it is evaluated
        // before any second argument.
        var values = ArrayValue(call.Arguments[0]);
        return call.Operation switch
        {
            CollectionOperation.Length => values.Count,
            CollectionOperation.Copy => values.Select(Clone).ToList(),
            CollectionOperation.Append => Append(values, Evaluate(call.Arguments[1])),
            CollectionOperation.Contains => Contains(values, Evaluate(call.Arguments[1])),
            _ => throw Unsupported(call)
        };
    }

    /// <summary>
    /// Duals compare by primal value, so an element holding 2.0 matches 2.0 whatever its partials.
    /// </summary>
    private static bool Contains(List<object?> values, object? item) =>
        values.Any(value => Equals(value is Dual left ? left.Value : value, item is Dual right ? right.Value : item));

    /// <summary>
    /// Mutates the list in place, so every variable that refers to the same list sees the new
    /// element; the call itself yields null.
    /// </summary>
    private object? Append(List<object?> values, object? value)
    {
        values.Add(value);
        return null;
    }

    private object? Clone(object? value)
    {
        return value is Dual dual ? dual with { Derivative = (double[])dual.Derivative.Clone() } : value;
    }

    /// <summary>
    /// Logical not takes only bool operands, through Boolean.
    /// </summary>
    private object? Unary(BoundUnary unary, object? operand)
    {
        return unary.OperatorKind switch
        {
            TokenKind.Plus => operand,
            TokenKind.Minus => Negate(operand),
            TokenKind.Bang => !Boolean(operand),
            _ => throw Unsupported(unary)
        };
    }

    /// <summary>
    /// Both operands are already evaluated before this runs; Evaluate short-circuits &amp;&amp;
    /// and || itself, so here they only combine the results.
    /// </summary>
    private object? Binary(BoundBinary binary, object? left, object? right)
    {
        var operation = binary.OperatorKind;

        if (operation == TokenKind.AmpersandAmpersand)
            return Boolean(left) && Boolean(right);
        if (operation == TokenKind.PipePipe)
            return Boolean(left) || Boolean(right);

        // Comparisons use primal values only, so the branch taken depends on values, and the
        // Jacobian is that of the branch actually executed.
        if (operation is TokenKind.EqualsEquals or TokenKind.BangEquals or TokenKind.Less or TokenKind.LessEquals
            or TokenKind.Greater or TokenKind.GreaterEquals)
        {
            var a = Number(left);
            var b = Number(right);
            return operation switch
            {
                TokenKind.EqualsEquals => a == b,
                TokenKind.BangEquals => a != b,
                TokenKind.Less => a < b,
                TokenKind.LessEquals => a <= b,
                TokenKind.Greater => a > b,
                _ => a >= b
            };
        }

        // Dual arithmetic is used when either operand is a Dual or the result type is floating or
        // a quantity. Otherwise both sides are integers, combined as long with checked overflow.
        var derivativeArithmetic = left is Dual || right is Dual
            || binary.Type is SemanticType.Float or SemanticType.Double or SemanticType.Quantity;

        if (derivativeArithmetic)
            return DualBinary(operation, AsDual(left), AsDual(right), binary);

        var a64 = System.Convert.ToInt64(left, CultureInfo.InvariantCulture);
        var b64 = System.Convert.ToInt64(right, CultureInfo.InvariantCulture);
        var value = operation switch
        {
            TokenKind.Plus => checked(a64 + b64),
            TokenKind.Minus => checked(a64 - b64),
            TokenKind.Star => checked(a64 * b64),
            TokenKind.Slash => a64 / b64,
            TokenKind.Percent => a64 % b64,
            _ => throw Unsupported(binary)
        };

        // Int results are narrowed with checked, so a long result outside the int range throws
        // OverflowException.
        return binary.Type == SemanticType.Int ? checked((int)value) : value;
    }

    /// <summary>
    /// Combines two Duals with the sum, product and quotient rules; for example (2, [1, 0]) * (3,
    /// [0, 1]) gives 6 with derivative [3, 2].
    /// </summary>
    private Dual DualBinary(TokenKind operation, Dual left, Dual right, BoundBinary expression)
    {
        double value;
        var derivative = new double[width];

        switch (operation)
        {
            case TokenKind.Plus:
            case TokenKind.Minus:
                value = operation == TokenKind.Plus ? left.Value + right.Value : left.Value - right.Value;
                for (var index = 0; index < width; index++)
                    derivative[index] = left.Derivative[index] + (operation == TokenKind.Plus ? right.Derivative[index] : -right.Derivative[index]);
                break;
            case TokenKind.Star:
                value = left.Value * right.Value;
                for (var index = 0; index < width; index++)
                    derivative[index] = left.Derivative[index] * right.Value + right.Derivative[index] * left.Value;
                break;
            case TokenKind.Slash:
                // Zero divisors are rejected before dividing, since both the value and the
                // quotient-rule term would be non-finite.
                if (right.Value == 0d)
                    throw new DivideByZeroException();
                value = left.Value / right.Value;
                for (var index = 0; index < width; index++)
                    derivative[index] = (left.Derivative[index] * right.Value - right.Derivative[index] * left.Value)
                        / (right.Value * right.Value);
                break;
            case TokenKind.Caret:
                // Uses d(a^b) = a^b b' ln a + b a^(b-1) a'; for a = 2 with derivative [1, 0] and
                // constant b = 3 this gives 8 and [12, 0]. The ln a term is taken only where b'
                // is not zero, so a base at or below zero raised to a constant power passes (a = -3
                // with derivative [1, 0] squared gives 9 and [-6, 0]); with an active exponent, ln
                // of such a base is NaN or negative infinity and fails the finite check below.
                value = Math.Pow(left.Value, right.Value);
                for (var index = 0; index < width; index++)
                    derivative[index] = (right.Derivative[index] == 0d ? 0d : value * right.Derivative[index] * Math.Log(left.Value)) + right.Value * Math.Pow(left.Value, right.Value - 1d) * left.Derivative[index];
                break;
            default:
                throw Unsupported(expression);
        }

        if (!double.IsFinite(value) || derivative.Any(item => !double.IsFinite(item)))
            throw new ArithmeticException("Automatic differentiation produced a non-finite value.");

        return new Dual(value, derivative);
    }

    /// <summary>
    /// Negating int.MinValue or long.MinValue throws under checked; any other non-Dual value comes
    /// back as a plain double.
    /// </summary>
    private object? Negate(object? value)
    {
        return value switch
        {
            Dual dual => new Dual(-dual.Value, dual.Derivative.Select(item => -item).ToArray()),
            int integer => checked(0 - integer),
            long integer => checked(0 - integer),
            _ => -Number(value)
        };
    }

    /// <summary>
    /// Converting to a floating or quantity type turns plain numbers into constant Duals.
    /// Converting to int or long keeps only the primal value, which cuts the derivative.
    /// </summary>
    private object? Convert(object? value, TypeSymbol target)
    {
        return target.Kind switch
        {
            SemanticType.Float or SemanticType.Double or SemanticType.Quantity => AsDual(value),
            SemanticType.Int => Integer(value),
            SemanticType.Long => System.Convert.ToInt64(value is Dual dual ? Math.Truncate(dual.Value) : value, CultureInfo.InvariantCulture),
            _ => value
        };
    }

    /// <summary>
    /// Strings are kept whole even though they are enumerable. Other sequences, including nested
    /// arrays, become List&lt;object?&gt; recursively, and floating scalars become constant Duals.
    /// </summary>
    private object? Normalize(object? value)
    {
        if (value is string || value is null)
            return value;

        if (value is System.Collections.IEnumerable enumerable)
        {
            var result = new List<object?>();
            foreach (var item in enumerable)
                result.Add(Normalize(item));
            return result;
        }

        return NumericLiteral(value);
    }

    /// <summary>
    /// Only double, float and decimal become constant Duals; integers, bools and other values pass
    /// through unchanged.
    /// </summary>
    private object? NumericLiteral(object? value)
    {
        return value switch
        {
            double literal => Constant(literal),
            float literal => Constant(literal),
            decimal literal => Constant((double)literal),
            _ => value
        };
    }

    /// <summary>
    /// A constant has a zero partial for every active element, and a new array each time, so later
    /// writes to one Dual never reach another.
    /// </summary>
    private Dual Constant(double value) => new(value, new double[width]);

    /// <summary>
    /// An existing Dual is returned as the same instance, not a copy.
    /// </summary>
    private Dual AsDual(object? value) => value is Dual dual ? dual : Constant(Number(value));

    private double Number(object? value) =>
        value is Dual dual ? dual.Value : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);

    /// <summary>
    /// A fractional value is truncated toward zero as a cast does, so 2.7 becomes 2, and
    /// Convert.ToInt32 throws OverflowException outside the int range.
    /// </summary>
    private int Integer(object? value) => System.Convert.ToInt32(value is Dual dual ? Math.Truncate(dual.Value) : value, CultureInfo.InvariantCulture);

    private bool Boolean(object? value) =>
        value is bool result ? result : throw new InvalidOperationException("A differentiable condition must evaluate to bool.");

    private List<object?> ArrayValue(BoundExpression expression) =>
        Evaluate(expression) as List<object?> ?? throw Unsupported(expression);

    /// <summary>
    /// Stack enumeration starts at the most recent push, so the current call's slots are found
    /// before any caller's slot for the same symbol.
    /// </summary>
    private object? Get(VariableSymbol symbol)
    {
        foreach (var frame in frames)
        {
            if (frame.TryGetValue(symbol, out var value))
                return value;
        }

        throw new InvalidOperationException($"No differentiable runtime slot exists for '{symbol.Name}'.");
    }

    /// <summary>
    /// Searches frames in the same order as Get and overwrites the first existing slot; it never
    /// creates a slot.
    /// </summary>
    private void Set(VariableSymbol symbol, object? value)
    {
        foreach (var frame in frames)
        {
            if (frame.ContainsKey(symbol))
            {
                frame[symbol] = value;
                return;
            }
        }

        throw new InvalidOperationException($"No differentiable runtime slot exists for '{symbol.Name}'.");
    }

    /// <summary>
    /// Reports the node's kind and its source position as line:column, so unsupported constructs
    /// can be traced back to their source.
    /// </summary>
    private NotSupportedException Unsupported(BoundNode node) => new(
        $"Semantic operation '{node.GetType().Name}' at {node.Span.Start.Line}:{node.Span.Start.Column} is not supported by procedural differentiation.");

    /// <summary>
    /// Value is the primal result. Derivative holds one partial per active element and always has
    /// width entries.
    /// </summary>
    private sealed record Dual(double Value, double[] Derivative);

    /// <summary>
    /// Only one of Returned, Break and Continue is set in any signal created here; Value holds the
    /// result only when Returned is set.
    /// </summary>
    private sealed record Signal(bool Returned, bool Break, bool Continue, object? Value)
    {
        internal static readonly Signal None = new(false, false, false, null);
        internal static readonly Signal BreakSignal = new(false, true, false, null);
        internal static readonly Signal ContinueSignal = new(false, false, true, null);
    }
}
