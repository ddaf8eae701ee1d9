/*
 * Defines a kernel argument with an optional double array and a scalar that defaults to zero.
 */
using System.Runtime.Versioning;

namespace SS.Execution;

internal sealed record GeneratedKernelArgument(double[]? Array = null, double Scalar = 0);
