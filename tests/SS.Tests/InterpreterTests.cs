using System.Net;
using System.Net.Sockets;
using SS.Compiler;
using SS.Execution;

namespace SS.Tests;

/// <summary>
/// SS programs run through Lexer, Parser, SemanticAnalyzer and Interpreter, read back through their
/// output and ExecutionResult: one test for each job the interpreter does, then the rules and error
/// paths those jobs rest on.
/// </summary>
public sealed class InterpreterTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("ss-interp-").FullName;

    public void Dispose() => Directory.Delete(folder, recursive: true);

    private sealed class Recorder : IExecutionObserver
    {
        public List<ExecutionSnapshot> Snapshots { get; } = [];
        public List<ConcurrencyEvent> Events { get; } = [];
        public void BeforeStatement(ExecutionSnapshot snapshot) { lock (Snapshots) Snapshots.Add(snapshot); }
        public void OnConcurrencyEvent(ConcurrencyEvent concurrencyEvent) { lock (Events) Events.Add(concurrencyEvent); }
    }

    private static Interpreter Create(string source, StringWriter output, string input = "", IExecutionObserver? observer = null)
    {
        var semantic = new SemanticAnalyzer(new Parser(new Lexer(source).Lex()).Parse()).Analyze();
        Assert.True(semantic.IsSuccessful, string.Join("\n", semantic.Diagnostics.Select(item => $"{item.Span}: {item.Code} {item.Message}")));
        return new Interpreter(semantic.Program, TextWriter.Synchronized(output), new StringReader(input), observer);
    }

    private static (string Output, ExecutionResult Result) Run(string source, string input = "")
    {
        var output = new StringWriter();
        var result = Create(source, output, input).Execute();
        return (output.ToString().ReplaceLineEndings("\n"), result);
    }

    private static string Output(string source)
    {
        var (output, result) = Run(source);
        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(item => item.Code + " " + item.Message)));
        return output;
    }

    private static string Failure(string source) => Assert.Single(Run(source).Result.Diagnostics).Code;

    private string PathFor(string name) => Path.Combine(folder, name).Replace("\\", "/");

    [Fact]
    public void ArithmeticStringsAndFormatting() => Assert.Equal(
        "7 2.5 1.5 true\nab 3\nx=0.10000000000000001 [1, 2]\n",
        Output("""
            let a = 3 + 4
            let b = 5.0 / 2.0
            f32 f = 1.5
            println(a, b, f, a > 2)
            let s = "a" + "b"
            println(s, s.Length + 1)
            println($"x={0.1}", [1, 2])
            """));

    [Fact]
    public void ControlFlowAndFunctions() => Assert.Equal(
        "120\n1 3 5\n",
        Output("""
            function factorial(int n) -> int {
                if n <= 1 { return 1 }
                return n * factorial(n - 1)
            }
            println(factorial(5))
            var line = ""
            for i in 0..6 {
                if i % 2 == 0 { continue }
                line = line + (line == "" ? "" : " ") + $"{i}"
            }
            println(line)
            """));

    [Fact]
    public void QueryJoinsMatchKeys() => Assert.Equal(
        "[22, 33, 33] [0, 1, 2]\n",
        Output("""
            let xs = [1, 2, 3]
            let ys = [2, 3, 4, 3]
            println(from x in xs join y in ys on x equals y select x * 10 + y,
                from x in xs join y in ys on x equals y into gs select length(gs))
            """));

    [Fact]
    public void QueryWhereReadsLet() => Assert.Equal(
        "[6, 4]\n",
        Output("println(from x in [1, 2, 3] let d = x * 2 where d > 2 orderby x descending select d)"));

    [Fact]
    public void ClassesAndRecords() => Assert.Equal(
        "Point { X = 1, Y = 2 } 3\n2\n9\n",
        Output("""
            interface IShape {
                function Area() -> double
            }
            class Square(public double Side) : IShape
            function Square_Area(Square s) -> double {
                return s.Side * s.Side
            }
            IShape shape = Square(3.0)
            record Point(public int X, public int Y)
            class Counter {
                int count = 0
                public int Next() {
                    count = count + 1
                    return count
                }
            }
            let p = Point(1, 2)
            println(p, p.X + p.Y)
            let c = Counter()
            c.Next()
            println(c.Next())
            println(shape.Area())
            """));

    [Fact]
    public void PrimaryClassKeepsInheritedFields() => Assert.Equal(
        "2 3\n",
        Output("""
            class Base {
                public int x = 3
            }
            class C(public int B) : Base
            let c = C(2)
            println(c.B, c.x)
            """));

    [Fact]
    public void CollectionsAndStatistics() => Assert.Equal(
        "[1, 2, 3, 4] 10 2.5 4\n1.25\n",
        Output("""
            var values = [3, 1, 4, 2]
            sort(values)
            println(values, values.Sum(), values.Average(), values.Max())
            println([1.0, 2.0, 3.0, 4.0].Variance())
            """));

    [Fact]
    public void UnitsAndQuantities() => Assert.Equal(
        "2.5 km\n2500\n1250 m*s^-1\n",
        Output("""
            let d = 2.5 km
            println(d)
            println(valueIn(d, "m"))
            println(d / 2.0 s)
            """));

    [Fact]
    public void FilesJsonAndVersionedSaves()
    {
        var output = Output($$"""
            let dir = combinePath("{{PathFor("data")}}", "sub")
            createDirectory(dir)
            let file = combinePath(dir, "a.txt")
            writeText(file, jsonSerialize([1, 2]))
            println(readText(file), fileExists(file), listFiles(dir).Length)
            println(jsonParseDoubleArray("[1.5, 2]"), jsonParseInt("7"))
            let save = combinePath(dir, "doc.json")
            println(writeVersionedText(save, 0, "{\"version\":1}"))
            println(writeVersionedText(save, 1, "{\"version\":2}"))
            """);
        Assert.Equal("[1,2] true 1\n[1.5, 2] 7\n1\n2\n", output);
        Assert.Equal("{\"version\":2}", File.ReadAllText(Path.Combine(folder, "data", "sub", "doc.json")));
    }

    [Fact]
    public void BinaryAndChunkedData() => Assert.Equal(
        "3 [7, 8] 3\n2.5 2\n",
        Output($$"""
            let path = "{{PathFor("bytes.bin")}}"
            writeBytes(path, [1, 7, 8])
            let stream = openBinary(path, "read", 16)
            let first = streamReadByte(stream)
            println(streamLength(stream), streamReadBytes(stream, 2), streamPosition(stream) + first - 1)
            let chunks = chunkedData("{{PathFor("chunks")}}", 2)
            dataAppend(chunks, 1.5)
            dataAppend(chunks, 2.5)
            println(dataRead(chunks, 1), dataLength(chunks))
            """));

    [Fact]
    public void TcpOnLoopback()
    {
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var peer = Task.Run(() =>
        {
            using var client = listener.AcceptTcpClient();
            using var stream = client.GetStream();
            using var reader = new StreamReader(stream);
            using var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            writer.WriteLine("echo:" + reader.ReadLine());
        });
        var output = Output($$"""
            let client = tcpConnect("127.0.0.1", {{port}}, 5000)
            networkSendLine(client, "hello")
            println(networkReadLine(client, 5000))
            """);
        peer.Wait();
        Assert.Equal("echo:hello\n", output);
    }

    [Fact]
    public void Concurrency() => Assert.Equal(
        "42\n100 4950\n",
        Output("""
            async function answer() -> Task<int> {
                return 42
            }
            async function main() -> Task<int> {
                println(await answer())
                let counter = AtomicInt32(0)
                Parallel.For(0, 100, (int i) => { counter.FetchAdd(1) }, 4)
                let total = Parallel.Reduce(0, 100, (int i) => i, (int a, int b) => a + b, 0, 4, "strict")
                println(counter.Load(), total)
                return 0
            }
            """));

    [Fact]
    public void JacobianAndNonlinearSolve()
    {
        var output = Output("""
            function residual(double[] x) -> double[] {
                return [x[0] * x[0] - 4.0, x[1] - 1.0]
            }
            var x = [3.0, 0.0]
            println(jacobian(residual(x), x))
            let (solution, rest, iterations, converged, message) = solveNonlinear(residual(x), x, 1e-12, 1e-12, 50)
            println(converged, solution)
            """);
        Assert.Equal("[6, 0, 0, 1]\ntrue [2, 1]\n", output);
    }

    [Fact]
    public void GpuBlockRunsOnTheCpuAndReports()
    {
        var output = new StringWriter();
        var interpreter = Create("""
            var total = 0.0
            gpu(fallback = cpu) {
                total = vectorSum([1.0, 2.0, 3.0, 4.0])
            }
            println(total, executionDevice(), gpuWasAccelerated())
            """, output);
        var result = interpreter.Execute();
        Assert.True(result.IsSuccessful);
        Assert.Equal("10 cpu false\n", output.ToString().ReplaceLineEndings("\n"));
        var report = Assert.Single(interpreter.GpuExecutionHistory);
        Assert.Equal(("cpu", false, 4L), (report.Device, report.Accelerated, report.ElementCount));
    }

    [Fact]
    public void ParallelRegionRunsLoopKernelsOnCpuWorkers()
    {
        var output = new StringWriter();
        var interpreter = Create("""
            var xs = [1.0, 2.0, 3.0, 4.0, 5.0, 6.0]
            var ys = [0.0, 0.0, 0.0, 0.0, 0.0, 0.0]
            gpu(strategy = parallel, workers = 2) {
                for (var i = 0; i < 6; i++) {
                    ys[i] = xs[i] * 2.0
                }
            }
            println(ys)
            """, output);
        Assert.True(interpreter.Execute().IsSuccessful);
        Assert.Equal("[2, 4, 6, 8, 10, 12]\n", output.ToString().ReplaceLineEndings("\n"));
        var report = Assert.Single(interpreter.GpuExecutionHistory);
        Assert.Equal(("cpu-parallel", 2, false), (report.Mode, report.WorkerCount, report.Accelerated));
    }

    [Fact]
    public void RuntimeErrorGivesDiagnosticAndStopsTheProgram()
    {
        var (output, result) = Run("""
            function divide(int a, int b) -> int {
                return a / b
            }
            println("before")
            println(divide(1, 0))
            println("after")
            """);
        Assert.Equal("before\n", output);
        var diagnostic = Assert.Single(result.Diagnostics);
        Assert.Equal("SS4001", diagnostic.Code);
        Assert.Contains(diagnostic.StackTrace, frame => frame.Function == "divide");
        Assert.False(result.IsSuccessful);
    }

    [Fact]
    public void MainReturnsTheExitCode() => Assert.Equal(3, Run("""
        function main() -> int {
            return 3
        }
        """).Result.ExitCode);

    [Fact]
    public void InteractiveModeEchoesTheLastExpression()
    {
        var output = new StringWriter();
        var result = Create("let x = 20\nx + 1.5", output).ExecuteInteractive();
        Assert.True(result.IsSuccessful);
        Assert.Equal("21.5\n", output.ToString().ReplaceLineEndings("\n"));
    }

    [Fact]
    public void ObserverSeesStatementsAndTasks()
    {
        var recorder = new Recorder();
        var output = new StringWriter();
        Create("""
            async function main() -> Task<int> {
                let a = 1
                Func<int> work = () => a + 1
                println(a + await Task.Run(work))
                return 0
            }
            """, output, observer: recorder).Execute();
        Assert.Equal("3\n", output.ToString().ReplaceLineEndings("\n"));
        Assert.Contains(recorder.Snapshots, snapshot => snapshot.Locals.TryGetValue("a", out var value) && value.DisplayValue == "1");
        Assert.Equal(
            [ConcurrencyWorkState.Queued, ConcurrencyWorkState.Running, ConcurrencyWorkState.Completed],
            recorder.Events.Where(item => item.Kind == "task").OrderBy(item => item.Sequence).Select(item => item.State));
    }

    [Theory]
    [InlineData("let x = 2147483647\nprintln(x + 1)", "SS4002")]
    [InlineData("let x = 0\nprintln(10 % x)", "SS4001")]
    [InlineData("long x = 0\nprintln(10 / x)", "SS4001")]
    [InlineData("let e = -1\nprintln(2 ^ e)", "SS4003")]
    [InlineData("long big = 3000000000\nprintln(checked((int)big))", "SS4002")]
    [InlineData("println(1e308 * 10.0)", "SS4003")]
    public void ArithmeticFailures(string source, string code) => Assert.Equal(code, Failure(source));

    [Fact]
    public void ArithmeticRules() => Assert.Equal(
        "2147483647 -2147483648 81\n12 -1 9.9999999999999995E-21 9.9999999999999995E-21 4.9999999999999995E+200\n",
        Output("""
            let x = 2147483647
            println(x, unchecked(x + 1), 3 ^ 4)
            println(Math.scaleB(0.75, 4), Math.ilogb(0.75), Math.expm1(1e-20), Math.log1p(1e-20), hypot(3e200, 4e200))
            """));

    [Fact]
    public void ComplexValues() => Assert.Equal(
        "[0+0i, 0+0i] -0-0i -1-2i 0+2i\n-7.78999996+6.60000038i\n",
        Output("""
            let zs = new complex[2]
            let w = complex(1.0, 2.0)
            println(zs, -zs[0], -w, Math.sqrt(complex(-4.0, 0.0)))
            f32 re = 1.1
            f32 im = 3.0
            complex<f32> s = complex(re, im)
            println(s * s)
            """));

    [Fact]
    public void VectorArithmeticKeepsElementTypes() => Assert.Equal(
        "[4, 6] [8, 12]\n",
        Output("""
            Vector<f32> a = Vector([1.0, 2.0])
            Vector<f32> b = Vector([3.0, 4.0])
            f32 two = 2.0
            parallel {
                println(a + b, (a + b) * two)
            }
            """));

    [Fact]
    public void VectorsOfDifferentLengthsFail()
    {
        const string functions = """
            function onto(Vector<f64> x, Vector<f64> axis) -> Vector<f64> {
                return x.ProjectionOnto(axis)
            }
            function angle(Vector<f64> x, Vector<f64> y) -> double {
                return x.AngleTo(y)
            }

            """;
        Assert.Equal("SS4004", Failure(functions + "println(onto(Vector([3.0, 4.0, 1.0]), Vector([1.0, 0.0])))"));
        Assert.Equal("SS4004", Failure(functions + "println(angle(Vector([3.0, 4.0]), Vector([1.0, 0.0, 0.0])))"));
    }

    [Theory]
    [InlineData("Parallel.For(5, 1, (int i) => { })", "SSC1001")]
    [InlineData("Parallel.For(0, 4, (int i) => { }, 2000)", "SSC1002")]
    [InlineData("Parallel.For(0, 4, (int i) => { }, 2, \"random\")", "SSC1003")]
    public void ParallelLoopChecks(string source, string code) => Assert.Equal(code, Failure(source));

    [Fact]
    public void ScaledVectorSumInAGpuRegionEvaluatesItsOperandsOnce() => Assert.Equal("[4, 8] 1\n", Output("""
        var calls = 0
        function v() -> Vector<f64> {
            calls = calls + 1
            return Vector([1.0, 2.0])
        }
        var z = Vector([0.0, 0.0])
        gpu(fallback = cpu) {
            z = (v() + Vector([1.0, 2.0])) * 2.0
        }
        println(z, calls)
        """));

    [Fact]
    public void GeneratedKernelsKeepFloatingLiteralsAndRemaindersValidC()
    {
        var semantic = new SemanticAnalyzer(new Parser(new Lexer("""
            let xs = [1.0, 2.0]
            var ys = [0.0, 0.0]
            let n = 2
            f32[] fx = [1.0, 2.0]
            f32[] fy = [0.0, 0.0]
            gpu(fallback = cpu) {
                for (var i = 0; i < 2; i++) {
                    ys[i] = xs[i] * (1.0 / 2.0)
                }
                for (var i = 0; i < 2; i++) {
                    fy[i] = fx[i] * 2.0
                }
                for (var i = 0; i < 2; i++) {
                    ys[i] = xs[i] % 2.0 + i % n
                }
            }
            """).Lex()).Parse()).Analyze();
        var loops = new ComputationalAnalyzer().Analyze(semantic.Program.Statements.OfType<BoundGpuBlock>().Single()).Loops;
        var kernels = loops.Select(loop => new ComputationalKernelBuilder().TryBuild(loop, out var kernel, out var failure) ? new ComputationalKernelEmitter().EmitOpenCl(kernel!) : failure).ToArray();
        Assert.Contains("=(p0[(int)(i)]*(1.0/2.0));", kernels[0]);
        Assert.Contains("=(p0[(int)(i)]*2.0f);", kernels[1]);
        Assert.Contains("=(fmod(p0[(int)(i)],2.0)+((long)(i)%(long)(p1)));", kernels[2]);
    }

    [Fact]
    public void TriangularLoopNestInAGpuRegionRuns() => Assert.Equal("[0, 1, 0, 0, 1, 1, 0, 0, 0, 1, 1, 1]\n", Output("""
        var a = [0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0]
        gpu(strategy = parallel, workers = 2) {
            for (var i = 0; i < 4; i++) {
                for (var j = 0; j < i; j++) {
                    a[i * i + j] = 1.0
                }
            }
        }
        println(a)
        """));

    [Fact]
    public void StrictGpuRegionFailsWithoutAGpu() => Assert.Equal("SS4502", Failure("""
        gpu(fallback = error) {
            println(vectorSum([1.0, 2.0]))
        }
        """));

    [Fact]
    public void IoFailuresCarryTheirCodes()
    {
        Assert.Equal("SS4011", Failure("println(jsonParseInt(\"nope\"))"));
        Assert.Equal("SS4010", Failure($"println(readText(\"{PathFor("missing.txt")}\"))"));
        Assert.Equal("VersionConflict", Failure($"println(writeVersionedText(\"{PathFor("v.json")}\", 3, \"{{\\\"version\\\":4}}\"))"));
        Assert.Equal("SS4010", Failure("println(readLine())"));
    }

    [Fact]
    public void ReadLineReadsTheGivenInput() => Assert.Equal("hi!\n", Run("println(readLine() + \"!\")", "hi\n").Output);

    [Fact]
    public void CompoundElementAssignmentEvaluatesTargetAndIndexOnce()
    {
        var output = new StringWriter();
        var interpreter = Create("""
            var calls = 0
            function next() -> int {
                calls = calls + 1
                return 0
            }
            var a = [10, 20]
            a[next()] += 5
            var xs = [1.0, 2.0, 3.0, 4.0]
            var ys = [1.0, 1.0, 1.0, 1.0]
            gpu(strategy = parallel, workers = 2) {
                for (var i = 0; i < 4; i++) {
                    ys[i] += xs[i]
                }
            }
            println(a, calls, ys)
            """, output);
        Assert.True(interpreter.Execute().IsSuccessful);
        Assert.Equal("[15, 20] 1 [2, 3, 4, 5]\n", output.ToString().ReplaceLineEndings("\n"));
        Assert.Equal("cpu-parallel", Assert.Single(interpreter.GpuExecutionHistory).Mode);
    }
}
