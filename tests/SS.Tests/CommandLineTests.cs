using System.Diagnostics;
using System.Text.Json;
using System.Text.Json.Nodes;
using SS.Licensing;

namespace SS.Tests;

/// <summary>
/// The built `ss` started as a process, as a user starts it: one test per command, read back
/// through its output, its diagnostics on standard error and its exit code.
/// </summary>
public sealed class CommandLineTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("ss-cli-").FullName;

    public void Dispose() => Directory.Delete(folder, recursive: true);

    private static string Example(string path)
    {
        var current = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(current!.FullName, "SS.slnx"))) current = current.Parent;
        return Path.Combine(current.FullName, "examples", path);
    }

    private (int ExitCode, string Output, string Error) Start(string program, params string[] args)
    {
        var start = new ProcessStartInfo(program) { WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
        foreach (var arg in args) start.ArgumentList.Add(arg);
        using var process = Process.Start(start)!;
        process.StandardInput.Close();
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        process.WaitForExit();
        return (process.ExitCode, output.Result.ReplaceLineEndings("\n"), error.Result.ReplaceLineEndings("\n"));
    }

    private (int ExitCode, string Output, string Error) Ss(params string[] args) =>
        Start("dotnet", [Path.Combine(AppContext.BaseDirectory, "ss.dll"), .. args]);

    private string Write(string name, string text)
    {
        File.WriteAllText(Path.Combine(folder, name), text);
        return name;
    }

    [Fact]
    public void RunPrintsTheProgramsOutputAndReturnsItsExitCode()
    {
        Assert.Equal((0, "circle r = 2 area = 12.566370614359172 circumference = 12.566370614359172\n", ""),
            Ss("run", Example("project/main.ss"), Example("project/geometry.ss")));
        Assert.Equal((3, "x\n", ""), Ss("run", Write("exit.ss", "function main() -> int {\n    println(\"x\")\n    return 3\n}\n")));
    }

    [Fact]
    public void RunNamesTheModuleWhereARuntimeErrorStopsTheProgram() => Assert.Equal(
        (1, "before\n", "arith.ss(3,14): error SS4001: Division by zero is not allowed for int values.\n"),
        Ss("run", Write("main.ss", "import Arith\nprintln(\"before\")\nprintln(Arith.divide(1, 0))\n"),
            Write("arith.ss", "module Arith\nexport function divide(int a, int b) -> int {\n    return a / b\n}\n")));

    [Fact]
    public void CheckPrintsDiagnosticsWithoutRunning()
    {
        Assert.Equal((0, "", ""), Ss("check", Write("fine.ss", "println(\"not run\")\n")));
        Assert.Equal((1, "", "bad.ss(2,13): error SS3002: Unknown identifier 'missing'. Declare it before use.\n"),
            Ss("check", Write("bad.ss", "println(\"not run\")\nlet y = 1 + missing\n")));
    }

    [Fact]
    public void BuildCilMakesAnAssemblyThatRuns()
    {
        var (exitCode, output, error) = Ss("build", Example("hello.ss"), "--backend", "cil", "-o", "out");
        Assert.True(exitCode == 0, error);
        Assert.Equal(Path.Combine(folder, "out", "hello.dll") + "\n", output);
        Assert.Equal((0, "Hello, SS!\nsquares: [1, 4, 9, 16] sum: 30\n", ""), Start("dotnet", output.Trim()));
    }

    [Fact]
    public void BuildNativeMakesAProgramThatRuns()
    {
        var (exitCode, output, error) = Ss("build", Example("project/main.ss"), Example("project/geometry.ss"), "--backend", "native", "-o", "out");
        Assert.True(exitCode == 0, error);
        Assert.Equal(Path.Combine(folder, "out", "main") + "\n", output);
        Assert.Equal((0, "circle r = 2 area = 12.566370614359172 circumference = 12.566370614359172\n", ""), Start(output.Trim()));
    }

    [Fact]
    public void PackagePackFillsTheIntegrityMapAndVerifyChecksIt()
    {
        Write("stats.ss", File.ReadAllText(Example("package/stats.ss")));
        Write("manifest.json", File.ReadAllText(Example("package/manifest.json")));

        Assert.Equal((0, "packed Stats 1.0.0: 1 payload file(s)\n", ""), Ss("package", "pack", "manifest.json"));
        Assert.Equal(64, JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "manifest.json")))!["integrity"]!["stats.ss"]!.GetValue<string>().Length);
        Assert.Equal((0, "verified Stats 1.0.0: 1 payload file(s)\n", ""), Ss("package", "verify", "manifest.json"));
        File.AppendAllText(Path.Combine(folder, "stats.ss"), "// changed\n");
        Assert.Equal((1, "", "manifest.json: error: payload 'stats.ss' does not match the integrity map\n"), Ss("package", "verify", "manifest.json"));
    }

    [Fact]
    public void PackageVerifyChecksThePublisherSealAgainstTheTrustStore()
    {
        Write("stats.ss", "module Stats\n");
        Write("manifest.json", """{ "name": "Acme.Stats", "version": "1.0.0", "sources": ["stats.ss"], "licensing": { "model": "commercial", "publisher": "Acme", "authority": "acme-root" } }""");
        Assert.Equal(0, Ss("package", "pack", "manifest.json").ExitCode);
        var authority = new LicenseAuthority();
        var (privateKey, publicKey, _) = authority.CreateKeyPair();
        var manifest = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "manifest.json")))!;
        var integrity = manifest["integrity"].Deserialize<Dictionary<string, string>>()!;
        manifest["publisherSeal"] = JsonSerializer.SerializeToNode(authority.SealPackage("Acme", "acme-root", "Acme.Stats", "1.0.0", integrity, privateKey));
        Write("manifest.json", manifest.ToJsonString());
        new TrustStore().Add(Path.Combine(folder, "trust"), "Acme", "acme-root", publicKey);
        new TrustStore().Add(Path.Combine(folder, "other"), "Acme", "acme-root", authority.CreateKeyPair().PublicKeyPem);

        var (exitCode, output, _) = Ss("package", "verify", "manifest.json", "--trust", "trust");
        Assert.Equal((0, "SSL0003"), (exitCode, output[..7]));
        (exitCode, output, _) = Ss("package", "verify", "manifest.json", "--trust", "other");
        Assert.Equal((1, "SSL1021"), (exitCode, output[..7]));
    }

    [Theory]
    [InlineData]
    [InlineData("run")]
    [InlineData("build", "a.ss")]
    [InlineData("build", "a.ss", "--backend", "cil", "--object")]
    [InlineData("package", "sign", "manifest.json")]
    public void WrongArgumentsPrintTheUsageAndExitTwo(params string[] args)
    {
        var (exitCode, output, error) = Ss(args);
        Assert.Equal((2, ""), (exitCode, output));
        Assert.StartsWith("usage: ss run|check", error);
    }
}
