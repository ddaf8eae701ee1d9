/*
 * Complex numbers in the two IEEE widths that ComplexSerialization writes bit for bit.
 */
namespace SS.Compiler;

public readonly record struct Complex64(double Real, double Imaginary);
public readonly record struct Complex32(float Real, float Imaginary);
