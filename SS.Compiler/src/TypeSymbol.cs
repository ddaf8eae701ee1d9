/*
 * TypeSymbol is an immutable description of one compiler type. Primitive types are cached
 * singletons. Structural types (arrays, scientific vectors/matrices/tensors, views, optionals,
 * results, tuples, quantities, user types, type parameters, callables and tasks) come from factory
 * methods that check their arguments and fill the single private constructor. Equality is
 * structural and chosen per Kind, hashing mixes every stored field, and ToString renders a
 * readable type name such as "Matrix<double>[3,?]" or "Func<int, bool>".
 */
namespace SS.Compiler;

public sealed class TypeSymbol : IEquatable<TypeSymbol>
{
    /// <summary>
    /// Each primitive has exactly one shared instance; FromPrimitive returns these same objects,
    /// and Equals treats any two symbols of the same primitive Kind as equal.
    /// </summary>
    public static TypeSymbol Error { get; } = new(SemanticType.Error, null, null);
    public static TypeSymbol Int { get; } = new(SemanticType.Int, null, null);
    public static TypeSymbol Long { get; } = new(SemanticType.Long, null, null);
    public static TypeSymbol Float { get; } = new(SemanticType.Float, null, null);
    public static TypeSymbol Double { get; } = new(SemanticType.Double, null, null);
    public static TypeSymbol ComplexFloat { get; } = new(SemanticType.ComplexFloat, null, null);
    public static TypeSymbol ComplexDouble { get; } = new(SemanticType.ComplexDouble, null, null);
    public static TypeSymbol Decimal { get; } = new(SemanticType.Decimal, null, null);
    public static TypeSymbol Bool { get; } = new(SemanticType.Bool, null, null);
    public static TypeSymbol String { get; } = new(SemanticType.String, null, null);
    public static TypeSymbol Unit { get; } = new(SemanticType.Unit, null, null);
    public static TypeSymbol TypeInfo { get; } = new(SemanticType.TypeInfo, null, null);
    public static TypeSymbol CancellationTokenSource { get; } = new(SemanticType.CancellationTokenSource, null, null);
    public static TypeSymbol CancellationToken { get; } = new(SemanticType.CancellationToken, null, null);
    public static TypeSymbol AtomicInt32 { get; } = new(SemanticType.AtomicInt32, null, null);
    public static TypeSymbol MemoryMap { get; } = new(SemanticType.MemoryMap, null, null);
    public static TypeSymbol ChunkedData { get; } = new(SemanticType.ChunkedData, null, null);
    public static TypeSymbol DataStream { get; } = new(SemanticType.DataStream, null, null);
    public static TypeSymbol BinaryStream { get; } = new(SemanticType.BinaryStream, null, null);
    public static TypeSymbol TcpClient { get; } = new(SemanticType.TcpClient, null, null);
    public static TypeSymbol TcpListener { get; } = new(SemanticType.TcpListener, null, null);

    /// <summary>
    /// Only the factories below call this, and each sets just the fields its Kind uses. Null lists
    /// become empty arrays, so ElementTypes, TypeArguments and Shape are never null. Shape is
    /// copied with ToArray, so later changes to the caller's list do not reach the symbol.
    /// </summary>
    private TypeSymbol(SemanticType kind, TypeSymbol? elementType, IReadOnlyList<TypeSymbol>? elements,
                       PhysicalDimension? dimension = null,
                       QuantityKind quantityKind = QuantityKind.Linear,
                       UnitDefinition? preferredUnit = null,
                       UserTypeSymbol? userType = null,
                       string? parameterName = null,
                       IReadOnlyList<TypeSymbol>? typeArguments = null,
                       ScientificContainerKind scientificContainer = ScientificContainerKind.None,
                       IReadOnlyList<int>? shape = null)
    {
        Kind = kind;
        ElementType = elementType;
        // Array, View, Optional and Task keep their single inner type in ElementType, and Result
        // and Tuple use ElementTypes. Callable uses both: parameters go in ElementTypes and the
        // return type in ElementType. Quantity keeps its scalar type in ElementType.
        ElementTypes = elements ?? Array.Empty<TypeSymbol>();
        Dimension = dimension;
        QuantityKind = quantityKind;
        PreferredUnit = preferredUnit;
        UserType = userType;
        ParameterName = parameterName;
        TypeArguments = typeArguments ?? Array.Empty<TypeSymbol>();
        ScientificContainer = scientificContainer;
        Shape = shape?.ToArray() ?? Array.Empty<int>();
    }

    public SemanticType Kind { get; }
    public TypeSymbol? ElementType { get; }
    public IReadOnlyList<TypeSymbol> ElementTypes { get; }
    public PhysicalDimension? Dimension { get; }
    public QuantityKind QuantityKind { get; }
    public UnitDefinition? PreferredUnit { get; }
    public UserTypeSymbol? UserType { get; }
    public string? ParameterName { get; }
    public IReadOnlyList<TypeSymbol> TypeArguments { get; }
    public ScientificContainerKind ScientificContainer { get; }
    public IReadOnlyList<int> Shape { get; }
    public bool IsScientificContainer => ScientificContainer != ScientificContainerKind.None;

    public static TypeSymbol ArrayOf(TypeSymbol elementType)
    {
        ArgumentNullException.ThrowIfNull(elementType);
        return new TypeSymbol(SemanticType.Array, elementType, null);
    }

    public static TypeSymbol ScientificArrayOf(
        TypeSymbol elementType,
        ScientificContainerKind kind,
        IReadOnlyList<int> shape)
    {
        ArgumentNullException.ThrowIfNull(elementType);
        ArgumentNullException.ThrowIfNull(shape);
        // Vector requires rank 1 and Matrix rank 2. Tensor accepts any rank, so for it only the
        // non-empty and extent checks below apply. Any other kind, including None, is rejected
        // here.
        int expectedRank = kind switch
        {
            ScientificContainerKind.Vector => 1,
            ScientificContainerKind.Matrix => 2,
            ScientificContainerKind.Tensor => shape.Count,
            _ => throw new ArgumentException(
                "A scientific container kind is required.",
                nameof(kind))
        };
        // An extent may be -1 (ToString prints it as "?") or any non-negative size. For example,
        // Matrix with [3,-1] passes, Matrix with [3] fails because 1 ≠ 2, and [3,-2] fails the
        // extent check. An empty shape always fails, even for Tensor.
        if (shape.Count == 0 || shape.Count != expectedRank ||
            shape.Any(extent => extent < -1))
        {
            throw new ArgumentException("The scientific shape does not match its container rank.",
                                        nameof(shape));
        }

        // Scientific containers share Kind Array with plain arrays. Equals tells them apart
        // through ScientificContainer and Shape, so double[] and Vector<double>[3] are different
        // types.
        return new TypeSymbol(
            SemanticType.Array, elementType, null, null, QuantityKind.Linear, null, null, null,
            null, kind, shape);
    }

    public static TypeSymbol ViewOf(TypeSymbol elementType)
    {
        ArgumentNullException.ThrowIfNull(elementType);
        return new TypeSymbol(SemanticType.View, elementType, null);
    }

    public static TypeSymbol OptionalOf(TypeSymbol elementType)
    {
        ArgumentNullException.ThrowIfNull(elementType);
        // Optionals collapse: wrapping Optional<int> again returns the same symbol instead of
        // Optional<Optional<int>>.
        return elementType.Kind == SemanticType.Optional
            ? elementType
            : new TypeSymbol(SemanticType.Optional, elementType, null);
    }

    public static TypeSymbol ResultOf(TypeSymbol valueType, TypeSymbol errorType)
    {
        ArgumentNullException.ThrowIfNull(valueType);
        ArgumentNullException.ThrowIfNull(errorType);
        // Order matters: ToString and Equals read index 0 as the value type and index 1 as the
        // error type.
        return new TypeSymbol(SemanticType.Result, null, [valueType, errorType]);
    }

    public static TypeSymbol TupleOf(IReadOnlyList<TypeSymbol> elementTypes)
    {
        ArgumentNullException.ThrowIfNull(elementTypes);
        return new TypeSymbol(SemanticType.Tuple, null, elementTypes.ToArray());
    }

    public static TypeSymbol Quantity(UnitDefinition unit, TypeSymbol? scalarType = null)
    {
        ArgumentNullException.ThrowIfNull(unit);
        // Dimension and kind come from the unit, and the unit is kept as the preferred display
        // unit. The scalar type defaults to Double when none is given.
        return new TypeSymbol(SemanticType.Quantity, scalarType ?? Double, null,
                              unit.Dimension, unit.Kind, unit);
    }

    public static TypeSymbol Quantity(
        PhysicalDimension dimension,
        QuantityKind kind = QuantityKind.Linear,
        UnitDefinition? preferredUnit = null,
        TypeSymbol? scalarType = null)
    {
        ArgumentNullException.ThrowIfNull(dimension);
        // With no preferred unit, ToString falls back to showing the dimension for real scalars.
        return new TypeSymbol(
            SemanticType.Quantity, scalarType ?? Double, null, dimension, kind, preferredUnit);
    }

    public static TypeSymbol User(UserTypeSymbol declaration,
                                  IReadOnlyList<TypeSymbol>? typeArguments = null)
    {
        ArgumentNullException.ThrowIfNull(declaration);
        return new TypeSymbol(
            SemanticType.User, null, null, null, QuantityKind.Linear, null, declaration, null,
            typeArguments);
    }

    public static TypeSymbol TypeParameter(string name)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name);
        return new TypeSymbol(
            SemanticType.TypeParameter, null, null, null, QuantityKind.Linear, null, null, name);
    }

    public static TypeSymbol Callable(IReadOnlyList<TypeSymbol> parameterTypes, TypeSymbol returnType)
    {
        ArgumentNullException.ThrowIfNull(parameterTypes);
        ArgumentNullException.ThrowIfNull(returnType);
        // The return type goes in ElementType and a copy of the parameters goes in ElementTypes,
        // which matches how Equals and ToString read callables.
        return new TypeSymbol(SemanticType.Callable, returnType, parameterTypes.ToArray());
    }

    public static TypeSymbol TaskOf(TypeSymbol resultType)
    {
        ArgumentNullException.ThrowIfNull(resultType);
        return new TypeSymbol(SemanticType.Task, resultType, null);
    }

    /// <summary>
    /// Only kinds that need no inner type information map to a singleton. Structural kinds such as
    /// Array or Tuple throw because they have to go through their own factories.
    /// </summary>
    internal static TypeSymbol FromPrimitive(SemanticType type) => type switch
    {
        SemanticType.Error => Error,
        SemanticType.Int => Int,
        SemanticType.Long => Long,
        SemanticType.Float => Float,
        SemanticType.Double => Double,
        SemanticType.ComplexFloat => ComplexFloat,
        SemanticType.ComplexDouble => ComplexDouble,
        SemanticType.Decimal => Decimal,
        SemanticType.Bool => Bool,
        SemanticType.String => String,
        SemanticType.Unit => Unit,
        SemanticType.TypeInfo => TypeInfo,
        SemanticType.CancellationTokenSource => CancellationTokenSource,
        SemanticType.CancellationToken => CancellationToken,
        SemanticType.AtomicInt32 => AtomicInt32,
        SemanticType.MemoryMap => MemoryMap,
        SemanticType.ChunkedData => ChunkedData,
        SemanticType.DataStream => DataStream,
        SemanticType.BinaryStream => BinaryStream,
        SemanticType.TcpClient => TcpClient,
        SemanticType.TcpListener => TcpListener,
        _ => throw new ArgumentException("A structural type requires its element information.",
                                         nameof(type))
    };

    public bool Equals(TypeSymbol? other)
    {
        // Different Kinds are never equal, so each branch below can assume that both sides were
        // built by the same factory.
        if (other is null || Kind != other.Kind) return false;
        return Kind switch
        {
            SemanticType.Array => ElementType!.Equals(other.ElementType) &&
                                  ScientificContainer == other.ScientificContainer &&
                                  Shape.SequenceEqual(other.Shape),
            SemanticType.Optional or SemanticType.View or SemanticType.Task =>
                ElementType!.Equals(other.ElementType),
            SemanticType.Result or SemanticType.Tuple or SemanticType.Callable =>
                ElementTypes.SequenceEqual(other.ElementTypes) &&
                (Kind != SemanticType.Callable || ElementType!.Equals(other.ElementType)),
            SemanticType.Quantity => Equals(Dimension, other.Dimension) &&
                                     QuantityKind == other.QuantityKind &&
                                     Equals(ElementType, other.ElementType),
            SemanticType.User => ReferenceEquals(UserType, other.UserType) &&
                                 TypeArguments.SequenceEqual(other.TypeArguments),
            SemanticType.TypeParameter => string.Equals(
                ParameterName, other.ParameterName, StringComparison.Ordinal),
            _ => true
        };
    }

    public override bool Equals(object? obj) => Equals(obj as TypeSymbol);

    /// <summary>
    /// Every field is mixed in regardless of Kind. This stays consistent with Equals because the
    /// factories leave unused fields at their defaults. PreferredUnit is left out, which matches
    /// Equals ignoring it.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(Kind);
        hash.Add(ElementType);
        hash.Add(Dimension);
        hash.Add(QuantityKind);
        hash.Add(UserType);
        hash.Add(ScientificContainer);
        foreach (var extent in Shape) hash.Add(extent);
        foreach (var argument in TypeArguments) hash.Add(argument);
        hash.Add(ParameterName, StringComparer.Ordinal);
        foreach (var element in ElementTypes) hash.Add(element);
        return hash.ToHashCode();
    }

    /// <summary>
    /// Scientific arrays print negative extents as "?". Callables returning Unit print as
    /// Action&lt;params&gt;, otherwise as Func&lt;params, return&gt;; for example Callable([int],
    /// bool) gives "Func&lt;int, bool&gt;". Real quantities print their unit symbol or
    /// quantity&lt;dimension&gt;, while complex quantities also show the scalar type.
    /// </summary>
    public override string ToString() => Kind switch
    {
        SemanticType.Array when IsScientificContainer =>
            $"{ScientificContainer}<{ElementType}>[{string.Join(",",
                Shape.Select(extent => extent < 0
                    ? "?" : extent.ToString(
                        System.Globalization.CultureInfo.InvariantCulture)))}]",
        SemanticType.Array => $"{ElementType}[]",
        SemanticType.View => $"view<{ElementType}>",
        SemanticType.Tuple => "(" + string.Join(", ", ElementTypes) + ")",
        SemanticType.Callable =>
            (ElementType!.Kind == SemanticType.Unit ? "Action" : "Func") + "<" +
            string.Join(", ", ElementTypes.Concat(
                ElementType.Kind == SemanticType.Unit
                    ? Array.Empty<TypeSymbol>()
                    : [ElementType])) + ">",
        SemanticType.Task => ElementType!.Kind == SemanticType.Unit
            ? "Task" : $"Task<{ElementType}>",
        SemanticType.Optional => $"Optional<{ElementType}>",
        SemanticType.Result => $"Result<{ElementTypes[0]}, {ElementTypes[1]}>",
        SemanticType.Quantity when ElementType?.Kind is not (
            SemanticType.ComplexFloat or
            SemanticType.ComplexDouble) => PreferredUnit?.Symbol ?? $"quantity<{Dimension}>",
        SemanticType.Quantity =>
            $"quantity<{ElementType},{PreferredUnit?.Symbol ?? Dimension!.ToString()}>",
        SemanticType.ComplexFloat => "complex<f32>",
        SemanticType.ComplexDouble => "complex<f64>",
        SemanticType.User => TypeArguments.Count == 0
            ? UserType!.Name
            : UserType!.Name + "<" + string.Join(", ", TypeArguments) + ">",
        SemanticType.TypeParameter => ParameterName!,
        _ => Kind.ToString().ToLowerInvariant()
    };
}
