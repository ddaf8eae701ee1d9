/*
 * Runs numeric loops in parallel over copies of their input arrays, and runs the scatter form
 * `dest[f(i)] = g(i)` in parallel tiles. For a scatter, every target index is computed and checked
 * first: an index out of range or a repeated index makes the method return false so the loop runs
 * in source order. The arrays the loop reads are copied by SnapshotArrays, and the computational
 * evaluators read those copies together with per-iteration coordinate values. Writes go to a copy
 * of the destination, which is copied back only after every iteration finishes. The rest of the
 * file resolves loop extents, maps flat iteration numbers back to coordinates, evaluates operators
 * and math functions, and selects switch arms.
 */
using System.Globalization;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// Returns true only when it has fully run and committed the loop. False means nothing was
    /// written, and the caller still has to run the loop in source order.
    /// </summary>
    private bool TryExecuteGuardedScatter(BoundCStyleFor loop, ComputationalLoop analysis, BoundVariableDeclaration initializer, BoundBinary condition)
    {
        // Accepts only a body that is one indexed assignment whose target variable currently holds
        // a RuntimeArray. Views and other shapes make the method return false.
        if (loop.Body.Statements.Count != 1 || loop.Body.Statements[0] is not BoundIndexAssignment assignment || assignment.Target is not BoundVariable { Variable: var targetVariable } || GetVariable(targetVariable) is not RuntimeArray destination)
            return false;

        var start = Convert.ToInt32(Evaluate(initializer.Initializer!), CultureInfo.InvariantCulture);
        var bound = Convert.ToInt32(Evaluate(condition.Right), CultureInfo.InvariantCulture);
        // `<=` makes the bound inclusive, so `i <= 9` with start 0 gives end 10 and count 10. The
        // checked addition throws OverflowException when the bound is int.MaxValue.
        var end = condition.OperatorKind == TokenKind.LessEquals ? checked(bound + 1) : bound;
        // An empty or reversed range is left to ordinary execution.
        if (end <= start)
            return false;
        var count = end - start;
        var decision = executionPlanner.Decide(activeExecutionIntent, count, activeGpu, false);
        // A GPU request whose fallback is "error" fails here, before any index is evaluated or any
        // element is written.
        if (activeExecutionIntent == ExecutionIntent.Gpu || activeGpu.Strategy == "gpu")
        {
            if (activeGpu.Fallback == "error")
                throw Failure("SS4502", "Strict GPU execution failed before output commit: guarded scatter is CPU-only.", loop.Span);
        }
        // Every planner decision other than cpu-parallel returns false, so the loop then runs
        // sequentially.
        if (decision.Mode != "cpu-parallel")
            return false;

        // The arrays the index and value expressions read are copied once, before any write. Every
        // iteration therefore reads the values as they were before the loop, and workers never
        // read storage that is being written.
        var arrays = new Dictionary<VariableSymbol, object?[]>();
        SnapshotArrays(assignment.Index, arrays);
        SnapshotArrays(assignment.Value, arrays);
        // This copy collects all writes. Slots that no iteration targets keep their current values
        // when it is copied back.
        var committed = destination.Values.ToArray();
        var indexes = new int[count];
        // The indexes are computed sequentially before any write. A guard can then still reject
        // the whole loop while the destination is unchanged.
        for (var work = 0; work < count; work++)
        {
            var index = Convert.ToInt32(EvaluateComputationalExpression(assignment.Index, new Dictionary<VariableSymbol, int> { [initializer.Variable] = start + work }, arrays), CultureInfo.InvariantCulture);
            // The unsigned comparison also rejects negative indexes. For example, -1 becomes
            // 4294967295, which is never less than the length.
            if ((uint)index >= (uint)committed.Length)
            {
                LastGpuExecution = new("cpu", "cpu", false, "The scatter bounds guard selected sequential execution.", "sequential", "A guarded scatter index was outside the output extent; source execution will report the precise bounds failure.", 1, count, "sequential");
                return false;
            }
            indexes[work] = index;
        }
        // If any index repeats, the writes could collide and their order would matter, so the loop
        // is left to source order.
        if (indexes.Distinct().Count() != indexes.Length)
        {
            LastGpuExecution = new("cpu", "cpu", false, "The scatter distinctness guard selected sequential execution.", "sequential", "Potentially colliding scatter writes retain source order.", 1, count, "sequential");
            return false;
        }

        // Each work item writes its own distinct slot in `committed`, so the tiles never write the
        // same element. If an evaluation throws, the destination is still untouched because the
        // copy-back below has not run yet.
        ParallelForTiled(0, count, decision.Workers, work =>
        {
            var value = EvaluateComputationalExpression(assignment.Value, new Dictionary<VariableSymbol, int> { [initializer.Variable] = start + work }, arrays);
            committed[indexes[work]] = value;
        });
        // The commit copies the whole buffer back, including the slots that were not written.
        for (var index = 0; index < committed.Length; index++)
            destination.Values[index] = committed[index];
        LastGpuExecution = new("cpu", "cpu", false, string.Empty, "cpu-parallel", decision.Reason + " Runtime scatter bounds and distinctness guards passed before transactional commit.", decision.Workers, count, "sequential");
        return true;
    }

    // Executes each iteration over statically separated contiguous iteration
    // tiles, one tile per worker.
    private static void ParallelForTiled(int start, int end, int requestedWorkers, Action<int> body)
    {
        // A reversed range gives count 0. The worker count is then clamped to 1, and that single
        // tile is empty.
        var count = Math.Max(0, end - start);
        // The worker count is kept between one and the iteration count, so no tile is empty when
        // count is at least 1. For example, a request for 8 workers over 3 iterations runs 3
        // workers.
        var workers = Math.Clamp(requestedWorkers, 1, Math.Max(1, count));
        Parallel.For(0, workers, new ParallelOptions { MaxDegreeOfParallelism = workers }, worker =>
        {
            // Multiplying before dividing spreads the remainder over the later tiles. For count 10
            // and 3 workers the tiles are [0,3), [3,6) and [6,10), which together cover every
            // iteration exactly once.
            var tileStart = start + (int)((long)count * worker / workers);
            var tileEnd = start + (int)((long)count * (worker + 1) / workers);
            for (var iteration = tileStart; iteration < tileEnd; iteration++)
                body(iteration);
        });
    }

    /// <summary>
    /// Steps down through loops that are nested alone in their parent's body to the innermost body.
    /// Declarations there are ignored, and it succeeds only when a single plain `=` assignment is
    /// left.
    /// </summary>
    private bool TryGetComputationalReduction(BoundBlock body, out BoundAssignment? reduction)
    {
        reduction = null;
        var current = body;
        while (current.Statements.Count == 1 && current.Statements[0] is BoundCStyleFor nested)
            current = nested.Body;
        var statements = current.Statements.Where(statement => statement is not BoundVariableDeclaration).ToArray();
        if (statements.Length != 1 || statements[0] is not BoundAssignment { OperatorKind: TokenKind.Equals } candidate)
            return false;
        reduction = candidate;
        return true;
    }

    private BoundExpression GetReductionTerm(BoundAssignment reduction)
    {
        // For `s = s + t` this returns `t`. `s = t + s` and `s = t * 2` do not match, and return
        // the whole right-hand side.
        if (reduction.Expression is BoundBinary binary && binary.OperatorKind == TokenKind.Plus && binary.Left is BoundVariable variable && variable.Variable == reduction.Variable)
            return binary.Right;
        return reduction.Expression;
    }

    /// <summary>
    /// Uses the same descent as the reduction check. Here the innermost body must be exactly one
    /// indexed assignment, and declarations are not ignored.
    /// </summary>
    private bool TryGetComputationalAssignment(BoundBlock body, out BoundIndexAssignment? assignment)
    {
        assignment = null;
        var current = body;
        while (current.Statements.Count == 1 && current.Statements[0] is BoundCStyleFor nested)
            current = nested.Body;
        if (current.Statements.Count != 1 || current.Statements[0] is not BoundIndexAssignment indexed)
            return false;
        assignment = indexed;
        return true;
    }

    private RuntimeKernelDimension[] ResolveKernelDimensions(ComputationalKernel kernel)
    {
        var dimensions = new RuntimeKernelDimension[kernel.Dimensions.Count];
        for (var index = 0; index < dimensions.Length; index++)
        {
            var source = kernel.Dimensions[index];
            // A start or extent known in advance is used as is. Otherwise the bound expressions
            // are evaluated now, at run time.
            var start = source.Start ?? Convert.ToInt32(Evaluate(source.SourceStart), CultureInfo.InvariantCulture);
            int extent;
            if (source.Extent.HasValue)
            {
                extent = source.Extent.Value;
            }
            else
            {
                checked
                {
                    var end = Convert.ToInt32(Evaluate(source.SourceEnd), CultureInfo.InvariantCulture);
                    // The inclusive end adds one, so start 2 and end 5 give extent 4. The checked
                    // block throws OverflowException instead of wrapping.
                    extent = end - start + (source.Inclusive ? 1 : 0);
                }
            }
            // An extent of zero is accepted. Only a negative extent fails, and the error points at
            // the end expression when that expression is a bound node.
            if (extent < 0)
                throw Failure("SS4513", "A computational loop runtime extent is negative.", (source.SourceEnd as BoundNode)?.Span ?? kernel.Span);
            dimensions[index] = new(start, extent);
        }
        return dimensions;
    }

    private Dictionary<VariableSymbol, int> GetCoordinates(ComputationalKernel kernel, int flattened, IReadOnlyList<RuntimeKernelDimension> runtimeDimensions)
    {
        var coordinates = new Dictionary<VariableSymbol, int>();
        // With a single dimension, the flattened value becomes the coordinate directly, and no
        // start offset is added.
        if (kernel.Dimensions.Count == 1)
        {
            coordinates[kernel.Dimensions[0].Variable] = flattened;
            return coordinates;
        }
        var remaining = flattened;
        // The last dimension varies fastest. For dimensions (start 0, extent 3) and (start 10,
        // extent 4), flattened value 7 gives the last coordinate 10 + 7 % 4 = 13, then remaining 1
        // gives the first coordinate 1.
        for (var index = kernel.Dimensions.Count - 1; index >= 0; index--)
        {
            var source = kernel.Dimensions[index];
            var dimension = runtimeDimensions[index];
            coordinates[source.Variable] = dimension.Start + remaining % dimension.Extent;
            remaining /= dimension.Extent;
        }
        return coordinates;
    }

    /// <summary>
    /// This matches the induction variable itself, or the variable wrapped in any number of
    /// conversions, such as `(double)i`.
    /// </summary>
    private bool IsInductionIndex(BoundExpression expression, VariableSymbol induction) => expression is BoundVariable { Variable: var variable } && variable == induction || expression is BoundConversion conversion && IsInductionIndex(conversion.Expression, induction);

    /// <summary>
    /// Resolves an array or a view to its owning array plus the range it covers. A view is
    /// validated before its offset and count are read, and other values return false with zeroed
    /// outputs.
    /// </summary>
    private bool TryGetComputationalStorage(object? value, SourceSpan span, out RuntimeArray owner, out int offset, out int count)
    {
        if (value is RuntimeArray array)
        {
            owner = array;
            offset = 0;
            count = array.Values.Count;
            return true;
        }
        if (value is RuntimeView view)
        {
            view.Validate(span, this);
            owner = view.Owner;
            offset = view.Offset;
            count = view.Count;
            return true;
        }
        owner = null!;
        offset = count = 0;
        return false;
    }

    private object?[] SnapshotComputationalStorage(object? value, SourceSpan span)
    {
        if (!TryGetComputationalStorage(value, span, out var owner, out var offset, out var count))
            throw new InvalidOperationException("A computational collection is not contiguous numerical storage.");
        // ToArray produces a new array, so later writes to the owner do not change what the
        // snapshot holds.
        return owner.Values.Skip(offset).Take(count).ToArray();
    }

    /// <summary>
    /// Tests whether two half-open ranges overlap. For example, [0,4) and [4,6) do not overlap
    /// because 4 &lt; 4 is false, while [0,5) and [4,6) do.
    /// </summary>
    private static bool RangesOverlap(int leftOffset, int leftCount, int rightOffset, int rightCount) => leftOffset < rightOffset + rightCount && rightOffset < leftOffset + leftCount;

    private void SnapshotArrays(BoundExpression expression, Dictionary<VariableSymbol, object?[]> arrays)
    {
        switch (expression)
        {
            // The ContainsKey guard copies each array variable only once, even when the expression
            // reads it in several places. Scalars and literals are skipped, and the evaluator
            // resolves them later.
            case BoundVariable { ResolvedType.Kind: SemanticType.Array or SemanticType.View } array when !arrays.ContainsKey(array.Variable):
                arrays[array.Variable] = SnapshotComputationalStorage(GetVariable(array.Variable), expression.Span);
                break;
            case BoundIndex index:
                SnapshotArrays(index.Target, arrays);
                SnapshotArrays(index.Index, arrays);
                break;
            case BoundConversion conversion:
                SnapshotArrays(conversion.Expression, arrays);
                break;
            case BoundUnary unary:
                SnapshotArrays(unary.Operand, arrays);
                break;
            case BoundBinary binary:
                SnapshotArrays(binary.Left, arrays);
                SnapshotArrays(binary.Right, arrays);
                break;
            case BoundMathCall math:
                foreach (var argument in math.Arguments)
                    SnapshotArrays(argument, arrays);
                break;
        }
    }

    private object? EvaluateComputationalExpression(BoundExpression expression, IReadOnlyDictionary<VariableSymbol, int> coordinates, IReadOnlyDictionary<VariableSymbol, object?[]> arrays)
    {
        // The order of the cases matters. A loop coordinate hides an array with the same symbol,
        // and a snapshot hides the live variable.
        switch (expression)
        {
            case BoundLiteral literal:
                return literal.Value;
            case BoundQuantityLiteral quantity:
                return quantity.CoherentValue;
            case BoundVariable variable when coordinates.TryGetValue(variable.Variable, out var coordinate):
                return coordinate;
            case BoundVariable variable when arrays.TryGetValue(variable.Variable, out var array):
                return array;
            case BoundVariable variable:
                return GetVariable(variable.Variable);
            case BoundConversion conversion:
                return ConvertComputationalValue(EvaluateComputationalExpression(conversion.Expression, coordinates, arrays), conversion.Type);
            case BoundUnary unary:
                return EvaluateComputationalUnary(unary, EvaluateComputationalExpression(unary.Operand, coordinates, arrays));
            case BoundBinary binary:
                return EvaluateComputationalBinary(binary, EvaluateComputationalExpression(binary.Left, coordinates, arrays), EvaluateComputationalExpression(binary.Right, coordinates, arrays));
            case BoundIndex index:
                var indexedArray = (object?[])EvaluateComputationalExpression(index.Target, coordinates, arrays)!;
                var elementOffset = Convert.ToInt32(EvaluateComputationalExpression(index.Index, coordinates, arrays), CultureInfo.InvariantCulture);
                // Indexes are checked against the snapshot length. The unsigned cast makes a
                // negative index fail the check as well.
                if ((uint)elementOffset >= (uint)indexedArray.Length)
                    throw new IndexOutOfRangeException("A computational loop input index is outside the array bounds.");
                return indexedArray[elementOffset];
            case BoundMathCall math:
                return EvaluateComputationalMath(math, math.Arguments.Select(argument => EvaluateComputationalExpression(argument, coordinates, arrays)).ToArray());
            default:
                throw new InvalidOperationException($"Unsupported computational expression '{expression.GetType().Name}'.");
        }
    }

    /// <summary>
    /// Convert.ToInt32 rounds a fractional double to even, so 2.5 becomes 2 and 3.5 becomes 4. A
    /// value out of range throws OverflowException. Types not listed pass the value through
    /// unchanged.
    /// </summary>
    private object? ConvertComputationalValue(object? value, SemanticType type) => type switch
    {
        SemanticType.Int => Convert.ToInt32(value, CultureInfo.InvariantCulture),
        SemanticType.Long => Convert.ToInt64(value, CultureInfo.InvariantCulture),
        SemanticType.Float => Convert.ToSingle(value, CultureInfo.InvariantCulture),
        SemanticType.Double or SemanticType.Quantity => Convert.ToDouble(value, CultureInfo.InvariantCulture),
        SemanticType.Decimal => Convert.ToDecimal(value, CultureInfo.InvariantCulture),
        SemanticType.Bool => Convert.ToBoolean(value, CultureInfo.InvariantCulture),
        _ => value
    };

    /// <summary>
    /// The direct casts require the boxed value to be exactly the expected type. Negating
    /// int.MinValue or long.MinValue throws OverflowException. Double and Quantity go through
    /// Convert, so they accept any numeric box.
    /// </summary>
    private object EvaluateComputationalUnary(BoundUnary unary, object value) => unary.OperatorKind switch
    {
        TokenKind.Plus => value,
        TokenKind.Minus when unary.Type == SemanticType.Int => checked(-(int)value),
        TokenKind.Minus when unary.Type == SemanticType.Long => checked(-(long)value),
        TokenKind.Minus when unary.Type == SemanticType.Float => -(float)value,
        TokenKind.Minus when unary.Type is SemanticType.Double or SemanticType.Quantity => -Convert.ToDouble(value, CultureInfo.InvariantCulture),
        TokenKind.Minus when unary.Type == SemanticType.Decimal => -(decimal)value,
        TokenKind.Bang => !(bool)value,
        _ => throw new InvalidOperationException($"Unsupported computational unary operator '{unary.OperatorKind}'.")
    };

    private object EvaluateComputationalBinary(BoundBinary binary, object left, object right)
    {
        // IComparable.CompareTo on boxed primitives expects two operands of the same type.
        // Equality below uses object.Equals, so a boxed int 1 and a boxed long 1 compare unequal.
        if (binary.OperatorKind is TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals)
        {
            var comparison = ((IComparable)left).CompareTo(right);
            return binary.OperatorKind switch { TokenKind.Less => comparison < 0, TokenKind.LessEquals => comparison <= 0, TokenKind.Greater => comparison > 0, _ => comparison >= 0 };
        }
        if (binary.OperatorKind is TokenKind.EqualsEquals or TokenKind.BangEquals)
            return (binary.OperatorKind == TokenKind.EqualsEquals) == Equals(left, right);
        // Both operands were evaluated by the caller before this call, so && and || do not
        // short-circuit here.
        if (binary.OperatorKind == TokenKind.AmpersandAmpersand)
            return (bool)left && (bool)right;
        if (binary.OperatorKind == TokenKind.PipePipe)
            return (bool)left || (bool)right;

        return binary.Type switch
        {
            SemanticType.Int => EvaluateInt((int)left, binary.OperatorKind, (int)right, binary.OperatorSpan, binary.IsChecked),
            SemanticType.Long => EvaluateLong((long)left, binary.OperatorKind, (long)right, binary.OperatorSpan, binary.IsChecked),
            SemanticType.Float => EvaluateFloat((float)left, binary.OperatorKind, (float)right),
            SemanticType.Double or SemanticType.Quantity => EvaluateDouble(Convert.ToDouble(left, CultureInfo.InvariantCulture), binary.OperatorKind, Convert.ToDouble(right, CultureInfo.InvariantCulture)),
            SemanticType.Decimal => EvaluateDecimal((decimal)left, binary.OperatorKind, (decimal)right),
            _ => throw new InvalidOperationException("Unsupported computational binary type.")
        };
    }

    private object EvaluateComputationalMath(BoundMathCall math, object[] values)
    {
        // Xor works on the raw ints before the double conversion and skips the finiteness check
        // below.
        if (math.Operation == MathOperation.BitwiseXor)
            return (int)values[0] ^ (int)values[1];
        var operands = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        // The predicates return bool directly and are not converted to the call's type.
        if (math.Operation is MathOperation.IsFinite or MathOperation.IsNaN or MathOperation.IsInfinity)
            return math.Operation switch { MathOperation.IsFinite => double.IsFinite(operands[0]), MathOperation.IsNaN => double.IsNaN(operands[0]), _ => double.IsInfinity(operands[0]) };
        var result = math.Operation switch
        {
            MathOperation.Square => operands[0] * operands[0],
            MathOperation.SquareRoot => Math.Sqrt(operands[0]),
            MathOperation.CubeRoot => Math.Cbrt(operands[0]),
            MathOperation.Power => Math.Pow(operands[0], operands[1]),
            MathOperation.Hypotenuse => StableHypot(operands[0], operands[1]),
            MathOperation.Sin => Math.Sin(operands[0]),
            MathOperation.Cos => Math.Cos(operands[0]),
            MathOperation.Tan => Math.Tan(operands[0]),
            MathOperation.Asin => Math.Asin(operands[0]),
            MathOperation.Acos => Math.Acos(operands[0]),
            MathOperation.Atan => Math.Atan(operands[0]),
            MathOperation.Atan2 => Math.Atan2(operands[0], operands[1]),
            MathOperation.Sinh => Math.Sinh(operands[0]),
            MathOperation.Cosh => Math.Cosh(operands[0]),
            MathOperation.Tanh => Math.Tanh(operands[0]),
            MathOperation.Asinh => Math.Asinh(operands[0]),
            MathOperation.Acosh => Math.Acosh(operands[0]),
            MathOperation.Atanh => Math.Atanh(operands[0]),
            MathOperation.Exp => Math.Exp(operands[0]),
            MathOperation.ExpMinusOne => ExpMinusOne(operands[0]),
            MathOperation.Log => Math.Log(operands[0]),
            MathOperation.Log10 => Math.Log10(operands[0]),
            MathOperation.Log2 => Math.Log2(operands[0]),
            MathOperation.LogOnePlus => LogOnePlus(operands[0]),
            MathOperation.Abs => Math.Abs(operands[0]),
            MathOperation.Sign => Math.Sign(operands[0]),
            MathOperation.Min => Math.Min(operands[0], operands[1]),
            MathOperation.Max => Math.Max(operands[0], operands[1]),
            MathOperation.Clamp => Math.Clamp(operands[0], operands[1], operands[2]),
            MathOperation.Floor => Math.Floor(operands[0]),
            MathOperation.Ceiling => Math.Ceiling(operands[0]),
            MathOperation.Round => Math.Round(operands[0], MidpointRounding.ToEven),
            MathOperation.Truncate => Math.Truncate(operands[0]),
            MathOperation.Remainder => Math.IEEERemainder(operands[0], operands[1]),
            MathOperation.Modulus => operands[0] % operands[1],
            _ => throw new InvalidOperationException($"Unsupported computational math operation '{math.Operation}'.")
        };
        // Results such as Sqrt(-1), Log(0) or Mod with a zero divisor are NaN or infinite, and
        // raise ArithmeticException here instead of being stored.
        if (!double.IsFinite(result))
            throw new ArithmeticException("A computational expression produced a non-finite result.");
        // A finite double is narrowed to the call's type. For an Integer call, Round's 2.5 → 2
        // stays 2, and other fractions are rounded to even.
        return ConvertComputationalValue(result, math.Type);
    }

    private ExecutionSignal ExecuteSwitch(BoundSwitch statement)
    {
        var subject = Evaluate(statement.Expression);
        // Select the first labeled arm that matches the evaluated subject,
        // falling back to the first unlabeled arm.
        var selected = statement.Arms.FirstOrDefault(arm => arm.Label is not null && Equals(subject, Evaluate(arm.Label))) ?? statement.Arms.FirstOrDefault(arm => arm.Label is null);
        if (selected is null)
            return ExecutionSignal.None;
        var result = ExecuteStatement(selected.Body);
        // A break only ends the switch, so it is absorbed here. Every other signal goes back to
        // the caller unchanged.
        return result.Kind == ExecutionSignalKind.Break ? ExecutionSignal.None : result;
    }
}
