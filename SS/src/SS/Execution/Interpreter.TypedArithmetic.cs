/*
 * Typed arithmetic, conversions and display text. Each numeric kind has its own evaluator so the
 * operators keep the width and overflow rules of their type: int and long honour checked and
 * unchecked contexts, decimal is always checked, float and double follow IEEE rules and leave the
 * finiteness test to the caller. Display text is culture-invariant and matches the runtime the
 * CIL back end emits (float G9, double G17, complex "a+bi", lists "[a, b]"), so a program prints
 * the same under the interpreter and compiled. The routing helpers at the end choose between the
 * accelerator and the CPU for vector work and describe the choice in a GpuExecutionReport.
 */
using System.Globalization;
using System.Numerics;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// Narrows to single precision when the scalar behind the type is ComplexFloat; any other type
    /// keeps the double-precision value.
    /// </summary>
    private static object RoundComplex(Complex value, TypeSymbol type) =>
        ComplexScalarKind(type) == SemanticType.ComplexFloat
            ? new Complex((float)value.Real, (float)value.Imaginary)
            : value;

    /// <summary>
    /// Unwraps quantities, arrays and views to the scalar they hold, so a vector of ComplexFloat
    /// and a ComplexFloat quantity both give ComplexFloat. A missing type counts as Double.
    /// </summary>
    private static SemanticType ComplexScalarKind(TypeSymbol? type)
    {
        while (type is { Kind: SemanticType.Quantity or SemanticType.Array or SemanticType.View, ElementType: not null })
            type = type.ElementType;
        return type?.Kind ?? SemanticType.Double;
    }

    /// <summary>
    /// Division and remainder by zero fail with SS4001 here too, because the generic path reaches
    /// this method without the caller's zero test. Power multiplies repeatedly, so 3^4 is 81 and a
    /// negative exponent fails with SS4003. Overflow in a checked context throws
    /// OverflowException for the caller to report as SS4002.
    /// </summary>
    private object EvaluateInt(int left, TokenKind operation, int right, SourceSpan span, bool isChecked) =>
        EvaluateInteger(left, operation, right, span, isChecked, "int");

    private object EvaluateLong(long left, TokenKind operation, long right, SourceSpan span, bool isChecked) =>
        EvaluateInteger(left, operation, right, span, isChecked, "long");

    /// <summary>
    /// One body for both integer widths, so int and long share the same rules; unchecked results
    /// wrap in the operand's own width.
    /// </summary>
    private T EvaluateInteger<T>(T left, TokenKind operation, T right, SourceSpan span, bool isChecked, string name)
        where T : System.Numerics.IBinaryInteger<T>
    {
        if (operation is TokenKind.Slash or TokenKind.Percent && T.IsZero(right))
            throw Failure("SS4001", $"Division by zero is not allowed for {name} values.", span);
        switch (operation)
        {
            case TokenKind.Plus: return isChecked ? checked(left + right) : unchecked(left + right);
            case TokenKind.Minus: return isChecked ? checked(left - right) : unchecked(left - right);
            case TokenKind.Star: return isChecked ? checked(left * right) : unchecked(left * right);
            case TokenKind.Slash: return left / right;
            case TokenKind.Percent: return left % right;
            case TokenKind.Caret:
                if (T.IsNegative(right))
                    throw Failure("SS4003", "Integer power requires a nonnegative exponent.", span);
                T result = T.One;
                for (T step = T.Zero; step < right; step++)
                    result = isChecked ? checked(result * left) : unchecked(result * left);
                return result;
            default:
                throw new InvalidOperationException($"Unsupported {name} operator '{operation}'.");
        }
    }

    private static object EvaluateFloat(float left, TokenKind operation, float right) => operation switch
    {
        TokenKind.Plus => left + right,
        TokenKind.Minus => left - right,
        TokenKind.Star => left * right,
        TokenKind.Slash => left / right,
        TokenKind.Percent => left % right,
        TokenKind.Caret => (float)Math.Pow(left, right),
        _ => throw new InvalidOperationException($"Unsupported float operator '{operation}'.")
    };

    private static object EvaluateDouble(double left, TokenKind operation, double right) => operation switch
    {
        TokenKind.Plus => left + right,
        TokenKind.Minus => left - right,
        TokenKind.Star => left * right,
        TokenKind.Slash => left / right,
        TokenKind.Percent => left % right,
        TokenKind.Caret => Math.Pow(left, right),
        _ => throw new InvalidOperationException($"Unsupported double operator '{operation}'.")
    };

    /// <summary>
    /// Decimal arithmetic always throws OverflowException on overflow. Power takes whole
    /// nonnegative exponents only, as the compiled runtime's DecimalPow does.
    /// </summary>
    private object EvaluateDecimal(decimal left, TokenKind operation, decimal right)
    {
        if (operation is TokenKind.Slash or TokenKind.Percent && right == 0m)
            throw Failure("SS4001", "Division by zero is not allowed for decimal values.", default);
        if (operation == TokenKind.Caret)
        {
            if (decimal.Truncate(right) != right || right < 0m || right > int.MaxValue)
                throw Failure("SS4003", "Decimal power requires a whole nonnegative exponent.", default);
            decimal result = 1m;
            for (int step = 0; step < (int)right; step++) result = checked(result * left);
            return result;
        }
        return operation switch
        {
            TokenKind.Plus => left + right,
            TokenKind.Minus => left - right,
            TokenKind.Star => left * right,
            TokenKind.Slash => left / right,
            TokenKind.Percent => left % right,
            _ => throw new InvalidOperationException($"Unsupported decimal operator '{operation}'.")
        };
    }

    /// <summary>
    /// Only the integer kinds and decimal can divide by zero; float and double go to infinity and
    /// fail later as a non-finite result.
    /// </summary>
    private static bool IsZero(object value, SemanticType leftType) => leftType switch
    {
        SemanticType.Int => Convert.ToInt32(value, CultureInfo.InvariantCulture) == 0,
        SemanticType.Long => Convert.ToInt64(value, CultureInfo.InvariantCulture) == 0L,
        SemanticType.Decimal => Convert.ToDecimal(value, CultureInfo.InvariantCulture) == 0m,
        _ => false
    };

    /// <summary>
    /// Numeric conversions between the scalar kinds. Narrowing in a checked context fails with
    /// SS4002 when the value does not fit; unchecked narrowing truncates as a cast does. Kinds
    /// without a numeric representation (user types, optionals, arrays) pass through unchanged.
    /// </summary>
    private object? ConvertValue(object value, SemanticType target, SourceSpan span, bool isChecked)
    {
        try
        {
            return target switch
            {
                SemanticType.Int => value switch
                {
                    int integer => integer,
                    long integer => isChecked ? checked((int)integer) : unchecked((int)integer),
                    float number => isChecked ? checked((int)number) : unchecked((int)number),
                    double number => isChecked ? checked((int)number) : unchecked((int)number),
                    decimal number => (int)number,
                    _ => Convert.ToInt32(value, CultureInfo.InvariantCulture)
                },
                SemanticType.Long => value switch
                {
                    long integer => integer,
                    int integer => integer,
                    float number => isChecked ? checked((long)number) : unchecked((long)number),
                    double number => isChecked ? checked((long)number) : unchecked((long)number),
                    decimal number => (long)number,
                    _ => Convert.ToInt64(value, CultureInfo.InvariantCulture)
                },
                SemanticType.Float => value is Complex complexFloat ? (float)complexFloat.Real : Convert.ToSingle(value, CultureInfo.InvariantCulture),
                SemanticType.Double => value is Complex complexDouble ? complexDouble.Real : Convert.ToDouble(value, CultureInfo.InvariantCulture),
                SemanticType.Decimal => Convert.ToDecimal(value, CultureInfo.InvariantCulture),
                SemanticType.ComplexFloat or SemanticType.ComplexDouble =>
                    RoundComplex(ToComplex(value), target == SemanticType.ComplexFloat ? TypeSymbol.ComplexFloat : TypeSymbol.ComplexDouble),
                SemanticType.Quantity => value is Complex ? value : Convert.ToDouble(value, CultureInfo.InvariantCulture),
                SemanticType.String => value as string ?? FormatValue(value, InferRuntimeType(value)),
                _ => value
            };
        }
        catch (OverflowException)
        {
            throw Failure("SS4002", $"Numeric overflow while converting to {DisplayType(target)}.", span);
        }
    }

    /// <summary>
    /// Wraps a combined flag value back into the enumeration. A value that is a member's position
    /// takes that member's name; any other combination keeps its number as its name.
    /// </summary>
    private static RuntimeEnum EnumValue(UserTypeSymbol type, int value) =>
        new(type,
            value >= 0 && value < type.EnumMembers.Count ? type.EnumMembers[value] : value.ToString(CultureInfo.InvariantCulture),
            value);

    /// <summary>
    /// The runtime kind of a value, spelled as TypeSymbol.Kind spells it. A unit value is null.
    /// </summary>
    private static SemanticType InferRuntimeType(object? value) => value switch
    {
        null => SemanticType.Unit,
        int => SemanticType.Int,
        long => SemanticType.Long,
        float => SemanticType.Float,
        double => SemanticType.Double,
        decimal => SemanticType.Decimal,
        bool => SemanticType.Bool,
        string => SemanticType.String,
        Complex => SemanticType.ComplexDouble,
        RuntimeArray => SemanticType.Array,
        RuntimeView => SemanticType.View,
        RuntimeTuple => SemanticType.Tuple,
        RuntimeOptional => SemanticType.Optional,
        RuntimeResult => SemanticType.Result,
        RuntimeObject or RuntimeEnum => SemanticType.User,
        RuntimeTask => SemanticType.Task,
        RuntimeDelegate or RuntimeClosure => SemanticType.Callable,
        TypeSymbol => SemanticType.TypeInfo,
        CancellationTokenSource => SemanticType.CancellationTokenSource,
        CancellationToken => SemanticType.CancellationToken,
        RuntimeAtomicInt32 => SemanticType.AtomicInt32,
        RuntimeMemoryMap => SemanticType.MemoryMap,
        RuntimeChunkedData => SemanticType.ChunkedData,
        RuntimeDataStream => SemanticType.DataStream,
        RuntimeBinaryStream => SemanticType.BinaryStream,
        RuntimeTcpClient => SemanticType.TcpClient,
        RuntimeTcpListener => SemanticType.TcpListener,
        _ => SemanticType.Error
    };

    private static bool Truthy(object? value) => value is true;

    /// <summary>
    /// Display text by the static type, which knows element types, preferred units and the
    /// precision of complex values.
    /// </summary>
    private string FormatValue(object? value, TypeSymbol type)
    {
        switch (type.Kind)
        {
            // Without a preferred unit the value is shown coherent, after its dimension (m*s^-1),
            // as the CIL and native back ends print it.
            case SemanticType.Quantity when (type.PreferredUnit is not null || type.Dimension is not null) && value is not null:
                {
                    var unit = type.PreferredUnit;
                    string symbol = unit?.Symbol ?? type.Dimension!.ToString();
                    bool single = type.ElementType?.Kind is SemanticType.Float or SemanticType.ComplexFloat;
                    if (value is Complex complex)
                        return FormatComplex(unit is null ? complex : (complex - unit.Offset) / unit.Scale, single) + " " + symbol;
                    double coherent = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    double scaled = unit?.FromCoherent(coherent) ?? coherent;
                    return (single ? ((float)scaled).ToString("G9", CultureInfo.InvariantCulture) : scaled.ToString("G17", CultureInfo.InvariantCulture)) + " " + symbol;
                }
            case SemanticType.ComplexFloat when value is Complex complexFloat:
                return FormatComplex(complexFloat, true);
            case SemanticType.Array or SemanticType.View when type.ElementType is { } element && value is RuntimeArray or RuntimeView:
                return "[" + string.Join(", ", SequenceItems(value).Select(item => FormatValue(item, element))) + "]";
            case SemanticType.Tuple when value is RuntimeTuple tuple && type.ElementTypes.Count == tuple.Values.Count:
                return "(" + string.Join(", ", tuple.Values.Select((item, index) => FormatValue(item, type.ElementTypes[index]))) + ")";
            case SemanticType.Optional when value is RuntimeOptional optional && type.ElementType is { } inner:
                return optional.HasValue ? FormatValue(optional.Value, inner) : "none";
            case SemanticType.Result when value is RuntimeResult result && type.ElementTypes.Count == 2:
                return result.IsSuccess ? FormatValue(result.Value, type.ElementTypes[0]) : "error(" + FormatValue(result.Error, type.ElementTypes[1]) + ")";
            default:
                return FormatValue(value, InferRuntimeType(value));
        }
    }

    /// <summary>
    /// Display text from the runtime value alone: bool "true"/"false", float G9, double G17,
    /// complex through FormatComplex, decimal invariant, an enumeration as Type.Member, sequences
    /// "[a, b]", tuples "(a, b)", an object as "Type { Field = value }", and unit as nothing.
    /// </summary>
    private string FormatValue(object? value, SemanticType kind) => value switch
    {
        null => string.Empty,
        bool boolean => boolean ? "true" : "false",
        float single => single.ToString("G9", CultureInfo.InvariantCulture),
        double number => number.ToString("G17", CultureInfo.InvariantCulture),
        Complex complex => FormatComplex(complex, kind == SemanticType.ComplexFloat),
        decimal number => number.ToString(CultureInfo.InvariantCulture),
        RuntimeEnum enumeration => enumeration.Type.Name + "." + enumeration.Name,
        RuntimeArray or RuntimeView => "[" + string.Join(", ", SequenceItems(value).Select(item => FormatValue(item, InferRuntimeType(item)))) + "]",
        RuntimeTuple tuple => "(" + string.Join(", ", tuple.Values.Select(item => FormatValue(item, InferRuntimeType(item)))) + ")",
        RuntimeOptional optional => optional.HasValue ? FormatValue(optional.Value, InferRuntimeType(optional.Value)) : "none",
        RuntimeResult result => result.IsSuccess ? FormatValue(result.Value, InferRuntimeType(result.Value)) : "error(" + FormatValue(result.Error, InferRuntimeType(result.Error)) + ")",
        RuntimeObject instance => instance.Type.Name + " { " + string.Join(", ", instance.Type.AllInstanceFields.Select((field, index) =>
            field.Name + " = " + FormatValue(instance.Values[index], field.Type))) + " }",
        RuntimeDelegate function => "<function " + function.Function.Name + ">",
        RuntimeClosure => "<lambda>",
        RuntimeTask => "<task>",
        TypeSymbol type => type.ToString(),
        _ => Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty
    };

    /// <summary>
    /// The elements of an array, or the live window of a view, read under the array's lock.
    /// </summary>
    private static IReadOnlyList<object?> SequenceItems(object value)
    {
        RuntimeArray owner = value is RuntimeView view ? view.Owner : (RuntimeArray)value;
        lock (owner.SyncRoot)
            return value is RuntimeView window
                ? owner.Values.Skip(window.Offset).Take(window.Count).ToArray()
                : owner.Values.ToArray();
    }

    /// <summary>
    /// Real part, the sign of the imaginary part (a negative zero counts as negative), its
    /// magnitude and "i". Single precision rounds both parts to float and prints G9.
    /// </summary>
    private static string FormatComplex(Complex value, bool single)
    {
        string real = single
            ? ((float)value.Real).ToString("G9", CultureInfo.InvariantCulture)
            : value.Real.ToString("G17", CultureInfo.InvariantCulture);
        double imaginary = single ? (float)value.Imaginary : value.Imaginary;
        return real + (double.IsNegative(imaginary) ? "-" : "+")
            + Math.Abs(imaginary).ToString(single ? "G9" : "G17", CultureInfo.InvariantCulture) + "i";
    }

    /// <summary>
    /// exp(x) - 1 without cancellation for small x: the ratio (u - 1) * x / log(u) restores the
    /// digits that the subtraction loses, so expm1(1e-20) is 1e-20 rather than 0.
    /// </summary>
    private static double ExpMinusOne(double value)
    {
        double exponential = Math.Exp(value);
        if (exponential == 1d) return value;
        double shifted = exponential - 1d;
        if (shifted == -1d || double.IsInfinity(exponential)) return shifted;
        return shifted * value / Math.Log(exponential);
    }

    /// <summary>
    /// log(1 + x) without losing the digits of a small x: log1p(1e-20) is 1e-20 rather than 0.
    /// </summary>
    private static double LogOnePlus(double value)
    {
        double shifted = 1d + value;
        if (shifted == 1d) return value;
        return Math.Log(shifted) * value / (shifted - 1d);
    }

    /// <summary>
    /// Outside a gpu, parallel or accelerate block ordinary code stays sequential. Inside one, the
    /// element count is kept for the region's report, the OpenCL device is calibrated when the
    /// block allows OpenCL, and the planner chooses from the block's options and the costs.
    /// </summary>
    private ExecutionDecision SelectExecution(int elements, out string? reason, bool requiresGpu = false)
    {
        reason = null;
        if (activeGpu is null)
            return new ExecutionDecision("sequential", 1, "Ordinary code retains sequential semantics.", 0d, 0d, double.PositiveInfinity);
        Runtime.PendingPlannerElements = elements;
        AcceleratorCalibration? calibration = null;
        bool calibrated = false;
        if (activeGpu.Backend is "auto" or "opencl")
        {
            calibrated = openCl.TryCalibrate(activeGpu.Device, out var measured, out _, out var failure);
            if (calibrated) calibration = measured;
            else reason = failure;
        }
        else
        {
            reason = $"The '{activeGpu.Backend}' backend has no interpreter vector route.";
        }
        return executionPlanner.Decide(activeExecutionIntent, elements, activeGpu, calibrated, calibration, reduction: requiresGpu);
    }

    /// <summary>
    /// A block that demands the GPU (gpu intent or gpu strategy) with fallback "error" may not run
    /// its work on the CPU.
    /// </summary>
    private void RejectStrictGpuFallback(ExecutionDecision decision, string? failure, SourceSpan span)
    {
        if (decision.Mode != "gpu" && activeGpu is not null
            && (activeExecutionIntent == ExecutionIntent.Gpu || activeGpu.Strategy == "gpu")
            && activeGpu.Fallback == "error")
        {
            throw Failure("SS4502",
                "Strict GPU execution failed: " + (string.IsNullOrEmpty(failure) ? decision.Reason : failure),
                span);
        }
    }

    private GpuExecutionReport CpuReport(ExecutionDecision decision, string? failure, long elements) =>
        new("cpu", "cpu", false, failure ?? string.Empty, decision.Mode, decision.Reason, decision.Workers, elements,
            activeExecutionIntent.ToString().ToLowerInvariant());

    private static void ExecuteCpu(ExecutionDecision decision, int count, Action<int> body)
    {
        if (decision.Mode == "cpu-parallel" && decision.Workers > 1)
        {
            ParallelForTiled(0, count, decision.Workers, body);
            return;
        }
        for (int index = 0; index < count; index++) body(index);
    }

    /// <summary>
    /// Scales a real vector on OpenCL when the planner picks the GPU, otherwise, or when OpenCL
    /// fails, on the CPU. LastGpuExecution describes the route taken.
    /// </summary>
    private RuntimeArray ExecuteVectorScale(RuntimeArray vector, double scale, bool singlePrecision, SourceSpan span)
    {
        int length = vector.Values.Count;
        double[] values = vector.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        var decision = SelectExecution(length, out var fallbackReason);
        if (decision.Mode == "gpu")
        {
            if (openCl.TryScale(values, scale, activeGpu!.Device, out var gpu, out var device, out var gpuReason))
            {
                LastGpuExecution = new GpuExecutionReport(device, "opencl", true, "", "gpu", decision.Reason, 0, length);
                return new RuntimeArray(singlePrecision ? gpu.Select(value => (object?)(float)value).ToList() : gpu.Select(value => (object?)value).ToList());
            }
            fallbackReason = gpuReason;
            decision = executionPlanner.Decide(ExecutionIntent.LargeVectorCompute, length, activeGpu);
        }
        RejectStrictGpuFallback(decision, fallbackReason, span);
        var result = new double[length];
        ExecuteCpu(decision, length, index => result[index] = values[index] * scale);
        LastGpuExecution = CpuReport(decision, fallbackReason, length);
        return new RuntimeArray(singlePrecision ? result.Select(value => (object?)(float)value).ToList() : result.Select(value => (object?)value).ToList());
    }

    private static RuntimeArray ExecuteComplexVectorScale(RuntimeArray vector, Complex scale, SemanticType precision) =>
        new(vector.Values.Select(value => (object?)RoundComplex(ToComplex(value!) * scale,
            precision == SemanticType.ComplexFloat ? TypeSymbol.ComplexFloat : TypeSymbol.ComplexDouble)).ToList());
}
