using SS.Compiler;

namespace SS.Tests;

public sealed class CompilerFrontEndTests
{
    private static SemanticResult Analyze(string source) => new SemanticAnalyzer(new Parser(new Lexer(source).Lex()).Parse()).Analyze();

    private static SemanticResult AnalyzeProject(params (string Name, string Text)[] files) =>
        new ProjectCompilation([.. files.Select(file => new SourceDocument(file.Name, file.Text))], files[0].Name).Analyze();

    [Fact]
    public void ProgramWithComparisonsConditionalAndFunctionBinds()
    {
        var result = Analyze("""
            function larger(int a, int b) -> int {
                return a > b ? a : b
            }
            int? missing = null
            var fallback = missing ?? 2
            missing ??= 3
            if larger(1, 7) < 10 {
                println("small")
            }
            """);

        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(item => $"{item.Code} {item.Message}")));
        Assert.Equal(
            ["BoundFunctionDeclaration", "BoundVariableDeclaration", "BoundVariableDeclaration", "BoundAssignment", "BoundIf"],
            result.Program.Statements.Select(item => item.GetType().Name));
        var function = (BoundFunctionDeclaration)result.Program.Statements[0];
        Assert.IsType<BoundConditionalExpression>(Assert.IsType<BoundReturn>(function.Body.Statements[0]).Values[0]);
    }

    [Fact]
    public void ErrorProgramReportsCodeAndSpan()
    {
        var result = Analyze("let x = 1\nlet y = x + missing\n");

        var error = Assert.Single(result.Diagnostics);
        Assert.Equal(("SS3002", DiagnosticSeverity.Error), (error.Code, error.Severity));
        Assert.Equal((2, 13, 2, 20), (error.Span.Start.Line, error.Span.Start.Column, error.Span.End.Line, error.Span.End.Column));
    }

    [Fact]
    public void MemberWithoutNameIsReportedNotThrown()
    {
        var result = Analyze("class B { int }\n");

        Assert.Equal("SS2002", Assert.Single(result.Diagnostics).Code);
    }

    [Theory]
    [InlineData("function f() -> int[] {\n    let a = 1\n    return a + 1\n}\n", "SS3004")]
    [InlineData("class\n", "SS2002")]
    [InlineData("struct S {\n}\nclass S {\n}\n", "SS3040")]
    [InlineData("class Node<> {\n}\n", "SS2002")]
    [InlineData("function gen<: numeric>(int a) -> int {\n    return a\n}\n", "SS2002")]
    [InlineData("enum Mode { Fast, Slow\nlet x = 1\n", "SS2002")]
    [InlineData("extension(int n) {\n    int this[int r] {\n        n", "SS2006")]
    [InlineData("class G {\n    int p {\n        return 1\n    }\n}\n", "SS2006")]
    [InlineData("let k = 1 switch { ) }\n", "SS2001")]
    [InlineData("if true {\n    class Q { int a = 1 }\n}\n", "SS3014")]
    [InlineData("class Base(public int A)\nclass C(public int B) : Base\n", "SS3044")]
    [InlineData("if true {\n    extension(int n) {\n        int twice() { return n * 2 }\n    }\n}\n", "SS3014")]
    [InlineData("let d = 2.0 m\nlet p = Math.pow(d, 3e10)\n", "SS3031")]
    [InlineData("function gaps(Vector<f64> v) -> int {\n    return v.Differences().Shape[0]\n}\n", "SS3071")]
    public void MalformedProgramIsReportedNotThrown(string source, string code)
    {
        Assert.Contains(code, Analyze(source).Diagnostics.Select(item => item.Code));
    }

    [Theory]
    [InlineData("enum Color { Red = 1, Green }\n", "SS2002")]
    [InlineData("class G {\n    int p {\n        init { return 1 }\n    }\n}\n", "SS2006")]
    [InlineData("extension(int n) {\n    int this[int r] {\n        foo\n        get { return n }\n    }\n}\n", "SS2006")]
    public async Task UnexpectedTokenInMemberListIsReportedNotHung(string source, string code)
    {
        var result = await Task.Run(() => Analyze(source)).WaitAsync(TimeSpan.FromSeconds(30));

        Assert.Contains(code, result.Diagnostics.Select(item => item.Code));
    }

    [Theory]
    [InlineData("function pick(int a) -> int {\n    try {\n        return a + 1\n    } finally {\n        println(a)\n    }\n}\n")]
    [InlineData("extern function tick(int a) -> unit = \"libtick.so\"\n")]
    [InlineData("function same<T>(T? value) -> T? {\n    return value\n}\nint? k = 3\nlet r = same(k)\n")]
    [InlineData("class K {\n    public static int Cancel() { return 1 }\n}\nlet v = K.Cancel()\n")]
    [InlineData("enum Color { Red, Token }\nlet c = Color.Token\n")]
    [InlineData("Optional<Optional<int>> a = null\n")]
    [InlineData("Optional<Optional<Optional<int>>> a = null\n")]
    [InlineData("Optional<Optional<int>> make() {\n    return null\n}\n")]
    [InlineData("Optional<Optional<int>> n = null\n(Optional<Optional<int>> a, int b) = (n, 2)\n")]
    public void ValidProgramBinds(string source)
    {
        var result = Analyze(source);

        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(item => $"{item.Code} {item.Message}")));
    }

    [Theory]
    [InlineData("missing.Cancel()\n")]
    [InlineData("class A {\n    public int x = 1\n}\nlet a = new A()\na.y.Invoke()\n")]
    [InlineData("class A {\n    public int x = 1\n}\nlet a = new A()\nlet t = a.y.Token\n")]
    [InlineData("let v = missing ?? 2\n")]
    [InlineData("partial class P {\n    P(int a) : this(\"s\") { }\n}\npartial class P {\n    P(string s) : this(1) { }\n}\n")]
    [InlineData("partial class G<T> {\n}\npartial class G<T, T> {\n}\n")]
    public void FaultIsReportedOnceWhereItIs(string source)
    {
        var diagnostics = AnalyzeProject(("main.ss", source)).Diagnostics;

        Assert.Equal(diagnostics.Count, diagnostics.DistinctBy(item => item.Span.Start).Count());
    }

    [Fact]
    public async Task AnonymousTypesSkipNamesAlreadyTaken()
    {
        var result = await Task.Run(() => Analyze("record __ss_anonymous_1(public int Z)\nlet a = new { X = 1 }\nlet b = new { Y = \"s\" }\n"))
            .WaitAsync(TimeSpan.FromSeconds(30));

        Assert.True(result.IsSuccessful);
        Assert.Equal(3, result.Program.Statements.OfType<BoundVariableDeclaration>()
            .Select(item => item.Variable.ResolvedType.UserType!.Name).Append("__ss_anonymous_1").Distinct().Count());
    }

    [Fact]
    public void StructuresAreConstructedAndEnumerationsRefused()
    {
        var result = Analyze("struct P {\n    public mutable int x\n}\nvar a = P()\na.x = 3\nenum Color { Red }\nlet c = Color()\n");

        var error = Assert.Single(result.Diagnostics);
        Assert.Equal(("SS3044", 7), (error.Code, error.Span.Start.Line));
    }

    [Fact]
    public void ExtensionIndexerIsFoundForReadAndWrite()
    {
        var result = Analyze("""
            class Grid {
                public mutable int[] cells
            }
            extension(Grid g) {
                int this[int r] {
                    get { return g.cells[r] }
                    set { g.cells[r] = value }
                }
            }
            let grid = new Grid()
            grid[0] = 5
            let first = grid[0]
            """);

        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(item => $"{item.Code} {item.Message}")));
        Assert.Equal(SemanticType.Int, Assert.IsType<BoundVariableDeclaration>(result.Program.Statements[^1]).Variable.Type);
    }

    [Fact]
    public void FloatAndDecimalKeywordsDeclareVariables()
    {
        var result = Analyze("float x = 1.5\ndecimal d = 2.5\n");

        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(item => $"{item.Code} {item.Message}")));
        Assert.Equal([SemanticType.Float, SemanticType.Decimal], result.Program.Statements.Select(item => ((BoundVariableDeclaration)item).Variable.Type));
    }

    [Fact]
    public void UntypedSingleParameterLambdaParses()
    {
        var result = Analyze("let a = [1, 2]\nlet b = a.Map(x => x * 2)\n");

        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(item => $"{item.Code} {item.Message}")));
    }

    [Fact]
    public void ProjectBindsImportedModule()
    {
        var result = AnalyzeProject(
            ("main.ss", "import Geometry as G\nlet a = G.area(2.0)\n"),
            ("geometry.ss", "module Geometry\nexport function area(double r) -> double {\n    return 3.0 * r * r\n}\n"));

        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(item => $"{item.Code} {item.Message}")));
        Assert.Equal(SemanticType.Double, Assert.IsType<BoundVariableDeclaration>(result.Program.Statements[^1]).Variable.Type);
    }

    [Fact]
    public void ProjectReportsDuplicateMissingAndRepeatedModules()
    {
        var result = AnalyzeProject(
            ("main.ss", "import Missing\nimport Geometry\nimport Geometry\n"),
            ("geometry.ss", "module Geometry\n"),
            ("copy.ss", "module Geometry\n"));

        Assert.Equal(
            ["SS3021 copy.ss 1:8", "SS3022 main.ss 1:8", "SS3023 main.ss 3:8"],
            result.Diagnostics.Select(item => $"{item.Code} {item.SourceName} {item.Span.Start.Line}:{item.Span.Start.Column}").Order());
    }

    [Fact]
    public void DocumentationCommentsAreExtractedAndChecked()
    {
        var result = DocumentationCommentProcessor.Process("""
            /// <summary>Adds two numbers.</summary>
            /// <param name="a">First.</param>
            /// <param name="c">Not a parameter.</param>
            function add(int a, int b) -> int {
                return a + b
            }
            """);

        Assert.Equal("F:add(int,int)", Assert.Single(result.Entries).Id);
        Assert.Contains("<summary>Adds two numbers.</summary>", result.Xml);
        Assert.Equal("SS2011", Assert.Single(result.Diagnostics).Code);
    }

    [Theory]
    [InlineData("gpu", ExecutionIntent.Gpu)]
    [InlineData("parallel", ExecutionIntent.Parallel)]
    [InlineData("accelerate", ExecutionIntent.Accelerate)]
    public void ExecutionRegionCarriesItsLoopAnalysis(string keyword, ExecutionIntent intent)
    {
        var result = Analyze($$"""
            let a = [1.0, 2.0, 3.0]
            let c = new double[3]
            {{keyword}} {
                for (var i = 0; i < 3; i++) {
                    c[i] = a[i] * 2.0
                }
            }
            """);

        Assert.True(result.IsSuccessful);
        var region = Assert.IsType<BoundGpuBlock>(result.Program.Statements[^1]);
        Assert.Equal(intent, region.Intent);
        Assert.True(Assert.Single(region.Analysis.Loops).IsParallelEligible);
    }

    [Theory]
    [InlineData("total += a[i]", true)]
    [InlineData("let previous = c[i - 1]\nc[i] = previous + 1.0", false)]
    [InlineData("c[i] = i > 0 ? c[i - 1] : 0.0", false)]
    [InlineData("c[i] = a[i]\nc[i + 1] = a[i]", false)]
    [InlineData("c[i] = a[i]\ni = i + 1", false)]
    [InlineData("total += a[i]\nc[i] = total", false)]
    [InlineData("c[i] = a[i]\nfor (var j = 0; j < 2; j++) { total = a[j] }", false)]
    [InlineData("c[i] = keep(a[i])", false)]
    [InlineData("let k = i\nc[i - k] = a[i]", false)]
    public void ExecutionRegionKeepsCrossIterationDependenciesSequential(string body, bool parallel)
    {
        var result = Analyze($$"""
            let a = [1.0, 2.0, 3.0]
            let c = new double[4]
            var total = 0.0
            function keep(double x) -> double {
                total = x
                return x
            }
            parallel {
                for (var i = 0; i < 3; i++) {
            {{body}}
                }
            }
            """);

        Assert.True(result.IsSuccessful, string.Join("; ", result.Diagnostics.Select(item => $"{item.Code} {item.Message}")));
        var region = Assert.IsType<BoundGpuBlock>(result.Program.Statements[^1]);
        Assert.Equal(parallel, Assert.Single(region.Analysis.Loops).IsParallelEligible);
    }

    [Fact]
    public void ConstantCastsTruncateFractions()
    {
        var result = Analyze("const int a = checked((int)2.7)\nconst long b = checked((long)-2.7)\n");

        Assert.True(result.IsSuccessful);
        Assert.Equal(new object[] { 2, -2L }, result.Program.Statements.Cast<BoundVariableDeclaration>().Select(item => ((BoundLiteral)item.Initializer).Value));
    }

    [Fact]
    public void StandardLibraryListsSquareRoot()
    {
        Assert.True(StandardLibrary.TryGetMathFunction("sqrt", out var api));
        Assert.Equal(MathOperation.SquareRoot, api.MathOperation);
        Assert.Contains(api, StandardLibrary.Members(api.Namespace));
    }
}
