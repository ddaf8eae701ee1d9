/*
 * Describes a library member and renders its printable signature.
 */
using System.Collections.Generic;
using System.Linq;

namespace SS.Compiler;

public sealed record StandardApi(
    string Namespace,
    string Name,
    StandardApiKind Kind,
    string ReturnType,
    string Description,
    IReadOnlyList<StandardParameter> Parameters,
    string Domain,
    string Example,
    MathOperation? MathOperation = null)
{
    public string QualifiedName => string.IsNullOrEmpty(Namespace) ? Name : $"{Namespace}.{Name}";

    /// <summary>
    /// A function named f in namespace M, taking x of type A and returning B, prints as M.f(A x)
    /// -&gt; B. Any other kind prints as M.f: B, and an empty namespace drops the M prefix.
    /// </summary>
    public string Signature => Kind != StandardApiKind.Function
        ? $"{QualifiedName}: {ReturnType}"
        : $"{QualifiedName}({string.Join(", ", Parameters.Select(parameter => $"{parameter.Type} {parameter.Name}"))}) -> {ReturnType}";
}
