/*
 * Propagates a mean vector and covariance matrix through a model function, either with a central
 * finite-difference Jacobian or by seeded sampling. Both paths first require matching shapes,
 * finite symmetric entries and a successful Cholesky factorisation. The model is always called on
 * copies of the mean, and its output length must stay the same or SS5112 is raised.
 */
namespace SS.Compiler;

/// <summary>Covariance propagation utilities for deterministic scientific models.</summary>
public static class UncertaintyPropagation
{
  /// <summary>J Σ Jᵀ propagation using a central finite-difference Jacobian.</summary>
  public static CovarianceResult Linearized(Func<double[], double[]> model, double[] mean, double[,] covariance, double relativeStep = 1e-6)
  {
    ValidateCovariance(mean, covariance);
    if (relativeStep <= 0d || !double.IsFinite(relativeStep)) throw new UncertaintyException("SS5111", "Differentiation step must be positive and finite.");
    var y0 = model((double[])mean.Clone());
    if (y0.Length == 0 || y0.Any(v => !double.IsFinite(v))) throw new UncertaintyException("SS5112", "Uncertainty model output must be finite and nonempty.");
    var jacobian = new double[y0.Length, mean.Length];
    for (var j = 0; j < mean.Length; j++)
    {
      // The step grows with the input's size but never drops below relativeStep: with the default,
      // mean 250 gives h=2.5e-4 and mean 0.01 gives h=1e-6.
      var h = relativeStep * Math.Max(1.0, Math.Abs(mean[j]));
      var plus = (double[])mean.Clone(); var minus = (double[])mean.Clone(); plus[j] += h; minus[j] -= h;
      var yp = model(plus); var ym = model(minus);
      if (yp.Length != y0.Length || ym.Length != y0.Length) throw new UncertaintyException("SS5112", "Uncertainty model output shape changed.");
      for (var i = 0; i < y0.Length; i++) jacobian[i, j] = (yp[i] - ym[i]) / (2 * h);
    }
    var outputCovariance = new double[y0.Length, y0.Length];
    // Computes J·Σ·Jᵀ term by term; the returned mean is the model evaluated at the input mean.
    for (var a = 0; a < y0.Length; a++) for (var b = 0; b < y0.Length; b++)
      for (var i = 0; i < mean.Length; i++) for (var j = 0; j < mean.Length; j++)
            outputCovariance[a,b] += jacobian[a,i] * covariance[i,j] * jacobian[b,j];
    return new CovarianceResult(y0, outputCovariance, jacobian);
  }

  /// <summary>Deterministic Monte Carlo with a lower-triangular covariance factor.</summary>
  public static CovarianceResult MonteCarlo(Func<double[], double[]> model, double[] mean, double[,] covariance, int samples, int seed)
  {
    ValidateCovariance(mean, covariance);
    if (samples < 2) throw new UncertaintyException("SS5113", "Monte Carlo requires at least two samples.");
    // A fixed seed yields the same draws each call, so results repeat for identical inputs.
    var l = Cholesky(covariance); var random = new Random(seed); var outputs = new List<double[]>(samples);
    for (var s = 0; s < samples; s++)
    {
      var z = new double[mean.Length];
      for (var i = 0; i < z.Length; i += 2)
      {
        // Box–Muller turns each pair of uniforms into two standard normals; clamping to
        // double.Epsilon keeps Log away from zero.
        var radius = Math.Sqrt(-2 * Math.Log(Math.Max(double.Epsilon, random.NextDouble())));
        var angle = 2 * Math.PI * random.NextDouble();
        z[i] = radius * Math.Cos(angle);
        if (i + 1 < z.Length) z[i + 1] = radius * Math.Sin(angle);
      }
      var x = (double[])mean.Clone();
      // x = mean + L·z gives samples with the requested covariance; L is lower triangular, hence j
      // ≤ i.
      for (var i = 0; i < mean.Length; i++) for (var j = 0; j <= i; j++) x[i] += l[i,j] * z[j];
      var y = model(x);
      // && binds tighter than ||, so length is compared only once a first sample exists, while
      // finiteness is checked on every sample.
      if (outputs.Count > 0 && y.Length != outputs[0].Length || y.Any(v => !double.IsFinite(v)))
        throw new UncertaintyException("SS5112", "Monte Carlo model outputs must be finite and shape-stable.");
      outputs.Add(y);
    }
    var outMean = Enumerable.Range(0, outputs[0].Length).Select(i => outputs.Average(v => v[i])).ToArray();
    var outCov = new double[outMean.Length, outMean.Length];
    foreach (var y in outputs) for (var a = 0; a < outMean.Length; a++) for (var b = 0; b < outMean.Length; b++)
          outCov[a,b] += (y[a]-outMean[a])*(y[b]-outMean[b])/(samples-1);
    return new CovarianceResult(outMean, outCov, new double[0,0]);
  }

  private static void ValidateCovariance(double[] mean, double[,] covariance)
  {
    if (mean.Length == 0 || mean.Any(v => !double.IsFinite(v)) || covariance.GetLength(0) != mean.Length || covariance.GetLength(1) != mean.Length)
      throw new UncertaintyException("SS5111", "Mean and covariance shapes are inconsistent.");
    for (var i = 0; i < mean.Length; i++) for (var j = 0; j < mean.Length; j++)
        if (!double.IsFinite(covariance[i,j]) || Math.Abs(covariance[i,j]-covariance[j,i]) > 1e-12)
          throw new UncertaintyException("SS5111", "Covariance must be finite and symmetric.");
    // Factorised only to reject non-positive-semidefinite input; the factor is discarded.
    Cholesky(covariance);
  }

  private static double[,] Cholesky(double[,] matrix)
  {
    var n = matrix.GetLength(0); var l = new double[n,n];
    for (var i = 0; i < n; i++) for (var j = 0; j <= i; j++)
      {
        var sum = matrix[i,j]; for (var k = 0; k < j; k++) sum -= l[i,k]*l[j,k];
        // Pivots down to −1e-12 are clamped to zero, and a zero pivot zeroes its column unless an
        // entry below it remains nonzero, which is rejected:
        // [[4,2],[2,1]] gives l00=2, l10=1, then pivot 1−1=0, so l11=0.
        if (i == j) { if (sum < -1e-12) throw new UncertaintyException("SS5111", "Covariance is not positive semidefinite."); l[i,j] = Math.Sqrt(Math.Max(0, sum)); }
        else if (l[j,j] == 0 && Math.Abs(sum) > 1e-12) throw new UncertaintyException("SS5111", "Covariance is not positive semidefinite.");
        else l[i,j] = l[j,j] == 0 ? 0 : sum / l[j,j];
      }
    return l;
  }
}
