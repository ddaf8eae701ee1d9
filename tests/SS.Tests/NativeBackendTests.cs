using System.Diagnostics;
using System.Runtime.InteropServices;
using SS.Backend.Native;
using SS.Compiler;

namespace SS.Tests;

/// <summary>
/// The native back end with Debian's clang++ (and mlir-22-tools/llvm-22 for libraries), and the
/// SS.Runtime library that the build puts under out/runtime/Release/linux-x64.
/// </summary>
public sealed class NativeBackendTests : IDisposable
{
    private readonly string directory = Directory.CreateTempSubdirectory("ss-native-").FullName;

    public void Dispose() => Directory.Delete(directory, true);

    private static BoundProgram Bind(string text)
    {
        var result = new SemanticAnalyzer(new Parser(new Lexer(text).Lex()).Parse()).Analyze();
        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(item => item.Code + " " + item.Message)));
        return result.Program;
    }

    private static NativeCompiler Compiler() => new(NativeToolchain.Discover(AppContext.BaseDirectory));

    private static string Repository()
    {
        var current = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(current!.FullName, "SS.slnx"))) current = current.Parent;
        return current.FullName;
    }

    private static string Run(string executable)
    {
        using var process = Process.Start(new ProcessStartInfo(executable) { RedirectStandardOutput = true, UseShellExecute = false })!;
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    private static void AssertBuilt(NativeBuildResult result) =>
        Assert.True(result.IsSuccessful, string.Join("\n", result.Diagnostics.Select(item => item.Code + " " + item.Message)));

    private const string Program = """
        function square(int value) -> int { return value * value }
        let names = ["ada", "bob", "cy"]
        var total = 0
        for (var index = 1; index <= 4; index = index + 1) { total = total + square(index) }
        println(total)
        let lengths = from name in names where length(name) > 2 select length(name)
        println(lengths)
        println(3.5 * 2.0)
        println(from n in [1, 2, 3, 4, 5] group n by n % 2)
        println(from n in [1, 2, 3] from w in ["a", "bb", "cc"] where length(w) == n select n * 10 + length(w))
        println(from w in ["ddd", "a", "bb", "cc"] orderby length(w) descending select w)
        struct Cell { public int n = 1 }
        class Base { public int x = 3 }
        class Tagged(public int b) : Base
        var tagged = Tagged(4)
        tagged.x = 7
        function halve(int n, out int half) -> int {
            half = n / 2
            return n % 2
        }
        function grow(int[] xs) -> int {
            try { xs = [1, 2] } catch (code, message) { println(message) }
            return length(xs)
        }
        var half = 0
        int? maybe = total switch { 30 => null, _ => 1 }
        println(deepCopy(tagged).x, halve(7, out half), half, grow([5]), maybe ?? -1, deepCopy(Cell()).n)
        """;

    [Theory]
    [InlineData(Program, "30\n[3, 3]\n7\n[(1, [1, 3, 5]), (0, [2, 4])]\n[11, 22, 22]\n[ddd, bb, cc, a]\n7 1 3 2 -1 1\n")]
    // Power on real and complex operands takes the real and complex helpers by operand kind.
    [InlineData("""
        let z = complex(1.0, 2.0)
        float f = 2.0
        println(z ^ complex(2.0, 0.0), f ^ f, 1.5 ^ 2.0, pow(2, 3), bitXor(6, 3))
        """, "-3+4.0000000000000018i 4 2.25 8 5\n")]
    // Calls on parallel loop threads each count their own depth against the limit.
    [InlineData("""
        function depth(int n) -> int {
            if (n == 0) { return 0 }
            return depth(n - 1) + 1
        }
        let counter = AtomicInt32(0)
        Parallel.For(0, 16, (int i) => {
            for (var k = 0; k < 300; k++) { counter.FetchAdd(depth(60) - 59) }
        }, 16)
        println(counter.Load())
        """, "4800\n")]
    public void ExecutableRunsWithTheSameOutputAsTheInterpreter(string text, string expected)
    {
        var program = Bind(text);
        var path = Path.Combine(directory, "program");
        AssertBuilt(Compiler().Build(program, path));
        var interpreted = new StringWriter { NewLine = "\n" };
        new SS.Execution.Interpreter(program, interpreted).Execute();

        Assert.Equal(expected, Run(path));
        Assert.Equal(interpreted.ToString(), Run(path));
    }

    private delegate int Add(int left, int right, out int result);
    private delegate int Version();

    [Fact]
    public void SharedLibraryExportsCheckedCFunctionsBehindTheAbiVersion()
    {
        var path = Path.Combine(directory, "libarith.so");
        AssertBuilt(Compiler().BuildLibrary(Bind("export function add(int left, int right) -> int { return left + right }"), path));

        var library = NativeLibrary.Load(path);
        try
        {
            var version = Marshal.GetDelegateForFunctionPointer<Version>(NativeLibrary.GetExport(library, "ss_runtime_abi_version"));
            var add = Marshal.GetDelegateForFunctionPointer<Add>(NativeLibrary.GetExport(library, "add"));
            Assert.Equal(0x00010003, version());
            Assert.Equal(0, add(40, 2, out int sum));
            Assert.Equal(42, sum);
            // Checked arithmetic: overflow returns status 5 and leaves the result unwritten.
            Assert.Equal(5, add(int.MaxValue, 1, out _));
        }
        finally { NativeLibrary.Free(library); }
    }

    [Fact]
    public void WindowsLibraryOffWindowsIsRefusedAsForExecutables()
    {
        var path = Path.Combine(directory, "arith.dll");
        Assert.Throws<ArgumentOutOfRangeException>(() => Compiler().BuildLibraryForTarget(Bind("export function add(int left, int right) -> int { return left + right }"), NativeTarget.WindowsX64, path));
        Assert.Throws<ArgumentOutOfRangeException>(() => Compiler().BuildForTarget(Bind("println(1)"), NativeTarget.WindowsX64, Path.Combine(directory, "program.exe")));
        Assert.False(File.Exists(path));
    }

    [Fact]
    public void ObjectFileIsAnElfRelocatable()
    {
        var path = Path.Combine(directory, "program.o");
        AssertBuilt(Compiler().EmitObject(Bind(Program), NativeTarget.LinuxX64, path));

        var header = File.ReadAllBytes(path);
        Assert.Equal("\u007fELF"u8.ToArray(), header[..4]);
        Assert.Equal(1, BitConverter.ToUInt16(header, 16));
    }

    [Fact]
    public void RejectedProgramsReturnTheLowerersDiagnosticWithoutBuilding()
    {
        var path = Path.Combine(directory, "libnothing.so");
        var result = Compiler().BuildLibrary(Bind("println(1)"), path);

        Assert.Contains(result.Diagnostics, item => item.Code == "SS5001" && item.Message.Contains("exported functions only"));
        Assert.False(File.Exists(path));
    }

    [Fact]
    public void StrictGpuRegionStopsWithTheRuntimesFailure()
    {
        var path = Path.Combine(directory, "strict");
        AssertBuilt(Compiler().Build(Bind("""
            let a = [1.0, 2.0, 3.0]
            let c = new double[3]
            gpu(fallback = error) {
                for (var i = 0; i < 3; i++) { c[i] = a[i] * 2.0 }
            }
            println(c)
            """), path));

        using var process = Process.Start(new ProcessStartInfo(path) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false })!;
        string error = process.StandardError.ReadToEnd();
        process.WaitForExit();
        Assert.NotEqual(0, process.ExitCode);
        Assert.Contains("SS4502: Strict GPU execution failed before output commit: No compatible OpenCL GPU was found.", error);
    }

    // Bound by name, as the interpreter's NativeAcceleratorExecutor binds them: the library is
    // loaded from its path first, and the "ss_runtime" imports resolve to it through its soname.
    [DllImport("ss_runtime")] private static extern int ss_accelerator_context_create(uint kernels, ulong bytes, out IntPtr context);
    [DllImport("ss_runtime")] private static extern void ss_accelerator_context_destroy(IntPtr context);
    [DllImport("ss_runtime")] private static extern int ss_accelerator_calibrate(IntPtr context, int backend, int precision, out double fixedNanoseconds, out double perElement);
    [DllImport("ss_runtime")] private static extern int ss_accelerator_execute_f64(IntPtr context, int backend, byte[] source, ulong sourceLength, NativeArgument[] arguments, uint count, [In, Out] double[] output, ulong outputLength, int start, int end);
    [DllImport("ss_runtime")] private static extern IntPtr ss_last_error_message();

    [StructLayout(LayoutKind.Sequential)]
    private struct NativeArgument { public IntPtr Data; public ulong Length; public double Scalar; public uint IsArray; }

    [Fact]
    public void RuntimeWithoutAGpuReturnsFailureWithAMessage()
    {
        NativeLibrary.Load(Path.Combine(Repository(), "out", "runtime", "Release", "linux-x64", "libss_runtime.so"));
        string LastError() => Marshal.PtrToStringUTF8(ss_last_error_message())!;
        Assert.Equal(0, ss_accelerator_context_create(64, 512UL << 20, out var context));
        try
        {
            byte[] source = "__kernel void ss_generated(__global double* output,double s,int start,int end){int i=start+(int)get_global_id(0);if(i<end)output[i]=s;}"u8.ToArray();
            var output = new[] { 1.0, 2.0 };

            Assert.NotEqual(0, ss_accelerator_execute_f64(context, 1, source, (ulong)source.Length, [new NativeArgument { Scalar = 9 }], 1, output, 2, 0, 2));
            Assert.Equal("No compatible OpenCL GPU was found.", LastError());
            Assert.Equal([1.0, 2.0], output);
            Assert.NotEqual(0, ss_accelerator_execute_f64(context, 2, source, (ulong)source.Length, [], 0, output, 2, 0, 2));
            Assert.NotEmpty(LastError());
            Assert.NotEqual(0, ss_accelerator_calibrate(context, 1, 2, out _, out _));
            Assert.NotEqual(0, ss_accelerator_execute_f64(context, 1, source, (ulong)source.Length, [], 0, output, 2, 1, 3));
            Assert.Equal("Generated kernel bounds are outside the output buffer.", LastError());
        }
        finally { ss_accelerator_context_destroy(context); }
    }
}
