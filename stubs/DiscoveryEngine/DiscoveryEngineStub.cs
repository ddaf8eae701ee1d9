/*
 * STAND-IN, not the real product: a small local replacement for the outside Axiom discovery engine
 * that AxiomDiscoveryAdapter talks to through IAxiomDiscoveryEngine. That engine can't be had on
 * this machine. This one reads the "ss-axiom-exchange-v1" JSON it is given and fits the target
 * column as an intercept plus one linear coefficient per other column, in exchange order, by least
 * squares on the first max(2, rows*2/3) rows; the remaining rows are its holdout. Errors are root
 * mean squares. The fit is deterministic, so the seed changes nothing.
 */
using System.Text.Json;
using SS.Compiler;

namespace SS.Stubs;

public sealed class DiscoveryEngineStub : IAxiomDiscoveryEngine
{
    private static readonly JsonSerializerOptions Json = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

    public string Discover(string exchangeJson, string target, int seed)
    {
        var exchange = AxiomExchange.FromJson(exchangeJson);
        int columns = exchange.Names.Count, y = exchange.Names.ToList().IndexOf(target);
        if (y < 0) throw new ArgumentException($"Unknown target '{target}'.", nameof(target));
        var features = Enumerable.Range(0, columns).Where(c => c != y).ToArray();
        double[] Row(int r) => [1, .. features.Select(c => exchange.Values[r * columns + c])];
        int training = Math.Max(2, exchange.Rows * 2 / 3), width = features.Length + 1;
        // Normal equations (XᵀX) b = Xᵀy over the training rows.
        var a = new double[width, width]; var b = new double[width];
        for (int r = 0; r < training; r++) { var x = Row(r); for (int i = 0; i < width; i++) { b[i] += x[i] * exchange.Values[r * columns + y]; for (int j = 0; j < width; j++) a[i, j] += x[i] * x[j]; } }
        var beta = Solve(a, b);
        double Rmse(IEnumerable<int> rows) => Math.Sqrt(rows.Average(r => { var x = Row(r); var e = x.Select((v, i) => v * beta[i]).Sum() - exchange.Values[r * columns + y]; return e * e; }));
        var response = new AxiomCandidateResponse("ss-axiom-candidate-v1", exchange.DatasetFingerprint, target, beta[0], beta[1..],
            Rmse(Enumerable.Range(0, training)), training < exchange.Rows ? Rmse(Enumerable.Range(training, exchange.Rows - training)) : 0, "ss-discovery-stand-in-1");
        return JsonSerializer.Serialize(response, Json);
    }

    /// <summary>Gaussian elimination with partial pivoting; a singular system is refused.</summary>
    private static double[] Solve(double[,] a, double[] b)
    {
        int n = b.Length;
        for (int k = 0; k < n; k++)
        {
            int p = k; for (int r = k + 1; r < n; r++) if (Math.Abs(a[r, k]) > Math.Abs(a[p, k])) p = r;
            if (Math.Abs(a[p, k]) < 1e-12) throw new InvalidOperationException("The discovery columns are linearly dependent.");
            for (int j = 0; j < n; j++) (a[k, j], a[p, j]) = (a[p, j], a[k, j]); (b[k], b[p]) = (b[p], b[k]);
            for (int r = k + 1; r < n; r++) { var f = a[r, k] / a[k, k]; for (int j = k; j < n; j++) a[r, j] -= f * a[k, j]; b[r] -= f * b[k]; }
        }
        var x = new double[n];
        for (int i = n - 1; i >= 0; i--) { var s = b[i]; for (int j = i + 1; j < n; j++) s -= a[i, j] * x[j]; x[i] = s / a[i, i]; }
        return x;
    }
}
