/*
 * Complex functions whose branch choice the language fixes, so the interpreter gives the same
 * value as the runtime the CIL back end emits.
 */
using System.Numerics;

namespace SS.Execution;

internal static class ComplexMath
{
    /// <summary>
    /// The principal square root by the half-angle formulas. A negative real keeps the sign of its
    /// imaginary zero, so sqrt(-4) is 0+2i and sqrt(-4-0i) is 0-2i.
    /// </summary>
    internal static Complex PrincipalSqrt(Complex value)
    {
        if (value.Imaginary == 0d && value.Real < 0d)
            return new Complex(0d, Math.CopySign(Math.Sqrt(-value.Real), value.Imaginary));
        double magnitude = Complex.Abs(value);
        return new Complex(
            Math.Sqrt(Math.Max(0d, (magnitude + value.Real) * 0.5d)),
            Math.CopySign(Math.Sqrt(Math.Max(0d, (magnitude - value.Real) * 0.5d)), value.Imaginary));
    }
}
