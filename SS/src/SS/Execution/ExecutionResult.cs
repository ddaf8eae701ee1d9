/*
 * Defines what callers get back after code runs. A recursive value snapshot can hold optional
 * children that map member or item names to nested snapshots. A result holds the diagnostics list
 * and an exit code.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;


namespace SS.Execution;

/// <summary>
/// Public runtime-visible snapshot of a value produced by executed ShapeShift code.
/// </summary>
/// <param name="Type">Primitive runtime or declared ShapeShift type name.</param>
/// <param name="DisplayValue">Public display form, or a conventional object type token.</param>
/// <param name="Children"> Public members or items when they fit the snapshot budget.</param>
public sealed record ExecutionValueSnapshot(
    string Type,
    string DisplayValue,
    IReadOnlyDictionary<string, ExecutionValueSnapshot>? Children = null);

/// <summary>Outcome of semantic validation plus execution of ShapeShift code text.</summary>
public sealed class ExecutionResult
{
    internal ExecutionResult(IReadOnlyList<RuntimeDiagnostic> diagnostics, int exitCode = 0)
    {
        Diagnostics = diagnostics;
        ExitCode = exitCode;
    }

    public IReadOnlyList<RuntimeDiagnostic> Diagnostics { get; }

    /// <summary>Numeric result bounded by <c>pass</c>/<c>fail</c> at top level; zero for library snippets.</summary>
    public int ExitCode { get; }

    /// <summary>
    /// Success depends only on the diagnostics list being empty, so a nonzero ExitCode alone never
    /// makes a result unsuccessful.
    /// </summary>
    public bool IsSuccessful => Diagnostics.Count == 0;
}
