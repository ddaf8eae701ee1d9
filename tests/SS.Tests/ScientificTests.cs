// Tests of the SS.Compiler scientific library: one per job, then the rules and error paths they rest on.
using System.Text.Json;
using SS.Compiler;
using SS.Stubs;
using static SS.Compiler.SymbolicCalculus;

namespace SS.Tests;

public class ScientificTests
{
    private static double At(SymbolicExpression e, double x) => SymbolicCalculus.Evaluate(e, new Dictionary<string, double> { ["x"] = x });

    [Fact]
    public void Symbolic_differentiates_simplifies_and_integrates()
    {
        var x = Variable("x");
        var d = Differentiate(Multiply(Sin(x), Power(x, Constant(2))), "x");
        Assert.Equal(2 * 2 * Math.Sin(2) + 4 * Math.Cos(2), At(d, 2), 12);
        Assert.Equal("x", Simplify(Add(Multiply(Constant(1), x), Constant(0))).CanonicalText);
        var integral = Integrate(Add(Cos(x), Power(x, Constant(3))), "x");
        Assert.True(integral.Evaluated);
        Assert.Equal(Math.Sin(2) + 4, At(integral.Expression, 2), 12);
        var none = Integrate(Sin(Multiply(Constant(2), x)), "x");
        Assert.False(none.Evaluated);
        Assert.Equal(SymbolicKind.UnevaluatedIntegral, none.Expression.Kind);
    }

    [Fact]
    public void Reverse_differentiation_gives_the_gradient_and_jacobian()
    {
        var r = GeneralAutomaticDifferentiation.Reverse(v => v[0] * v[1] + AdScalar.Sin(v[0]), [2, 5]);
        Assert.Equal(10 + Math.Sin(2), r.Value, 12);
        Assert.Equal([5 + Math.Cos(2), 2], r.Gradient);
        var j = GeneralAutomaticDifferentiation.Jacobian(v => [v[0] * v[0], v[0] / v[1]], [3, 2]);
        Assert.Equal(new double[,] { { 6, 0 }, { 0.5, -0.75 } }, j);
        Assert.Equal("SS5120", Assert.Throws<UncertaintyException>(() => GeneralAutomaticDifferentiation.Reverse(v => v[0] / v[1], [1, 0])).Code);
    }

    private static SemanticResult Analyze(string source)
    {
        var result = new SemanticAnalyzer(new Parser(new Lexer(source).Lex()).Parse()).Analyze();
        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(d => d.Message)));
        return result;
    }

    [Fact]
    public void Forward_differentiation_follows_sqrt_and_user_functions()
    {
        var model = Analyze("function g(double x) -> double { return sqrt(x) * x }\nfunction h(double x, double y) -> double { return g(x) + x * y }\n").ScientificModel;
        var graphs = model.Relationships.Select(r => r.Graph!).ToArray();
        var d = new AutomaticDifferentiator(graphs).Differentiate(graphs[1], [4, 5]);
        Assert.Equal(28, d.Value, 12);
        Assert.Equal([8, 4], d.Gradient);
    }

    [Fact]
    public void Procedural_differentiation_gives_the_jacobian_and_names_the_failing_function()
    {
        var program = Analyze("function r(double[] x) -> double[] {\n    if contains(x, 2.0) {\n        return [x[0] * x[1], x[1]]\n    }\n    return [x[0], acos(x[0])]\n}\n").Program;
        var function = program.Statements.OfType<BoundFunctionDeclaration>().Single();
        var differentiator = new ProceduralAutomaticDifferentiator(program);
        var result = differentiator.Jacobian(function, [new List<object?> { 3.0, 2.0 }], 0);
        Assert.Equal([6.0, 2.0], result.Residual);
        Assert.Equal(new double[,] { { 2, 3 }, { 0, 1 } }, result.Jacobian);
        Assert.Contains("Acos", Assert.Throws<ArithmeticException>(() => differentiator.Jacobian(function, [new List<object?> { 1.0, 5.0 }], 0)).Message);
        var cast = Analyze("function c(double[] x) -> double[] {\n    let k = (int)x[0]\n    return [x[0] * k]\n}\n").Program;
        Assert.Equal(new double[,] { { 2 } }, new ProceduralAutomaticDifferentiator(cast).Jacobian(cast.Statements.OfType<BoundFunctionDeclaration>().Single(), [new List<object?> { 2.7 }], 0).Jacobian);
    }

    [Fact]
    public void Procedural_differentiation_short_circuits_guards_and_squares_nonpositive_values()
    {
        var program = Analyze("function p(double[] x, int i) -> double[] {\n    if i < 2 && x[i] > 0.0 {\n        return [x[0]]\n    }\n    return [x[0] ^ 2.0 + x[1]]\n}\n").Program;
        var function = program.Statements.OfType<BoundFunctionDeclaration>().Single();
        var differentiator = new ProceduralAutomaticDifferentiator(program);
        Assert.Equal(new double[,] { { -6, 1 } }, differentiator.Jacobian(function, [new List<object?> { -3.0, 1.0 }, 2], 0).Jacobian);
        Assert.Equal(new double[,] { { 0, 1 } }, differentiator.Jacobian(function, [new List<object?> { 0.0, 0.0 }, 1], 0).Jacobian);
    }

    [Fact]
    public void Newton_solve_converges_at_a_repeated_root()
    {
        var result = new NonlinearSystemSolver().Solve([1.0], x => [x[0] * x[0]], x => new double[,] { { 2 * x[0] } });
        Assert.True(result.Converged, result.FailureMessage);
        Assert.Equal(0, result.Solution[0], 4);
    }

    [Fact]
    public void Fem_bar_matches_the_closed_form()
    {
        // Bar on [0,1], EA = 2, uniform load q = 3, fixed at x = 0: u(x) = q/EA (x - x²/2), exact at the nodes.
        const int n = 4;
        var elements = Enumerable.Range(0, n).Select(e => AutomaticFem.AxialBar(e / (double)n, (e + 1) / (double)n, 2, 1, 3)).ToArray();
        var solution = AutomaticFem.AssembleAndSolve(n + 1, Enumerable.Range(0, n).Select(e => new[] { e, e + 1 }).ToArray(), elements.Select(e => e.K).ToArray(), elements.Select(e => e.Load).ToArray(), new Dictionary<int, double> { [0] = 0 }, 1e-10);
        Assert.True(solution.Converged);
        for (var i = 0; i <= n; i++) { var x = i / (double)n; Assert.Equal(1.5 * (x - x * x / 2), solution.Values[i], 10); }
        Assert.Equal(-3, solution.Reactions[0], 10);
    }

    [Fact]
    public void Ode_and_volterra_solutions_reach_e()
    {
        var ode = ScientificEquationSolvers.SolveExplicitOde((_, y) => [y[0]], [1], 0, 1, 0.1, 1e-10, 1e-10, 1000);
        Assert.True(ode.Converged);
        Assert.Equal(Math.E, ode.Values[^1][0], 6);
        // y = 1 + ∫₀ᵗ y on [0,1] with 10 steps: the trapezoid rule gives 2.7206.
        var volterra = ScientificEquationSolvers.SolveVolterra(_ => 1, (_, _) => 1, 1, 0, 1, 10);
        Assert.Equal(1, volterra.Values[0][0]);
        Assert.Equal(Math.E, volterra.Values[^1][0], 2);
    }

    [Fact]
    public void Equation_models_validate_select_and_round_trip()
    {
        var model = new ScientificEquationModel("decay", EquationFamily.Ode, new EquationDomain(0, 1, "t", "s"), ["y"], [new EquationCondition("initial", "y", 0, 1, "1")]);
        Assert.Equal("ss.ode.rk45", EquationSolverRegistry.Select(model).Id);
        Assert.Equal("ss.ode.implicit-euler", EquationSolverRegistry.Select(model, stiff: true).Id);
        Assert.Contains("\"family\":\"Ode\"", model.ToJson());
        Assert.Equal(EquationFamily.Ode, ScientificEquationModel.FromJson(model.ToJson()).Family);
        Assert.Equal("SS4704", Assert.Throws<EquationException>(() => (model with { Family = EquationFamily.Pde, Conditions = [new("dirichlet", "y", 0, 0, "1"), new("dirichlet", "y", 1, 0, "1")] }).Validate()).Code);
        Assert.Equal(PdeClassification.Hyperbolic, ScientificEquationSolvers.ClassifyPde(1, 0, -1));
        Assert.Equal("SS4707", Assert.Throws<EquationException>(() => ScientificEquationSolvers.SolveVolterra(_ => 1, (_, _) => 1, 1, 1, 0, 10)).Code);
    }

    [Fact]
    public void Nested_integrals_converge_only_when_every_inner_integral_does()
    {
        var good = NumericalCalculus.IntegrateRectangle((x, y) => x * y, 0, 1, 0, 2, 1e-9);
        Assert.True(good.Converged);
        Assert.Equal(1, good.Value, 10);
        // √y has an unbounded derivative at 0, so the inner integral cannot meet 1e-14 in three refinements.
        var bad = NumericalCalculus.IntegrateRectangle((_, y) => Math.Sqrt(y), 0, 1, 0, 1, 1e-14, 3);
        Assert.False(bad.Converged);
        Assert.False(NumericalCalculus.IntegrateBox((_, _, z) => Math.Sqrt(z), 0, 1, 0, 1, 0, 1, 1e-14, 3).Converged);
        Assert.Equal("SS4610", Assert.Throws<SymbolicException>(() => NumericalCalculus.IntegrateFixed(x => x, 0, 1, 3)).Code);
    }

    [Fact]
    public void Uncertainty_propagates_through_a_linear_model()
    {
        double[,] covariance = { { 0.04, 0 }, { 0, 0.09 } };
        var linear = UncertaintyPropagation.Linearized(v => [2 * v[0] + 3 * v[1]], [1, 2], covariance);
        Assert.Equal(8, linear.Mean[0], 9);
        Assert.Equal(4 * 0.04 + 9 * 0.09, linear.Covariance[0, 0], 6);
        var sampled = UncertaintyPropagation.MonteCarlo(v => [2 * v[0] + 3 * v[1]], [1, 2], covariance, 20000, 7);
        Assert.Equal(0.97, sampled.Covariance[0, 0], 1);
        Assert.Throws<UncertaintyException>(() => UncertaintyPropagation.Linearized(v => v, [1, 2], new double[,] { { 1, 2 }, { 0, 1 } }));
        Assert.Equal("SS5111", Assert.Throws<UncertaintyException>(() => UncertaintyPropagation.MonteCarlo(v => v, [1, 2], new double[,] { { 0, 0.5 }, { 0.5, 1 } }, 10, 7)).Code);
    }

    [Fact]
    public void Inverse_design_recovers_inputs_and_reports_nonuniqueness()
    {
        var model = new BacksolveModel([new("a", 0, 10), new("b", 0, 10)], [new("sum", 7), new("difference", 1)]);
        var solved = InverseDesign.Solve(model, p => [p[0] + p[1], p[0] - p[1]], [1, 1]);
        Assert.Equal(InverseStatus.Converged, solved.Status);
        Assert.Equal(4, solved.Inputs[0], 6);
        Assert.Equal(3, solved.Inputs[1], 6);
        var underdetermined = model with { Targets = [new("sum", 7)] };
        Assert.Equal(InverseStatus.Nonunique, InverseDesign.Solve(underdetermined, p => [p[0] + p[1]], [1, 1]).Status);
        Assert.Equal(InverseStatus.Converged, InverseDesign.Solve(underdetermined with { Regularization = 1e-6 }, p => [p[0] + p[1]], [1, 1]).Status);
        var discrete = new BacksolveModel([new("n", 0, 5, Discrete: true)], [new("n", 2)]);
        Assert.Equal(InverseStatus.Infeasible, InverseDesign.AssessFeasibility(discrete, [2.4], p => p, [], []).Status);
    }

    [Theory]
    [InlineData(5, 1, 1, 0)]
    [InlineData(double.NegativeInfinity, 1, 1, 0)]
    [InlineData(0, 1, 0, 0)]
    [InlineData(0, 1, 1, -1)]
    public void Backsolve_models_reject_bad_bounds_scales_and_damping(double lower, double upper, double scale, double regularization)
    {
        var model = new BacksolveModel([new("a", lower, upper)], [new("y", 1, scale)], regularization);
        Assert.Equal("SS4902", Assert.Throws<InverseDesignException>(() => InverseDesign.Solve(model, p => p, [lower])).Code);
    }

    private static DiscoveryDataset Line(string lineage = "bench") => new(
        [new("x", "m", PhysicalDimension.Dimensionless), new("z", "m", PhysicalDimension.Dimensionless), new("y", "m", PhysicalDimension.Dimensionless)],
        Enumerable.Range(0, 9).SelectMany(i => new double[] { i, i * i % 5, 2 + 3 * i - 0.5 * (i * i % 5) }).ToArray(), 9, lineage);

    [Fact]
    public void Discovery_through_the_engine_fits_the_target()
    {
        var candidate = new AxiomDiscoveryAdapter(new DiscoveryEngineStub()).Discover(Line(), "y", 3);
        Assert.Equal(2, candidate.Intercept, 9);
        Assert.Equal(3, candidate.Coefficients[0], 9);
        Assert.Equal(-0.5, candidate.Coefficients[1], 9);
        Assert.True(candidate.HoldoutError < 1e-9);
    }

    private sealed class ReplyingEngine(string reply) : IAxiomDiscoveryEngine { public string Discover(string exchangeJson, string target, int seed) => reply; }

    [Fact]
    public void Discovery_adapter_refuses_foreign_or_malformed_replies()
    {
        var other = new DiscoveryEngineStub().Discover(AxiomExchange.FromDataset(Line("other lab")).ToJson(), "y", 1);
        Assert.Equal("SS5002", Assert.Throws<DiscoveryException>(() => new AxiomDiscoveryAdapter(new ReplyingEngine(other)).Discover(Line(), "y", 1)).Code);
        Assert.Equal("SS5002", Assert.Throws<DiscoveryException>(() => new AxiomDiscoveryAdapter(new ReplyingEngine("{")).Discover(Line(), "y", 1)).Code);
        Assert.Equal("SS5003", Assert.Throws<DiscoveryException>(() => new AxiomDiscoveryAdapter(new ReplyingEngine(other)).Discover(Line(), "Y", 1)).Code);
        Assert.Equal("SS5000", Assert.Throws<DiscoveryException>(() => new DiscoveryDataset([new("x", "m", PhysicalDimension.Dimensionless)], [1, 2], 2, "l")).Code);
        var misordered = new DiscoveryDataset([new("t", "s", PhysicalDimension.Dimensionless), new("s", "m", PhysicalDimension.Dimensionless)], [0, 0, 2, 4, 1, 1, 3, 9, 4, 16], 5, "l");
        Assert.Equal("SS5005", Assert.Throws<DiscoveryException>(() => ScientificDiscovery.DiscoverOde(misordered, "t", "s", [("t", 1)])).Code);
    }

    [Fact]
    public void Dense_network_learns_a_curve_and_survives_saving()
    {
        var xs = Enumerable.Range(0, 20).Select(i => i / 10.0 - 1).ToArray();
        var ys = xs.Select(x => x * x).ToArray();
        double Loss(DenseNetwork n) => xs.Select((x, i) => Math.Pow(n.Predict([x])[0] - ys[i], 2)).Average();
        var start = DenseNetwork.Create(1, 8, 1, 11);
        var trained = start.Train(xs, ys, 20, 400, 5, 0.1, 0);
        Assert.True(Loss(trained) < Loss(start) / 10);
        var loaded = PortableScientificModel.LoadDense(PortableScientificModel.Save(trained));
        Assert.Equal(trained.Predict([0.3]), loaded.Predict([0.3]));
        Assert.Equal("SS4956", Assert.Throws<ScientificMlException>(() => PortableScientificModel.LoadDense("{")).Code);
    }

    [Fact]
    public void Datasets_follow_their_missing_value_policy()
    {
        FeatureSchema[] schema = [new("x", "m")];
        Assert.Throws<ScientificMlException>(() => new ScientificDataset([1, double.NaN, 3], [1, 2, 3], 3, schema, "l").Validate());
        var imputed = new ScientificDataset([1, double.NaN, 3], [1, 2, 3], 3, schema, "l", MissingValuePolicy.Impute);
        Assert.Equal([2.0], MeanImputer.Fit(imputed, [0, 1, 2]).Transform([double.NaN]));
    }

    private static PlotScene Scene(int width, int height) => new("Decay", "t", "y", [new PlotSeries("y", [new(0, 1), new(1, 0.5, 0.4, 0.6), new(2, 0.25)])], width, height);

    [Fact]
    public void Plots_place_their_axes_for_the_scene_size()
    {
        var svg = ScientificPlotRenderer.Svg(Scene(400, 300));
        Assert.Contains("width=\"400\" height=\"300\" viewBox=\"0 0 400 300\"", svg);
        Assert.Contains("d=\"M48 16V252H384\"", svg);
        Assert.Contains("<text x=\"200\" y=\"290\"", svg);
        Assert.Contains("<desc>Decay: y against t; y, 3 points", svg);
        var pdf = System.Text.Encoding.ASCII.GetString(ScientificPlotRenderer.Pdf(Scene(400, 300)));
        Assert.Contains("48 48 m 384 48 l S 48 48 m 48 284 l S", pdf);
        Assert.Contains("M48 16V452H784", ScientificPlotRenderer.Svg(Scene(800, 500)));
        var png = ScientificPlotRenderer.Png(Scene(400, 300));
        Assert.Equal(400, System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
    }

    [Fact]
    public void Plots_reject_what_cannot_be_drawn()
    {
        Assert.Equal("SS5200", Assert.Throws<VisualizationException>(() => ScientificPlotRenderer.Svg(Scene(400, 300) with { Title = " " })).Code);
        Assert.Equal("SS5201", Assert.Throws<VisualizationException>(() => ScientificPlotRenderer.Svg(Scene(60, 300))).Code);
        Assert.Equal("SS5202", Assert.Throws<VisualizationException>(() => ScientificPlotRenderer.Svg(Scene(400, 300) with { Series = [new PlotSeries("e", [])] })).Code);
        Assert.Equal("SS5203", Assert.Throws<VisualizationException>(() => ScientificPlotRenderer.Svg(Scene(400, 300) with { Series = [new PlotSeries("e", [new(0, 1, 2, 3)])] })).Code);
        var explanation = new ScientificExplanation("fit", [new ExplanationStep("use rk45", "nonstiff", "error 1e-9", "secret")], []);
        var html = ScientificReport.Compose("Report", explanation, [Scene(400, 300)]);
        Assert.Contains("[REDACTED]", html);
        Assert.DoesNotContain("secret", html);
        var embedded = html.Split("id=\"explanation\">")[1].Split("</script>")[0];
        Assert.Equal("[REDACTED]", JsonDocument.Parse(embedded).RootElement.GetProperty("steps")[0].GetProperty("sensitiveValue").GetString());
        Assert.Equal("SS5207", Assert.Throws<VisualizationException>(() => (explanation with { Steps = [] }).ToJson()).Code);
    }

    private static ScientificResultContract Result(params ScientificResultState[] states) => new("ss-scientific-model-v1", "p1", "rk45", "ss.ode.rk45", ScientificPrecision.Binary64, 1e-9, 0, 1e-12, 12, "cpu", states,
        [new ScientificResultValue("y", "double", "2.718281828", null)], new ScientificProvenance("unit test", new string('a', 64), null), "ok");

    [Fact]
    public void Result_and_document_codec_round_trips_and_rejects_bad_fields()
    {
        var codec = new ScientificContractCodec();
        var json = codec.SerializeResult(Result(ScientificResultState.Converged, ScientificResultState.Converged));
        Assert.Contains("\"precision\":\"Binary64\"", json);
        Assert.Contains("\"states\":[\"Converged\"]", json);
        var back = codec.DeserializeResult(json);
        Assert.Equal(json, codec.SerializeResult(back));
        Assert.Throws<ArgumentException>(() => codec.DeserializeResult(json.Replace("\"states\":[\"Converged\"]", "\"states\":[\"Converged\",\"Nonconverged\"]")));
        Assert.Throws<ArgumentException>(() => codec.DeserializeResult(json.Replace("ss-scientific-model-v1", "ss-scientific-model-v2")));
        var model = Analyze("let T = 2.0\nfunction balance(double x) -> double { return x * T }\n").ScientificModel;
        var document = new ScientificDocumentBuilder().Build(model, [new ScientificDomainContract("T", 0, null, true, false, "K")], [new ScientificConstraintContract("positive", ScientificConstraintKind.Inequality, "balance", 0)]);
        var text = codec.SerializeDocument(document);
        Assert.Equal(text, codec.SerializeDocument(codec.DeserializeDocument(text)));
        Assert.Contains("\"precision\":\"Binary64\"", text);
        Assert.Contains("\"kind\":\"Inequality\"", text);
        Assert.Throws<ArgumentException>(() => codec.DeserializeDocument(text.Replace("\"variable\":\"T\"", "\"variable\":\"U\"")));
    }

    [Fact]
    public void Complex_values_round_trip_bit_exactly()
    {
        var value = new Complex64(-0.0, 1.0 / 3);
        Assert.Equal(value, ComplexSerialization.FromBytes64(ComplexSerialization.ToBytes(value)));
        Assert.True(double.IsNegative(ComplexSerialization.FromBytes64(ComplexSerialization.ToBytes(value)).Real));
        Assert.Contains("3FD5555555555555", ComplexSerialization.ToJson(value));
        Assert.Equal(value, ComplexSerialization.FromJson64(ComplexSerialization.ToJson(value)));
        var single = new Complex32(1.5f, -2f);
        Assert.Equal(single, ComplexSerialization.FromBytes32(ComplexSerialization.ToBytes(single)));
        Complex64[] many = [new(1, 2), new(3, 4)];
        Assert.Equal(many, ComplexSerialization.FromBytes64Array(ComplexSerialization.ToBytes64Array(many)));
        Assert.Throws<FormatException>(() => ComplexSerialization.FromBytes64(ComplexSerialization.ToBytes(single)));
        Assert.Throws<FormatException>(() => ComplexSerialization.FromJson64(ComplexSerialization.ToJson(value).Replace("f64", "f32")));
    }

    [Fact]
    public void Experiments_resume_where_they_stopped()
    {
        ExperimentParameter[] grid = [new("a", [1, 2]), new("b", [10, 20, 30])];
        Assert.Equal(6, ScientificExperiments.Sweep("sweep", grid).Count);
        var runs = 0;
        var all = ScientificExperiments.Resume("sweep", grid, null, p => { runs++; return p["a"] * p["b"]; });
        var partial = all with { Completed = all.Completed.Take(4).ToDictionary() };
        var resumed = ScientificExperiments.Resume("sweep", grid, ScientificExperiments.FromJson(ScientificExperiments.ToJson(partial)), p => { runs++; return p["a"] * p["b"]; });
        Assert.Equal(8, runs);
        Assert.Equal(all.Completed.Values.Sum(), resumed.Completed.Values.Sum());
        Assert.Equal("SS5131", Assert.Throws<UncertaintyException>(() => ScientificExperiments.Resume("other", grid, all, _ => 0)).Code);
    }

    [Fact]
    public void Property_checks_find_shrink_and_replay_counterexamples()
    {
        var options = new ScientificTestOptions(Seed: 42, Cases: 200);
        var pass = ScientificInvariantRunner.Check("square", options, x => x * x >= 0);
        Assert.True(pass.Passed);
        Assert.Equal(200, pass.Cases);
        var fail = ScientificInvariantRunner.Check("small", options, x => Math.Abs(x) < 100);
        Assert.False(fail.Passed);
        Assert.True(Math.Abs(fail.Counterexample!.Value) >= 100 && Math.Abs(fail.Counterexample.Value) < 200);
        var replay = ScientificGenerator.Generate(options with { Replay = fail.ReplayToken });
        Assert.True(Math.Abs(Assert.Single(replay).Value) >= 100);
        Assert.Throws<ScientificVerificationException>(() => ScientificGenerator.Generate(options with { Seed = 43, Replay = fail.ReplayToken }));
    }

    [Fact]
    public void Release_evidence_seals_independently_of_order()
    {
        ScientificTraceability[] rows = [new("REQ-2", "InverseDesign.cs", "Inverse test", "run 7", ScientificSupportStatus.Supported), new("REQ-1", "Calculus.cs", "Nested test", "run 7", ScientificSupportStatus.Partial)];
        var hashes = new Dictionary<string, string> { ["b"] = new('b', 64), ["a"] = new('a', 64) };
        var sealedOnce = ScientificReleaseQualification.Seal("1.0", rows, hashes, []);
        var sealedReversed = ScientificReleaseQualification.Seal("1.0", rows.Reverse(), hashes.Reverse().ToDictionary(), []);
        Assert.Equal(sealedOnce.Sha256, sealedReversed.Sha256);
        Assert.Equal("GO", sealedOnce.Decision);
        Assert.Contains("\"status\":\"Partial\"", sealedOnce.Payload);
        Assert.Equal("GO_WITH_RECORDED_EXTERNAL_GAPS", ScientificReleaseQualification.Seal("1.0", rows, hashes, ["no GPU"]).Decision);
        Assert.Equal("SS5301", Assert.Throws<VisualizationException>(() => ScientificReleaseQualification.ValidateTraceability([rows[0], rows[0]])).Code);
        Assert.Equal("SS5307", Assert.Throws<VisualizationException>(() => ScientificReleaseQualification.Seal("1.0", rows, new Dictionary<string, string> { ["a"] = "abc" }, [])).Code);
        Assert.True(ScientificReleaseQualification.CompareBenchmark(100, 120, 0.25).WithinBudget);
        Assert.False(ScientificReleaseQualification.CompareBenchmark(100, 130, 0.25).WithinBudget);
    }

    [Fact]
    public void Gpu_profile_check_names_the_first_unmet_requirement()
    {
        var device = new GpuDeviceInfo("0", "opencl", "pocl", "pocl", "6", SupportsDouble: true, ComputeUnits: 4, GlobalMemoryBytes: 1024, MaximumWorkGroupSize: 256);
        Assert.True(GpuCompatibility.Validate(device, true, 1024, 256).IsCompatible);
        Assert.Contains("global-memory", GpuCompatibility.Validate(device, true, 1025, 256).Reason);
        Assert.Contains("FP64", GpuCompatibility.Validate(device with { SupportsDouble = false }, true, 8, 1).Reason);
        Assert.Contains("qualified accelerator backend", GpuCompatibility.Validate(device with { Backend = "OpenCL" }, false, 8, 1).Reason);
    }
}
