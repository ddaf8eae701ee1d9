/*
 * Turns bound expression nodes into C# source text for the generated program and maps semantic
 * types to C# type names. Io, Data and Quantity each render their call's arguments with Expression
 * and pick a template by operation; any operation without an arm goes to UnsupportedExpression.
 * Math and Type read the shared differentiating flag, which switches math to Dual calls and types
 * to DifferentiatedType. Math sends complex arguments or results down a separate path that wraps
 * results in CheckedComplex, Finite or RoundComplex32. NormalType recurses through element types
 * to build generic, tuple and delegate names.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text.Json;
using SS.Backend;
using SS.Compiler;

namespace SS.Backend.Cil;

public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// Maps each IoOperation to one C# call, constructor or member access on helpers such as
        /// SsBinaryStream or SsTcpClient, or on File, Directory and Path. For stream and TCP
        /// operations the first argument is the receiver and the rest become call arguments.
        /// </summary>
        private string Io(BoundIoCall call)
        {
            // The first argument is rendered once and reused by every arm. When there are no
            // arguments it is an empty string, which only the ReadLine arm can handle, since it
            // ignores it. Arms that read Arguments[1] or [2] depend on the bound call carrying
            // that many arguments, or the index throws.
            string argument = call.Arguments.Count == 0 ? string.Empty : Expression(call.Arguments[0]);
            // AbsolutePath and NormalizePath produce the same Path.GetFullPath text. StreamPosition,
            // StreamLength and TcpPort are emitted as property reads, not calls.
            return call.Operation switch
            {
                IoOperation.ReadLine => "ReadLine()",
                IoOperation.ReadText => $"ReadText({argument})",
                IoOperation.WriteText => $"WriteText({argument}, {Expression(call.Arguments[1])})",
                IoOperation.WriteVersionedText => $"WriteVersionedText({argument}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                IoOperation.ReadBytes => $"ReadBytes({argument})",
                IoOperation.WriteBytes => $"WriteBytes({argument}, {Expression(call.Arguments[1])})",
                IoOperation.FileExists => $"File.Exists({argument})",
                IoOperation.CreateDirectory => $"CreateDirectory({argument})",
                IoOperation.ListFiles => $"ListFiles({argument})",
                IoOperation.DirectoryExists => $"Directory.Exists({argument})",
                IoOperation.ListDirectories => $"ListDirectories({argument})",
                IoOperation.CombinePath => $"Path.Combine({argument}, {Expression(call.Arguments[1])})",
                IoOperation.AbsolutePath => $"Path.GetFullPath({argument})",
                IoOperation.NormalizePath => $"Path.GetFullPath({argument})",
                IoOperation.FileName => $"Path.GetFileName({argument})",
                IoOperation.DirectoryName => $"DirectoryName({argument})",
                IoOperation.OpenBinary => $"new SsBinaryStream({argument}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                IoOperation.StreamReadByte => $"{argument}.ReadByte()",
                IoOperation.StreamWriteByte => $"{argument}.WriteByte({Expression(call.Arguments[1])})",
                IoOperation.StreamReadBytes => $"{argument}.ReadBytes({Expression(call.Arguments[1])})",
                IoOperation.StreamWriteBytes => $"{argument}.WriteBytes({Expression(call.Arguments[1])})",
                IoOperation.StreamFlush => $"{argument}.Flush()",
                IoOperation.StreamPosition => $"{argument}.Position",
                IoOperation.StreamLength => $"{argument}.Length",
                IoOperation.JsonSerialize => $"JsonSerializer.Serialize({argument})",
                IoOperation.JsonParseString => $"ParseJson<string>({argument})",
                IoOperation.JsonParseInt => $"ParseJson<int>({argument})",
                IoOperation.JsonParseDouble => $"ParseJson<double>({argument})",
                IoOperation.JsonParseBool => $"ParseJson<bool>({argument})",
                IoOperation.JsonParseDoubleArray => $"ParseJson<List<double>>({argument})",
                IoOperation.TcpConnect => $"new SsTcpClient({argument}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                IoOperation.TcpListen => $"new SsTcpListener({argument}, {Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                IoOperation.TcpPort => $"{argument}.Port",
                IoOperation.TcpAccept => $"{argument}.Accept({Expression(call.Arguments[1])})",
                IoOperation.NetworkSendLine => $"{argument}.SendLine({Expression(call.Arguments[1])})",
                IoOperation.NetworkReadLine => $"{argument}.ReadLine({Expression(call.Arguments[1])})",
                _ => UnsupportedExpression(call),
            };
        }

        /// <summary>
        /// Builds C# for data-access calls. Map, Chunked and Open construct SsMemoryMap,
        /// SsChunkedData or SsDataStream, and the other operations call members on the object that
        /// the first argument evaluates to.
        /// </summary>
        private string Data(BoundDataCall call)
        {
            // Every data operation has at least one argument, because Arguments[0] is read before
            // the operation is checked.
            string destination = Expression(call.Arguments[0]);
            // The guarded Read arm must stay above the plain Read arm. A DataStream receiver reads
            // with no index, while any other receiver is read with Arguments[1]. Dispose calls
            // Dispose.
            return call.Operation switch
            {
                DataOperation.OpenMemoryMap => $"new SsMemoryMap({destination}, {Expression(call.Arguments[1])})",
                DataOperation.OpenChunked => $"new SsChunkedData({destination}, {Expression(call.Arguments[1])})",
                DataOperation.OpenStream => $"new SsDataStream({destination})",
                DataOperation.Read when call.Arguments[0].Type == SemanticType.DataStream => $"{destination}.Read()",
                DataOperation.Read => $"{destination}.Read({Expression(call.Arguments[1])})",
                DataOperation.Write => $"{destination}.Write({Expression(call.Arguments[1])}, {Expression(call.Arguments[2])})",
                DataOperation.Append => $"{destination}.Append({Expression(call.Arguments[1])})",
                DataOperation.HasNext => $"{destination}.HasNext()",
                DataOperation.Length => $"{destination}.Count",
                DataOperation.Dispose => $"{destination}.Dispose()",
                _ => UnsupportedExpression(call),
            };
        }

        /// <summary>
        /// Converts a quantity value for its unit. The unit's offset and scale are written into the
        /// C# as double literals, so they are fixed when the program is compiled.
        /// </summary>
        private string Quantity(BoundQuantityCall call)
        {
            // The canonical text is (value - Offset) / Scale. With Offset 32, Scale 1.8 and value
            // 212 it gives (212 - 32) / 1.8 = 100. The "R" format with the invariant culture
            // writes a literal that parses back to the same double with a '.' decimal point, and
            // the D suffix makes it a double literal. A negative offset yields text like "x -
            // -5D", which is still valid C#.
            string canonical = $"(({Expression(call.Quantity)} - {call.Unit.Offset.ToString("R", CultureInfo.InvariantCulture)}D) / {call.Unit.Scale.ToString("R", CultureInfo.InvariantCulture)}D)";
            // Serializing the symbol string produces a double-quoted literal with JSON escapes, so
            // quotes and backslashes in the symbol cannot break the generated code.
            string symbol = JsonSerializer.Serialize(call.Unit.Symbol);
            // String hands FormatQuantity the raw value along with scale and offset as separate
            // arguments. Serialize passes the already converted canonical value.
            return call.Operation switch
            {
                QuantityOperation.ValueIn => canonical,
                QuantityOperation.Format => $"FormatQuantity({Expression(call.Quantity)}, {call.Unit.Scale.ToString("R", CultureInfo.InvariantCulture)}D, {call.Unit.Offset.ToString("R", CultureInfo.InvariantCulture)}D, {symbol})",
                QuantityOperation.Convert => $"SerializeQuantity({canonical}, {symbol})",
                _ => UnsupportedExpression(call),
            };
        }

        /// <summary>
        /// Builds C# for math calls on one of three paths. The first is Dual calls while
        /// differentiating, the second is System.Numerics.Complex when any argument or the
        /// operation is complex, and the third is Math functions on doubles. Any operation without
        /// an arm on the chosen path becomes UnsupportedExpression.
        /// </summary>
        private string Math(BoundMathCall call)
        {
            // All arguments are rendered up front, even for arms that use only values[0]. An
            // argument may therefore appear more than once in the output, as in Square.
            var values = call.Arguments.Select(Expression).ToArray();
            // While differentiating, only the unary functions below have Dual forms. Pow, Hypot,
            // Min and the complex constructors are all unsupported in this mode.
            if (differentiating)
            {
                return call.Operation switch
                {
                    MathOperation.Square => $"Dual.Square({values[0]})",
                    MathOperation.SquareRoot => $"Dual.Sqrt({values[0]})",
                    MathOperation.CubeRoot => $"Dual.Cbrt({values[0]})",
                    MathOperation.Sin => $"Dual.Sin({values[0]})",
                    MathOperation.Cos => $"Dual.Cos({values[0]})",
                    MathOperation.Tan => $"Dual.Tan({values[0]})",
                    MathOperation.Asin => $"Dual.Asin({values[0]})",
                    MathOperation.Acos => $"Dual.Acos({values[0]})",
                    MathOperation.Atan => $"Dual.Atan({values[0]})",
                    MathOperation.Sinh => $"Dual.Sinh({values[0]})",
                    MathOperation.Cosh => $"Dual.Cosh({values[0]})",
                    MathOperation.Tanh => $"Dual.Tanh({values[0]})",
                    MathOperation.Exp => $"Dual.Exp({values[0]})",
                    MathOperation.ExpMinusOne => $"Dual.Expm1({values[0]})",
                    MathOperation.Log => $"Dual.Log({values[0]})",
                    MathOperation.Log10 => $"Dual.Log10({values[0]})",
                    MathOperation.Log2 => $"Dual.Log2({values[0]})",
                    MathOperation.LogOnePlus => $"Dual.Log1p({values[0]})",
                    MathOperation.Abs => $"Dual.Abs({values[0]})",
                    _ => UnsupportedExpression(call),
                };
            }

            // A call counts as complex if any argument is Complex or ComplexF32, or is a vector of
            // either.
            bool complex = call.Arguments.Any(argument =>
                argument.ResolvedType.Kind is SemanticType.ComplexDouble or SemanticType.ComplexFloat ||
                (argument.ResolvedType.ScientificContainer == ScientificContainerKind.Vector && argument.ResolvedType.ElementType?.Kind is SemanticType.ComplexDouble or SemanticType.ComplexFloat));
            // The construction and part operations take the complex path even when every argument
            // is real, so Complex(1.0, 2.0) still produces new Complex(...).
            if (!complex && call.Operation is MathOperation.ComplexConstruct or MathOperation.RealPart or MathOperation.ImaginaryPart or MathOperation.Argument or MathOperation.Conjugate)
                complex = true;
            if (complex)
            {
                string expression = call.Operation switch
                {
                    MathOperation.ComplexConstruct => $"new Complex({values[0]}, {values[1]})",
                    MathOperation.RealPart => $"({values[0]}).Real",
                    MathOperation.ImaginaryPart => $"({values[0]}).Imaginary",
                    MathOperation.Argument => $"({values[0]}).Phase",
                    MathOperation.Conjugate => $"Complex.Conjugate({values[0]})",
                    MathOperation.Square => $"(({values[0]})*({values[0]}))",
                    MathOperation.SquareRoot => $"ComplexSqrt({values[0]})",
                    MathOperation.Power => $"Complex.Pow({values[0]},{values[1]})",
                    MathOperation.Sin => $"Complex.Sin({values[0]})",
                    MathOperation.Cos => $"Complex.Cos({values[0]})",
                    MathOperation.Tan => $"Complex.Tan({values[0]})",
                    MathOperation.Asin => $"Complex.Asin({values[0]})",
                    MathOperation.Acos => $"Complex.Acos({values[0]})",
                    MathOperation.Atan => $"Complex.Atan({values[0]})",
                    MathOperation.Sinh => $"Complex.Sinh({values[0]})",
                    MathOperation.Cosh => $"Complex.Cosh({values[0]})",
                    MathOperation.Tanh => $"Complex.Tanh({values[0]})",
                    MathOperation.Exp => $"Complex.Exp({values[0]})",
                    MathOperation.Log => $"Complex.Log({values[0]})",
                    MathOperation.Log10 => $"Complex.Log10({values[0]})",
                    MathOperation.Abs => $"Complex.Abs({values[0]})",
                    MathOperation.IsFinite => $"(double.IsFinite(({values[0]}).Real)&&double.IsFinite(({values[0]}).Imaginary))",
                    MathOperation.IsNaN => $"(double.IsNaN(({values[0]}).Real)||double.IsNaN(({values[0]}).Imaginary))",
                    MathOperation.IsInfinity => $"(double.IsInfinity(({values[0]}).Real)||double.IsInfinity(({values[0]}).Imaginary))",
                    _ => UnsupportedExpression(call),
                };
                // Rounded means the result is single-precision complex, or a vector of it.
                bool rounded = call.ResolvedType.Kind == SemanticType.ComplexFloat || (call.ResolvedType.ScientificContainer == ScientificContainerKind.Vector && call.ResolvedType.ElementType?.Kind == SemanticType.ComplexFloat);
                // Arithmetic means the result is itself complex-valued, not a real part, magnitude
                // or predicate taken from one.
                bool arithmetic = call.ResolvedType.Kind is SemanticType.ComplexDouble or SemanticType.ComplexFloat ||
                    (call.ResolvedType.ScientificContainer == ScientificContainerKind.Vector && call.ResolvedType.ElementType?.Kind is SemanticType.ComplexDouble or SemanticType.ComplexFloat);
                if (arithmetic)
                {
                    // Every complex-valued result passes through CheckedComplex.
                    expression = $"CheckedComplex({expression})";
                }
                else if (call.Operation == MathOperation.Abs || call.Operation is MathOperation.RealPart or MathOperation.ImaginaryPart or MathOperation.Argument)
                {
                    // The Abs, Real, Imaginary and Phase arms return double, so they are wrapped
                    // in Finite like the real path. The IsFinite, IsNaN and IsInfinite predicates
                    // return bool and stay unwrapped.
                    expression = $"Finite({expression})";
                }
                // NormalType maps ComplexF32 to Complex, so this wrapper is where single-precision
                // results are narrowed. For example, Sqrt of a ComplexF32 becomes
                // RoundComplex32(CheckedComplex(ComplexSqrt(x))).
                return rounded && arithmetic ? $"RoundComplex32({expression})" : expression;
            }

            // On the real path, operations that can overflow or leave their domain are wrapped in
            // Finite. Operations that cannot produce new infinities are emitted bare, such as Abs,
            // Min, Max, Clamp, Floor, the predicates and bit stepping.
            return call.Operation switch
            {
                MathOperation.SquareRoot =>
                    differentiating ? $"Dual.Sqrt({values[0]})" : $"Finite(Math.Sqrt({values[0]}))",
                MathOperation.Square =>
                    $"Finite(({values[0]})*({values[0]}))",
                MathOperation.CubeRoot => $"Finite(Math.Cbrt({values[0]}))",
                MathOperation.Power => $"Finite(Math.Pow({values[0]},{values[1]}))",
                MathOperation.Hypotenuse => $"Finite(StableHypot({values[0]},{values[1]}))",
                MathOperation.Sin => $"Finite(Math.Sin({values[0]}))",
                MathOperation.Cos => $"Finite(Math.Cos({values[0]}))",
                MathOperation.Tan => $"Finite(Math.Tan({values[0]}))",
                MathOperation.Asin => $"Finite(Math.Asin({values[0]}))",
                MathOperation.Acos => $"Finite(Math.Acos({values[0]}))",
                MathOperation.Atan => $"Finite(Math.Atan({values[0]}))",
                MathOperation.Atan2 => $"Finite(Math.Atan2({values[0]},{values[1]}))",
                MathOperation.Sinh => $"Finite(Math.Sinh({values[0]}))",
                MathOperation.Cosh => $"Finite(Math.Cosh({values[0]}))",
                MathOperation.Tanh => $"Finite(Math.Tanh({values[0]}))",
                MathOperation.Asinh => $"Finite(Math.Asinh({values[0]}))",
                MathOperation.Acosh => $"Finite(Math.Acosh({values[0]}))",
                MathOperation.Atanh => $"Finite(Math.Atanh({values[0]}))",
                MathOperation.Exp => $"Finite(Math.Exp({values[0]}))",
                MathOperation.ExpMinusOne => $"Finite(ExpMinusOne({values[0]}))",
                MathOperation.Log => $"Finite(Math.Log({values[0]}))",
                MathOperation.Log10 => $"Finite(Math.Log10({values[0]}))",
                MathOperation.Log2 => $"Finite(Math.Log2({values[0]}))",
                MathOperation.LogOnePlus => $"Finite(LogOnePlus({values[0]}))",
                MathOperation.Abs => $"Math.Abs({values[0]})",
                MathOperation.Sign => $"(double)Math.Sign({values[0]})",
                MathOperation.Min => $"Math.Min({values[0]},{values[1]})",
                MathOperation.Max => $"Math.Max({values[0]},{values[1]})",
                MathOperation.Clamp => $"Math.Clamp({values[0]},{values[1]},{values[2]})",
                MathOperation.Floor => $"Math.Floor({values[0]})",
                MathOperation.Ceiling => $"Math.Ceiling({values[0]})",
                MathOperation.Round => $"Math.Round({values[0]},MidpointRounding.ToEven)",
                MathOperation.Truncate => $"Math.Truncate({values[0]})",
                MathOperation.Remainder => $"Finite(Math.IEEERemainder({values[0]},{values[1]}))",
                MathOperation.Modulus => $"Finite(({values[0]})%({values[1]}))",
                MathOperation.IsFinite => $"double.IsFinite({values[0]})",
                MathOperation.IsNaN => $"double.IsNaN({values[0]})",
                MathOperation.IsInfinity => $"double.IsInfinity({values[0]})",
                MathOperation.GetExponent => $"BinaryExponent({values[0]})",
                MathOperation.ScaleB => $"Math.ScaleB({values[0]},{values[1]})",
                MathOperation.CopySign => $"Math.CopySign({values[0]},{values[1]})",
                MathOperation.NextAfter => $"NextAfter({values[0]},{values[1]})",
                MathOperation.NextUp => $"Math.BitIncrement({values[0]})",
                MathOperation.NextDown => $"Math.BitDecrement({values[0]})",
                MathOperation.Ulp => $"Ulp({values[0]})",
                MathOperation.FusedMultiplyAdd => $"Finite(Math.FusedMultiplyAdd({values[0]},{values[1]},{values[2]}))",
                MathOperation.MinMagnitude => $"Math.MinMagnitude({values[0]},{values[1]})",
                MathOperation.MaxMagnitude => $"Math.MaxMagnitude({values[0]},{values[1]})",
                MathOperation.ILogB => $"Math.ILogB({values[0]})",
                MathOperation.Frexp => $"Frexp({values[0]})",
                MathOperation.Signum => $"(({values[0]})>0?1.0:({values[0]})<0?-1.0:({values[0]}))",
                MathOperation.DegreesToRadians => $"Finite(({values[0]})*(Math.PI/180.0))",
                MathOperation.RadiansToDegrees => $"Finite(({values[0]})*(180.0/Math.PI))",
                MathOperation.SinCos => $"Math.SinCos({values[0]})",
                MathOperation.BitwiseXor => $"(({values[0]})^({values[1]}))",
                _ => UnsupportedExpression(call),
            };
        }

        /// <summary>
        /// Every type name the emitter writes goes through here. Types are therefore mapped
        /// differently whenever the shared differentiating flag is set.
        /// </summary>
        private string Type(TypeSymbol type)
            => differentiating ? DifferentiatedType(type) : NormalType(type);

        /// <summary>
        /// Maps a semantic type to C# type text by recursing into ElementType and ElementTypes. Any
        /// kind without an arm becomes object. ComplexFloat shares Complex, and scientific vectors,
        /// matrices and tensors are arrays, so they are lists of their element type.
        /// </summary>
        private static string NormalType(TypeSymbol type) => type.Kind switch
        {
            SemanticType.Int => "int",
            SemanticType.Long => "long",
            SemanticType.Float => "float",
            SemanticType.Double => "double",
            SemanticType.ComplexDouble or SemanticType.ComplexFloat => "Complex",
            SemanticType.Decimal => "decimal",
            // A quantity is held as its coherent scalar, as quantity literals are written.
            SemanticType.Quantity => type.ElementType?.Kind is SemanticType.ComplexDouble or SemanticType.ComplexFloat ? "Complex" : "double",
            SemanticType.Bool => "bool",
            SemanticType.String => "string",
            SemanticType.TypeInfo => "SsTypeInfo",
            SemanticType.Unit => "void",
            SemanticType.Array => "List<" + NormalType(type.ElementType!) + ">",
            SemanticType.View => "SsView<" + NormalType(type.ElementType!) + ">",
            SemanticType.Optional => "SsOptional<" + NormalType(type.ElementType!) + ">",
            SemanticType.Result => $"SsResult<{NormalType(type.ElementTypes[0])}, {NormalType(type.ElementTypes[1])}>",
            SemanticType.Tuple => "(" + string.Join(", ", type.ElementTypes.Select(NormalType)) + ")",
            SemanticType.Callable when type.ElementType!.Kind == SemanticType.Unit && type.ElementTypes.Count == 0 => "Action",
            SemanticType.Callable when type.ElementType!.Kind == SemanticType.Unit => "Action<" + string.Join(", ", type.ElementTypes.Select(NormalType)) + ">",
            SemanticType.Callable => "Func<" + string.Join(", ", type.ElementTypes.Append(type.ElementType!).Select(NormalType)) + ">",
            SemanticType.Task when type.ElementType!.Kind == SemanticType.Unit => "Task",
            SemanticType.Task => "Task<" + NormalType(type.ElementType!) + ">",
            SemanticType.CancellationTokenSource => "CancellationTokenSource",
            SemanticType.CancellationToken => "CancellationToken",
            SemanticType.AtomicInt32 => "SsAtomicInt32",
            SemanticType.User => UserTypeName(type),
            SemanticType.TypeParameter => Sanitize(type.ParameterName!),
            SemanticType.MemoryMap => "SsMemoryMap",
            SemanticType.ChunkedData => "SsChunkedData",
            SemanticType.DataStream => "SsDataStream",
            SemanticType.BinaryStream => "SsBinaryStream",
            SemanticType.TcpClient => "SsTcpClient",
            SemanticType.TcpListener => "SsTcpListener",
            _ => "object",
        };
        /// <summary>
        /// User types are named by prefixing SsType_ to the sanitized source name. Every reference
        /// to the same UserTypeSymbol gets the same text, so declarations and uses agree.
        /// </summary>
        private static string UserTypeName(UserTypeSymbol type) => "SsType_" + Sanitize(type.Name);
    }
}
