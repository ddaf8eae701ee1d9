/*
 * Declares user-defined types and custom units and checks them in passes. DeclareTypeIdentity must
 * run first for each declaration: it creates or reuses one UserTypeSymbol and records it in
 * typeDeclarations and userTypes. DeclareTypeMembers then fills that symbol with fields,
 * properties, events, enum members, interface members, a base class and interfaces. Partial
 * fragments share one symbol through sharedPartialTypes, so their members merge.
 * BindFieldInitializers binds initializers that were stored earlier, and ValidateTypeContracts
 * checks abstract methods, constructors and interface members against the functions table. Units
 * go into unitRegistry with a computed scale and are later bound from it.
 */
using System.Diagnostics.CodeAnalysis;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    private void DeclareTypeIdentity(TypeDeclarationSyntax syntax)
    {
        // Maps the declaration keyword to a type kind; the parser is expected to supply only these
        // five keywords.
        var kind = syntax.KindKeyword.Kind switch {
            TokenKind.RecordKeyword => UserTypeKind.Record,
            TokenKind.StructKeyword => UserTypeKind.Structure,
            TokenKind.ClassKeyword => UserTypeKind.Class,
            TokenKind.InterfaceKeyword => UserTypeKind.Interface,
            TokenKind.EnumKeyword => UserTypeKind.Enumeration,
            _ => throw new InvalidOperationException("Unexpected user type keyword.")
        };
        // An export keyword forces public access, and any access modifiers written beside it are
        // then never resolved.
        var access = syntax.ExportKeyword is not null
            ? AccessModifier.Public
            : ResolveAccess(syntax.Modifiers, AccessModifier.Internal, syntax.Name.Span);
        if (access is not (AccessModifier.Public or AccessModifier.Internal))
            Report("SS3056", "A top-level type can only be public or internal.", syntax.AccessKeyword?.Span ?? syntax.Name.Span);
        bool isPartial = syntax.Modifiers.Any(item => item.Kind == TokenKind.PartialKeyword);
        // A name already in sharedPartialTypes means an earlier fragment created the symbol, so
        // this fragment reuses it instead of declaring a new type.
        if (sharedPartialTypes is not null && sharedPartialTypes.TryGetValue(syntax.Name.Text, out var shared))
        {
            // Even when reported, the fragment is still mapped to the shared symbol, so later
            // passes indexing typeDeclarations by this syntax still find an entry.
            if (!isPartial)
            {
                Report("SS3060", $"Type '{syntax.Name.Text}' has multiple declarations; every fragment must be partial.", syntax.Name.Span);
                typeDeclarations[syntax] = shared;
                userTypes[syntax.Name.Text] = shared;
                return;
            }
            // Type parameters are compared as name-to-constraint pairs, with a missing constraint
            // counted as "any", the same default used below when a new symbol is built.
            if (shared.Kind != kind || shared.Access != access || shared.HasPrimaryConstructor != syntax.HasPrimaryConstructor ||
                !shared.TypeParameters.SequenceEqual(syntax.TypeParameters.Select(
                    item => KeyValuePair.Create(item.Name.Text, item.Constraint?.Text ?? "any"))))
                Report("SS3060", $"Partial declaration '{syntax.Name.Text}' has incompatible kind, accessibility, generic parameters, or constructor form.", syntax.Name.Span);
            typeDeclarations[syntax] = shared;
            userTypes[syntax.Name.Text] = shared;
            return;
        }
        var symbol = new UserTypeSymbol(syntax.Name.Text, kind, access, syntax.Name.Span, assemblyBoundary)
        {
            HasPrimaryConstructor = syntax.HasPrimaryConstructor,
            IsAbstract = syntax.Modifiers.Any(item => item.Kind == TokenKind.AbstractKeyword),
            IsSealed = syntax.Modifiers.Any(item => item.Kind == TokenKind.SealedKeyword)
        };
        if (symbol.IsAbstract && symbol.IsSealed)
            Report("SS3061", $"Type '{symbol.Name}' cannot be both abstract and sealed.", syntax.Name.Span);
        // Parameter names use the language's identifier comparer, so duplicates are detected under
        // the same case rules as every other identifier.
        var parameters = new Dictionary<string, string>(options.IdentifierComparer);
        foreach (var parameter in syntax.TypeParameters)
        {
            // A parameter whose name is missing was already reported by the parser.
            if (parameter.Name.IsMissing) continue;
            var constraint = parameter.Constraint?.Text ?? "any";
            // Besides the four keyword constraints, only an interface already present in userTypes
            // is accepted. Parameter.Constraint cannot be null when reported, because a missing
            // constraint becomes "any", which passes.
            if (constraint is not ("any" or "value" or "reference" or "numeric") &&
                !(userTypes.TryGetValue(constraint, out var target) && target.Kind == UserTypeKind.Interface))
                Report("SS3047", $"Unknown generic constraint '{constraint}'. Use value, reference, or numeric.", parameter.Constraint!.Span);
            if (!parameters.TryAdd(parameter.Name.Text, constraint))
                Report("SS3047", $"Generic parameter '{parameter.Name.Text}' is declared more than once.", parameter.Name.Span);
        }
        symbol.TypeParameters = parameters;
        // On a name clash the diagnostic is reported, but the new symbol is still mapped from its
        // syntax below, so its members are declared against a symbol that userTypes does not hold.
        if (!userTypes.TryAdd(symbol.Name, symbol))
            Report("SS3040", $"A type named '{symbol.Name}' is already declared.", syntax.Name.Span);
        // The symbol is published for sharing when it is partial or when its name is listed in
        // sharedPartialNames, so a later partial fragment of that name joins this symbol.
        if (sharedPartialTypes is not null && (isPartial || sharedPartialNames?.Contains(symbol.Name) == true))
            sharedPartialTypes[symbol.Name] = symbol;
        typeDeclarations[syntax] = symbol;
    }

    private void DeclareTypeMembers(TypeDeclarationSyntax syntax)
    {
        // The indexer throws if DeclareTypeIdentity has not yet run for this syntax.
        var symbol = typeDeclarations[syntax];
        // ResolveType reads declaringTypeParameters, so this type's generic parameters are
        // installed while its members are resolved, and the previous set is put back at the end.
        var previousTypeParameters = declaringTypeParameters;
        declaringTypeParameters = symbol.TypeParameters;
        // Seeding from members already on the symbol lets a later partial fragment detect names
        // declared by an earlier one. Fields, properties, events and enum members share this one
        // namespace.
        var names = new HashSet<string>(symbol.Fields.Select(item => item.Name)
            .Concat(symbol.Properties.Select(item => item.Name))
            .Concat(symbol.Events.Select(item => item.Name)), options.IdentifierComparer);

        foreach (var field in syntax.Fields)
        {
            // A field whose name is missing was already reported by the parser.
            if (field.Name.IsMissing || string.IsNullOrWhiteSpace(field.Name.Text))
                continue;
            if (!names.Add(field.Name.Text))
            {
                Report("SS3041", $"Field '{field.Name.Text}' is declared more than once in '{symbol.Name}'.", field.Name.Span);
                continue;
            }
            var access = ResolveAccess(field.Modifiers, AccessModifier.Private, field.Name.Span);
            // readonly always wins. Otherwise a field is mutable when it is marked mutable or its
            // type is a class or struct. For example, an unmarked record field is immutable, and
            // an unmarked struct field is mutable.
            bool mutable = field.ReadOnlyKeyword is null && (field.MutableKeyword is not null ||
                symbol.Kind is UserTypeKind.Class or UserTypeKind.Structure);
            if (symbol.Kind == UserTypeKind.Record && field.MutableKeyword is not null)
                Report("SS3041", "Record fields are immutable; use a struct or class for mutable storage.", field.MutableKeyword.Span);
            if (field.ReadOnlyKeyword is not null && field.MutableKeyword is not null)
                Report("SS3056", "A field cannot be both readonly and mutable.", field.MutableKeyword.Span);
            symbol.AddField(new FieldSymbol(field.Name.Text, ResolveType(field.Type), mutable, field.StaticKeyword is not null,
                access, field.Name.Span, field.Initializer));
        }

        foreach (var property in syntax.Properties)
        {
            if (!names.Add(property.Name.Text))
            {
                Report("SS3041", $"Member '{property.Name.Text}' is declared more than once in '{symbol.Name}'.", property.Name.Span);
                continue;
            }
            // Accessors inherit the property's access unless they carry their own modifiers. A
            // setter's access is null when the property has no setter.
            var access = ResolveAccess(property.Modifiers, AccessModifier.Private, property.Name.Span);
            var getterAccess = ResolveAccess(property.Getter.Modifiers, access, property.Getter.Keyword.Span);
            var setterAccess = property.Setter is null ? null : (AccessModifier?)ResolveAccess(property.Setter.Modifiers, access,
                property.Setter.Keyword.Span);
            // Reported when an explicit accessor modifier is not more restrictive than the
            // property's own access, for example 'public get' on a public property.
            if (property.Getter.Modifiers.Count > 0 && !IsMoreRestrictive(getterAccess, access))
                Report("SS3056", "An accessor modifier must be more restrictive than its property.", property.Getter.Keyword.Span);
            if (property.Setter?.Modifiers.Count > 0 && !IsMoreRestrictive(setterAccess!.Value, access))
                Report("SS3056", "An accessor modifier must be more restrictive than its property.", property.Setter.Keyword.Span);
            var type = ResolveType(property.Type);
            // Automatic means the getter has no body and the setter is either absent or also
            // bodiless, so a get-only automatic property qualifies.
            bool automatic = property.Getter.Body is null && property.Setter?.Body is null;
            if (!automatic && property.Initializer is not null)
                Report("SS3059", "Only an automatic property may declare an initializer.", property.Initializer.Span);
            // An automatic property stores its value in a private, non-static field named with the
            // "__ss_prop_" prefix. That field is writable only when a setter exists and carries
            // the property initializer, so BindFieldInitializers binds it like any other field.
            var backing = automatic ? new FieldSymbol("__ss_prop_" + property.Name.Text, type,
                property.Setter is not null, false, AccessModifier.Private, property.Name.Span, property.Initializer) : null;
            if (backing is not null)
                symbol.AddField(backing);
            symbol.AddProperty(new PropertySymbol(property.Name.Text, type, access, getterAccess, setterAccess, backing,
                property.Name.Span));
        }

        foreach (var @event in syntax.Events)
        {
            if (!names.Add(@event.Name.Text))
            {
                Report("SS3041", $"Member '{@event.Name.Text}' is declared more than once in '{symbol.Name}'.", @event.Name.Span);
                continue;
            }
            var eventType = ResolveType(@event.Type);
            // These diagnostics do not stop registration, so the event is still added after an
            // error is reported.
            if (symbol.Kind != UserTypeKind.Class)
                Report("SS3064", "Field-like events are currently valid only in classes.", @event.EventKeyword.Span);
            if (eventType.Kind != SemanticType.Callable)
                Report("SS3064", $"Event '{@event.Name.Text}' must use an Action or Func callable type.", @event.Type.Span);
            var access = ResolveAccess(@event.Modifiers, AccessModifier.Private, @event.Name.Span);
            symbol.AddEvent(new EventSymbol(@event.Name.Text, eventType, access, symbol, @event.Name.Span));
        }

        foreach (var member in syntax.EnumMembers)
        {
            // Enum members are checked against the shared name set, so an enum member that repeats
            // a field or property name is reported as a duplicate.
            if (!names.Add(member.Text)) Report("SS3041", $"Enumeration member '{member.Text}' is duplicated.", member.Span);
            else symbol.AddEnumMember(member.Text);
        }

        foreach (var member in syntax.Members)
        {
            if (symbol.Kind != UserTypeKind.Interface)
            { Report("SS3042", "Only interfaces may declare member contracts.", member.Span); continue; }
            // Interface members are told apart by name and parameter count only, so two contracts
            // with the same name and arity but different parameter types count as duplicates.
            if (symbol.Members.Any(candidate => NameEquals(candidate.Name, member.Name.Text) &&
                candidate.ParameterTypes.Count == member.Parameters.Count))
            { Report("SS3041", $"Interface member '{member.Name.Text}' is duplicated.", member.Name.Span); continue; }
            // A member contract is private only when written with the private keyword; every other
            // case, including protected or internal, becomes public.
            symbol.AddMember(new InterfaceMemberSymbol(member.Name.Text,
                member.Parameters.Select(parameter => ResolveType(parameter.Type)).ToArray(),
                ResolveType(member.ReturnType),
                member.AccessKeyword?.Kind == TokenKind.PrivateKeyword ? AccessModifier.Private : AccessModifier.Public, member.Name.Span));
        }

        foreach (var contractSyntax in syntax.Interfaces)
        {
            var contract = ResolveType(contractSyntax);
            // The first listed class becomes the base of a class that has none yet. A rejected
            // sealed or cyclic base leaves BaseType null, so a later listed class is tried the
            // same way.
            if (contract.UserType?.Kind == UserTypeKind.Class && symbol.Kind == UserTypeKind.Class && symbol.BaseType is null)
            {
                if (contract.UserType.IsSealed)
                    Report("SS3061", $"Class '{contract.UserType.Name}' is sealed and cannot be inherited.", contractSyntax.Span);
                else if (ReferenceEquals(contract.UserType, symbol) || IsDerivedFrom(contract.UserType, symbol))
                    Report("SS3061", $"Class inheritance involving '{symbol.Name}' is cyclic.", contractSyntax.Span);
                else symbol.BaseType = contract.UserType;
                continue;
            }
            // Anything that is not an interface is reported here, including a second base class, a
            // non-class base, or a class listed on a non-class type.
            if (contract.UserType?.Kind != UserTypeKind.Interface)
                Report("SS3042", $"'{contract}' is not an interface contract, or a base class is already declared.", contractSyntax.Span);
            else if (ReferenceEquals(contract.UserType, symbol) || symbol.Interfaces.Any(item => ReferenceEquals(item.UserType, contract.UserType)))
                Report("SS3042", $"Interface '{contract.UserType.Name}' is duplicated or cyclic on '{symbol.Name}'.", contractSyntax.Span);
            else symbol.AddInterface(contract);
        }

        declaringTypeParameters = previousTypeParameters;
    }

    private void BindFieldInitializers()
    {
        // Distinct is needed because partial fragments map several syntax nodes to one symbol. The
        // Initializer-is-null filter ensures that each field is bound once.
        foreach (var symbol in typeDeclarations.Values.Distinct())
            foreach (var field in symbol.Fields.Where(item => item.InitializerSyntax is not null && item.Initializer is null))
            {
                // The expression is bound with the field type as its target and then explicitly
                // converted to that type.
                var unconverted = BindExpression(field.InitializerSyntax!, field.Type);
                field.Initializer = BindConversion(unconverted, field.Type, field.InitializerSyntax!.Span);
            }
    }

    private AccessModifier ResolveAccess(IReadOnlyList<SyntaxToken> modifiers, AccessModifier defaultAccess, SourceSpan declarationSpan)
    {
        // Access keywords are taken in source order. For example, "internal protected" matches
        // neither two-token pattern below, so it is reported at its second token and falls back to
        // the default.
        var access = modifiers.Where(token => token.Kind is TokenKind.PublicKeyword or TokenKind.PrivateKeyword or TokenKind.InternalKeyword or TokenKind.ProtectedKeyword).ToArray();
        if (access.Length == 0) return defaultAccess;
        if (access.Length == 1)
            return access[0].Kind switch {
                TokenKind.PublicKeyword => AccessModifier.Public,
                TokenKind.PrivateKeyword => AccessModifier.Private,
                TokenKind.InternalKeyword => AccessModifier.Internal,
                TokenKind.ProtectedKeyword => AccessModifier.Protected,
                _ => defaultAccess
            };
        if (access.Length == 2 && access[0].Kind == TokenKind.ProtectedKeyword && access[1].Kind == TokenKind.InternalKeyword)
            return AccessModifier.ProtectedInternal;
        if (access.Length == 2 && access[0].Kind == TokenKind.PrivateKeyword && access[1].Kind == TokenKind.ProtectedKeyword)
            return AccessModifier.PrivateProtected;
        Report("SS3056", "Invalid or duplicated accessibility modifiers.", access[1].Span);
        return defaultAccess;
    }

    private static bool IsMoreRestrictive(AccessModifier accessor, AccessModifier property)
        => property switch {
            AccessModifier.Public => accessor != AccessModifier.Public,
            AccessModifier.ProtectedInternal => accessor is AccessModifier.Internal or AccessModifier.Protected
                or AccessModifier.PrivateProtected or AccessModifier.Private,
            AccessModifier.Internal or AccessModifier.Protected => accessor is AccessModifier.PrivateProtected or AccessModifier.Private,
            AccessModifier.PrivateProtected => accessor == AccessModifier.Private,
            _ => false
        };

    /// <summary>
    /// A function with no declaring type is a free function and is always accessible.
    /// </summary>
    private bool CanAccess(FunctionSymbol function)
        => function.DeclaringType is null || CanAccess(function.Access, function.DeclaringType);

    /// <summary>
    /// Rules depend on currentFunction: outside any function, private, protected and private
    /// protected members are inaccessible. Internal compares assembly boundaries by reference.
    /// </summary>
    private bool CanAccess(AccessModifier access, UserTypeSymbol declaringType)
        => access switch {
            AccessModifier.Public => true,
            AccessModifier.Internal => ReferenceEquals(declaringType.AssemblyBoundary, assemblyBoundary),
            AccessModifier.Private => ReferenceEquals(currentFunction?.DeclaringType, declaringType),
            AccessModifier.PrivateProtected => currentFunction?.DeclaringType is { } owner &&
                ReferenceEquals(declaringType.AssemblyBoundary, owner.AssemblyBoundary) && IsDerivedFrom(owner, declaringType),
            AccessModifier.Protected => currentFunction?.DeclaringType is { } owner && IsDerivedFrom(owner, declaringType),
            AccessModifier.ProtectedInternal => !ReferenceEquals(declaringType.AssemblyBoundary, assemblyBoundary)
                ? currentFunction?.DeclaringType is { } owner && IsDerivedFrom(owner, declaringType) : true,
            _ => false
        };

    /// <summary>
    /// The walk starts at the candidate itself, so a type counts as derived from itself.
    /// </summary>
    private static bool IsDerivedFrom(UserTypeSymbol? candidate, UserTypeSymbol baseType)
    {
        for (UserTypeSymbol? current = candidate; current is not null; current = current.BaseType)
            if (ReferenceEquals(current, baseType)) return true;
        return false;
    }

    private void ValidateTypeContracts()
    {
        // An interface's closure is built with its own type parameters as arguments. Because
        // AllInterfaces never yields the starting type directly, finding the interface in its own
        // closure means its inheritance is cyclic.
        foreach (var contract in typeDeclarations.Values.Distinct().Where(candidate => candidate.Kind == UserTypeKind.Interface))
            if (AllInterfaces(TypeSymbol.User(contract, contract.TypeParameters.Keys.Select(TypeSymbol.TypeParameter).ToArray())).Any(item => ReferenceEquals(item.UserType, contract)))
                Report("SS3049", $"Interface inheritance for '{contract.Name}' contains a cycle.", contract.DeclarationSpan);

        foreach (var type in typeDeclarations.Values.Distinct()
            .Where(candidate => candidate.Kind is not UserTypeKind.Interface and not UserTypeKind.Enumeration))
        {
            // For a concrete type, every abstract method reachable through AllMethods needs a
            // non-abstract method declared on this type whose override chain reaches it.
            if (!type.IsAbstract)
                foreach (var abstractMethod in type.AllMethods.Where(item => item.IsAbstract))
                    if (!type.Methods.Any(candidate => !candidate.IsAbstract && OverridesMethod(candidate, abstractMethod)))
                        Report("SS3062", $"Class '{type.Name}' must implement abstract method '{MethodSourceName(abstractMethod)}'.", type.DeclarationSpan);
            if (type.Interfaces.Count > 0 && type.Kind != UserTypeKind.Class)
            {
                string diagnosticId = "SS3049";
                Report(diagnosticId,
                    $"Interface implementations currently require reference-oriented class storage; '{type.Name}' is {type.Kind.ToString().ToLowerInvariant()}.",
                    type.DeclarationSpan);
            }
            // Constructors are looked up under the name "Type_new". One whose parameter types
            // equal the instance field types in order has the primary constructor's signature.
            if (functions.TryGetValue(type.Name + "_new", out var constructors) && constructors.Any(constructor =>
                constructor.Parameters.Select(parameter => parameter.ResolvedType)
                    .SequenceEqual(type.InstanceFields.Select(field => field.Type))))
                Report("SS3045", $"A secondary constructor for '{type.Name}' duplicates the primary constructor signature.", type.DeclarationSpan);
            // A primary constructor takes only its own fields and cannot write base(...), so a
            // base whose primary constructor has fields would be constructed with no arguments.
            if (type.HasPrimaryConstructor && type.BaseType is { HasPrimaryConstructor: true } positionalBase && positionalBase.InstanceFields.Count != 0)
                Report("SS3044", $"Constructor '{positionalBase.Name}' expects {positionalBase.InstanceFields.Count} argument(s), but received 0.", type.DeclarationSpan);

            // The type is instantiated with its own parameters, so interface type arguments are
            // expressed in terms of those parameters.
            var selfType = TypeSymbol.User(type, type.TypeParameters.Keys.Select(TypeSymbol.TypeParameter).ToArray());
            foreach (var contractType in AllInterfaces(selfType))
            foreach (var member in InstantiatedMembers(contractType).Where(candidate => candidate.Access == AccessModifier.Public))
            {
                string suffix = member.Name;
                string functionName = type.Name + "_" + suffix;
                if (!functions.TryGetValue(functionName, out var candidates) || !candidates.Any(candidate => ImplementsContract(candidate, type, member)))
                    Report("SS3049", $"Type '{type.Name}' does not implement interface member '{contractType.UserType!.Name}.{member.Name}'.", type.DeclarationSpan);
            }
        }
    }

    private static bool OverridesMethod(FunctionSymbol candidate, FunctionSymbol target)
    {
        // Follows the OverriddenMethod chain from the candidate, so an override of an override
        // still satisfies the abstract target.
        for (var current = candidate; current is not null; current = current.OverriddenMethod)
            if (ReferenceEquals(current, target)) return true;
        return false;
    }

    private IEnumerable<TypeSymbol> AllInterfaces(TypeSymbol type)
    {
        // Interfaces are deduplicated by their symbol, so one interface reached with different
        // type arguments is yielded only once, with the arguments of the first path found.
        var seen = new HashSet<UserTypeSymbol>();
        var pending = new Stack<TypeSymbol>();
        var inheritedType = type;
        // Interfaces declared on the type and on each base class are all collected. A base is
        // re-expressed with its own parameters as arguments, so its substitutions map each name to
        // itself.
        for (var current = type.UserType; current is not null; current = current.BaseType)
        {
            var substitutions = TypeSubstitutions(inheritedType);
            // Pushing in reverse makes the stack pop interfaces in declaration order.
            foreach (var inherited in current.Interfaces.Reverse())
                pending.Push(SubstituteType(inherited, substitutions));
            if (current.BaseType is not null)
                inheritedType = TypeSymbol.User(current.BaseType,
                    current.BaseType.TypeParameters.Keys.Select(TypeSymbol.TypeParameter).ToArray());
        }

        // Depth-first walk over inherited interfaces. As an iterator, it runs only when the caller
        // enumerates it.
        while (pending.Count > 0)
        {
            var current = pending.Pop();
            if (!seen.Add(current.UserType!)) continue;
            yield return current;
            var substitutions = TypeSubstitutions(current);
            foreach (var inherited in current.UserType!.Interfaces.Reverse())
                pending.Push(SubstituteType(inherited, substitutions));
        }
    }

    private IEnumerable<InterfaceMemberSymbol> AllInterfaceMembers(TypeSymbol type)
        => InstantiatedMembers(type).Concat(AllInterfaces(type).SelectMany(InstantiatedMembers));

    /// <summary>
    /// Returns new member symbols whose parameter and return types have the contract's type
    /// arguments substituted. The declared members are never modified.
    /// </summary>
    private static IEnumerable<InterfaceMemberSymbol> InstantiatedMembers(TypeSymbol contract)
    {
        var substitutions = TypeSubstitutions(contract);
        return contract.UserType!.Members.Select(member => new InterfaceMemberSymbol(member.Name,
            member.ParameterTypes.Select(item => SubstituteType(item, substitutions)).ToArray(),
            SubstituteType(member.ReturnType, substitutions), member.Access, member.DeclarationSpan));
    }

    /// <summary>
    /// Pairs type parameter names with arguments by position. For a contract declared with T and U
    /// and used with two arguments, T maps to the first and U to the second; Zip stops at the
    /// shorter list.
    /// </summary>
    private static Dictionary<string, TypeSymbol> TypeSubstitutions(TypeSymbol type)
        => type.UserType!.TypeParameters.Keys.Zip(type.TypeArguments, (name, argument) => (name, argument))
            .ToDictionary(item => item.name, item => item.argument, StringComparer.Ordinal);

    private static bool ImplementsContract(FunctionSymbol function, UserTypeSymbol type, InterfaceMemberSymbol member)
    {
        // The implementing function takes the receiver as its first parameter, so it must have one
        // more parameter than the contract, and that parameter's type must be this type. For
        // example, a one-parameter member requires a two-parameter function.
        if (function.Parameters.Count != member.ParameterTypes.Count + 1 ||
            !ReferenceEquals(function.Parameters[0].ResolvedType.UserType, type) || !function.ReturnType.Equals(member.ReturnType))
            return false;
        return function.Parameters.Skip(1).Select(parameter => parameter.ResolvedType).SequenceEqual(member.ParameterTypes);
    }

    private BoundStatement BindTypeDeclaration(TypeDeclarationSyntax syntax)
    {
        // Only file-scope types are declared by DeclareSymbols; one inside a block is reported.
        if (typeDeclarations.TryGetValue(syntax, out var type)) return new BoundUserTypeDeclaration(type, syntax.Span);
        return ReportNotAtFileScope("Type", syntax.KindKeyword);
    }

    /// <summary>Reports a declaration that is taken only from file scope but stands inside a block.</summary>
    private BoundBlock ReportNotAtFileScope(string kind, SyntaxToken keyword)
    {
        Report("SS3014", $"{kind} declarations are supported only at file scope.", keyword.Span);
        return new BoundBlock([], keyword.Span);
    }

    private void RegisterUnit(UnitDeclarationSyntax syntax)
    {
        // The definition must be a single quantity literal whose unit terms resolve, for example
        // 201.168 m.
        if (syntax.Definition is not QuantityExpressionSyntax definition || !TryResolveUnitExpression(definition.Terms, out var resolved))
        {
            Report("SS3030", "A custom unit must be defined by one finite positive quantity literal, for example 'unit furlong = 201.168 m'.", syntax.Definition.Span);
            return;
        }
        if (resolved.Kind == QuantityKind.TemperaturePoint)
        {
            Report("SS3032", "An affine temperature point cannot define a multiplicative custom unit; use a temperature difference unit.", syntax.Definition.Span);
            return;
        }
        // Short-circuiting means the registry is only changed after the magnitude parses and is
        // positive and finite. The stored scale is the magnitude times the resolved unit's scale:
        // 2 of a unit with scale 1000 gives 2000. A NaN magnitude passes the <= 0 test but fails
        // IsFinite.
        if (!TryParseQuantityMagnitude(definition.Number.LiteralToken, out var magnitude) || magnitude <= 0 || !double.IsFinite(magnitude) ||
            !unitRegistry.TryAdd(syntax.Identifier.Text, resolved.Dimension, magnitude * resolved.Scale, resolved.Kind))
            Report("SS3030", $"Unit symbol '{syntax.Identifier.Text}' is duplicate or has an invalid scale.", syntax.Identifier.Span);
    }

    private BoundUnitDeclaration BindUnitDeclaration(UnitDeclarationSyntax syntax)
    {
        UnitDefinition unit;
        // If registration failed, the declaration binds to a dimensionless unit with scale 1, so
        // binding continues after the reported diagnostic.
        if (!unitRegistry.TryGet(syntax.Identifier.Text, out unit!))
            unit = new UnitDefinition(syntax.Identifier.Text, PhysicalDimension.Dimensionless, 1, 0, QuantityKind.Linear);
        return new BoundUnitDeclaration(unit, syntax.Span);
    }
}
