/*
 * Holds what is known about one declared function: its name, parameters, types, and the modifiers
 * that decide where and how it can be called. Values set in the constructor are fixed. The
 * internally settable ones (return type, async, virtual and override flags, chained constructor
 * and its arguments, and the bound body) can be filled in after the symbol exists. Code that reads
 * those must therefore run after whatever code in the assembly sets them.
 */
using System;
using System.Collections.Generic;

namespace SS.Compiler;

public sealed class FunctionSymbol
{
    /// <summary>
    /// Starts as the cached empty array rather than null, so readers can enumerate it before
    /// anything assigns it.
    /// </summary>
    public System.Collections.Generic.IReadOnlyList<BoundExpression> ChainedArguments { get; internal set; } = System.Array.Empty<BoundExpression>();

    internal FunctionSymbol(
        string name,
        IReadOnlyList<VariableSymbol> parameters,
        TypeSymbol returnType,
        bool hasExplicitReturnType,
        SourceSpan declarationSpan,
        bool isExported = false,
        string? nativeLibrary = null,
        IReadOnlyDictionary<string, string>? typeParameters = null,
        UserTypeSymbol? declaringType = null,
        AccessModifier access = AccessModifier.Internal,
        bool isStatic = false,
        bool isExtension = false,
        TypeSymbol? extensionReceiverType = null,
        string? extensionMemberName = null,
        ExtensionMemberKind extensionMemberKind = ExtensionMemberKind.Method)
    {
        this.Name = name;
        this.Parameters = parameters;
        this.ReturnType = returnType;
        this.HasExplicitReturnType = hasExplicitReturnType;
        this.DeclarationSpan = declarationSpan;
        this.IsExported = isExported;
        this.NativeLibrary = nativeLibrary;
        // A missing map becomes an empty dictionary with ordinal keys, so TypeParameters is never
        // null and IsGeneric is then false. A map the caller passes in is kept as is, with its own
        // comparer.
        this.TypeParameters = typeParameters ?? new Dictionary<string, string>(StringComparer.Ordinal);
        this.DeclaringType = declaringType;
        this.Access = access;
        this.IsStatic = isStatic;
        this.IsExtension = isExtension;
        this.ExtensionReceiverType = extensionReceiverType;
        this.ExtensionMemberName = extensionMemberName;
        this.ExtensionMemberKind = extensionMemberKind;
        // Always false here; a symbol becomes a constructor only through the internal setter after
        // construction.
        this.IsConstructor = false;
    }

    public string Name { get; }
    public IReadOnlyList<VariableSymbol> Parameters { get; }
    /// <summary>
    /// ReturnType can be replaced inside the assembly after construction, while
    /// HasExplicitReturnType keeps whether one was given at declaration.
    /// </summary>
    public TypeSymbol ReturnType { get; internal set; }
    public bool HasExplicitReturnType { get; }
    public SourceSpan DeclarationSpan { get; }
    public bool IsExported { get; }
    public string? NativeLibrary { get; }
    /// <summary>
    /// Derived on each read from NativeLibrary, so it changes with nothing else.
    /// </summary>
    public bool IsExternal => this.NativeLibrary is not null;
    public IReadOnlyDictionary<string, string> TypeParameters { get; }
    public bool IsGeneric => this.TypeParameters.Count > 0;
    public UserTypeSymbol? DeclaringType { get; }
    public AccessModifier Access { get; }
    public bool IsStatic { get; }
    public bool IsExtension { get; }
    public TypeSymbol? ExtensionReceiverType { get; }
    public string? ExtensionMemberName { get; }
    public ExtensionMemberKind ExtensionMemberKind { get; }
    /// <summary>Marks a function the compiler itself provides rather than one declared in source.</summary>
    public bool IsIntrinsic { get; internal set; }
    public bool IsAsync { get; internal set; }
    public bool IsConstructor { get; internal set; }
    public bool IsVirtual { get; internal set; }
    public bool IsAbstract { get; internal set; }
    public bool IsOverride { get; internal set; }
    public bool IsSealedOverride { get; internal set; }
    public FunctionSymbol? OverriddenMethod { get; internal set; }
    public FunctionSymbol? ChainedConstructor { get; internal set; }
    internal BoundBlock? Body { get; set; }
}
