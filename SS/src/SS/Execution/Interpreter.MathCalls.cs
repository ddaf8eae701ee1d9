/*
 * Carries out field and property writes, built-in math calls, automatic-differentiation calls, GPU
 * status queries and vector reductions for the interpreter. Assignments pass value-type objects
 * through CopyValue before storing them, so the stored object gets its own field array. Math calls
 * evaluate their arguments, take a real or a complex path depending on the operation and argument
 * types, and turn non-finite results into SS4003 failures. Jacobian and nonlinear-solve calls
 * evaluate the function arguments once and give them to ProceduralAutomaticDifferentiator.
 * Reductions choose GPU, parallel CPU or sequential execution and record the outcome in
 * LastGpuExecution, which the GPU queries read later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Globalization;
using System.Threading.Tasks;
using SS.Compiler;

#pragma warning disable CS8632, CS8625, CS8974

namespace SS.Execution;

public sealed partial class Interpreter
{
    private void ExecuteFieldAssignment(BoundFieldAssignment statement)
    {
        // A target that is a plain variable is read with GetVariable; any other target expression
        // goes through Evaluate.
        var receiver = statement.Target is BoundVariable targetVariable
            ? GetVariable(targetVariable.Variable)
            : Evaluate(statement.Target);
        if (receiver is not RuntimeObject destination)
            throw new InvalidOperationException("Validated field target is not a runtime object.");

        // The field is found by reference identity in AllInstanceFields, and that position is also
        // its slot in Values; CopyValue depends on the same parallel ordering.
        var fieldIndex = destination.Type.AllInstanceFields.ToList().FindIndex(item => ReferenceEquals(item, statement.Field));
        // The right-hand side is evaluated only after the receiver has been resolved, and it is
        // copied according to the field's declared type.
        destination.Values[fieldIndex] = CopyValue(Evaluate(statement.Value), statement.Field.Type);
    }

    private void ExecutePropertyAssignment(BoundPropertyAssignment statement)
    {
        if (Evaluate(statement.Target) is not RuntimeObject instance)
            throw new InvalidOperationException("Validated property target is not a runtime object.");

        // The value is evaluated and copied before the setter-or-field choice, so both branches
        // store the same copy.
        var value = CopyValue(Evaluate(statement.Value), statement.Property.Type);
        // A property with a backing field is written directly into the object's slot and skips the
        // setter call entirely.
        if (statement.Property.BackingField != null)
        {
            var fieldIndex = instance.Type.AllInstanceFields.ToList().FindIndex(item => ReferenceEquals(item, statement.Property.BackingField));
            instance.Values[fieldIndex] = value;
        }
        else
        {
            // A property without a backing field calls its setter as a function, with the instance
            // as the first argument and the value as the second.
            InvokeFunction(statement.Property.Setter!, [instance, value], statement.Span, null, false);
        }
    }

    /// <summary>
    /// Copies only objects whose declared type is a non-reference user type and whose own type is
    /// a value type, rebuilding each field recursively by its own declared type so that nested
    /// value-type fields are copied too; a class stored under an interface type, reference objects
    /// and all other values are returned unchanged.
    /// </summary>
    private static object CopyValue(object? value, TypeSymbol type) => value is RuntimeObject { Type: { IsReferenceType: false } structure } source && type.UserType is { IsReferenceType: false }
        ? new RuntimeObject(structure, source.Values.Select((entry, index) => CopyValue(entry, structure.AllInstanceFields[index].Type)).ToArray())
        : value!;

    private object? EvaluateMath(BoundMathCall expression)
    {
        // XOR is handled before the other arguments are evaluated generically and works on the raw
        // int values, with no conversion to double and no finiteness check.
        if (expression.Operation == MathOperation.BitwiseXor)
            return (int)Evaluate(expression.Arguments[0])! ^ (int)Evaluate(expression.Arguments[1])!;

        var arguments = expression.Arguments.Select(Evaluate).ToArray();
        // The complex path is taken for the five complex-only operations, or for any operation
        // where at least one evaluated argument is already a Complex.
        if (expression.Operation is MathOperation.ComplexConstruct or MathOperation.RealPart or MathOperation.ImaginaryPart or MathOperation.Argument or
            MathOperation.Conjugate || arguments.Any(value => value is Complex))
            return EvaluateComplexMath(expression, arguments);

        // Every remaining argument is widened to double with the invariant culture, so the
        // operations below work only on doubles.
        var values = arguments.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        if (expression.Operation is MathOperation.IsFinite or MathOperation.IsNaN or MathOperation.IsInfinity)
        {
            // The classification results are booleans and are returned before the non-finite
            // check, so a NaN or infinite input is reported here instead of failing.
            return expression.Operation switch
            {
                MathOperation.IsFinite => double.IsFinite(values[0]),
                MathOperation.IsNaN => double.IsNaN(values[0]),
                _ => double.IsInfinity(values[0])
            };
        }
        if (expression.Operation == MathOperation.GetExponent)
            return BinaryExponent(values[0]);
        if (expression.Operation == MathOperation.ILogB)
            return Math.ILogB(values[0]);
        // Splits x into a mantissa in [0.5, 1) and an exponent: for 8.0, ILogB gives 3, so the
        // exponent is 4 and the mantissa is 8 * 2^-4 = 0.5.
        if (expression.Operation == MathOperation.Frexp)
        {
            // Zero is handled on its own and returns (0, 0).
            if (values[0] == 0.0)
                return new RuntimeTuple([values[0], 0]);
            var exponent = Math.ILogB(values[0]) + 1;
            return new RuntimeTuple([Math.ScaleB(values[0], -exponent), exponent]);
        }
        if (expression.Operation == MathOperation.SinCos)
        {
            // The sine and cosine are returned as a two-element tuple in that order.
            var (sine, cosine) = Math.SinCos(values[0]);
            return new RuntimeTuple([sine, cosine]);
        }
        if (expression.Operation is MathOperation.ScaleB or MathOperation.CopySign or MathOperation.NextAfter or
            MathOperation.NextUp or MathOperation.NextDown or MathOperation.Signum or MathOperation.Ulp)
        {
            // The results of this group return directly, without the non-finite check at the end.
            return expression.Operation switch
            {
                MathOperation.ScaleB => Math.ScaleB(values[0], Convert.ToInt32(arguments[1], CultureInfo.InvariantCulture)),
                MathOperation.CopySign => Math.CopySign(values[0], values[1]),
                MathOperation.NextAfter => values[0] == values[1]
                    ? values[1]
                    : values[1] > values[0]
                        ? Math.BitIncrement(values[0])
                        : Math.BitDecrement(values[0]),
                MathOperation.NextUp => Math.BitIncrement(values[0]),
                MathOperation.NextDown => Math.BitDecrement(values[0]),
                MathOperation.Signum => values[0] > 0.0 ? 1.0 : values[0] < 0.0 ? -1.0 : values[0],
                _ => Ulp(values[0])
            };
        }

        // Mod uses the C# remainder, whose sign follows the dividend (-7 % 3 is -1), while
        // Remainder rounds the quotient to nearest (8 rem 3 is -1, because 8/3 rounds to 3). Round
        // sends midpoints to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
        var result = expression.Operation switch
        {
            MathOperation.Square => values[0] * values[0],
            MathOperation.SquareRoot when values[0] >= 0 => Math.Sqrt(values[0]),
            MathOperation.SquareRoot => throw Failure("SS4003", "Square root requires a nonnegative value.", expression.Span),
            MathOperation.CubeRoot => Math.Cbrt(values[0]),
            MathOperation.Power => Math.Pow(values[0], values[1]),
            MathOperation.Hypotenuse => StableHypot(values[0], values[1]),
            MathOperation.Sin => Math.Sin(values[0]),
            MathOperation.Cos => Math.Cos(values[0]),
            MathOperation.Tan => Math.Tan(values[0]),
            MathOperation.Asin => Math.Asin(values[0]),
            MathOperation.Acos => Math.Acos(values[0]),
            MathOperation.Atan => Math.Atan(values[0]),
            MathOperation.Atan2 => Math.Atan2(values[0], values[1]),
            MathOperation.Sinh => Math.Sinh(values[0]),
            MathOperation.Cosh => Math.Cosh(values[0]),
            MathOperation.Tanh => Math.Tanh(values[0]),
            MathOperation.Asinh => Math.Asinh(values[0]),
            MathOperation.Acosh => Math.Acosh(values[0]),
            MathOperation.Atanh => Math.Atanh(values[0]),
            MathOperation.Exp => Math.Exp(values[0]),
            MathOperation.ExpMinusOne => ExpMinusOne(values[0]),
            MathOperation.Log => Math.Log(values[0]),
            MathOperation.Log10 => Math.Log10(values[0]),
            MathOperation.Log2 => Math.Log2(values[0]),
            MathOperation.LogOnePlus => LogOnePlus(values[0]),
            MathOperation.Abs => Math.Abs(values[0]),
            MathOperation.Sign => Math.Sign(values[0]),
            MathOperation.Min => Math.Min(values[0], values[1]),
            MathOperation.Max => Math.Max(values[0], values[1]),
            MathOperation.Clamp => Math.Clamp(values[0], values[1], values[2]),
            MathOperation.Floor => Math.Floor(values[0]),
            MathOperation.Ceiling => Math.Ceiling(values[0]),
            MathOperation.Round => Math.Round(values[0], MidpointRounding.ToEven),
            MathOperation.Truncate => Math.Truncate(values[0]),
            MathOperation.Remainder => Math.IEEERemainder(values[0], values[1]),
            MathOperation.Modulus => values[0] % values[1],
            MathOperation.FusedMultiplyAdd => Math.FusedMultiplyAdd(values[0], values[1], values[2]),
            MathOperation.MinMagnitude => Math.MinMagnitude(values[0], values[1]),
            MathOperation.MaxMagnitude => Math.MaxMagnitude(values[0], values[1]),
            MathOperation.DegreesToRadians => values[0] * (Math.PI / 180.0),
            MathOperation.RadiansToDegrees => values[0] * (180.0 / Math.PI),
            _ => throw new InvalidOperationException($"Unsupported mathematical operation '{expression.Operation}'.")
        };
        // Only results from this final switch are checked, so NaN or infinity from a domain error
        // such as Log of a negative number, or from overflow, becomes an SS4003 failure.
        if (!double.IsFinite(result))
            throw Failure("SS4003", "The mathematical operation produced a non-finite result.", expression.Span);
        return result;
    }

    /// <summary>
    /// Reads the exponent bits of the IEEE 754 encoding straight from the raw bits, which also
    /// works for values ILogB treats specially.
    /// </summary>
    private static int BinaryExponent(double value)
    {
        var bits = BitConverter.DoubleToUInt64Bits(value);
        // Shifts out the 52 mantissa bits, masks the 11 exponent bits and removes the bias 1023:
        // for 8.0 the stored exponent is 1026, giving 3, while zero and subnormals give -1023.
        return (int)((bits >> 52) & 0x7ffUL) - 1023;
    }

    /// <summary>
    /// Returns the gap between |x| and the next larger double, so Ulp(1.0) is 2^-52.
    /// </summary>
    private static double Ulp(double value)
    {
        var magnitude = Math.Abs(value);
        // NaN and infinity come back as their magnitude instead of a gap.
        if (double.IsNaN(magnitude) || double.IsInfinity(magnitude)) return magnitude;
        // At double.MaxValue the step upward would overflow to infinity, so the gap to the next
        // smaller value is used there.
        return magnitude == double.MaxValue
            ? magnitude - Math.BitDecrement(magnitude)
            : Math.BitIncrement(magnitude) - magnitude;
    }

    private object EvaluateComplexMath(BoundMathCall expression, IReadOnlyList<object> values)
    {
        // Real arguments become complex numbers with a zero imaginary part, so mixed real and
        // complex arguments all meet the same Complex overloads.
        var complex = values.Select(ToComplex).ToArray();
        // The Complex constructor takes only the real part of each argument, so complex(3, 4)
        // gives 3+4i. Real, Imaginary, Phase and Abs produce real results, and the three
        // classification operations produce booleans.
        object result = expression.Operation switch
        {
            MathOperation.ComplexConstruct => RoundComplex(new Complex(complex[0].Real, complex[1].Real), expression.ResolvedType),
            MathOperation.RealPart => RoundReal(complex[0].Real, expression.ResolvedType),
            MathOperation.ImaginaryPart => RoundReal(complex[0].Imaginary, expression.ResolvedType),
            MathOperation.Argument => RoundReal(complex[0].Phase, expression.ResolvedType),
            MathOperation.Conjugate => RoundComplex(Complex.Conjugate(complex[0]), expression.ResolvedType),
            MathOperation.Square => RoundComplex(complex[0] * complex[0], expression.ResolvedType),
            MathOperation.SquareRoot => RoundComplex(ComplexMath.PrincipalSqrt(complex[0]), expression.ResolvedType),
            MathOperation.Power => RoundComplex(Complex.Pow(complex[0], complex[1]), expression.ResolvedType),
            MathOperation.Sin => RoundComplex(Complex.Sin(complex[0]), expression.ResolvedType),
            MathOperation.Cos => RoundComplex(Complex.Cos(complex[0]), expression.ResolvedType),
            MathOperation.Tan => RoundComplex(Complex.Tan(complex[0]), expression.ResolvedType),
            MathOperation.Asin => RoundComplex(Complex.Asin(complex[0]), expression.ResolvedType),
            MathOperation.Acos => RoundComplex(Complex.Acos(complex[0]), expression.ResolvedType),
            MathOperation.Atan => RoundComplex(Complex.Atan(complex[0]), expression.ResolvedType),
            MathOperation.Sinh => RoundComplex(Complex.Sinh(complex[0]), expression.ResolvedType),
            MathOperation.Cosh => RoundComplex(Complex.Cosh(complex[0]), expression.ResolvedType),
            MathOperation.Tanh => RoundComplex(Complex.Tanh(complex[0]), expression.ResolvedType),
            MathOperation.Exp => RoundComplex(Complex.Exp(complex[0]), expression.ResolvedType),
            MathOperation.Log => RoundComplex(Complex.Log(complex[0]), expression.ResolvedType),
            MathOperation.Log10 => RoundComplex(Complex.Log10(complex[0]), expression.ResolvedType),
            MathOperation.Abs => RoundReal(Complex.Abs(complex[0]), expression.ResolvedType),
            MathOperation.IsFinite => double.IsFinite(complex[0].Real) && double.IsFinite(complex[0].Imaginary),
            MathOperation.IsNaN => double.IsNaN(complex[0].Real) || double.IsNaN(complex[0].Imaginary),
            MathOperation.IsInfinity => double.IsInfinity(complex[0].Real) || double.IsInfinity(complex[0].Imaginary),
            _ => throw new InvalidOperationException($"Unsupported complex mathematical operation '{expression.Operation}'.")
        };

        // Boolean results pass through the finiteness check; a complex result fails if either of
        // its parts is NaN or infinite.
        if (result is Complex complexResult && (!double.IsFinite(complexResult.Real) || !double.IsFinite(complexResult.Imaginary)) ||
            result is double doubleResult && !double.IsFinite(doubleResult) ||
            result is float floatResult && !float.IsFinite(floatResult))
        {
            throw Failure("SS4003", "The complex mathematical operation produced a non-finite result.", expression.Span);
        }

        return result;
    }

    /// <summary>
    /// The result is narrowed to float when the resolved type is Float or an array of Float;
    /// otherwise the double is kept.
    /// </summary>
    private static object RoundReal(double value, TypeSymbol type) => type.Kind == SemanticType.Float ||
        (type.Kind == SemanticType.Array && type.ElementType?.Kind == SemanticType.Float)
            ? (float)value
            : value;

    private static Complex ToComplex(object value) => value is Complex complex
        ? complex
        : new Complex(Convert.ToDouble(value, CultureInfo.InvariantCulture), 0.0);

    /// <summary>
    /// Caret is complex exponentiation; only the five arithmetic operators are accepted and any
    /// other token throws.
    /// </summary>
    private static Complex EvaluateComplex(Complex left, TokenKind operation, Complex right) => operation switch
    {
        TokenKind.Plus => left + right,
        TokenKind.Minus => left - right,
        TokenKind.Star => left * right,
        TokenKind.Slash => left / right,
        TokenKind.Caret => Complex.Pow(left, right),
        _ => throw new InvalidOperationException($"Unsupported complex operator '{operation}'.")
    };

    private object EvaluateJacobian(BoundJacobianCall expression)
    {
        try
        {
            // Every call argument is evaluated once and converted by ToDifferentiableValue before
            // differentiation with respect to ActiveArgumentIndex.
            var arguments = expression.FunctionCall.Arguments.Select(Evaluate).Select(ToDifferentiableValue).ToArray();
            var result = new ProceduralAutomaticDifferentiator(program)
                .Jacobian(expression.FunctionCall, arguments, expression.ActiveArgumentIndex);
            // The Jacobian matrix is flattened row by row into one RuntimeArray, so entry (i, j)
            // of an m-by-n result is at index i*n + j.
            return new RuntimeArray(result.RowMajorJacobian.Cast<object>().ToList());
        }
        catch (Exception innerException) when (innerException is ArithmeticException or NotSupportedException)
        {
            // Only arithmetic and not-supported errors from differentiation are turned into SS4003
            // script failures; other exceptions propagate unchanged.
            throw Failure("SS4003", innerException.Message, expression.Span);
        }
    }

    private object EvaluateNonlinearSolve(BoundNonlinearSolveCall expression)
    {
        var arguments = expression.FunctionCall.Arguments.Select(Evaluate).Select(ToDifferentiableValue).ToArray();
        // The active argument must be a list; its elements are converted to doubles and used as
        // the starting point of the solver.
        var initial = ((arguments[expression.ActiveArgumentIndex] as List<object>) ?? throw new InvalidOperationException("Validated nonlinear active argument is not an array."))
            .Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        var differentiator = new ProceduralAutomaticDifferentiator(program);
        
        // Holds the last input list and its differentiation result, so that a residual request and
        // a Jacobian request for the same input share one differentiation pass.
        IReadOnlyList<double>? cachedInput = null;
        ProceduralJacobianResult? cached = null;

        IReadOnlyList<double> residualAt(IReadOnlyList<double> input)
        {
            // The cache is keyed on the identity of the list reference, not on its contents; a new
            // list with equal values still triggers a new pass.
            if (!ReferenceEquals(cachedInput, input))
            {
                // Each pass works on a shallow clone of the evaluated arguments, with only the
                // active slot replaced, so the original argument array stays unchanged.
                var args = (object[])arguments.Clone();
                args[expression.ActiveArgumentIndex] = new List<object>(input.Cast<object>());
                cached = differentiator.Jacobian(expression.FunctionCall, args, expression.ActiveArgumentIndex);
                cachedInput = input;
            }
            return cached!.Residual;
        }
        double[,] jacobianAt(IReadOnlyList<double> input)
        {
            // The residual call runs first to refresh the cache for this input, so the Jacobian
            // returned always matches the same point.
            _ = residualAt(input);
            var jacobian = new double[cached!.RowCount, cached.ColumnCount];
            for (var row = 0; row < cached.RowCount; row++)
                for (var column = 0; column < cached.ColumnCount; column++)
                    jacobian[row, column] = cached.RowMajorJacobian[row * cached.ColumnCount + column];
            return jacobian;
        }

        // The absolute tolerance, relative tolerance and iteration limit are evaluated once,
        // before solving starts.
        var result = new NonlinearSystemSolver().Solve(
            initial,
            residualAt,
            jacobianAt,
            new NonlinearSolverOptions(
                Convert.ToDouble(Evaluate(expression.AbsoluteTolerance), CultureInfo.InvariantCulture),
                Convert.ToDouble(Evaluate(expression.RelativeTolerance), CultureInfo.InvariantCulture),
                Convert.ToInt32(Evaluate(expression.MaximumIterations), CultureInfo.InvariantCulture)));
            
        // Returns the tuple (solution, residual, iteration count, converged flag, failure
        // message), with an empty string when the solver gave no failure message.
        return new RuntimeTuple([
            new RuntimeArray(result.Solution.Cast<object>().ToList()),
            new RuntimeArray(result.Residual.Cast<object>().ToList()),
            result.Iterations.Count,
            result.Converged,
            result.FailureMessage ?? string.Empty
        ]);
    }

    private object EvaluateGpuQuery(BoundGpuQuery query)
    {
        // A new catalog enumerates devices on every query, so the count and the device ids reflect
        // the current enumeration.
        var catalog = new GpuDeviceCatalog();
        var devices = catalog.Enumerate();
        if (query.Operation == GpuQueryOperation.DeviceId)
        {
            // A device index outside 0 to count-1 becomes an SS4503 failure instead of an index
            // error.
            var index = (int)Evaluate(query.Arguments[0])!;
            if (index < 0 || index >= devices.Count)
                throw Failure("SS4503", "GPU device index is outside the enumerated device list.", query.Span);
            return devices[index].Id;
        }

        // The Last* queries read the report of the most recent reduction and return fixed defaults
        // until one has run.
        return query.Operation switch
        {
            GpuQueryOperation.DeviceCount => devices.Count,
            GpuQueryOperation.ExecutionDevice => LastGpuExecution?.Device ?? "cpu",
            GpuQueryOperation.FallbackReason => LastGpuExecution?.FallbackReason ?? "No GPU region has executed.",
            GpuQueryOperation.WasAccelerated => LastGpuExecution?.Accelerated ?? false,
            GpuQueryOperation.ExecutionMode => LastGpuExecution?.Mode ?? "sequential",
            GpuQueryOperation.SelectionReason => LastGpuExecution?.SelectionReason ?? "No execution region has executed.",
            GpuQueryOperation.WorkerCount => LastGpuExecution?.WorkerCount ?? 1,
            _ => throw new InvalidOperationException("Unknown GPU runtime query.")
        };
    }

    private object EvaluateHeterogeneous(BoundHeterogeneousCall call)
    {
        // ReduceAdd passes no right operand, so Reduce sums the elements; DotProduct passes both
        // vectors.
        return call.Operation switch
        {
            HeterogeneousOperation.VectorSum => Reduce((RuntimeArray)Evaluate(call.Arguments[0])!, null, call),
            HeterogeneousOperation.VectorDot => Reduce((RuntimeArray)Evaluate(call.Arguments[0])!, (RuntimeArray)Evaluate(call.Arguments[1])!, call),
            HeterogeneousOperation.DenseMatrixVector => DenseMatrixVector(call),
            HeterogeneousOperation.DenseMatrixMultiply => DenseMatrixMultiply(call),
            _ => throw new InvalidOperationException("Unknown heterogeneous operation.")
        };
    }

    private object Reduce(RuntimeArray left, RuntimeArray? right, BoundHeterogeneousCall call)
    {
        // Dot products need operands of equal length; a sum has no second operand to check.
        if (right is not null && left.Values.Count != right.Values.Count)
            throw Failure("SS4501", "Vector reduction operands must have identical lengths.", call.Span);
        var elementCount = left.Values.Count;
        var complexKind = ComplexScalarKind(call.ResolvedType);
        // A complex result type is always summed sequentially on this thread, without execution
        // selection, and leaves LastGpuExecution unchanged.
        if (complexKind is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
        {
            var value = Complex.Zero;
            // For a complex dot product the left element is conjugated, so (1+i)·(1+i) adds
            // (1-i)(1+i) = 2.
            for (var index = 0; index < elementCount; index++)
                value += right is null
                    ? ToComplex(left.Values[index])
                    : Complex.Conjugate(ToComplex(left.Values[index])) * ToComplex(right.Values[index]);
            return RoundComplex(value, call.ResolvedType);
        }

        // requiresGpu asks the selection step for GPU execution for this reduction.
        var decision = SelectExecution(elementCount, out var failure, requiresGpu: true);
        if (decision.Mode == "gpu")
        {
            var values = left.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
            var rightValues = right?.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
            // The GPU path works on double copies of the elements; on success the report records
            // the device that ran it.
            if (openCl.TryReduce(values, rightValues, activeGpu.Device, out var result, out var device, out var gpuFailure))
            {
                LastGpuExecution = new GpuExecutionReport(device, "opencl", true, string.Empty, "gpu", decision.Reason, 0, elementCount, "sequential");
                // The result is narrowed to float when the call's type is Float, the same as on
                // the CPU path.
                return call.Type == SemanticType.Float ? (float)result : result;
            }
            // When the GPU attempt fails, its failure is kept for the report, and executionPlanner
            // makes a new decision for the CPU fallback.
            failure = gpuFailure;
            decision = executionPlanner.Decide(ExecutionIntent.Reduction, elementCount, activeGpu, false, null, reduction: true);
        }
        // Both the path that never chose the GPU and the path that fell back from it pass through
        // RejectStrictGpuFallback before any CPU work starts.
        RejectStrictGpuFallback(decision, failure, call.Span);

        // Only a cpu-parallel decision uses the planner's worker count; every other mode runs as
        // one worker.
        var workers = decision.Mode == "cpu-parallel" ? decision.Workers : 1;
        // Each worker writes only its own slot, so the workers share no running total and need no
        // locking.
        var partial = new double[workers];
        void work(int worker)
        {
            // The integer split covers every index exactly once: with 10 elements and 3 workers
            // the ranges are [0,3), [3,6) and [6,10).
            var start = (int)((long)elementCount * worker / workers);
            var end = (int)((long)elementCount * (worker + 1) / workers);
            double value = 0;
            for (var index = start; index < end; index++)
            {
                var leftValue = Convert.ToDouble(left.Values[index], CultureInfo.InvariantCulture);
                value += right is null
                    ? leftValue
                    : leftValue * Convert.ToDouble(right.Values[index], CultureInfo.InvariantCulture);
            }
            partial[worker] = value;
        }
        // Parallel.For is capped at the chosen worker count; one worker runs inline with no task
        // overhead.
        if (workers > 1) Parallel.For(0, workers, new ParallelOptions { MaxDegreeOfParallelism = workers }, work);
        else work(0);
        double total = 0;
        // The partial sums are added in worker order, so a given worker count always gives the
        // same result, though it can differ in the last bits from a one-worker sum.
        for (var worker = 0; worker < workers; worker++) total += partial[worker];
        // The report records the CPU decision, any GPU failure and the element count for later GPU
        // queries.
        LastGpuExecution = CpuReport(decision, failure, elementCount);
        return call.Type == SemanticType.Float ? (float)total : total;
    }
}
