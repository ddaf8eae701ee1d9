// A few calls of the SS.Compiler scientific library, printing their results.
using SS.Compiler;
using SS.Stubs;
using static SS.Compiler.SymbolicCalculus;

// Symbolic calculus: d/dx sin(x)·x² and an antiderivative.
var x = Variable("x");
var f = Multiply(Sin(x), Power(x, Constant(2)));
Console.WriteLine($"d/dx {f} = {Differentiate(f, "x")}");
Console.WriteLine($"∫ cos(x) dx = {Integrate(Cos(x), "x").Expression}");

// Volterra integral equation y(t) = 1 + ∫₀ᵗ y(s) ds, whose solution is eᵗ.
var volterra = ScientificEquationSolvers.SolveVolterra(_ => 1, (_, _) => 1, 1, 0, 1, 10);
Console.WriteLine($"Volterra y(1) = {volterra.Values[^1][0]:F4} (e = {Math.E:F4})");

// Inverse design: find a, b with a + b = 7 and a - b = 1.
var model = new BacksolveModel([new BacksolveInput("a", 0, 10), new BacksolveInput("b", 0, 10)], [new BacksolveTarget("sum", 7), new BacksolveTarget("difference", 1)]);
var inverse = InverseDesign.Solve(model, p => [p[0] + p[1], p[0] - p[1]], [1, 1]);
Console.WriteLine($"Backsolve {inverse.Status}: a = {inverse.Inputs[0]:F6}, b = {inverse.Inputs[1]:F6}");

// Discovery through the engine interface (here the stand-in of stubs/DiscoveryEngine): y = 2 + 3x.
var columns = new[] { new DiscoveryColumn("x", "1", PhysicalDimension.Dimensionless), new DiscoveryColumn("y", "1", PhysicalDimension.Dimensionless) };
var data = new DiscoveryDataset(columns, Enumerable.Range(0, 6).SelectMany(i => new double[] { i, 2 + 3 * i }).ToArray(), 6, "example");
var candidate = new AxiomDiscoveryAdapter(new DiscoveryEngineStub()).Discover(data, "y", 1);
Console.WriteLine($"Discovered y = {candidate.Intercept:F6} + {candidate.Coefficients[0]:F6}·x (holdout error {candidate.HoldoutError:E1})");

// A plot of the Volterra solution as SVG.
var scene = new PlotScene("Volterra solution", "t", "y", [new PlotSeries("y", volterra.Coordinates.Select((t, i) => new PlotPoint(t, volterra.Values[i][0])).ToArray())], 640, 400);
Console.WriteLine($"SVG: {ScientificPlotRenderer.Svg(scene).Length} characters, {scene.AccessibleSummary()}");
