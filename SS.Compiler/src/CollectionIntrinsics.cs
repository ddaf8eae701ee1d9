/*
 * Names, as enum values, the built-in collection operations, the kinds of data dependency between
 * computations, the kernel shapes and float precisions, the backends that can run calculus code,
 * and the cooperative cancellation operations.
 */
namespace SS.Compiler;

/// <summary>
/// Values are explicit and run consecutively from 0 to 158. Adding a member at the end as 159 keeps
/// every existing number, while inserting one mid-list with renumbering would shift all later
/// values for any code that depends on the integers.
/// </summary>
public enum CollectionOperation
{
    Length=0,Append=1,AddRange=2,Contains=3,Copy=4,
    DeepCopy=5,Insert=6,InsertRange=7,RemoveRange=8,RemoveAt=9,
    Pop=10,Peek=11,Clear=12,AddUnique=13,Reserve=14,
    Capacity=15,View=16,Dispose=17,
    Sum=18,Product=19,CumulativeSum=20,CumulativeProduct=21,
    CumulativeMinimum=22,CumulativeMaximum=23,PeakToPeak=24,
    Differences=25,Average=26,Min=27,Max=28,
    ArgMin=29,ArgMax=30,Mode=31,
    Dot=32,Outer=33,ProjectionOnto=34,RejectionFrom=35,AngleTo=36,
    Filter=37,Map=38,DistinctBy=39,OrderBy=40,MinBy=41,MaxBy=42,
    Reduce=43,Scan=44,
    Order=45,Sort=46,BinarySearch=47,
    Any=48,All=49,CountWhere=50,FindIndex=51,
    TakeWhile=52,SkipWhile=53,
    First=54,Last=55,Reverse=56,Rotate=57,
    StartsWith=58,EndsWith=59,Substring=60,
    Take=61,Skip=62,Slice=63,Transpose=64,Flatten=65,
    ReverseAxes=66,Reshape=67,PermuteAxes=68,
    SumAlong=69,SliceAlong=70,ConcatAlong=71,
    Median=72,Variance=73,StandardDeviation=74,
    MeanAbsoluteDeviation=75,GeometricMean=76,
    HarmonicMean=77,Skewness=78,ExcessKurtosis=79,
    MovingAverage=80,ExponentialMovingAverage=81,
    IndexOf=82,LastIndexOf=83,Distinct=84,
    Replace=85,Split=86,Join=87,
    Norm=88,L1Norm=89,InfinityNorm=90,RootMeanSquare=91,
    Normalize=92,Center=93,Standardize=94,
    Softmax=95,LogSumExp=96,Clamp=97,
    Trace=98,Cross=99,Determinant=100,Inverse=101,Concat=102,Interleave=103,
    Chunk=104,Window=105,
    SequenceEqual=106,SetEquals=107,Overlaps=108,
    IsSubsetOf=109,IsProperSubsetOf=110,IsSupersetOf=111,
    IsProperSupersetOf=112,Union=113,Intersect=114,
    Except=115,SymmetricDifference=116,
    Repeat=117,Remove=118,CountOccurrences=119,
    PadLeft=120,PadRight=121,Quantile=122,
    Covariance=123,Correlation=124,Row=125,Column=126,
    Distance=127,ManhattanDistance=128,ChebyshevDistance=129,
    MeanAbsoluteError=130,MeanSquaredError=131,CosineSimilarity=132,
    Hadamard=133,Diagonal=134,Solve=135,
    Multiply=136,Kronecker=137,MatrixPower=138,
    Cholesky=139,MatrixRank=140,Nullity=141,
    LowerTriangle=142,UpperTriangle=143,IsLowerTriangular=144,
    IsUpperTriangular=145,IsSymmetric=146,IsDiagonal=147,
    FrobeniusNorm=148,MatrixOneNorm=149,MatrixInfinityNorm=150,
    RowSums=151,ColumnSums=152,RowMeans=153,ColumnMeans=154,
    RowMinima=155,ColumnMinima=156,RowMaxima=157,ColumnMaxima=158
}

public enum ComputationalDependencyKind
{
    /// <summary>
    /// Only None is numbered, so the rest take the next integers in order: ReadAfterWrite is 1 and
    /// HostEffect is 6, and reordering the members changes those values.
    /// </summary>
    None=0,ReadAfterWrite,WriteAfterRead,WriteAfterWrite,PossibleAlias,Reduction,HostEffect
}

/// <summary>
/// Elementwise writes one array element per iteration; SumReduction stores each iteration's summand
/// at a zero-based slot, and the emitted kernel text itself performs no summing.
/// </summary>
public enum ComputationalKernelKind
{
    Elementwise=0,SumReduction=1
}

/// <summary>
/// Selects float or double as the one scalar type used for the output and every parameter in the
/// emitted source.
/// </summary>
public enum ComputationalKernelPrecision
{
    Float32=0,Float64=1
}

public enum CalculusBackend
{
    Interpreter=0,Native=1,Cil=2
}

/// <summary>Cooperative cancellation operation supported by ShadowScript.</summary>
public enum CancellationOperation
{
    /// <summary>
    /// No values are given, so declaration order sets them: Cancel is 0,
    /// ThrowIfCancellationRequested is 1 and IsCancellationRequested is 2.
    /// </summary>
    Cancel,
    ThrowIfCancellationRequested,
    IsCancellationRequested
}
