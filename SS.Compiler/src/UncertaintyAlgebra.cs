/*
 * Keeps geometric values tagged with a coordinate frame and rejects any operation whose frames
 * disagree by throwing an UncertaintyException with an error code. An Orientation built by
 * AxisAngle carries a source and a target frame. Vectors and tensors must be in its source frame
 * and come back tagged with its target frame: vectors through a direct quaternion product, tensors
 * through the equivalent rotation matrix. Intervals check for finite, ordered endpoints on every
 * construction, so every arithmetic result is checked again.
 */
namespace SS.Compiler;

/// <summary>A finite three-dimensional vector in a named coordinate frame.</summary>
public sealed record FramedVector(double X, double Y, double Z, CoordinateFrame Frame)
{
  /// <summary>Adds two vectors only when their frames are identical.</summary>
  public FramedVector Add(FramedVector other)
  {
    // Frames are compared with the inequality operator and never converted, so the caller must
    // first rotate one operand with Orientation.Transform.
    if (Frame != other.Frame)
      throw new UncertaintyException("SS5102", "Vectors in different coordinate frames cannot be added.");
    return this with { X = X + other.X, Y = Y + other.Y, Z = Z + other.Z };
  }

  /// <summary>Returns the Euclidean magnitude in the same frame.</summary>
  public double Magnitude => Math.Sqrt(X * X + Y * Y + Z * Z);
}

/// <summary>Validated unit-quaternion orientation from one frame to another.</summary>
public sealed record Orientation(double W, double X, double Y, double Z, CoordinateFrame From, CoordinateFrame To)
{
  /// <summary>Builds an orientation from a nonzero axis and finite radians.</summary>
  public static Orientation AxisAngle(FramedVector axis, double radians, CoordinateFrame to)
  {
    double m = axis.Magnitude;
    // Written as !(m > 0) so that a NaN magnitude fails along with an all-zero axis.
    if (!(m > 0d) || !double.IsFinite(radians))
      throw new UncertaintyException("SS5103", "Rotation axis and angle must be finite and nonsingular.");
    // Dividing by the magnitude normalises the axis, so the quaternion has unit length: for a
    // quarter turn about (0,0,2), m=2 and scale=sin(π/4)/2, giving W=Z≈0.7071.
    double scale = Math.Sin(radians / 2d) / m;
    // The axis's own frame becomes the source frame, so Transform later accepts only vectors
    // expressed in it.
    return new Orientation(Math.Cos(radians / 2d), axis.X * scale, axis.Y * scale, axis.Z * scale, axis.Frame.Validate(), to.Validate());
  }

  /// <summary>Rotates a vector from the source frame to the target frame.</summary>
  public FramedVector Transform(FramedVector value)
  {
    if (value.Frame != From) throw new UncertaintyException("SS5102", "The vector is not expressed in the orientation source frame.");
    // Expand q·v·q* directly.
    double tx = W * value.X + Y * value.Z - Z * value.Y, ty = W * value.Y + Z * value.X - X * value.Z, tz = W * value.Z + X * value.Y - Y * value.X;
    // dot is the scalar part of q·v and tx, ty, tz its vector part; the next line multiplies by
    // the conjugate (W, −X, −Y, −Z) and keeps only the three vector components.
    double dot = -X * value.X - Y * value.Y - Z * value.Z;
    return new FramedVector(tx * W + dot * -X + ty * -Z - tz * -Y, ty * W + dot * -Y + tz * -X - tx * -Z,
      tz * W + dot * -Z + tx * -Y - ty * -X, To);
  }

  /// <summary>
  /// Rotation matrix of the same quaternion; it matches Transform's rotation only for a unit
  /// quaternion such as AxisAngle builds.
  /// </summary>
  internal double[,] Matrix() => new double[,] {
    { 1 - 2*(Y*Y+Z*Z), 2*(X*Y-W*Z), 2*(X*Z+W*Y) },
    { 2*(X*Y+W*Z), 1 - 2*(X*X+Z*Z), 2*(Y*Z-W*X) },
    { 2*(X*Z-W*Y), 2*(Y*Z+W*X), 1 - 2*(X*X+Y*Y) }
  };
}

/// <summary>A square rank-two tensor (row major) plus its explicit frame.</summary>
public sealed record FramedTensor(IReadOnlyList<double> RowMajor, CoordinateFrame Frame)
{
  /// <summary>Transforms the tensor by R T R^T per C = R·T·R^T for orthogonal R.</summary>
  public FramedTensor Transform(Orientation orientation)
  {
    if (RowMajor.Count != 9 || RowMajor.Any(v => !double.IsFinite(v)))
      throw new UncertaintyException("SS5103", "A frame tensor requires nine finite components.");
    if (Frame != orientation.From) throw new UncertaintyException("SS5102", "The tensor is not expressed in the orientation source frame.");
    var r = orientation.Matrix();
    var output = new double[9];
    // Accumulates C[i,j] = Σ R[i,a]·T[a,b]·R[j,b], which is R·T·Rᵀ, into a fresh zeroed array,
    // leaving the input list unchanged.
    for (var i = 0; i < 3; i++) for (var j = 0; j < 3; j++)
        for (var a = 0; a < 3; a++) for (var b = 0; b < 3; b++)
            output[i*3+j] += r[i,a] * RowMajor[a*3+b] * r[j,b];
    return new FramedTensor(output, orientation.To);
  }

  /// <summary>Returns the tensor trace (sum of principal components) in the current frame.</summary>
  public double Trace
  {
    get
    {
      if (RowMajor.Count != 9) throw new UncertaintyException("SS5103", "A frame tensor requires nine components.");
      // Indices 0, 4 and 8 are the diagonal of the 3×3 row-major layout.
      return RowMajor[0] + RowMajor[4] + RowMajor[8];
    }
  }
}

/// <summary>Closed interval result of interval arithmetic propagation.</summary>
public readonly struct ScientificInterval : IEquatable<ScientificInterval>
{
  /// <summary>
  /// Both operators build their results through this constructor, so a sum or product that
  /// overflows to infinity throws SS5110.
  /// </summary>
  public ScientificInterval(double lower, double upper)
  {
    if (!double.IsFinite(lower) || !double.IsFinite(upper) || lower > upper)
      throw new UncertaintyException("SS5110", "Interval endpoints must be finite and ordered.");
    Lower = lower;
    Upper = upper;
  }
  public double Lower { get; }
  public double Upper { get; }
  public static ScientificInterval operator +(ScientificInterval left, ScientificInterval right)
    => new(left.Lower + right.Lower, left.Upper + right.Upper);
  public static ScientificInterval operator *(ScientificInterval left, ScientificInterval right)
  {
    // All four endpoint products are taken because signs decide which one is extreme: [−1,2]·[3,4]
    // gives −3, −4, 6, 8 and so [−4,8].
    var p = new[] { left.Lower*right.Lower, left.Lower*right.Upper, left.Upper*right.Lower, left.Upper*right.Upper };
    return new(p.Min(), p.Max());
  }

  public override string ToString() => $"ScientificInterval {{ Lower = {Lower}, Upper = {Upper} }}";
  public static bool operator ==(ScientificInterval left, ScientificInterval right) => left.Equals(right);
  public static bool operator !=(ScientificInterval left, ScientificInterval right) => !(left == right);
  public override bool Equals(object? obj) => obj is ScientificInterval other && Equals(other);
  /// <summary>
  /// Endpoints are compared exactly, with no tolerance.
  /// </summary>
  public bool Equals(ScientificInterval other)
    => EqualityComparer<double>.Default.Equals(Lower, other.Lower) && EqualityComparer<double>.Default.Equals(Upper, other.Upper);
  public override int GetHashCode()
    => EqualityComparer<double>.Default.GetHashCode(Lower) * -1521134295 + EqualityComparer<double>.Default.GetHashCode(Upper);
}

/// <summary>Result of first-order or sampled covariance propagation.</summary>
public sealed record CovarianceResult(double[] Mean, double[,] Covariance, double[,] Jacobian);
