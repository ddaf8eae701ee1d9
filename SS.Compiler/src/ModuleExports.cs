/*
 * Stores one module's functions as lists of overloads keyed by name, plus its variables and user
 * types. All three are copied into new dictionaries at construction using the given comparer. The
 * TryGet methods and the Exported properties return only visible members: functions and variables
 * marked IsExported, and types with public access. ContainsMember instead sees every stored name,
 * exported or not. Empty is a shared instance with ordinal keys and no entries.
 */
namespace SS.Compiler;

/// <summary>
/// Read-only symbols exported by one module.
/// </summary>
internal sealed class ModuleExports
{
    internal static readonly ModuleExports Empty = new(
        new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<FunctionSymbol>>(System.StringComparer.Ordinal),
        new System.Collections.Generic.Dictionary<string, VariableSymbol>(System.StringComparer.Ordinal),
        new System.Collections.Generic.Dictionary<string, UserTypeSymbol>(System.StringComparer.Ordinal),
        System.StringComparer.Ordinal);

    private readonly System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<FunctionSymbol>> functions;
    private readonly System.Collections.Generic.IReadOnlyDictionary<string, VariableSymbol> variables;
    private readonly System.Collections.Generic.IReadOnlyDictionary<string, UserTypeSymbol> types;

    internal ModuleExports(System.Collections.Generic.IReadOnlyDictionary<string,
        System.Collections.Generic.List<FunctionSymbol>> functions,
        System.Collections.Generic.IReadOnlyDictionary<string, VariableSymbol> variables,
        System.Collections.Generic.IReadOnlyDictionary<string, UserTypeSymbol> types,
        System.StringComparer comparer)
    {
        System.ArgumentNullException.ThrowIfNull(functions);
        System.ArgumentNullException.ThrowIfNull(variables);
        System.ArgumentNullException.ThrowIfNull(types);
        System.ArgumentNullException.ThrowIfNull(comparer);
        // Each overload list is copied with ToList, so later changes to the caller's lists or
        // dictionaries do not reach this instance. Keys that the comparer treats as equal make
        // these copies throw, for example "f" and "F" under a case-insensitive comparer.
        this.functions = functions.ToDictionary(pair => pair.Key, pair => pair.Value.ToList(), comparer);
        this.variables = new System.Collections.Generic.Dictionary<string, VariableSymbol>(variables, comparer);
        this.types = new System.Collections.Generic.Dictionary<string, UserTypeSymbol>(types, comparer);
    }

    internal bool TryGetFunctions(string name, out System.Collections.Generic.IReadOnlyList<FunctionSymbol> overloads)
    {
        if (functions.TryGetValue(name, out System.Collections.Generic.List<FunctionSymbol>? candidates))
        {
            // A name whose overloads are all unexported returns false with an empty array, the
            // same result as an unknown name.
            var exported = candidates.Where(candidate => candidate.IsExported).ToArray();
            if (exported.Length > 0) { overloads = exported; return true; }
        }

        overloads = System.Array.Empty<FunctionSymbol>();
        return false;
    }

    internal bool TryGetVariable(string name, out VariableSymbol variable)
    {
        if (variables.TryGetValue(name, out VariableSymbol? symbol) && symbol.IsExported)
        {
            variable = symbol;
            return true;
        }

        // On failure the out value is null despite its non-nullable type, so callers must check
        // the return value first.
        variable = null!;
        return false;
    }

    internal bool TryGetType(string name, out UserTypeSymbol type)
    {
        // Types are filtered by public access rather than by an IsExported flag.
        if (types.TryGetValue(name, out UserTypeSymbol? symbol) && symbol.Access == AccessModifier.Public)
        {
            type = symbol;
            return true;
        }

        type = null!;
        return false;
    }

    /// <summary>
    /// Because non-exported names count here, this can return true while every TryGet method
    /// returns false for the same name.
    /// </summary>
    internal bool ContainsMember(string name) => functions.ContainsKey(name) || variables.ContainsKey(name) ||
                                                  types.ContainsKey(name);

    /// <summary>
    /// Both properties filter again each time they are enumerated.
    /// </summary>
    internal System.Collections.Generic.IEnumerable<UserTypeSymbol> ExportedTypes =>
        types.Values.Where(type => type.Access == AccessModifier.Public);
    internal System.Collections.Generic.IEnumerable<FunctionSymbol> ExportedFunctions =>
        functions.Values.SelectMany(items => items).Where(function => function.IsExported);
}
