/*
 * Enumerations of the language front end: token kinds from the lexer, the kinds of semantic types,
 * the built-in operation families the analyzer binds calls to, and the small kinds the symbols and
 * bound nodes carry. Each enum is written once here; SemanticType and UserTypeKind names are
 * printed (types render as their lower-cased kind), so each member keeps one name.
 */
namespace SS.Compiler;

/// <summary>Kind of a lexed token: punctuation and operators, literals, identifiers and keywords.</summary>
public enum TokenKind
{
    EndOfFile, NewLine, Identifier, Number, String, InterpolatedString,
    OpenParenthesis, CloseParenthesis, OpenBracket, CloseBracket, OpenBrace, CloseBrace,
    Comma, Dot, DotDot, DotDotEquals, Colon, Semicolon, QuestionMark, QuestionQuestion, QuestionQuestionEquals,
    Plus, PlusPlus, PlusEquals, Minus, MinusMinus, MinusEquals, Arrow, Star, StarEquals, Slash, SlashEquals,
    Percent, PercentEquals, Caret, Ampersand, AmpersandAmpersand, Pipe, PipePipe, Tilde,
    Equals, EqualsEquals, FatArrow, Bang, BangEquals,
    Less, LessEquals, LessLess, Greater, GreaterEquals, GreaterGreater, GreaterGreaterGreater,
    LetKeyword, VarKeyword, ConstKeyword, ReadOnlyKeyword, MutableKeyword, FunctionKeyword, DelegateKeyword,
    ConstructorKeyword, UsingKeyword, TryKeyword, CatchKeyword, FinallyKeyword, ThrowKeyword,
    GpuKeyword, ParallelKeyword, AccelerateKeyword,
    AbstractKeyword, VirtualKeyword, OverrideKeyword, SealedKeyword, NewKeyword, EventKeyword,
    ExportKeyword, ExternKeyword, ModuleKeyword, ImportKeyword, AsKeyword, IsKeyword, NotKeyword, AndKeyword, OrKeyword,
    ReturnKeyword, IfKeyword, ElseKeyword, WhileKeyword, ForKeyword, InKeyword, RefKeyword, OutKeyword,
    TrueKeyword, FalseKeyword, NullKeyword, BreakKeyword, ContinueKeyword, SwitchKeyword, CaseKeyword, DefaultKeyword,
    TypeOfKeyword, CheckedKeyword, UncheckedKeyword, AsyncKeyword, AwaitKeyword,
    ClassKeyword, StructKeyword, RecordKeyword, InterfaceKeyword, EnumKeyword, PartialKeyword, StaticKeyword,
    PublicKeyword, PrivateKeyword, ProtectedKeyword, InternalKeyword,
    IntKeyword, LongKeyword, FloatKeyword, DoubleKeyword, DecimalKeyword, UnitKeyword, VoidKeyword,
    BoolKeyword, StringKeyword, FileKeyword, RequiredKeyword, UnsafeKeyword, GetKeyword, SetKeyword,
}

/// <summary>Kind of a TypeSymbol. TypeSymbol.ToString prints the lower-cased name.</summary>
public enum SemanticType
{
    Error, Int, Long, Float, Double, ComplexFloat, ComplexDouble, Decimal, BigInt, Bool, String, Unit, Void, Unknown,
    TypeInfo, CancellationTokenSource, CancellationToken, AtomicInt32, MemoryMap, ChunkedData, DataStream, BinaryStream,
    TcpClient, TcpListener, File, Connection, Transaction, CommandResult, LogFile, CsvFile, XmlFile, ConfigFile,
    Float64x2, Float64x4,
    Array, View, Optional, Nullable, Result, Union, Tuple, Quantity, User, TypeParameter, Callable, Task,
}

/// <summary>Scientific shape a numeric array type carries (plain arrays have None).</summary>
public enum ScientificContainerKind { None, Vector, Matrix, Tensor }

/// <summary>How a quantity's values combine: linear, or the affine temperature point/difference pair.</summary>
public enum QuantityKind { Linear, TemperaturePoint, TemperatureDifference }

public enum DiagnosticSeverity { Error, Warning, Advice }

public enum UserTypeKind { Record, Structure, Class, Interface, Enumeration, Entity }

/// <summary>How an argument is passed: by value, read-only reference, writable reference or output.</summary>
public enum ParameterMode { Value, In, Ref, Out }

public enum ExtensionMemberKind { Method, StaticMethod, PropertyGetter, PropertySetter, IndexGetter, IndexSetter }

public enum StandardApiKind { Function, Constant }

public enum LoopControlKind { Break, Continue }

/// <summary>
/// The keyword of a gpu/parallel/accelerate block, plus the workload intents the execution planner
/// passes for its own calls.
/// </summary>
public enum ExecutionIntent { Gpu, Parallel, Accelerate, Auto, Arithmetic, Reduction, LargeVectorCompute, LowLatency }

public enum MathOperation
{
    SquareRoot, Square, CubeRoot, Power, Hypotenuse, Sin, Cos, Tan, Asin, Acos, Atan, Atan2, Sinh, Cosh, Tanh,
    Asinh, Acosh, Atanh, Exp, Log, Log10, Log2, ExpMinusOne, LogOnePlus, Abs, Min, Max, Clamp, Sign, Signum,
    Floor, Ceiling, Round, Truncate, Remainder, Modulus, BitwiseXor, ScaleB, Frexp, SinCos, IsFinite, IsInfinity,
    IsNaN, GetExponent, ILogB, ComplexConstruct, RealPart, ImaginaryPart, Argument, Conjugate, CopySign, NextAfter,
    NextUp, NextDown, Ulp, FusedMultiplyAdd, MinMagnitude, MaxMagnitude, DegreesToRadians, RadiansToDegrees,
}

public enum IoOperation
{
    ReadLine, ReadText, WriteText, WriteVersionedText, ReadBytes, WriteBytes, FileExists, DirectoryExists,
    CreateDirectory, ListFiles, ListDirectories, CombinePath, AbsolutePath, NormalizePath, FileName, DirectoryName,
    OpenBinary, StreamReadByte, StreamWriteByte, StreamReadBytes, StreamWriteBytes, StreamFlush, StreamPosition,
    StreamLength, JsonSerialize, JsonParseString, JsonParseInt, JsonParseDouble, JsonParseBool, JsonParseDoubleArray,
    TcpConnect, TcpListen, TcpPort, TcpAccept, NetworkSendLine, NetworkReadLine,
}

public enum DataOperation { OpenMemoryMap, OpenChunked, OpenStream, Read, Write, Append, HasNext, Length, Dispose }

public enum QuantityOperation { ValueIn, Format, Convert }

public enum GpuQueryOperation { DeviceCount, DeviceId, ExecutionDevice, FallbackReason, WasAccelerated, ExecutionMode, SelectionReason, WorkerCount }

public enum HeterogeneousOperation { VectorSum, VectorDot, DenseMatrixVector, DenseMatrixMultiply }

public enum ConcurrencyOperation
{
    ParallelFor, ParallelReduce, ProcessorCount, CurrentThreadId, AtomicInt32Create, AtomicInt32Load, AtomicInt32Store,
    AtomicInt32Exchange, AtomicInt32FetchAdd, AtomicInt32FetchSubtract, AtomicInt32CompareExchange,
}
