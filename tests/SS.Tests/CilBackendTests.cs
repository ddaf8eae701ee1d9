using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;
using SS.Backend.Cil;
using SS.Compiler;
using SS.Execution;

namespace SS.Tests;

public sealed class CilBackendTests : IDisposable
{
    private readonly string directory = Path.Combine(Path.GetTempPath(), "ss-cil-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        if (Directory.Exists(directory)) Directory.Delete(directory, true);
    }

    private static BoundProgram Bind(string source)
    {
        var result = new SemanticAnalyzer(new Parser(new Lexer(source).Lex()).Parse()).Analyze();
        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(d => $"{d.Span.Start.Line}: {d.Code} {d.Message}")));
        return result.Program;
    }

    private static (int ExitCode, string Output) Run(string assembly)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        start.ArgumentList.Add(assembly);
        using var process = Process.Start(start)!;
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        process.WaitForExit();
        return (process.ExitCode, output.Result + error.Result);
    }

    private void AssertBuiltExecutablePrints(string name, string source, string expected)
    {
        var program = Bind(source);
        var interpreted = new StringWriter();
        Assert.True(new Interpreter(program, interpreted, new StringReader("")).Execute().IsSuccessful);

        var result = new ManagedCompiler().BuildExecutable(program, directory, name);

        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(d => $"{d.Span.Start.Line}: {d.Code} {d.Message}")));
        var (exitCode, output) = Run(result.AssemblyPath!);
        Assert.Equal(0, exitCode);
        Assert.Equal(interpreted.ToString().ReplaceLineEndings("\n"), output);
        Assert.Equal(expected, output);
    }

    // Calls, loops, increments, lambdas, queries, object initializers, switch expressions, the
    // collection operations whose emitted helpers take a direction flag, expm1/log1p near zero,
    // printed objects and functions, a struct of nine fields and deep copies of a struct changed
    // after construction, a self-referencing object and a primary-constructor class with an
    // immutable and an inherited field.
    private const string Program = """
        function square(int x) -> int {
            return x * x
        }
        class Bag {
            public int size = 0
        }
        var total = 0
        for v in [1, 2, 3, 4] {
            total = total + square(v)
        }
        var count = 5
        let before = count++
        Func<int, int> twice = (int n) => n * 2
        let picked = from n in [5, 3, 8, 1] where n > 2 orderby n descending select n * 10
        let bag = new Bag() { size = 3 }
        let size = bag.size switch { < 3 => "small", 3 => "three", _ => "large" }
        println(total, before, count, twice(21), picked, size)
        let values = [5, 1, 9, 2]
        println(values.ArgMax(), values.ArgMin(), values.CumulativeMaximum(), values.CumulativeMinimum())
        println([1, 2].IsSubsetOf([1, 2, 3]), [1, 2, 3].IsProperSupersetOf([1, 2]), [1, 2].SetEquals([2, 1]))
        println(from n in [1, 2, 3] group n by n % 2)
        println(expm1(1e-20), log1p(1e-20), hypot(3e200, 4e200))
        record Pair(public double X)
        Func<int, int> named = square
        println(bag, Pair(0.1), named, twice)
        struct Wide { public int a; public int b; public int c; public int d; public int e; public int f; public int g; public int h; public int i }
        var wide = Wide()
        wide.i = 9
        class Node {
            public int value
            public Node next
            public Node(int v) {
                this.value = v
                this.next = this
            }
        }
        class Base { public int x = 3 }
        class Tagged(public readonly int[] b) : Base
        let tagged = Tagged([4])
        tagged.x = 7
        let node = deepCopy(Node(1))
        node.value = 2
        println(deepCopy(wide).i, node.next.value, deepCopy(tagged).b, deepCopy(tagged).x)
        """;

    [Fact]
    public void BuiltExecutablePrintsWhatTheInterpreterPrints() => AssertBuiltExecutablePrints("squares", Program, "30 5 6 42 [80, 50, 30] three\n2 1 [5, 5, 9, 9] [5, 1, 1, 1]\ntrue true true\n[(1, [1, 3]), (0, [2])]\n9.9999999999999995E-21 9.9999999999999995E-21 4.9999999999999995E+200\nBag { size = 3 } Pair { X = 0.10000000000000001 } <function square> <lambda>\n9 2 [4] 7\n");

    // The device count as the left operand of a comparison and a sum, static blocks whose
    // count*worker products pass int's range (2,200,000 iterations over 1000 workers), an accept
    // that times out before a client connects followed by the accept that takes it, a read that
    // times out, and a connection refused on a port just closed.
    [Fact]
    public void BuiltExecutableMatchesTheInterpreterOnQueriesParallelBlocksAndTcp()
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        var port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        AssertBuiltExecutablePrints("queries", $$"""
            let none = gpuDeviceCount() == 0
            println(none, gpuDeviceCount() + 1.5)
            let low = AtomicInt32(0)
            let total = Parallel.Reduce(0, 2200000, (int i) => 1, (int a, int b) => a + b, 0, 1000, "strict")
            println(total, Parallel.For(0, 2200000, (int i) => { if (i < 0) { low.Store(1) } }, 1000), low.Load())
            let listener = tcpListen("127.0.0.1", 0, 4)
            try { tcpAccept(listener, 50) } catch (code, message) { println(code) }
            let client = tcpConnect("127.0.0.1", tcpPort(listener), 5000)
            networkSendLine(client, "queued")
            println(networkReadLine(tcpAccept(listener, 5000), 5000))
            try { networkReadLine(client, 100) } catch (code, message) { println(code) }
            try { tcpConnect("127.0.0.1", {{port}}, 5000) } catch (code, message) { println(code) }
            """, "true 1.5\n2200000 2200000 0\nSS4012\nqueued\nSS4012\nSS4012\n");
    }

    [Fact]
    public void AcceleratedLoopTakesTheCpuRouteWithoutAGpu()
    {
        var result = new ManagedCompiler().BuildExecutable(Bind("""
            var output = [0.0, 0.0, 0.0]
            let input = [1.0, 2.0, 3.0]
            accelerate {
                for (var i = 0; i < 3; i++) {
                    output[i] = input[i] * 3.0
                }
            }
            println(output)
            """), directory, "accelerated");

        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(d => d.Message)));
        Assert.Contains("SelectGpu(", result.GeneratedSource);
        // The runtime the native back end builds is copied beside the program, which loads it,
        // finds no device and runs on the CPU.
        Assert.True(!OperatingSystem.IsLinux() || File.Exists(Path.Combine(directory, "libss_runtime.so")));
        Assert.Equal((0, "[3, 6, 9]\n"), Run(result.AssemblyPath!));
    }

    [Fact]
    public void BuiltLibraryExportsItsFunctions()
    {
        var program = Bind("""
            export function cube(int x) -> int {
                return x * x * x
            }
            """);

        var result = new ManagedCompiler().BuildLibrary(program, directory, "cubes");

        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(d => d.Message)));
        var context = new AssemblyLoadContext("cubes", isCollectible: true);
        try
        {
            var module = context.LoadFromAssemblyPath(result.AssemblyPath!).GetType("SS.Generated.SsModule")!;
            Assert.Null(module.GetMethod("Main", BindingFlags.Public | BindingFlags.Static));
            Assert.Equal(27, module.GetMethod("cube")!.Invoke(null, [3]));
        }
        finally
        {
            context.Unload();
        }
    }

    [Fact]
    public void PackageReferenceIsRestoredIntoTheOutput()
    {
        var options = new ManagedBuildOptions { Packages = [new ManagedPackageReference("Newtonsoft.Json", "13.0.3")] };

        var result = new ManagedCompiler().BuildLibrary(Bind("export function one() -> int => 1"), directory, "packaged", options);

        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(d => d.Message)));
        Assert.True(File.Exists(Path.Combine(directory, "Newtonsoft.Json.dll")));
    }

    [Fact]
    public void CSharpCompileFailureIsReportedAtTheSsLine()
    {
        var program = Bind("""
            println("start")
            extern function missing(double x) -> double = "dotnet::System.Math.NoSuchMethod"
            println(missing(2.0))
            """);

        var result = new ManagedCompiler().BuildExecutable(program, directory, "broken");

        Assert.False(result.IsSuccessful);
        Assert.Null(result.AssemblyPath);
        var diagnostic = Assert.Single(result.Diagnostics, d => d.Code == "CS0117");
        Assert.Equal(3, diagnostic.Span.Start.Line);
    }

    [Fact]
    public void RuntimeFailureIsReportedWithItsCodeOnce()
    {
        var result = new ManagedCompiler().BuildExecutable(Bind("""
            let zero = 0.0
            println(1.0 / zero)
            """), directory, "failing");

        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(d => d.Message)));
        Assert.Equal((1, "<ss>(2,1): error SS4003: The numeric operation produced a non-finite result.\n"), Run(result.AssemblyPath!));
    }
}
