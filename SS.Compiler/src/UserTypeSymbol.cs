/*
 * Holds the declared members of user types and the variables the compiler resolves. Each member
 * symbol is built with its name, type, access and declaration span. Some parts (field
 * initializers, property accessors, indexer setters, constant values) are filled in later, through
 * setters that can only be reached inside the assembly. A UserTypeSymbol collects members through
 * its internal Add methods and exposes them as read-only views, and its All members walk the
 * BaseType chain to include inherited ones. VariableSymbol describes variables and parameters with
 * their binding kind and parameter mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SS.Compiler;

public sealed class FieldSymbol
{
    /// <summary>
    /// Throws for a null, empty or whitespace name and for a null type, and stores the other
    /// arguments without checks.
    /// </summary>
    public FieldSymbol(string name, TypeSymbol type, bool isMutable, bool isStatic, AccessModifier access, SourceSpan declarationSpan, ExpressionSyntax? initializerSyntax = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name);
        Name = name;
        Type = type ?? throw new ArgumentNullException(nameof(type));
        IsMutable = isMutable;
        IsStatic = isStatic;
        Access = access;
        DeclarationSpan = declarationSpan;
        InitializerSyntax = initializerSyntax;
    }
    public string Name { get; }
    public TypeSymbol Type { get; }
    public bool IsMutable { get; }
    public bool IsStatic { get; }
    public AccessModifier Access { get; }
    public SourceSpan DeclarationSpan { get; }
    /// <summary>
    /// Keeps the unbound initializer syntax. Initializer starts null and can only be assigned
    /// inside the assembly, so for a field with no initializer both stay null unless set.
    /// </summary>
    internal ExpressionSyntax? InitializerSyntax { get; }
    public BoundExpression? Initializer { get; internal set; }
}

public sealed record InterfaceMemberSymbol(string Name, IReadOnlyList<TypeSymbol> ParameterTypes, TypeSymbol ReturnType, AccessModifier Access, SourceSpan DeclarationSpan);

public sealed class PropertySymbol
{
    /// <summary>
    /// Stores its arguments without the null checks that FieldSymbol makes. Getter and Setter start
    /// null until they are assigned inside the assembly.
    /// </summary>
    internal PropertySymbol(string name, TypeSymbol type, AccessModifier access, AccessModifier getterAccess, AccessModifier? setterAccess, FieldSymbol backingField, SourceSpan declarationSpan)
    {
        Name = name; Type = type; Access = access; GetterAccess = getterAccess; SetterAccess = setterAccess; BackingField = backingField; DeclarationSpan = declarationSpan;
    }
    public string Name { get; }
    public TypeSymbol Type { get; }
    public AccessModifier Access { get; }
    public AccessModifier GetterAccess { get; }
    public AccessModifier? SetterAccess { get; }
    public FieldSymbol BackingField { get; }
    public SourceSpan DeclarationSpan { get; }
    public FunctionSymbol? Getter { get; internal set; }
    public FunctionSymbol? Setter { get; internal set; }
}

public sealed class EventSymbol
{
    /// <summary>
    /// DeclaringType links the event to its owning type, but nothing here adds it to that type's
    /// event list; AddEvent does that separately.
    /// </summary>
    internal EventSymbol(string name, TypeSymbol type, AccessModifier access, UserTypeSymbol declaringType, SourceSpan declarationSpan)
    {
        Name = name; Type = type; Access = access; DeclaringType = declaringType; DeclarationSpan = declarationSpan;
    }
    public string Name { get; }
    public TypeSymbol Type { get; }
    public AccessModifier Access { get; }
    public UserTypeSymbol DeclaringType { get; }
    public SourceSpan DeclarationSpan { get; }
}

public sealed class IndexerSymbol
{
    /// <summary>
    /// The getter is required, while the setter may be null and can be assigned later from inside
    /// the assembly.
    /// </summary>
    internal IndexerSymbol(TypeSymbol indexType, TypeSymbol valueType, FunctionSymbol getter, FunctionSymbol? setter)
    {
        IndexType = indexType; ValueType = valueType; Getter = getter; Setter = setter;
    }
    public TypeSymbol IndexType { get; }
    public TypeSymbol ValueType { get; }
    public FunctionSymbol Getter { get; }
    public FunctionSymbol? Setter { get; internal set; }
    /// <summary>
    /// An indexer has no span of its own and reports its getter's span, so the getter must be
    /// non-null when this is read.
    /// </summary>
    public SourceSpan DeclarationSpan => Getter.DeclarationSpan;
}

public sealed class UserTypeSymbol
{
    /// <summary>
    /// Each list only grows through the internal Add methods below, which keep insertion order and
    /// do not reject duplicates.
    /// </summary>
    private readonly List<FieldSymbol> fields = new();
    private readonly List<string> enumMembers = new();
    private readonly List<TypeSymbol> interfaces = new();
    private readonly List<InterfaceMemberSymbol> members = new();
    private readonly List<FunctionSymbol> methods = new();
    private readonly List<PropertySymbol> properties = new();
    private readonly List<EventSymbol> events = new();
    private readonly List<IndexerSymbol> indexers = new();
    /// <summary>
    /// Starts as an empty ordinal map and, since it is exposed as read-only, is replaced as a whole
    /// rather than edited.
    /// </summary>
    public IReadOnlyDictionary<string, string> TypeParameters { get; internal set; } = new Dictionary<string, string>(StringComparer.Ordinal);

    public UserTypeSymbol(string name, UserTypeKind kind, AccessModifier access, SourceSpan declarationSpan, object? assemblyBoundary = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name);
        Name = name;
        Kind = kind;
        Access = access;
        DeclarationSpan = declarationSpan;
        // With no boundary given, a fresh object is created, so that type shares its boundary with
        // no other type.
        AssemblyBoundary = assemblyBoundary ?? new object();
    }

    public string Name { get; }
    public UserTypeKind Kind { get; }
    public AccessModifier Access { get; }
    public SourceSpan DeclarationSpan { get; }
    internal object AssemblyBoundary { get; }
    /// <summary>
    /// AsReadOnly wrappers still reflect members added after the property was read.
    /// </summary>
    public IReadOnlyList<FieldSymbol> Fields => fields.AsReadOnly();
    /// <summary>
    /// Unlike Fields, these filters copy into a new array on every access, so each result is a
    /// snapshot and each read allocates.
    /// </summary>
    public IReadOnlyList<FieldSymbol> InstanceFields => fields.Where(item => !item.IsStatic).ToArray();
    public IReadOnlyList<FieldSymbol> StaticFields => fields.Where(item => item.IsStatic).ToArray();
    public IReadOnlyList<string> EnumMembers => enumMembers.AsReadOnly();
    public IReadOnlyList<TypeSymbol> Interfaces => interfaces.AsReadOnly();
    public IReadOnlyList<InterfaceMemberSymbol> Members => members.AsReadOnly();
    public IReadOnlyList<FunctionSymbol> Methods => methods.AsReadOnly();
    public IReadOnlyList<PropertySymbol> Properties => properties.AsReadOnly();
    public IReadOnlyList<EventSymbol> Events => events.AsReadOnly();
    public IReadOnlyList<IndexerSymbol> Indexers => indexers.AsReadOnly();
    /// <summary>
    /// Only the Class and Entity kinds count as reference types, and every other kind gives false.
    /// </summary>
    public bool IsReferenceType => Kind is UserTypeKind.Class or UserTypeKind.Entity;
    public bool HasPrimaryConstructor { get; internal set; }
    public UserTypeSymbol? BaseType { get; internal set; }
    public bool IsAbstract { get; internal set; }
    public bool IsSealed { get; internal set; }
    /// <summary>
    /// Base fields come first, recursively: if a base declares Id and the derived type declares
    /// Radius, the result is [Id, Radius], and a third level appends its own fields after both.
    /// </summary>
    public IReadOnlyList<FieldSymbol> AllInstanceFields => BaseType is null ? InstanceFields : BaseType.AllInstanceFields.Concat(InstanceFields).ToArray();
    /// <summary>
    /// Unlike AllInstanceFields, this lists the type's own fields before the base's and includes
    /// static fields. It is evaluated lazily on each enumeration, so later additions show up. The
    /// members below use the same own-then-base order.
    /// </summary>
    public IEnumerable<FieldSymbol> AllFields => fields.Concat(BaseType?.AllFields ?? Array.Empty<FieldSymbol>());
    public IEnumerable<PropertySymbol> AllProperties => properties.Concat(BaseType?.AllProperties ?? Array.Empty<PropertySymbol>());
    public IEnumerable<EventSymbol> AllEvents => events.Concat(BaseType?.AllEvents ?? Array.Empty<EventSymbol>());
    public IEnumerable<IndexerSymbol> AllIndexers => indexers.Concat(BaseType?.AllIndexers ?? Array.Empty<IndexerSymbol>());
    public IEnumerable<FunctionSymbol> AllMethods => methods.Concat(BaseType?.AllMethods ?? Array.Empty<FunctionSymbol>());

    internal void AddField(FieldSymbol field) => fields.Add(field);
    internal void AddEnumMember(string name) => enumMembers.Add(name);
    internal void AddInterface(TypeSymbol contract) => interfaces.Add(contract);
    internal void AddMember(InterfaceMemberSymbol member) => members.Add(member);
    internal void AddMethod(FunctionSymbol method) => methods.Add(method);
    internal void AddProperty(PropertySymbol property) => properties.Add(property);
    internal void AddEvent(EventSymbol @event) => events.Add(@event);
    internal void AddIndexer(IndexerSymbol indexer) => indexers.Add(indexer);
}

public sealed class VariableSymbol
{
    /// <summary>
    /// Stores its arguments unchecked, and ParameterMode defaults to Value when no mode is given.
    /// </summary>
    internal VariableSymbol(string name, TypeSymbol type, BindingKind bindingKind, SourceSpan declarationSpan, bool isExported = false, ParameterMode parameterMode = ParameterMode.Value, bool isReferenceVariable = false)
    {
        Name = name;
        ResolvedType = type;
        BindingKind = bindingKind;
        DeclarationSpan = declarationSpan;
        IsExported = isExported;
        ParameterMode = parameterMode;
        IsReferenceVariable = isReferenceVariable;
    }
    public string Name { get; }
    /// <summary>Transitional kind alias retained while callers move to <see cref="ResolvedType"/>.</summary>
    public SemanticType Type => ResolvedType.Kind;
    public TypeSymbol ResolvedType { get; }
    /// <summary>
    /// Constant counts as read-only too, so only Mutable bindings give false.
    /// </summary>
    public bool IsReadOnly => BindingKind is BindingKind.ReadOnly or BindingKind.Constant;
    public BindingKind BindingKind { get; }
    public bool IsExported { get; }
    public ParameterMode ParameterMode { get; }
    /// <summary>True when this parameter was declared with <c>ref</c> — the function
    /// receives a reference to the caller's variable, and every write it makes is
    /// visible to the caller. Distinct from an <c>in</c> record/struct parameter, which
    /// is a mutable copy of the argument that the caller never sees change.</summary>
    public bool IsReferenceVariable { get; }
    /// <summary>
    /// Starts null and can only be assigned inside the assembly, so a null value cannot be told
    /// apart from an unset one here.
    /// </summary>
    public object? ConstantValue { get; internal set; }
    public SourceSpan DeclarationSpan { get; }
}
