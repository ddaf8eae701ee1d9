/*
 * Writes C++ declarations for user types into the shared source builder. Interfaces become
 * abstract structs, and enums become scoped int32 enums with a display switch. Classes and structs
 * become structs with fields, events, collector hooks, method prototypes, constructors and adapter
 * prototypes, followed by free ss_display and ss_deep_copy_value helpers. The bodies of the
 * adapter prototypes are written afterwards by EmitInterfaceAdapters as out-of-class definitions
 * that forward to lowered functions named through the functions map. Generic interface members are
 * resolved by substituting type arguments recursively through composite types before they are
 * compared or emitted.
 */
using System.Collections.Generic;
using System.Linq;
using SS.Compiler;

namespace SS.Backend.Native;

// Extended.md §7.1 typed metadata, nominal types/inheritance, static/events, rational,
// hidden direct-call self arguments with runtime simple/complex synchronization, virtual
// dispatch, numeric assignees, routines, 2D arrays, closures, held borrows, contracts, and
// concurrency.
internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Writes one complete declaration for the type. Interfaces and enums return early, so
    /// everything after the enum branch applies only to classes and structs.
    /// </summary>
    private void EmitUserType(UserTypeSymbol type)
    {
        var full = UserTypeName(type);
        // Only public interface members are emitted, each as a pure virtual function. The
        // defaulted virtual destructor lets objects be deleted through an interface pointer.
        if (type.Kind == UserTypeKind.Interface)
        {
            if (type.TypeParameters.Count != 0) source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">");
            source.Append("struct ").Append(full);
            if (type.Interfaces.Count != 0) source.Append(" : ").Append(string.Join(", ", type.Interfaces.Select(contract => "public " + UserTypeName(contract))));
            source.AppendLine(" { virtual ~" + full + "() = default;");
            foreach (var member in type.Members.Where(item => item.Access == AccessModifier.Public))
            {
                // Parameters are named value0, value1 and so on, the same names the adapter
                // prototypes and forwarding bodies use.
                source.Append("virtual ").Append(NormalType(member.ReturnType)).Append(' ').Append(Sanitize(member.Name)).Append('(').Append(string.Join(", ", member.ParameterTypes.Select((parameter, index) => $"{NormalType(parameter)} value{index}"))).AppendLine(") = 0;");
            }
            source.AppendLine("};"); return;
        }
        if (type.Kind == UserTypeKind.Enumeration)
        {
            // Enum members are numbered by declaration order, so members A, B, C become
            // A=0,B=1,C=2; reordering the source members changes their numeric values.
            source.Append("enum class ").Append(full).Append(" : std::int32_t {").Append(string.Join(",", type.EnumMembers.Select((member, index) => $"{Sanitize(member)}={index}"))).AppendLine("};");
            // The display switch returns the source text "Type.Member" for each listed case; any
            // other value falls out of the switch and yields "?".
            source.Append("static std::string ss_display(").Append(full).Append(" value){switch(value){");
            foreach (var member in type.EnumMembers) source.Append("case ").Append(full).Append("::").Append(Sanitize(member)).Append(":return ").Append(Utf8Literal(type.Name + "." + member)).Append(';');
            source.AppendLine("}return \"?\";}");
            return;
        }
        if (type.TypeParameters.Count != 0) source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">");
        source.Append("struct ").Append(full);
        var bases = new List<string>();
        // A base class takes precedence over the collector root, so a derived type gets
        // ss_cycle_object only through its base chain.
        if (type.BaseType is not null) bases.Add("public " + UserTypeName(type.BaseType));
        else if (type.IsReferenceType) bases.Add("public ss_cycle_object"); // Extended.md §9.9 automatic collector root.
        bases.AddRange(type.Interfaces.Select(contract => "public " + UserTypeName(contract)));
        if (bases.Count != 0) source.Append(" : ").Append(string.Join(", ", bases));
        source.Append(" {");
        foreach (var field in type.Fields)
        {
            // Static fields become inline static members and use their initializer when one
            // exists. Instance fields are always value-initialized with {} here; their
            // initializers go into the constructor written further down.
            source.Append(field.IsStatic ? "inline static " : string.Empty).Append(NormalType(field.Type)).Append(' ').Append(Sanitize(field.Name));
            if (field.IsStatic && field.Initializer is not null) source.Append('{').Append(Expression(field.Initializer)).Append('}');
            else source.Append("{}");
            source.Append(';');
        }
        foreach (var @event in type.Events) source.Append("ss_event<").Append(NormalType(@event.Type)).Append("> ").Append(Sanitize(@event.Name)).Append("{};");
        // Reference types override both collector hooks. Each hook calls the base version first so
        // inherited fields are covered, then handles every instance field and event. The
        // (void)visitor cast keeps the parameter used when there is no base, field or event.
        if (type.IsReferenceType)
        {
            source.Append("void ss_cycle_edges(const ss_cycle_visitor& visitor)const override{(void)visitor;");
            if (type.BaseType is not null) source.Append(UserTypeName(type.BaseType)).Append("::ss_cycle_edges(visitor);");
            foreach (var field in type.InstanceFields) source.Append("ss_cycle_visit_value(").Append(Sanitize(field.Name)).Append(",visitor);");
            foreach (var @event in type.Events) source.Append(Sanitize(@event.Name)).Append(".ss_cycle_edges(visitor);");
            source.Append("}void ss_cycle_clear()override{");
            if (type.BaseType is not null) source.Append(UserTypeName(type.BaseType)).Append("::ss_cycle_clear();");
            foreach (var field in type.InstanceFields) source.Append("ss_cycle_clear_value(").Append(Sanitize(field.Name)).Append(");");
            foreach (var @event in type.Events) source.Append(Sanitize(@event.Name)).Append(".ss_cycle_clear();");
            source.Append('}');
        }
        // Constructors, static methods and property accessors are skipped; only instance methods
        // get in-class prototypes.
        foreach (var method in type.Methods.Where(item => !item.IsConstructor && !item.IsStatic && !IsPropertyAccessor(item)))
        {
            // Lowered method names carry the type name plus one separator character as a prefix,
            // so for type Point and method Point_move the slice yields move.
            var methodSource = method.Name[(type.Name.Length + 1)..];
            var implementsInterfaceMember = ImplementsInterfaceMember(type, methodSource, method);
            if (method.IsVirtual && !method.IsOverride) source.Append("virtual ");
            // The first lowered parameter is the hidden self argument, so it is dropped from the
            // member signature, and the index given to NativeMemberParameter counts from the first
            // visible parameter.
            source.Append(NormalType(method.ReturnType)).Append(' ').Append(Sanitize(methodSource)).Append('(')
                .Append(string.Join(", ", method.Parameters.Skip(1).Select((parameter, index) => NativeMemberParameter(parameter, index))))
                .Append(')');
            // override is added both for explicit overrides and for methods whose name and
            // signature match a member of an interface on this type or on its direct base.
            if (method.IsOverride || implementsInterfaceMember) source.Append(" override");
            if (method.IsSealedOverride) source.Append(" final");
            if (method.IsAbstract) source.Append(" =0");
            source.Append(';');
        }
        // Classes get a virtual destructor when they have a base or any virtual method among
        // AllMethods.
        if (type.Kind == UserTypeKind.Class && (type.BaseType is not null || type.AllMethods.Any(item => item.IsVirtual)))
            source.Append("virtual ~").Append(full).AppendLine("()=default;");
        // Without a primary constructor, only fields that have initializers enter the
        // member-initializer list: for fields x = 1 and y this writes Type() : x(1) {}. In every
        // other case a defaulted no-argument constructor is written, including next to the primary
        // constructor.
        if (!type.HasPrimaryConstructor && type.InstanceFields.Any(item => item.Initializer is not null))
        {
            source.Append(full).Append("() : ").Append(string.Join(", ", type.InstanceFields.Where(item => item.Initializer is not null).Select(item => Sanitize(item.Name) + "(" + Expression(item.Initializer!) + ")"))).AppendLine(" {}");
        }
        else source.Append(full).AppendLine("()=default;");
        // Extended.md §8.6 typed primary constructor parameters become public fields and this ordinary C++ constructor.
        if (type.HasPrimaryConstructor && type.InstanceFields.Count != 0)
            source.Append(full).Append('(').Append(string.Join(", ", type.InstanceFields.Select(field => NormalType(field.Type) + " value_" + Sanitize(field.Name)))).Append(')')
                .Append(" : ").Append(string.Join(", ", type.InstanceFields.Select(field => Sanitize(field.Name) + "(value_" + Sanitize(field.Name) + ")"))).AppendLine(" {}");
        // Extended.md §1.2/§8.6/§9.13: default/explicit interface adapters are emitted once.
        foreach (var member in InterfaceMembers(type).Where(member => !type.Methods.Any(method => method.Name == type.Name + "_" + member.Name)))
        {
            // Adapter prototypes are declared only for interface members that have no method named
            // Type_member; EmitInterfaceAdapters applies the same test when it writes their
            // bodies.
            source.Append(NormalType(member.ReturnType)).Append(' ').Append(Sanitize(member.Name)).Append('(')
                .Append(string.Join(", ", member.ParameterTypes.Select((parameter, index) => $"{NormalType(parameter)} value{index}"))).AppendLine(") override;");
        }
        // Only value types get a defaulted member-wise operator==.
        if (!type.IsReferenceType) source.Append("bool operator==(const ").Append(full).Append("&) const = default;");
        source.AppendLine("};");
        // displayType names the type applied to its own parameters, such as Box<T>, so that
        // helpers written outside the struct can refer to it.
        var displayType = type.TypeParameters.Count == 0 ? full : full + "<" + string.Join(", ", type.TypeParameters.Keys.Select(Sanitize)) + ">";
        if (type.TypeParameters.Count != 0) source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">");
        // The result has the form Name(a: 1, b: 2). Labels use the source field names, and values
        // use the ss_display overload for each field's type.
        source.Append("static std::string ss_display(const ").Append(displayType).Append("& value){std::string result=").Append(Utf8Literal(type.Name + "(")).Append(';');
        // When there are no instance fields the parameter would go unused, so it is cast to void.
        if (type.AllInstanceFields.Count == 0) source.Append("(void)value;");
        for (var i = 0; i < type.InstanceFields.Count; i++)
        {
            var field = type.InstanceFields[i];
            // A separator is written before every field except the first.
            if (i > 0) source.Append("result+=\", \";");
            source.Append("result+=").Append(Utf8Literal(field.Name + ": ")).Append("+ss_display(value.").Append(Sanitize(field.Name)).Append(");");
        }
        source.AppendLine("return result+\")\";}");
        if (type.IsReferenceType)
        {
            if (type.TypeParameters.Count != 0) source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">");
            // Reference values are held in shared_ptr, so this overload dereferences the pointer
            // and reuses the value overload; the pointer must therefore be non-null.
            source.Append("static std::string ss_display(const std::shared_ptr<").Append(displayType).AppendLine(">& value){return ss_display(*value);}");
        }
        // Extended.md §8.6: concrete user values have a deep-copy hook used by typed mutable bindings.
        if (!type.IsAbstract && type.TypeParameters.Count != 0) source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">");
        if (!type.IsAbstract && type.IsReferenceType)
        {
            // The copies map sends each source pointer to its clone, so a shared or cyclic
            // reference returns the existing clone, rebuilt as an aliasing shared_ptr that shares
            // the stored owner. The clone is registered before its fields are copied, so a field
            // that points back to the object finds the clone instead of recursing without end.
            // With a primary constructor, the clone is built from value-initialized arguments, one
            // per field, which are then overwritten.
            source.Append("static std::shared_ptr<").Append(displayType).Append("> ss_deep_copy_value(const std::shared_ptr<").Append(displayType).Append(">& value,ss_copy_map& copies){auto found=copies.find(value.get());if(found!=copies.end())return std::shared_ptr<").Append(displayType).Append(">(found->second,static_cast<").Append(displayType).Append("*>(found->second.get()));auto clone=ss_make_shared<").Append(displayType).Append(">(")
                .Append(type.HasPrimaryConstructor ? string.Join(", ", type.InstanceFields.Select(field => NormalType(field.Type) + "{}")) : string.Empty).AppendLine(");copies[value.get()]=clone;");
            // Each field is copied through the same map, so identity is kept across the whole
            // object graph.
            foreach (var field in type.AllInstanceFields) source.Append("clone->").Append(Sanitize(field.Name)).Append("=ss_deep_copy_value(value->").Append(Sanitize(field.Name)).AppendLine(",copies);");
            source.AppendLine("return clone;}");
        }
        else if (!type.IsAbstract)
        {
            // Value types are rebuilt by passing each field's deep copy to the constructor in
            // field order; when there are no fields, the (void) casts keep both parameters used.
            source.Append("static ").Append(displayType).Append(" ss_deep_copy_value(const ").Append(displayType).Append("& value,ss_copy_map& copies){");
            if (type.InstanceFields.Count == 0) source.Append("(void)value;(void)copies;");
            if (type.HasPrimaryConstructor || type.InstanceFields.Count == 0)
                source.Append("return ").Append(displayType).Append('(').Append(string.Join(", ", type.InstanceFields.Select(field => "ss_deep_copy_value(value." + Sanitize(field.Name) + ",copies)"))).AppendLine(");}");
            else
            {
                source.Append(displayType).Append(" copy=value;");
                foreach (var field in type.InstanceFields) source.Append("copy.").Append(Sanitize(field.Name)).Append("=ss_deep_copy_value(value.").Append(Sanitize(field.Name)).Append(",copies);");
                source.AppendLine("return copy;}");
            }
        }
    }
    /// <summary>
    /// True when an interface of the type or of its direct base has a member, counting inherited
    /// interface members, with the same name, an equal return type and parameter types equal to the
    /// method's parameters after the hidden self parameter.
    /// </summary>
    private static bool ImplementsInterfaceMember(UserTypeSymbol type, string sourceName, FunctionSymbol method)
        => type.Interfaces.Concat(type.BaseType?.Interfaces ?? []).Any(contract => GetAllInterfaceMembers(contract.UserType).Any(member => member.Name == sourceName && member.ReturnType.Equals(method.ReturnType) && member.ParameterTypes.SequenceEqual(method.Parameters.Skip(1).Select(parameter => parameter.ResolvedType))));
    /// <summary>
    /// Writes the out-of-class bodies for the adapter prototypes declared inside each class. Each
    /// body forwards to the lowered function Type_member whose first parameter has this class as
    /// its type. It wraps this in a shared_ptr with a no-op deleter, so the call takes no ownership
    /// and nothing is freed when that temporary is dropped.
    /// </summary>
    private void EmitInterfaceAdapters(BoundProgram program)
    {
        foreach (var type in program.Statements.OfType<BoundUserTypeDeclaration>().Select(item => item.Type).Where(item => item.Kind == UserTypeKind.Class && item.Interfaces.Count != 0))
        foreach (var member in InterfaceMembers(type))
        {
            // Single requires exactly one matching declaration; if there are none or several, it
            // throws InvalidOperationException.
            var method = program.Statements.OfType<BoundFunctionDeclaration>().Single(item => item.Function.Name == type.Name + "_" + member.Name && ReferenceEquals(item.Function.Parameters[0].ResolvedType.UserType, type));
            // A method the type itself lists got no adapter prototype in the struct, so no
            // forwarding body is written for it either.
            if (type.Methods.Contains(method.Function)) continue; // user-written adapter has precedence.
            if (type.TypeParameters.Count != 0) source.Append("template <").Append(string.Join(", ", type.TypeParameters.Keys.Select(item => "typename " + Sanitize(item)))).AppendLine(">");
            var ownerType = type.TypeParameters.Count == 0 ? UserTypeName(type) : UserTypeName(type) + "<" + string.Join(", ", type.TypeParameters.Keys.Select(Sanitize)) + ">";
            source.Append(NormalType(member.ReturnType)).Append(' ').Append(ownerType).Append("::").Append(Sanitize(member.Name)).Append('(')
                .Append(string.Join(", ", member.ParameterTypes.Select((parameter, index) => $"{NormalType(parameter)} value{index}"))).Append("){ ");
            // Non-void members return the forwarded result; void members only make the call.
            if (member.ReturnType.Kind != SemanticType.Void) source.Append("return ");
            // functions maps each function symbol to its emitted C++ name.
            source.Append(functions[method.Function]).Append("(std::shared_ptr<").Append(ownerType).Append(">(this,[](").Append(ownerType).Append("*){})");
            for (var i = 0; i < member.ParameterTypes.Count; i++) source.Append(", value").Append(i);
            source.AppendLine("); }");
        }
    }
    /// <summary>
    /// Collects the members of every interface the type implements, expressed in the type's own
    /// parameters. declared is the type applied to those parameters, such as Box&lt;T&gt;, so the
    /// substitutions map T to T and each interface reference keeps the type's parameter names.
    /// Distinct uses InterfaceMemberSymbol equality to drop members reached through several
    /// interfaces.
    /// </summary>
    private static IEnumerable<InterfaceMemberSymbol> InterfaceMembers(UserTypeSymbol type)
    {
        var declared = TypeSymbol.User(type, type.TypeParameters.Keys.Select(TypeSymbol.TypeParameter).ToArray());
        return type.Interfaces.SelectMany(contract => InterfaceMembers(SubstituteType(contract, TypeSubstitutions(declared)))).Distinct();
    }
    /// <summary>
    /// Returns the members declared on contract with its arguments substituted, then recurses into
    /// parent interfaces after substituting the parent reference itself. For IList&lt;U&gt;
    /// extending IEnum&lt;U&gt;, the contract IList&lt;int&gt; maps U to int, so the parent becomes
    /// IEnum&lt;int&gt;.
    /// </summary>
    private static IEnumerable<InterfaceMemberSymbol> InterfaceMembers(TypeSymbol contract)
    {
        var substitutions = TypeSubstitutions(contract);
        return contract.UserType.Members.Select(member => new InterfaceMemberSymbol(member.Name, member.ParameterTypes.Select(item => SubstituteType(item, substitutions)).ToArray(), SubstituteType(member.ReturnType, substitutions), member.Access, member.DeclarationSpan))
            .Concat(contract.UserType.Interfaces.SelectMany(parent => InterfaceMembers(SubstituteType(parent, substitutions))));
    }
    /// <summary>
    /// Pairs declared parameter names with the supplied arguments by position, with ordinal keys.
    /// The names are unique because they come from a dictionary's keys, and Zip stops at the
    /// shorter list.
    /// </summary>
    private static Dictionary<string, TypeSymbol> TypeSubstitutions(TypeSymbol type) => type.UserType.TypeParameters.Keys.Zip(type.TypeArguments).ToDictionary(item => item.First, item => item.Second, StringComparer.Ordinal);
    /// <summary>
    /// Rebuilds the type, replacing type parameters inside arrays, views, optionals, results,
    /// tasks, function types (parameters in ElementTypes, return in ElementType), tuples and
    /// user-type arguments. A parameter with no entry, and every other kind, is returned unchanged.
    /// For example, Optional&lt;T[]&gt; with T mapped to int becomes Optional&lt;int[]&gt;.
    /// </summary>
    private static TypeSymbol SubstituteType(TypeSymbol type, IReadOnlyDictionary<string, TypeSymbol> substitutions)
    {
        if (type.Kind == SemanticType.TypeParameter && substitutions.TryGetValue(type.ParameterName, out var replacement)) return replacement;
        if (type.Kind is SemanticType.Array or SemanticType.View) return type.Kind == SemanticType.Array ? TypeSymbol.ArrayOf(SubstituteType(type.ElementType, substitutions)) : TypeSymbol.ViewOf(SubstituteType(type.ElementType, substitutions));
        if (type.Kind == SemanticType.Optional) return TypeSymbol.OptionalOf(SubstituteType(type.ElementType, substitutions));
        if (type.Kind == SemanticType.Result) return TypeSymbol.ResultOf(SubstituteType(type.ElementTypes[0], substitutions), SubstituteType(type.ElementTypes[1], substitutions));
        if (type.Kind == SemanticType.Task) return TypeSymbol.TaskOf(SubstituteType(type.ElementType, substitutions));
        if (type.Kind == SemanticType.Callable) return TypeSymbol.Callable(type.ElementTypes.Select(item => SubstituteType(item, substitutions)).ToArray(), SubstituteType(type.ElementType, substitutions));
        if (type.Kind == SemanticType.Tuple) return TypeSymbol.TupleOf(type.ElementTypes.Select(item => SubstituteType(item, substitutions)).ToArray());
        if (type.Kind == SemanticType.User) return TypeSymbol.User(type.UserType, type.TypeArguments.Select(item => SubstituteType(item, substitutions)).ToArray());
        return type;
    }
    /// <summary>
    /// Declares a lowered function with any template prefix. External functions are marked extern
    /// "C" so their C++ names are not mangled, and each parameter comes from ParameterDeclaration
    /// with false as its last argument.
    /// </summary>
    private void EmitPrototype(BoundFunctionDeclaration declaration)
    {
        var function = declaration.Function; EmitTemplatePrefix(function);
        if (function.IsExternal) source.Append("extern \"C\" ");
        source.Append(Type(function.ReturnType)).Append(' ').Append(functions[function]).Append('(').Append(string.Join(", ", function.Parameters.Select((parameter, index) => ParameterDeclaration(declaration, index, false)))).AppendLine(");");
    }
}
