/*
 * Evaluates a bound binary expression to a runtime value. The code first tries a fused GPU vector
 * scale, then evaluates the left operand, short-circuits `&&` and `||`, and only then evaluates
 * the right. After that it dispatches on operand shape in a fixed order: enumerations, optional
 * booleans, optional numerics, vectors, equality, strings, bitwise, shifts, ordering, and finally
 * typed arithmetic. Vector addition and subtraction ask `SelectExecution` whether to use OpenCL,
 * fall back to a CPU loop if not, and record the chosen path in `LastGpuExecution`. Arithmetic
 * failures surface as SS4001 (division by zero), SS4002 (overflow) or SS4003 (non-finite result),
 * reported at the operator's span.
 */
using System.Buffers;
using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using SS.Compiler;

namespace SS.Execution;

public sealed partial class Interpreter
{
    /// <summary>
    /// The order of the checks below matters. For example, the complex division-by-zero check must
    /// run before the vector branch and the general `IsZero` check, and equality must be tested
    /// before any typed arithmetic is attempted.
    /// </summary>
    private object? EvaluateBinary(BoundBinary expression)
    {
        // Orders quantities by a double. A complex value with a zero imaginary part compares by
        // its real part, so 3+0i compares as 3.0. Any other complex value throws, and every
        // non-complex value is converted to double.
        double ComparableQuantity(object? value) => value switch
        {
            Complex complex when complex.Imaginary == 0 => complex.Real,
            Complex => throw new InvalidOperationException("A complex quantity cannot be ordered."),
            _ => Convert.ToDouble(value, CultureInfo.InvariantCulture)
        };
        // When fusion succeeds, its array is returned at once and neither operand is evaluated
        // again below.
        if (TryEvaluateFusedBinaryScale(expression, out var fused)) return fused;
        // Null stands for a unit-valued operand, which binary operators cannot use.
        var left = Evaluate(expression.Left) ?? throw new InvalidOperationException("A value-producing binary operand returned unit.");
        // Short-circuit: a false left operand makes `&&` return false without evaluating the right
        // operand.
        if (expression.OperatorKind == TokenKind.AmpersandAmpersand && !(bool)left) return false;
        // Likewise, a true left operand makes `||` return true and the right operand is never
        // evaluated.
        if (expression.OperatorKind == TokenKind.PipePipe && (bool)left) return true;
        var right = Evaluate(expression.Right) ?? throw new InvalidOperationException("A value-producing binary operand returned unit.");
        // Enumerations of the same type compare by their underlying `Value`. `&`, `|` and `^`
        // combine those values and wrap the result back into the same enumeration type through
        // `EnumValue`. Enumerations of different types fall through to the later checks.
        if (left is RuntimeEnum le && right is RuntimeEnum re && le.Type == re.Type) return expression.OperatorKind switch { TokenKind.EqualsEquals => le.Value == re.Value, TokenKind.BangEquals => le.Value != re.Value, TokenKind.Less => le.Value < re.Value, TokenKind.LessEquals => le.Value <= re.Value, TokenKind.Greater => le.Value > re.Value, TokenKind.GreaterEquals => le.Value >= re.Value, TokenKind.Ampersand => EnumValue(le.Type, le.Value & re.Value), TokenKind.Pipe => EnumValue(le.Type, le.Value | re.Value), TokenKind.Caret => EnumValue(le.Type, le.Value ^ re.Value), _ => throw new InvalidOperationException("Validated enumeration operator is unsupported.") };
        // Optional booleans follow three-valued logic in which an absent value means unknown. The
        // `.Value` cast on the next line assumes both payloads are bool.
        if (left is RuntimeOptional lo && right is RuntimeOptional ro && expression.OperatorKind is TokenKind.Ampersand or TokenKind.Pipe)
        {
            var l = lo.HasValue ? (bool?)lo.Value : null; var r = ro.HasValue ? (bool?)ro.Value : null;
            // For `&`: any false gives false, both true gives true, anything else is absent. For
            // `|`: any true gives true, then any absent gives absent, otherwise false. So absent &
            // false is present false, while absent | false is absent.
            bool? result = expression.OperatorKind == TokenKind.Ampersand ? (l == false || r == false ? false : l == true && r == true ? true : null) : (l == true || r == true ? true : l is null || r is null ? null : false);
            return result is null ? new RuntimeOptional(false, null) : new RuntimeOptional(true, result.Value);
        }
        // When the result type is optional, a missing operand on either side produces an absent
        // result. Otherwise the payloads go through `EvaluateGenericNumeric`, which requires both
        // to have the same runtime type.
        if (left is RuntimeOptional optionalLeft && right is RuntimeOptional optionalRight && expression.ResolvedType.Kind == SemanticType.Optional)
        {
            if (!optionalLeft.HasValue || !optionalRight.HasValue) return new RuntimeOptional(false, null);
            return new RuntimeOptional(true, EvaluateGenericNumeric(optionalLeft.Value, expression.OperatorKind, optionalRight.Value, expression.OperatorSpan, expression.IsChecked));
        }
        // Catches a zero complex divisor, both for complex left operands and for quantities whose
        // element type is complex. The divisor goes through `ToComplex` because the general
        // `IsZero` check below is keyed on the left type.
        if (expression.OperatorKind == TokenKind.Slash && (expression.Left.Type is SemanticType.ComplexFloat or SemanticType.ComplexDouble || expression.Left.Type == SemanticType.Quantity && expression.Left.ResolvedType.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble) && ToComplex(right) == Complex.Zero) throw Failure("SS4001", "Division by zero.", expression.OperatorSpan);
        if (expression.ResolvedType.ScientificContainer == ScientificContainerKind.Vector)
        {
            // The element type alone decides between the complex and real vector paths.
            var scalar = ComplexScalarKind(expression.ResolvedType.ElementType);
            bool complex = scalar is SemanticType.ComplexFloat or SemanticType.ComplexDouble;
            if (left is RuntimeArray la && right is RuntimeArray ra)
            {
                // Two arrays must match in length, otherwise the operation fails with SS4501.
                if (la.Values.Count != ra.Values.Count) throw Failure("SS4501", "GPU/vector operands must have identical lengths.", expression.Span);
                // On the real path, `Plus` maps to '+' and every other operator maps to '-'.
                // Single precision is chosen only when the element type is `Float`.
                return complex ? ExecuteComplexVectorBinary(la, ra, expression.OperatorKind, scalar) : ExecuteVectorBinary(la, ra, expression.OperatorKind == TokenKind.Plus ? '+' : '-', expression.ResolvedType.ElementType?.Kind == SemanticType.Float, expression.Span);
            }
            // With one array and one scalar, the array may be on either side. The other operand
            // becomes the scale factor, so 2 * v and v * 2 both scale `v` by 2.
            var source = (left as RuntimeArray ?? (RuntimeArray)right!);
            return complex
                ? ExecuteComplexVectorScale(source, ToComplex(left is RuntimeArray ? right : left), scalar)
                : ExecuteVectorScale(source, Convert.ToDouble(left is RuntimeArray ? right : left, CultureInfo.InvariantCulture), expression.ResolvedType.ElementType?.Kind == SemanticType.Float, expression.Span);
        }
        // Uses the runtime values' own `Equals` for any operand types. This means a boxed int 1
        // and a boxed long 1 are not equal.
        if (expression.OperatorKind is TokenKind.EqualsEquals or TokenKind.BangEquals) { var equal = Equals(left, right); return expression.OperatorKind == TokenKind.EqualsEquals ? equal : !equal; }
        // Only string + string concatenates; a `+` with any other operands continues on to
        // arithmetic.
        if (expression.OperatorKind == TokenKind.Plus && left is string leftText && right is string rightText) return leftText + rightText;
        // This line is reached only when the left operand is true, because a false left already
        // returned above, so the result equals the right operand.
        if (expression.OperatorKind == TokenKind.AmpersandAmpersand) return (bool)left && (bool)right;
        // This line is reached only when the left operand is false, so the result equals the right
        // operand.
        if (expression.OperatorKind == TokenKind.PipePipe) return (bool)left || (bool)right;
        // The operand kind comes from the left type. Integer and long operands combine bit by bit,
        // while booleans combine without short-circuiting.
        if (expression.OperatorKind is TokenKind.Ampersand or TokenKind.Pipe)
            return expression.Left.Type switch
            {
                SemanticType.Int => expression.OperatorKind == TokenKind.Ampersand ? Convert.ToInt32(left, CultureInfo.InvariantCulture) & Convert.ToInt32(right, CultureInfo.InvariantCulture) : Convert.ToInt32(left, CultureInfo.InvariantCulture) | Convert.ToInt32(right, CultureInfo.InvariantCulture),
                SemanticType.Long => expression.OperatorKind == TokenKind.Ampersand ? Convert.ToInt64(left, CultureInfo.InvariantCulture) & Convert.ToInt64(right, CultureInfo.InvariantCulture) : Convert.ToInt64(left, CultureInfo.InvariantCulture) | Convert.ToInt64(right, CultureInfo.InvariantCulture),
                SemanticType.Bool => expression.OperatorKind == TokenKind.Ampersand ? (bool)left! & (bool)right! : (bool)left! | (bool)right!,
                _ => throw new InvalidOperationException("The semantic IR contains invalid bitwise operands.")
            };
        if (expression.OperatorKind is TokenKind.LessLess or TokenKind.GreaterGreater or TokenKind.GreaterGreaterGreater)
        {
            // The shift count is masked: `& 31` for int and `& 63` for long. So shifting an int by
            // 33 shifts it by 1.
            var shift = Convert.ToInt32(right, CultureInfo.InvariantCulture);
            // `>>>` shifts through an unsigned cast so that zeros fill the high bits. For example,
            // -8 >>> 1 as an int gives 2147483644, whereas -8 >> 1 gives -4.
            return expression.Left.Type switch
            {
                SemanticType.Int => (object)(expression.OperatorKind == TokenKind.LessLess ? Convert.ToInt32(left, CultureInfo.InvariantCulture) << (shift & 31) : expression.OperatorKind == TokenKind.GreaterGreater ? Convert.ToInt32(left, CultureInfo.InvariantCulture) >> (shift & 31) : (int)((uint)Convert.ToInt32(left, CultureInfo.InvariantCulture) >> (shift & 31))),
                SemanticType.Long => expression.OperatorKind == TokenKind.LessLess ? Convert.ToInt64(left, CultureInfo.InvariantCulture) << (shift & 63) : expression.OperatorKind == TokenKind.GreaterGreater ? Convert.ToInt64(left, CultureInfo.InvariantCulture) >> (shift & 63) : (long)((ulong)Convert.ToInt64(left, CultureInfo.InvariantCulture) >> (shift & 63)),
                _ => throw new InvalidOperationException("The semantic IR contains invalid shift operands.")
            };
        }
        if (expression.OperatorKind is TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals)
        {
            // The `CompareTo` result drives all four operators. The float and double cases follow
            // .NET ordering, which places NaN below every number. Types not listed here use
            // `IComparable`, which covers strings, for example.
            var comparison = expression.Left.Type switch
            {
                SemanticType.Int => Convert.ToInt32(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToInt32(right, CultureInfo.InvariantCulture)),
                SemanticType.Long => Convert.ToInt64(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToInt64(right, CultureInfo.InvariantCulture)),
                SemanticType.Float => Convert.ToSingle(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToSingle(right, CultureInfo.InvariantCulture)),
                SemanticType.Double => Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture)),
                SemanticType.Quantity => ComparableQuantity(left).CompareTo(ComparableQuantity(right)),
                SemanticType.Decimal => Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture)),
                _ => ((IComparable)left).CompareTo(right)
            };
            return expression.OperatorKind switch { TokenKind.Less => comparison < 0, TokenKind.LessEquals => comparison <= 0, TokenKind.Greater => comparison > 0, TokenKind.GreaterEquals => comparison >= 0, _ => false };
        }
        // For integer and decimal types, `/` and `%` by zero are rejected here before any
        // arithmetic runs. `IsZero` judges the divisor by the left operand's type.
        if (expression.OperatorKind is TokenKind.Slash or TokenKind.Percent && IsZero(right, expression.Left.Type)) throw Failure("SS4001", $"Division by zero is not allowed for {DisplayType(expression.Left.Type)} values.", expression.OperatorSpan);
        try
        {
            // Dispatch is on the left type. Each result is then checked: a float, a double, or
            // either part of a complex number that is not finite raises SS4003. For example, 1e308
            // * 10.0 becomes infinity and fails here. Checked integer overflow raises
            // `OverflowException`, which the catch block below turns into SS4002.
            object value = expression.Left.Type switch
            {
                SemanticType.Int => EvaluateInt((int)left, expression.OperatorKind, (int)right, expression.OperatorSpan, expression.IsChecked),
                SemanticType.Long => EvaluateLong((long)left, expression.OperatorKind, (long)right, expression.OperatorSpan, expression.IsChecked),
                SemanticType.Float => EvaluateFloat((float)left, expression.OperatorKind, (float)right),
                SemanticType.Double => EvaluateDouble((double)left, expression.OperatorKind, (double)right),
                SemanticType.ComplexFloat or SemanticType.ComplexDouble => RoundComplex(EvaluateComplex((Complex)left, expression.OperatorKind, (Complex)right), expression.ResolvedType),
                SemanticType.Decimal => EvaluateDecimal((decimal)left, expression.OperatorKind, (decimal)right),
                SemanticType.TypeParameter => EvaluateGenericNumeric(left, expression.OperatorKind, right, expression.OperatorSpan, expression.IsChecked),
                SemanticType.Quantity => left is Complex || right is Complex
                    ? RoundComplex(EvaluateComplex(ToComplex(left), expression.OperatorKind, ToComplex(right)), expression.ResolvedType)
                    : EvaluateDouble(Convert.ToDouble(left, CultureInfo.InvariantCulture), expression.OperatorKind, Convert.ToDouble(right, CultureInfo.InvariantCulture)),
                _ when expression.Right.Type == SemanticType.Quantity && (left is Complex || right is Complex) => EvaluateComplex(ToComplex(left), expression.OperatorKind, ToComplex(right)),
                _ when expression.Right.Type == SemanticType.Quantity => EvaluateDouble(Convert.ToDouble(left, CultureInfo.InvariantCulture), expression.OperatorKind, Convert.ToDouble(right, CultureInfo.InvariantCulture)),
                _ => throw new InvalidOperationException("The semantic IR contains an invalid arithmetic type.")
            };
            return (value is float f && !float.IsFinite(f)) || (value is double d && !double.IsFinite(d)) || (value is Complex z && (!double.IsFinite(z.Real) || !double.IsFinite(z.Imaginary))) ? throw Failure("SS4003", "The numeric operation produced a non-finite result.", expression.OperatorSpan) : value;
        }
        catch (OverflowException) { throw Failure("SS4002", $"Numeric overflow while evaluating {DisplayType(expression.Left.Type)} operator '{OperatorText(expression.OperatorKind)}'.", expression.OperatorSpan); }
    }

    /// <summary>
    /// Both operands must share the same runtime type. A mixed pair such as int and long matches no
    /// case and throws.
    /// </summary>
    private object EvaluateGenericNumeric(object left, TokenKind operation, object right, SourceSpan span, bool isChecked = true) => (left, right) switch
    {
        (int a, int b) => EvaluateInt(a, operation, b, span, isChecked),
        (long a, long b) => EvaluateLong(a, operation, b, span, isChecked),
        (float a, float b) => EvaluateFloat(a, operation, b),
        (double a, double b) => EvaluateDouble(a, operation, b),
        (decimal a, decimal b) => EvaluateDecimal(a, operation, b),
        (Complex a, Complex b) => EvaluateComplex(a, operation, b),
        _ => throw new InvalidOperationException("A numeric generic operation received incompatible runtime operands.")
    };

    /// <summary>
    /// Recognises (a ± b) * s and s * (a ± b), where a and b are vectors and s is a literal,
    /// variable or conversion, and runs them as one OpenCL kernel, or else through the general
    /// vector routes on the operands already evaluated. A false return with a null result leaves
    /// the expression to the general path.
    /// </summary>
    private bool TryEvaluateFusedBinaryScale(BoundBinary expression, out RuntimeArray? result)
    {
        result = null;
        if (activeGpu is null || expression.OperatorKind != TokenKind.Star || expression.ResolvedType.ScientificContainer != ScientificContainerKind.Vector || ComplexScalarKind(expression.ResolvedType.ElementType) is SemanticType.ComplexFloat or SemanticType.ComplexDouble) return false;
        // If both sides are binaries, the left one is taken as the nested vector operation.
        var nested = expression.Left as BoundBinary ?? expression.Right as BoundBinary;
        var scalar = nested == expression.Left ? expression.Right : expression.Left;
        if (nested is null || nested.OperatorKind is not (TokenKind.Plus or TokenKind.Minus) || nested.Left.ResolvedType.ScientificContainer != ScientificContainerKind.Vector || nested.Right.ResolvedType.ScientificContainer != ScientificContainerKind.Vector || scalar is not (BoundLiteral or BoundVariable or BoundConversion)) return false;
        var left = (RuntimeArray)Evaluate(nested.Left)!;
        var right = (RuntimeArray)Evaluate(nested.Right)!;
        // The operand lengths are checked before any execution decision is made, so a mismatch
        // fails even when the work would have run on the CPU.
        if (left.Values.Count != right.Values.Count) throw Failure("SS4501", "GPU/vector operands must have identical lengths.", expression.Span);
        var decision = SelectExecution(left.Values.Count, out _, false);
        var scale = Convert.ToDouble(Evaluate(scalar), CultureInfo.InvariantCulture);
        // Off the GPU, or when the OpenCL call fails (it returns false rather than throwing), the
        // operands already evaluated take the general vector routes, so none is evaluated twice.
        if (decision.Mode != "gpu" || !openCl.TryBinaryScale(left.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray(), right.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray(), scale, nested.OperatorKind == TokenKind.Plus ? '+' : '-', activeGpu.Device, out var output, out var device, out _))
        {
            result = ExecuteVectorScale(ExecuteVectorBinary(left, right, nested.OperatorKind == TokenKind.Plus ? '+' : '-', nested.ResolvedType.ElementType?.Kind == SemanticType.Float, nested.Span), scale, expression.ResolvedType.ElementType?.Kind == SemanticType.Float, expression.Span);
            return true;
        }
        LastGpuExecution = new(device, "opencl", true, "", "gpu", $"{decision.Reason} Safe binary/scale fusion used one kernel and one result transfer.", 0, output.Length);
        // Results are narrowed to float when the vector's element type is `Float`; otherwise they
        // stay as double.
        result = new RuntimeArray(expression.ResolvedType.ElementType?.Kind == SemanticType.Float ? output.Select(value => (object)(float)value).ToList() : output.Cast<object>().ToList());
        return true;
    }

    /// <summary>
    /// Converts both operands to double arrays and tries OpenCL when the planner picks the GPU.
    /// Otherwise, or when OpenCL fails, it computes on the CPU. In every case `LastGpuExecution`
    /// describes the path that was taken.
    /// </summary>
    private RuntimeArray ExecuteVectorBinary(RuntimeArray left, RuntimeArray right, char operation, bool singlePrecision, SourceSpan span)
    {
        var length = left.Values.Count;
        var leftValues = left.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        var rightValues = right.Values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToArray();
        var decision = SelectExecution(length, out var fallbackReason, false);
        if (decision.Mode == "gpu")
        {
            if (openCl.TryBinary(leftValues, rightValues, activeGpu!.Device, operation, out var gpu, out var device, out var gpuReason))
            {
                LastGpuExecution = new GpuExecutionReport(device, "opencl", true, "", "gpu", decision.Reason, 0, length);
                return new RuntimeArray(singlePrecision ? gpu.Select(value => (object)(float)value).ToList() : gpu.Cast<object>().ToList());
            }
            // The OpenCL failure reason becomes the fallback reason, and the planner decides again
            // for a large vector computation without the GPU result.
            fallbackReason = gpuReason;
            decision = executionPlanner.Decide(ExecutionIntent.LargeVectorCompute, length, activeGpu);
        }
        // This check runs before any CPU work starts.
        RejectStrictGpuFallback(decision, fallbackReason, span);
        var result = new double[length];
        // Each index writes only its own slot of `result`, so `ExecuteCpu` may visit the indices
        // in any order.
        ExecuteCpu(decision, length, index => result[index] = operation == '+' ? leftValues[index] + rightValues[index] : leftValues[index] - rightValues[index]);
        LastGpuExecution = CpuReport(decision, fallbackReason, length);
        return new RuntimeArray(singlePrecision ? result.Select(value => (object)(float)value).ToList() : result.Cast<object>().ToList());
    }

    /// <summary>
    /// Combines the two arrays pairwise and rounds each element to ComplexFloat or ComplexDouble
    /// precision. This always runs on the CPU and leaves `LastGpuExecution` untouched. `Zip` stops
    /// at the shorter array, but the caller has already checked that the lengths are equal.
    /// </summary>
    private static RuntimeArray ExecuteComplexVectorBinary(RuntimeArray left, RuntimeArray right, TokenKind operation, SemanticType precision) => new(left.Values.Zip(right.Values, (first, second) => RoundComplex(EvaluateComplex(ToComplex(first), operation, ToComplex(second)), precision == SemanticType.ComplexFloat ? TypeSymbol.ComplexFloat : TypeSymbol.ComplexDouble)).ToList());

}
