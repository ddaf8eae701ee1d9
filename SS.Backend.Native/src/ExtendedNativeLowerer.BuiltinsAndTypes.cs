/*
 * Turns checked calls for file, network and JSON I/O, data handles, unit quantities and math into
 * C++ expression text, and maps semantic types to C++ type names. Each lowering method first
 * lowers its operands through Expression, then picks a text template by operation; any operation
 * without a template goes to UnsupportedExpression. The differentiating field is shared state: it
 * switches Math and Type between plain numeric forms and ss_dual forms, so both must see the same
 * setting while one function is emitted. Runtime objects such as streams, sockets and data handles
 * are typed as std::shared_ptr, which is why operations on them are emitted with ->.
 */
using System.Globalization;
using System.Linq;
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Produces a single C++ expression for an I/O call. Every case except ReadLine splices the
    /// first argument, and later arguments are lowered inline only by the cases that use them, so
    /// each operand is lowered exactly once.
    /// </summary>
    private string Io(BoundIoCall call)
    {
        // arg is empty only when the call has no arguments, which is the ReadLine case. Cases that
        // index Arguments[1] or Arguments[2] rely on the call carrying that many arguments; a
        // shorter list throws ArgumentOutOfRangeException here instead of producing text.
        string arg = call.Arguments.Count == 0 ? string.Empty : Expression(call.Arguments[0]);
        // Constructors for file streams, TCP clients and listeners emit std::make_shared, matching
        // the std::shared_ptr handle types that NormalType picks for FileStream, TcpClient and
        // TcpListener. Member calls such as read_byte, accept or send_line therefore go through ->
        // on the handle passed as the first argument.
        return call.Operation switch
        {
            IoOperation.ReadLine => "ss_read_line()",
            IoOperation.ReadText => $"ss_read_text({arg})",
            IoOperation.WriteText => $"ss_write_text({arg}, {Expression(call.Arguments[1])})",
            IoOperation.WriteVersionedText => $"ss_write_versioned_text({arg}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            IoOperation.ReadBytes => $"ss_read_bytes({arg})",
            IoOperation.WriteBytes => $"ss_write_bytes({arg}, {Expression(call.Arguments[1])})",
            IoOperation.FileExists => $"ss_file_exists({arg})",
            IoOperation.CreateDirectory => $"ss_create_directory({arg})",
            IoOperation.ListFiles => $"ss_list_files({arg})",
            IoOperation.DirectoryExists => $"ss_directory_exists({arg})",
            IoOperation.ListDirectories => $"ss_list_directories({arg})",
            IoOperation.CombinePath => $"ss_combine_path({arg}, {Expression(call.Arguments[1])})",
            IoOperation.NormalizePath => $"ss_normalize_path({arg})",
            IoOperation.AbsolutePath => $"ss_absolute_path({arg})",
            IoOperation.FileName => $"ss_file_name({arg})",
            IoOperation.DirectoryName => $"ss_directory_name({arg})",
            IoOperation.OpenBinary => $"std::make_shared<ss_binary_stream>({arg}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            IoOperation.StreamReadByte => $"{arg}->read_byte()",
            IoOperation.StreamWriteByte => $"{arg}->write_byte({Expression(call.Arguments[1])})",
            IoOperation.StreamReadBytes => $"{arg}->read_bytes({Expression(call.Arguments[1])})",
            IoOperation.StreamWriteBytes => $"{arg}->write_bytes({Expression(call.Arguments[1])})",
            IoOperation.StreamFlush => $"{arg}->flush()",
            IoOperation.StreamPosition => $"{arg}->position()",
            IoOperation.StreamLength => $"{arg}->length()",
            IoOperation.JsonSerialize => $"ss_json_serialize({arg})",
            IoOperation.JsonParseString => $"ss_json_parse_string({arg})",
            IoOperation.JsonParseInt => $"ss_json_parse_int({arg})",
            IoOperation.JsonParseDouble => $"ss_json_parse_double({arg})",
            IoOperation.JsonParseBool => $"ss_json_parse_bool({arg})",
            IoOperation.JsonParseDoubleArray => $"ss_json_parse_double_array({arg})",
            IoOperation.TcpConnect => $"std::make_shared<ss_tcp_client>({arg}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            IoOperation.TcpListen => $"std::make_shared<ss_tcp_listener>({arg}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            IoOperation.TcpPort => $"{arg}->port()",
            IoOperation.TcpAccept => $"{arg}->accept({Expression(call.Arguments[1])})",
            IoOperation.NetworkSendLine => $"{arg}->send_line({Expression(call.Arguments[1])})",
            IoOperation.NetworkReadLine => $"{arg}->read_line({Expression(call.Arguments[1])})",
            _ => UnsupportedExpression(call)
        };
    }

    /// <summary>
    /// Lowers data-handle calls. The handle or its source is always the first argument, so
    /// Arguments[0] must exist for every operation, including Dispose.
    /// </summary>
    private string Data(BoundDataCall call)
    {
        // Lowered once and reused by every case, so the first operand appears exactly once in the
        // output.
        string source = Expression(call.Arguments[0]);
        // StreamRead depends on the first operand's type: a DataStream reads with no argument,
        // while any other source passes the second argument to read, so those calls need two
        // arguments. MemoryMap, ChunkedData and Stream create new shared handles that match the
        // std::shared_ptr types in NormalType.
        return call.Operation switch
        {
            DataOperation.OpenMemoryMap => $"std::make_shared<ss_memory_map>({source}, {Expression(call.Arguments[1])})",
            DataOperation.OpenChunked => $"std::make_shared<ss_chunked_data>({source}, {Expression(call.Arguments[1])})",
            DataOperation.OpenStream => $"std::make_shared<ss_data_stream>({source})",
            DataOperation.Read => call.Arguments[0].Type == SemanticType.DataStream
                ? $"{source}->read()"
                : $"{source}->read({Expression(call.Arguments[1])})",
            DataOperation.Write => $"{source}->write({Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
            DataOperation.Append => $"{source}->append({Expression(call.Arguments[1])})",
            DataOperation.HasNext => $"{source}->has_next()",
            DataOperation.Length => $"{source}->count()",
            DataOperation.Dispose => $"{source}->dispose()",
            _ => UnsupportedExpression(call)
        };
    }

    /// <summary>
    /// Converts a stored quantity back into the number for the requested unit, then either returns
    /// it or hands it, with the unit symbol, to a text or JSON helper.
    /// </summary>
    private string Quantity(BoundQuantityCall call)
    {
        // The emitted formula is (stored - Offset) / Scale. With Offset 0 and Scale 1000, a stored
        // 2500 yields 2.5. The "R" format keeps each double round-trippable, and the invariant
        // culture always prints '.' as the decimal separator; a comma would break the C++ source.
        string value = $"(({Expression(call.Quantity)} - {call.Unit.Offset.ToString("R", CultureInfo.InvariantCulture)}) / {call.Unit.Scale.ToString("R", CultureInfo.InvariantCulture)})";
        // The symbol becomes a UTF-8 literal so that Format and Convert receive it as C++ string
        // data next to the converted value.
        string symbol = Utf8Literal(call.Unit.Symbol);
        return call.Operation switch
        {
            QuantityOperation.ValueIn => value,
            QuantityOperation.Format => $"ss_quantity_text({value}, {symbol})",
            QuantityOperation.Convert => $"ss_quantity_json({value}, {symbol})",
            _ => UnsupportedExpression(call)
        };
    }

    /// <summary>
    /// Chooses one of three lowerings in order: dual-number forms while differentiating,
    /// std::complex forms when any operand or the operation is complex, and plain real forms
    /// otherwise.
    /// </summary>
    private string Math(BoundMathCall call)
    {
        // Every argument is lowered once up front. Some templates repeat the same text several
        // times (Square, Sign, CopySignOne), so an operand's C++ text can appear more than once in
        // the output.
        var arguments = call.Arguments.Select(Expression).ToArray();
        // While differentiating, only the listed operations have dual forms, and every other
        // operation goes to UnsupportedExpression. This branch returns before the complex test is
        // made.
        if (differentiating)
        {
            // For Square, ss_dual_scale receives the operand, the squared value and 2*value, which
            // is the derivative of x squared. For an operand whose value is 3, the emitted
            // arguments evaluate to 9 and 6.
            return call.Operation switch
            {
                MathOperation.Square => $"ss_dual_scale({arguments[0]},({arguments[0]}).value*({arguments[0]}).value,2*({arguments[0]}).value)",
                MathOperation.SquareRoot => $"ss_dual_sqrt({arguments[0]})",
                MathOperation.CubeRoot => $"ss_dual_cbrt({arguments[0]})",
                MathOperation.Sin => $"ss_dual_sin({arguments[0]})",
                MathOperation.Cos => $"ss_dual_cos({arguments[0]})",
                MathOperation.Tan => $"ss_dual_tan({arguments[0]})",
                MathOperation.Asin => $"ss_dual_asin({arguments[0]})",
                MathOperation.Acos => $"ss_dual_acos({arguments[0]})",
                MathOperation.Atan => $"ss_dual_atan({arguments[0]})",
                MathOperation.Sinh => $"ss_dual_sinh({arguments[0]})",
                MathOperation.Cosh => $"ss_dual_cosh({arguments[0]})",
                MathOperation.Tanh => $"ss_dual_tanh({arguments[0]})",
                MathOperation.Exp => $"ss_dual_exp({arguments[0]})",
                MathOperation.ExpMinusOne => $"ss_dual_expm1({arguments[0]})",
                MathOperation.Log => $"ss_dual_log({arguments[0]})",
                MathOperation.Log10 => $"ss_dual_log10({arguments[0]})",
                MathOperation.Log2 => $"ss_dual_log2({arguments[0]})",
                MathOperation.LogOnePlus => $"ss_dual_log1p({arguments[0]})",
                MathOperation.Abs => $"ss_dual_abs({arguments[0]})",
                _ => UnsupportedExpression(call)
            };
        }

        // A call counts as complex when any argument is Complex32 or Complex64, or is a Quantity
        // whose element type is one of those.
        bool complex = call.Arguments.Any(argument => argument.ResolvedType.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble || (argument.ResolvedType.Kind == SemanticType.Quantity && argument.ResolvedType.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble));
        // ComplexConstruct, Real, Imaginary, Argument and Conjugate always take this path, even
        // when their operands are real. Any operation not listed in the complex switch goes to
        // UnsupportedExpression, even if it has a real form further down.
        if (complex || call.Operation is MathOperation.ComplexConstruct or MathOperation.RealPart or MathOperation.ImaginaryPart or MathOperation.Argument or MathOperation.Conjugate)
        {
            // ComplexConstruct uses Type(call.ResolvedType) as the constructor, so the component
            // precision follows the result type. Complex IsFinite requires both parts to be
            // finite, whereas IsNaN and IsInfinity are true if either part qualifies.
            string value = call.Operation switch
            {
                MathOperation.ComplexConstruct => $"{Type(call.ResolvedType)}({arguments[0]},{arguments[1]})",
                MathOperation.RealPart => $"std::real({arguments[0]})",
                MathOperation.ImaginaryPart => $"std::imag({arguments[0]})",
                MathOperation.Argument => $"std::arg({arguments[0]})",
                MathOperation.Conjugate => $"std::conj({arguments[0]})",
                MathOperation.Square => $"(({arguments[0]})*({arguments[0]}))",
                MathOperation.SquareRoot => $"std::sqrt({arguments[0]})",
                MathOperation.Power => $"std::pow({arguments[0]},{arguments[1]})",
                MathOperation.Sin => $"std::sin({arguments[0]})",
                MathOperation.Cos => $"std::cos({arguments[0]})",
                MathOperation.Tan => $"std::tan({arguments[0]})",
                MathOperation.Asin => $"std::asin({arguments[0]})",
                MathOperation.Acos => $"std::acos({arguments[0]})",
                MathOperation.Atan => $"std::atan({arguments[0]})",
                MathOperation.Sinh => $"std::sinh({arguments[0]})",
                MathOperation.Cosh => $"std::cosh({arguments[0]})",
                MathOperation.Tanh => $"std::tanh({arguments[0]})",
                MathOperation.Exp => $"std::exp({arguments[0]})",
                MathOperation.Log => $"std::log({arguments[0]})",
                MathOperation.Log10 => $"std::log10({arguments[0]})",
                MathOperation.Abs => $"std::abs({arguments[0]})",
                MathOperation.IsFinite => $"(std::isfinite(std::real({arguments[0]}))&&std::isfinite(std::imag({arguments[0]})))",
                MathOperation.IsNaN => $"(std::isnan(std::real({arguments[0]}))||std::isnan(std::imag({arguments[0]})))",
                MathOperation.IsInfinity => $"(std::isinf(std::real({arguments[0]}))||std::isinf(std::imag({arguments[0]})))",
                _ => UnsupportedExpression(call)
            };
            // The wrapper follows the result type, not the operation. A complex result, including
            // a complex-element Quantity, goes into ss_complex_finite. A real result from Abs,
            // Real, Imaginary or Argument goes into ss_finite, so Real of z emits
            // ss_finite(std::real(z)). The boolean checks are returned unwrapped.
            return call.ResolvedType.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble || (call.ResolvedType.Kind == SemanticType.Quantity && call.ResolvedType.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble)
                ? "ss_complex_finite(" + value + ")"
                : call.Operation is MathOperation.Abs or MathOperation.RealPart or MathOperation.ImaginaryPart or MathOperation.Argument ? "ss_finite(" + value + ")" : value;
        }

        // Real path. Results that can overflow or leave their domain are wrapped in ss_finite,
        // while Abs, comparisons, rounding and classification stay bare. Sign yields 0.0 for both
        // zero and NaN, because both comparisons are false. CopySignOne returns the operand itself
        // in those cases. Frexp emits an immediately invoked lambda (the braces are doubled to
        // survive interpolation) that returns a tuple of fraction and exponent; for 8.0 that tuple
        // is (0.5, 4).
        return call.Operation switch
        {
            MathOperation.SquareRoot => differentiating ? $"ss_dual_sqrt(ss_ad({arguments[0]}))" : $"ss_sqrt({arguments[0]})",
            MathOperation.Square => $"ss_finite(({arguments[0]})*({arguments[0]}))",
            MathOperation.CubeRoot => $"ss_finite(std::cbrt({arguments[0]}))",
            MathOperation.Power => $"ss_finite(std::pow({arguments[0]},{arguments[1]}))",
            MathOperation.Hypotenuse => $"ss_finite(std::hypot({arguments[0]},{arguments[1]}))",
            MathOperation.Sin => $"ss_finite(std::sin({arguments[0]}))",
            MathOperation.Cos => $"ss_finite(std::cos({arguments[0]}))",
            MathOperation.Tan => $"ss_finite(std::tan({arguments[0]}))",
            MathOperation.Asin => $"ss_finite(std::asin({arguments[0]}))",
            MathOperation.Acos => $"ss_finite(std::acos({arguments[0]}))",
            MathOperation.Atan => $"ss_finite(std::atan({arguments[0]}))",
            MathOperation.Atan2 => $"ss_finite(std::atan2({arguments[0]},{arguments[1]}))",
            MathOperation.Sinh => $"ss_finite(std::sinh({arguments[0]}))",
            MathOperation.Cosh => $"ss_finite(std::cosh({arguments[0]}))",
            MathOperation.Tanh => $"ss_finite(std::tanh({arguments[0]}))",
            MathOperation.Asinh => $"ss_finite(std::asinh({arguments[0]}))",
            MathOperation.Acosh => $"ss_finite(std::acosh({arguments[0]}))",
            MathOperation.Atanh => $"ss_finite(std::atanh({arguments[0]}))",
            MathOperation.Exp => $"ss_finite(std::exp({arguments[0]}))",
            MathOperation.ExpMinusOne => $"ss_finite(std::expm1({arguments[0]}))",
            MathOperation.Log => $"ss_finite(std::log({arguments[0]}))",
            MathOperation.Log10 => $"ss_finite(std::log10({arguments[0]}))",
            MathOperation.Log2 => $"ss_finite(std::log2({arguments[0]}))",
            MathOperation.LogOnePlus => $"ss_finite(std::log1p({arguments[0]}))",
            MathOperation.Abs => $"std::abs({arguments[0]})",
            MathOperation.Sign => $"(({arguments[0]})>0?1.0:(({arguments[0]})<0?-1.0:0.0))",
            MathOperation.Min => $"std::min({arguments[0]},{arguments[1]})",
            MathOperation.Max => $"std::max({arguments[0]},{arguments[1]})",
            MathOperation.Clamp => $"std::clamp({arguments[0]},{arguments[1]},{arguments[2]})",
            MathOperation.Floor => $"std::floor({arguments[0]})",
            MathOperation.Ceiling => $"std::ceil({arguments[0]})",
            MathOperation.Round => $"std::nearbyint({arguments[0]})",
            MathOperation.Truncate => $"std::trunc({arguments[0]})",
            MathOperation.Remainder => $"ss_finite(std::remainder({arguments[0]},{arguments[1]}))",
            MathOperation.Modulus => $"ss_finite(std::fmod({arguments[0]},{arguments[1]}))",
            MathOperation.IsFinite => $"std::isfinite({arguments[0]})",
            MathOperation.IsNaN => $"std::isnan({arguments[0]})",
            MathOperation.IsInfinity => $"std::isinf({arguments[0]})",
            MathOperation.GetExponent => $"ss_binary_exponent({arguments[0]})",
            MathOperation.ScaleB => $"std::scalbn({arguments[0]},{arguments[1]})",
            MathOperation.CopySign => $"std::copysign({arguments[0]},{arguments[1]})",
            MathOperation.NextAfter => $"std::nextafter({arguments[0]},{arguments[1]})",
            MathOperation.NextUp => $"std::nextafter({arguments[0]},std::numeric_limits<double>::infinity())",
            MathOperation.NextDown => $"std::nextafter({arguments[0]},-std::numeric_limits<double>::infinity())",
            MathOperation.Ulp => $"ss_ulp({arguments[0]})",
            MathOperation.FusedMultiplyAdd => $"ss_finite(std::fma({arguments[0]},{arguments[1]},{arguments[2]}))",
            MathOperation.MinMagnitude => $"ss_min_magnitude({arguments[0]},{arguments[1]})",
            MathOperation.MaxMagnitude => $"ss_max_magnitude({arguments[0]},{arguments[1]})",
            MathOperation.ILogB => $"std::ilogb({arguments[0]})",
            MathOperation.Frexp => $"[&](){{std::int32_t exponent;double fraction=std::frexp({arguments[0]},&exponent);return std::make_tuple(fraction,exponent);}}()",
            MathOperation.Signum => $"(({arguments[0]})>0?1.0:({arguments[0]})<0?-1.0:({arguments[0]}))",
            MathOperation.DegreesToRadians => $"ss_finite(({arguments[0]})*0.017453292519943295)",
            MathOperation.RadiansToDegrees => $"ss_finite(({arguments[0]})*57.29577951308232)",
            MathOperation.SinCos => $"std::make_tuple(ss_finite(std::sin({arguments[0]})),ss_finite(std::cos({arguments[0]})))",
            MathOperation.BitwiseXor => $"(({arguments[0]})^({arguments[1]}))",
            _ => UnsupportedExpression(call)
        };
    }

    /// <summary>
    /// Picks the C++ spelling of a type for the current mode, so every declaration emitted under
    /// one setting of differentiating agrees with the expressions Math produces.
    /// </summary>
    private string Type(TypeSymbol type)
    {
        if (!differentiating)
            return NormalType(type);
        return DifferentiatedType(type);
    }

    /// <summary>
    /// Maps a type to its C++ name without dual numbers. A Quantity becomes its element's numeric
    /// type (double when no element type is given), so units exist only at compile time. A Function
    /// type puts ElementType as the return type and ElementTypes as the parameters; for example,
    /// double with parameters Int32 and Boolean gives ss_delegate&lt;double(std::int32_t,
    /// bool)&gt;. User reference types are held through std::shared_ptr, and value types are held
    /// directly. Kinds not listed map to void.
    /// </summary>
    private static string NormalType(TypeSymbol type) => type.Kind switch
    {
        SemanticType.Int => "std::int32_t",
        SemanticType.Long => "std::int64_t",
        SemanticType.Float => "float",
        SemanticType.Double => "double",
        SemanticType.ComplexFloat => "std::complex<float>",
        SemanticType.ComplexDouble => "std::complex<double>",
        SemanticType.Decimal => "ss_decimal_value",
        SemanticType.Bool => "bool",
        SemanticType.String => "std::string",
        SemanticType.TypeInfo => "ss_type_info",
        SemanticType.Void => "void",
        SemanticType.Quantity => type.ElementType?.Kind switch
        {
            SemanticType.Float => "float",
            SemanticType.ComplexFloat => "std::complex<float>",
            SemanticType.ComplexDouble => "std::complex<double>",
            _ => "double"
        },
        SemanticType.Array => $"std::shared_ptr<{NormalVectorType(type.ElementType!)}>",
        SemanticType.View => $"std::shared_ptr<ss_view<{NormalType(type.ElementType!)}>>",
        SemanticType.Optional => $"std::optional<{NormalType(type.ElementType!)}>",
        SemanticType.Result => $"ss_result<{NormalType(type.ElementTypes[0])}, {NormalType(type.ElementTypes[1])}>",
        SemanticType.Tuple => $"std::tuple<{string.Join(", ", type.ElementTypes.Select(NormalType))}>",
        SemanticType.Callable => $"ss_delegate<{NormalType(type.ElementType!)}({string.Join(", ", type.ElementTypes.Select(NormalType))})>",
        SemanticType.Task => $"ss_task<{NormalType(type.ElementType!)}>",
        SemanticType.CancellationTokenSource => "ss_cancellation_source",
        SemanticType.CancellationToken => "ss_cancellation_token",
        SemanticType.AtomicInt32 => "std::shared_ptr<ss_atomic_i32>",
        SemanticType.User => type.UserType!.IsReferenceType ? "std::shared_ptr<" + UserTypeName(type) + ">" : UserTypeName(type),
        SemanticType.TypeParameter => Sanitize(type.ParameterName!),
        SemanticType.MemoryMap => "std::shared_ptr<ss_memory_map>",
        SemanticType.ChunkedData => "std::shared_ptr<ss_chunked_data>",
        SemanticType.DataStream => "std::shared_ptr<ss_data_stream>",
        SemanticType.BinaryStream => "std::shared_ptr<ss_binary_stream>",
        SemanticType.TcpClient => "std::shared_ptr<ss_tcp_client>",
        SemanticType.TcpListener => "std::shared_ptr<ss_tcp_listener>",
        _ => "void"
    };

    /// <summary>
    /// Prefixes the sanitized declared name with ss_type_, so user types form their own prefixed
    /// group of C++ names.
    /// </summary>
    private static string UserTypeName(UserTypeSymbol type)
        => "ss_type_" + Sanitize(type.Name);

    /// <summary>
    /// Generic instances append their type arguments inside angle brackets. The arguments always
    /// use NormalType, so they never become ss_dual, even while differentiating.
    /// </summary>
    private static string UserTypeName(TypeSymbol type)
        => type.TypeArguments.Count == 0
            ? UserTypeName(type.UserType!)
            : UserTypeName(type.UserType!) + "<" + string.Join(", ", type.TypeArguments.Select(NormalType)) + ">";

    /// <summary>
    /// The vector element follows the current mode, so its float elements become ss_dual while
    /// differentiating.
    /// </summary>
    private string VectorType(TypeSymbol element)
        => "std::vector<" + Type(element) + ">";

    /// <summary>
    /// Always plain. NormalType is static, so it must use this form instead of the mode-dependent
    /// VectorType.
    /// </summary>
    private static string NormalVectorType(TypeSymbol element)
        => "std::vector<" + NormalType(element) + ">";

    /// <summary>
    /// Float32, Float64 and every Quantity, including one with a complex element, become ss_dual.
    /// Arrays, views, optionals, results and tuples recurse into their elements, so a tuple of
    /// Int32 and Float64 becomes std::tuple&lt;std::int32_t, ss_dual&gt;. All other kinds fall back
    /// to NormalType, so any floats inside function or user types remain plain.
    /// </summary>
    private static string DifferentiatedType(TypeSymbol type) => type.Kind switch
    {
        SemanticType.Float or SemanticType.Double or SemanticType.Quantity => "ss_dual",
        SemanticType.Array => $"std::shared_ptr<std::vector<{DifferentiatedType(type.ElementType!)}>>",
        SemanticType.View => $"std::shared_ptr<ss_view<{DifferentiatedType(type.ElementType!)}>>",
        SemanticType.Optional => $"std::optional<{DifferentiatedType(type.ElementType!)}>",
        SemanticType.Result => $"ss_result<{DifferentiatedType(type.ElementTypes[0])}, {DifferentiatedType(type.ElementTypes[1])}>",
        SemanticType.Tuple => $"std::tuple<{string.Join(", ", type.ElementTypes.Select(DifferentiatedType))}>",
        _ => NormalType(type)
    };

    /// <summary>
    /// Chooses per parameter: only a parameter for which RequiresDifferentiatedParameter returns
    /// true gets dual types, and every other parameter keeps its normal C++ type in both modes.
    /// </summary>
    private string DifferentiatedParameterType(FunctionSymbol function, int index, TypeSymbol type)
        => RequiresDifferentiatedParameter(function, index)
            ? DifferentiatedType(type)
            : NormalType(type);
}
