/*
 * Generates C# source text for one user-defined type and appends it to the shared `text` builder.
 * Interfaces and enums are written directly, records become readonly record structs, and classes
 * and structs get fields, event and field helpers, properties, struct equality, constructors,
 * methods, interface forwarders and a DeepCopy body. Method and accessor bodies are not written
 * here: they forward to generated functions looked up in `functions`. User constructors instead
 * render their statements through Expression and EmitStatement, after the receiver parameter is
 * mapped to "this" in `variables`. The DeepCopy body calls either the implicit constructor or a
 * clone constructor with a trailing bool, so its argument list must match whichever constructor
 * shape was emitted earlier.
 */
using System.Numerics;
using SS.Compiler;

namespace SS.Backend.Cil;

public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// The emitted C# lines are indented by two spaces for the type and four for its members,
        /// so the text nests one level inside the enclosing declaration.
        /// </summary>
        private void EmitUserType(UserTypeSymbol type)
        {
            string visibility = TypeAccess(type.Access);
            // For a type Box with one type parameter T this yields "Box<T>". It is used wherever a
            // full type is needed, while constructors use UserTypeName alone because C#
            // constructor names carry no type arguments.
            string declaredType = UserTypeName(type) +
                                  (type.TypeParameters.Count == 0
                                      ? string.Empty
                                      : "<" + string.Join(", ",
                                          type.TypeParameters.Keys.Select(Sanitize)) + ">");
            if (type.Kind == UserTypeKind.Interface)
            {
                text.Append("  ").Append(visibility).Append(" interface ").Append(declaredType);
                if (type.Interfaces.Count != 0) text.Append(" : ").Append(string.Join(", ", type.Interfaces.Select(UserTypeName)));
                text.AppendLine(" {");
                // Only public interface members are emitted. Member symbols carry parameter types
                // but no names, so parameters are named by position: (int, string) becomes "(int
                // value0, string value1)".
                foreach (var member in type.Members.Where(item => item.Access == AccessModifier.Public))
                    text.Append("    ").Append(NormalType(member.ReturnType)).Append(' ').Append(Sanitize(member.Name))
                        .Append('(').Append(string.Join(", ", member.ParameterTypes.Select((parameter, index) =>
                            $"{NormalType(parameter)} value{index}"))).AppendLine(");");
                text.AppendLine("  }");
                return;
            }
            if (type.Kind == UserTypeKind.Enumeration)
            {
                text.Append("  ").Append(visibility).Append(" enum ").Append(declaredType).Append(" { ")
                    .Append(string.Join(", ", type.EnumMembers.Select(Sanitize))).AppendLine(" }");
                return;
            }

            // Record fields become positional parameters of a readonly record struct, so equality,
            // hashing and the positional constructor come from C# itself.
            if (type.Kind == UserTypeKind.Record)
            {
                text.Append("  ").Append(visibility).Append(" readonly record struct ").Append(declaredType).Append('(')
                    .Append(string.Join(", ", type.Fields.Select(field => NormalType(field.Type) + " " + Sanitize(field.Name))))
                    .Append(") : ISsDeepCopy");
                text.AppendLine(" {");
                // DeepCopy rebuilds the record through its positional constructor, passing each
                // field through DeepCopyValue with the shared map. Being a value, the record
                // itself is never registered in copies.
                text.Append("    object ISsDeepCopy.DeepCopy(Dictionary<object,object> copies) => new ")
                    .Append(declaredType).Append('(')
                    .Append(string.Join(", ", type.Fields.Select(field => DeepCopyValue(
                        field.Type, Sanitize(field.Name), "copies", 0))))
                    .AppendLine(");");
                text.AppendLine("  }");
                return;
            }

            text.Append("  ").Append(visibility);
            // For classes, abstract takes precedence over sealed. Every kind that reaches this
            // point and is not a class is emitted as a struct.
            text.Append(type.Kind == UserTypeKind.Class
                ? type.IsAbstract
                    ? " abstract class "
                    : type.IsSealed
                        ? " sealed class "
                        : " class "
                : " struct ").Append(declaredType);
            // The base list always ends with ISsDeepCopy, so the colon is unconditional and each
            // earlier entry carries a trailing comma. Base Shape plus interface IArea gives " :
            // Shape, IArea, ISsDeepCopy".
            text.Append(" : ");
            if (type.BaseType is not null) text.Append(UserTypeName(type.BaseType)).Append(", ");
            if (type.Interfaces.Count != 0) text.Append(string.Join(", ", type.Interfaces.Select(UserTypeName))).Append(", ");
            text.Append("ISsDeepCopy");
            text.AppendLine();
            text.AppendLine("  {");
            foreach (var field in type.Fields)
            {
                // Immutable fields become readonly. This is why constructors assign every field
                // and why DeepCopy for reference types later reassigns only the mutable ones.
                text.Append("    ").Append(MemberAccess(field.Access)).Append(' ')
                    .Append(field.IsStatic ? "static " : string.Empty)
                    .Append(field.IsMutable ? string.Empty : "readonly ")
                    .Append(NormalType(field.Type)).Append(' ').Append(Sanitize(field.Name));
                // Only static fields take inline initializers; instance field initializers are
                // applied in the implicit constructor instead.
                if (field.IsStatic && field.Initializer is not null)
                    text.Append(" = ").Append(Expression(field.Initializer));
                text.AppendLine(";");
            }
            // Events are generated as C# event fields with internal add, remove and raise
            // helpers, so generated code can subscribe and dispatch through typed members.
            foreach (var @event in type.Events)
            {
                string name = Sanitize(@event.Name);
                string clrType = NormalType(@event.Type);
                text.Append("    ").Append(MemberAccess(@event.Access)).Append(" event ").Append(clrType).Append(' ')
                    .Append(name).AppendLine(";");
                text.Append("    internal void __ss_event_add_").Append(name).Append('(').Append(clrType)
                    .Append(" handler) => ").Append(name).AppendLine(" += handler;");
                text.Append("    internal void __ss_event_remove_").Append(name).Append('(').Append(clrType)
                    .Append(" handler) => ").Append(name).AppendLine(" -= handler;");
                // The raise helper returns the delegate's element type and takes its element types
                // as value0, value1 and so on. It copies the event field into a local first, so
                // the null test and the invocation see the same delegate.
                text.Append("    internal ").Append(NormalType(@event.Type.ElementType)).Append(" __ss_event_raise_")
                    .Append(name).Append('(').Append(string.Join(", ",
                        @event.Type.ElementTypes.Select((parameter, index) =>
                            $"{NormalType(parameter)} value{index}"))).Append(") { var handler = ").Append(name)
                    .Append("; ");
                // A void event simply skips the call when there are no subscribers. Any other
                // event returns default! in that case.
                if (@event.Type.ElementType.Kind == SemanticType.Unit)
                    text.Append("if (handler is not null) handler(").Append(string.Join(", ",
                        @event.Type.ElementTypes.Select((_, index) => $"value{index}"))).AppendLine("); }");
                else
                    text.Append("return handler is null ? default! : handler(").Append(string.Join(", ",
                        @event.Type.ElementTypes.Select((_, index) => $"value{index}"))).AppendLine("); }");
            }
            foreach (var field in type.Fields.Where(field => !field.IsStatic))
            {
                // Each instance field gets an internal getter, and a setter when it is mutable.
                text.Append("    internal ").Append(NormalType(field.Type)).Append(" __ss_get_")
                    .Append(Sanitize(field.Name)).Append("() => ")
                    .Append(Sanitize(field.Name)).AppendLine(";");
                // A setter is emitted only for mutable fields, because a readonly field cannot be
                // assigned outside a constructor.
                if (field.IsMutable)
                    text.Append("    internal void __ss_set_").Append(Sanitize(field.Name)).Append('(')
                        .Append(NormalType(field.Type)).Append(" value) => this.")
                        .Append(Sanitize(field.Name)).AppendLine(" = value;");
            }
            // Properties delegate to internal helpers that use the backing field or call the
            // bound accessor function.
            foreach (var property in type.Properties)
            {
                text.Append("    internal ").Append(NormalType(property.Type)).Append(" __ss_getp_")
                    .Append(Sanitize(property.Name)).Append("() => ");
                // Without a backing field the property must have a bound Getter. That function
                // takes the instance as its receiver argument, hence "(this)".
                if (property.BackingField is not null) text.Append(Sanitize(property.BackingField.Name));
                else text.Append(functions[property.Getter!]).Append("(this)");
                text.AppendLine(";");
                // A properties without a setter access gets no __ss_setp_ helper, and its C#
                // property below has no set accessor either.
                if (property.SetterAccess is not null)
                {
                    text.Append("    internal void __ss_setp_").Append(Sanitize(property.Name)).Append('(')
                        .Append(NormalType(property.Type)).Append(" value) { ");
                    if (property.BackingField is not null) text.Append(Sanitize(property.BackingField.Name)).Append(" = value;");
                    else text.Append(functions[property.Setter!]).Append("(this, value);");
                    text.AppendLine(" }");
                }
                text.Append("    ").Append(MemberAccess(property.Access)).Append(' ').Append(NormalType(property.Type)).Append(' ')
                    .Append(Sanitize(property.Name)).AppendLine();
                text.AppendLine("    {");
                // An accessor modifier is written only when it differs from the property's access,
                // because C# rejects an accessor modifier equal to the property's own.
                if (property.GetterAccess != property.Access) text.Append("      ").Append(MemberAccess(property.GetterAccess)).Append(' ');
                else text.Append("      ");
                text.Append("get => ");
                text.Append("__ss_getp_").Append(Sanitize(property.Name)).AppendLine("();");
                if (property.SetterAccess is not null)
                {
                    var setterAccess = property.SetterAccess.Value;
                    if (setterAccess != property.Access) text.Append("      ").Append(MemberAccess(setterAccess)).Append(' ');
                    else text.Append("      ");
                    text.Append("set { ");
                    text.Append("__ss_setp_").Append(Sanitize(property.Name)).Append("(value);");
                    text.AppendLine(" }");
                }
                text.AppendLine("    }");
            }

            // Structs get value equality over every field. Records skip this step because the
            // record struct already provides it.
            if (type.Kind == UserTypeKind.Structure)
            {
                // Each field is compared with EqualityComparer<T>.Default, which also handles
                // generic and nullable field types that == could not.
                text.Append("    public override bool Equals(object candidate) => candidate is ").Append(declaredType)
                    .AppendLine(" other &&")
                    .Append("      ")
                    .Append(type.Fields.Count == 0
                        ? "true"
                        : string.Join(" && ", type.Fields.Select(field =>
                            $"EqualityComparer<{NormalType(field.Type)}>.Default.Equals(this.{Sanitize(field.Name)}, other.{Sanitize(field.Name)})")))
                    .AppendLine(";");
                // With no fields, Equals is always true and the hash is always 0, so the two stay
                // consistent.
                if (type.Fields.Count == 0)
                {
                    text.AppendLine("    public override int GetHashCode() => 0;");
                }
                else
                {
                    // The hash combines the same fields that Equals compares, so equal values hash
                    // alike.
                    text.Append("    public override int GetHashCode() { var __ssHash = new HashCode(); ")
                        .Append(string.Join(" ", type.Fields.Select(field => "__ssHash.Add(" + Sanitize(field.Name) + ");")))
                        .AppendLine(" return __ssHash.ToHashCode(); }");
                }
                // Both operators go through Equals, so ==, != and Equals always agree.
                text.Append("    public static bool operator ==(").Append(declaredType).Append(" left, ")
                    .Append(declaredType).AppendLine(" right) => left.Equals(right);");
                text.Append("    public static bool operator !=(").Append(declaredType).Append(" left, ")
                    .Append(declaredType).AppendLine(" right) => !left.Equals(right);");
            }

            // Without user-declared constructors an implicit one is generated. Otherwise the user
            // constructors are emitted as written, next to a clone constructor with a trailing flag.
            var constructors = program.Statements.OfType<BoundFunctionDeclaration>()
                .Where(item => item.Function.DeclaringType == type && item.Function.IsConstructor).ToArray();
            // With no user constructors, one implicit public constructor is written. Its
            // parameters depend on HasPrimaryConstructor, and the DeepCopy body below relies on
            // that same choice.
            if (constructors.Length == 0)
            {
                text.Append("    public ").Append(UserTypeName(type)).Append('(');
                // A primary constructor over fields x and y of type int gives "public Point(int
                // value_x, int value_y)". Otherwise the constructor is parameterless.
                if (type.HasPrimaryConstructor)
                    text.Append(string.Join(", ", type.InstanceFields.Select(field =>
                        NormalType(field.Type) + " value_" + Sanitize(field.Name))));
                text.AppendLine(")");
                text.AppendLine("    {");
                // Each own instance field takes its constructor argument, otherwise its
                // initializer, otherwise default(T)!.
                foreach (var field in type.InstanceFields)
                    text.Append("      ").Append(Sanitize(field.Name)).Append(" = ").Append(
                        type.HasPrimaryConstructor
                            ? "value_" + Sanitize(field.Name)
                            : field.Initializer is null
                                ? "default(" + NormalType(field.Type) + ")!"
                                : Expression(field.Initializer)).AppendLine(";");
                text.AppendLine("    }");
            }
            else
            {
                // Emit user constructors as ordinary C# constructors, including chaining.
                foreach (var constructor in constructors) EmitConventionalConstructor(constructor);

                // Clone receives every instance slot, including inherited ones, so base types are
                // initialised through their own clone constructor.
                text.Append(type.Kind == UserTypeKind.Class ? "    private protected " : "    private ")
                    .Append(UserTypeName(type)).Append('(')
                    .Append(string.Join(", ", type.AllInstanceFields.Select(field =>
                        NormalType(field.Type) + " clone_" + Sanitize(field.Name))))
                    .Append(type.AllInstanceFields.Count == 0 ? "bool __ssClone" : ", bool __ssClone")
                    .Append(')');
                // Classes chain to the base's clone constructor by passing the base's clone_ slots
                // and true. A base with field a gives " : base(clone_a, true)"; a base with no
                // slots gives " : base(true)". The flag keeps the clone signature distinct from a
                // user constructor with the same field types, which is also why the clone
                // constructor is private protected for classes, so derived types can reach it.
                if (type.BaseType is not null) text.Append(" : base(")
                    .Append(string.Join(", ", type.BaseType.AllInstanceFields.Select(field => "clone_" + Sanitize(field.Name))))
                    .Append(type.BaseType.AllInstanceFields.Count == 0 ? "true" : ", true").Append(')');
                text.AppendLine();
                text.AppendLine("    {");
                // Only fields declared on this type are assigned here; inherited slots were
                // already set by the chained base clone constructor.
                foreach (var field in type.InstanceFields)
                    text.Append("      ").Append(Sanitize(field.Name)).Append(" = clone_")
                        .Append(Sanitize(field.Name)).AppendLine(";");
                text.AppendLine("    }");
            }

            // Constructors and property accessors are excluded here because they are emitted as C#
            // constructors and through the __ss_getp_/__ss_setp_ helpers respectively.
            foreach (var declaration in program.Statements.OfType<BoundFunctionDeclaration>()
                         .Where(item => item.Function.DeclaringType == type &&
                                        !item.Function.IsConstructor &&
                                        !IsPropertyAccessor(item.Function)))
                EmitConventionalMethod(declaration);

            // Each interface member is exposed as a public method that forwards to its
            // implementing function, unless the type already declares that function as a method.
            foreach (var member in InterfaceMembers(type))
            {
                // The implementing function is found by the name <TypeName>_<member> together with
                // a first parameter of this type. Single throws if there is no match, and also if
                // there are several.
                var implementation = program.Statements.OfType<BoundFunctionDeclaration>().Single(item =>
                    item.Function.Name == type.Name + "_" + member.Name &&
                    item.Function.Parameters[0].ResolvedType.UserType == type);
                // When the function is already a declared method, EmitConventionalMethod has
                // emitted a member with this name, so a forwarder would duplicate it.
                if (!type.Methods.Contains(implementation.Function))
                {
                    text.Append("    public ").Append(NormalType(member.ReturnType)).Append(' ')
                        .Append(Sanitize(member.Name)).Append('(')
                        .Append(string.Join(", ", member.ParameterTypes.Select((parameter, index) =>
                            $"{NormalType(parameter)} value{index}")))
                        .Append(") => ").Append(functions[implementation.Function]).Append("(this");
                    // The forwarded arguments value0, value1 and so on match the parameter names
                    // declared on the forwarder just above.
                    for (int i = 0; i < member.ParameterTypes.Count; i++) text.Append(", value").Append(i);
                    text.AppendLine(");");
                }
            }

            // An abstract type cannot be instantiated, so its DeepCopy throws. Concrete subclasses
            // list ISsDeepCopy themselves and so supply their own explicit implementation.
            if (type.IsAbstract)
            {
                text.AppendLine("    object ISsDeepCopy.DeepCopy(Dictionary<object,object> copies) => " +
                                 "throw new InvalidOperationException(\"Cannot copy an abstract instance.\");");
                text.AppendLine("  }");
                return;
            }

            text.AppendLine("    object ISsDeepCopy.DeepCopy(Dictionary<object,object> copies)");
            text.AppendLine("    {");
            // For reference types, a prior copy of this object is returned from copies. Shared
            // references therefore stay shared in the copy, and cycles stop here.
            if (type.IsReferenceType)
            {
                text.AppendLine("      if (copies.TryGetValue(this, out object existing)) return existing;");
            }
            // With user constructors, the clone constructor receives every slot, plus true. A
            // reference type passes default(T)! for mutable fields, filled below, and deep copies
            // for immutable ones. A primary constructor on a struct passes each field through
            // Clone. With neither, the parameterless implicit constructor runs the field
            // initializers and the mutable fields are copied below. An inherited slot may be
            // private to its base, so it is read and written through the internal helpers.
            string Slot(FieldSymbol field) => type.InstanceFields.Contains(field) ? Sanitize(field.Name) : "__ss_get_" + Sanitize(field.Name) + "()";
            text.Append("      var clone = new ").Append(declaredType).Append('(')
                .Append(type.HasPrimaryConstructor || constructors.Length != 0
                    ? string.Join(", ", (constructors.Length != 0 ? type.AllInstanceFields : type.InstanceFields).Select(field =>
                    // Reference types start mutable fields from defaults and copy them below; every
                    // other slot is deep-copied into the constructor.
                    type.IsReferenceType && field.IsMutable
                        ? "default(" + NormalType(field.Type) + ")!"
                        : constructors.Length != 0 || type.IsReferenceType
                        ? DeepCopyValue(field.Type, Slot(field), "copies", 0)
                        : "Clone(" + Sanitize(field.Name) + ", copies)"))
                    : string.Empty)
                .Append(constructors.Length == 0 ? string.Empty : type.AllInstanceFields.Count == 0 ? "true" : ", true").AppendLine(");");
            if (type.IsReferenceType)
            {
                // The clone is registered before its mutable fields are copied. Any later copy
                // that reaches this object again through one of them, by the check at the top of
                // this method, therefore finds the clone.
                text.AppendLine("      copies[this] = clone;");
            }
            if (type.IsReferenceType || (!type.HasPrimaryConstructor && constructors.Length == 0))
                foreach (var field in type.AllInstanceFields.Where(field => field.IsMutable))
                    text.Append("      clone.").Append(type.InstanceFields.Contains(field)
                        ? Sanitize(field.Name) + " = " + DeepCopyValue(field.Type, Slot(field), "copies", 0)
                        : "__ss_set_" + Sanitize(field.Name) + "(" + DeepCopyValue(field.Type, Slot(field), "copies", 0) + ")").AppendLine(";");
            text.AppendLine("      return clone;");
            text.AppendLine("    }");
            text.AppendLine("  }");
        }

        /// <summary>
        /// Emits one method as a C# member whose body calls the generated function. Instance
        /// methods also get an internal __ss_call_ entry.
        /// </summary>
        private void EmitConventionalMethod(BoundFunctionDeclaration declaration)
        {
            var function = declaration.Function;
            // The member name is the function name without the declaring type's prefix.
            string memberName = function.Name[(function.DeclaringType!.Name.Length + 1)..];
            // Instance functions carry the receiver as their first parameter. It is dropped from
            // the C# signature and passed as "this" in the call.
            var parameters = function.IsStatic ? function.Parameters : function.Parameters.Skip(1).ToArray();
            // The modifiers are checked in order, so abstract wins over sealed override, which
            // wins over override, which wins over virtual.
            text.Append("    ").Append(MemberAccess(function.Access))
                .Append(function.IsStatic ? " static " : " ")
                .Append(function.IsAbstract ? "abstract " : function.IsSealedOverride ? "sealed override " : function.IsOverride
                    ? "override "
                    : function.IsVirtual
                        ? "virtual "
                        : string.Empty)
                .Append(NormalType(function.ReturnType)).Append(' ').Append(Sanitize(memberName));
            if (function.TypeParameters.Count != 0)
                text.Append('<').Append(string.Join(", ", function.TypeParameters.Keys.Select(Sanitize))).Append('>');
            text.Append('(').Append(string.Join(", ", parameters.Select((item, index) => $"{ParameterModePrefix(item)}{NormalType(item.ResolvedType)} value{index}"))).Append(')');
            // An abstract method has no body. It also declares an abstract __ss_call_ entry that
            // overriding types must implement.
            if (function.IsAbstract)
            {
                text.AppendLine(";");
                text.Append("    internal abstract ").Append(NormalType(function.ReturnType)).Append(" __ss_call_")
                    .Append(Sanitize(memberName)).Append('(').Append(string.Join(", ", parameters.Select(
                        (item, index) => $"{ParameterModePrefix(item)}{NormalType(item.ResolvedType)} value{index}"))).AppendLine(");");
                return;
            }
            // The call arguments are "this" for instance methods, followed by value0, value1 and
            // so on, each with the same mode prefix used in the declaration.
            var argumentNames = (function.IsStatic ? Array.Empty<string>() : new[] { "this" })
                .Concat(parameters.Select((_, index) => $"{ParameterModePrefix(parameters[index])}value{index}"));
            string arguments = string.Join(", ", argumentNames);
            // Void functions get a block body; all others return the generated function's result
            // through an expression body.
            if (function.ReturnType.Kind == SemanticType.Unit)
                text.Append(" { ").Append(functions[function]).Append('(').Append(arguments).AppendLine("); }");
            else text.Append(" => ").Append(functions[function]).Append('(').Append(arguments).AppendLine(");");
            // The __ss_call_ entry repeats the virtual, override or sealed override modifier, so
            // overrides of it follow the same hierarchy as the public method.
            if (!function.IsStatic)
            {
                // Instance methods also get an internal __ss_call_ entry with the same parameter modes.
                text.Append("    internal ").Append(function.IsSealedOverride ? "sealed override " : function.IsOverride
                        ? "override "
                        : function.IsVirtual
                            ? "virtual "
                            : string.Empty).Append(NormalType(function.ReturnType))
                    .Append(" __ss_call_").Append(Sanitize(memberName)).Append('(')
                    .Append(string.Join(", ", parameters.Select((item, index) =>
                        $"{ParameterModePrefix(item)}{NormalType(item.ResolvedType)} value{index}"))).Append(')');
                if (function.ReturnType.Kind == SemanticType.Unit)
                    text.Append(" { ").Append(functions[function]).Append('(').Append(arguments).AppendLine("); }");
                else text.Append(" => ").Append(functions[function]).Append('(').Append(arguments).AppendLine(");");
            }
        }

        /// <summary>
        /// Accessors are matched by reference against the getters and setters of the declaring
        /// type's properties. A function with no declaring type is never an accessor.
        /// </summary>
        private static bool IsPropertyAccessor(FunctionSymbol function)
        {
            var type = function.DeclaringType;
            return type is not null && type.Properties.Any(property =>
                ReferenceEquals(property.Getter, function) || ReferenceEquals(property.Setter, function));
        }

        /// <summary>
        /// Emits a user constructor with the receiver parameter omitted from the C# parameter list.
        /// </summary>
        private void EmitConventionalConstructor(BoundFunctionDeclaration declaration)
        {
            var function = declaration.Function;
            var receiver = function.Parameters[0];
            // Mapping the receiver to "this" makes Expression and EmitStatement render every
            // reference to it as this.
            variables[receiver] = "this";
            text.Append("    ").Append(MemberAccess(function.Access)).Append(' ').Append(UserTypeName(function.DeclaringType!))
                .Append('(').Append(string.Join(", ",
                    function.Parameters.Skip(1).Select(ParameterDeclaration))).Append(')');
            // A chained constructor on the same declaring type becomes ": this(...)". One on any
            // other type becomes ": base(...)".
            if (function.ChainedConstructor is not null)
                text.Append(function.ChainedConstructor.DeclaringType == function.DeclaringType ? " : this(" : " : base(")
                    .Append(string.Join(", ", function.ChainedArguments!.Select(Expression))).Append(')');
            text.AppendLine();
            text.AppendLine("    {");
            foreach (var statement in declaration.Body.Statements)
            {
                // Field assignments on the receiver are written as direct "this.field = value"
                // assignments. C# allows that for readonly fields inside a constructor, whereas
                // immutable fields have no __ss_set_ helper to call. All other statements go
                // through EmitStatement at indent 6.
                if (statement is BoundFieldAssignment assignment && assignment.Target is BoundVariable target &&
                    ReferenceEquals(target.Variable, receiver))
                {
                    text.Append("      this.").Append(Sanitize(assignment.Field.Name)).Append(" = ")
                        .Append(Expression(assignment.Value)).AppendLine(";");
                    continue;
                }
                EmitStatement(statement, 6, false);
            }
            text.AppendLine("    }");
        }

        /// <summary>
        /// Any access other than public is mapped to internal.
        /// </summary>
        private static string TypeAccess(AccessModifier access) => access == AccessModifier.Public ? "public" : "internal";

        /// <summary>
        /// Any access modifier not listed here falls back to private.
        /// </summary>
        private static string MemberAccess(AccessModifier access) => access switch
        {
            AccessModifier.Public => "public",
            AccessModifier.Internal => "internal",
            AccessModifier.Protected => "protected",
            AccessModifier.ProtectedInternal => "protected internal",
            AccessModifier.PrivateProtected => "private protected",
            _ => "private"
        };

        /// <summary>
        /// Collects every interface member the type must expose, with type arguments already
        /// substituted.
        /// </summary>
        private static IEnumerable<InterfaceMemberSymbol> InterfaceMembers(UserTypeSymbol type)
        {
            // Interface members are resolved against the type's own instantiation, then through
            // each inherited interface.
            var declared = TypeSymbol.User(type, type.TypeParameters.Keys.Select(TypeSymbol.TypeParameter).ToArray());
            // Distinct drops repeated members that compare equal, such as those reached through
            // one interface inherited along two paths. Each repeat would otherwise produce a
            // second forwarder.
            return type.Interfaces.SelectMany(contract => InterfaceMembers(
                SubstituteType(contract, TypeSubstitutions(declared)))).Distinct();
        }
        private static IEnumerable<InterfaceMemberSymbol> InterfaceMembers(TypeSymbol contract)
        {
            // The substitution map comes from the contract's own type arguments, so IList<int>
            // maps its parameter to int. Parent interfaces are rewritten with the same map before
            // recursing, so their members also see concrete types.
            var substitutions = TypeSubstitutions(contract);
            return contract.UserType.Members.Select(member => new InterfaceMemberSymbol(member.Name,
                    member.ParameterTypes.Select(item => SubstituteType(item, substitutions)).ToArray(),
                    SubstituteType(member.ReturnType, substitutions), member.Access, member.DeclarationSpan))
                .Concat(contract.UserType.Interfaces.SelectMany(parent => InterfaceMembers(SubstituteType(parent, substitutions))));
        }
    }
}
