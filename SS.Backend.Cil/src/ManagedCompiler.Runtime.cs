/*
 * Appends the runtime support members of every emitted program to the emitter's `text` builder,
 * one fixed C# source line per AppendLine, each indented two spaces so it becomes a member of the
 * enclosing emitted class. Failures are raised as SsFailure with a string code, and ErrorCode
 * turns any exception into such a code for reporting. Some groups share static state and need a
 * call order. Constants or Seed must set __adWidth before plain doubles convert to Dual.
 * SelectParallel and SelectGpu fill the execution fields that ParallelFor and the run reports
 * read, and ExecutionScope saves and restores the request fields around a region. C# member order
 * has no meaning, so the order of these appends only affects layout.
 */
using System.Diagnostics;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using SS.Compiler;

namespace SS.Backend.Cil;

public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>Appends the self-contained semantics required by the managed subset.</summary>
        private void EmitRuntime()
        {
            // Emits a readonly optional wrapper holding a presence flag and a value slot. None
            // stores default in the slot, but reading Value while absent throws
            // InvalidOperationException rather than exposing that default. Because it is a struct,
            // a default-initialized SsOptional is also absent.
            text.AppendLine("  private readonly struct SsOptional<T>");
            text.AppendLine("  {");
            text.AppendLine("    private readonly T value; internal bool HasValue { get; } internal T Value => HasValue ? value : throw new InvalidOperationException(\"Optional value is absent.\");");
            text.AppendLine("    private SsOptional(bool hasValue,T value){HasValue=hasValue;this.value=value;} internal static SsOptional<T> Some(T value)=>new(true,value); internal static SsOptional<T> None=>new(false,default!);");
            // Map and Bind call the selector only when a value is present; otherwise they return
            // None of the new type, so selectors after the first absence in a chain never run.
            // OrElse calls its fallback only on absence.
            text.AppendLine("    internal SsOptional<R> Map<R>(Func<T,R> selector)=>HasValue?SsOptional<R>.Some(selector(value)):SsOptional<R>.None; internal SsOptional<R> Bind<R>(Func<T,SsOptional<R>> selector)=>HasValue?selector(value):SsOptional<R>.None; internal T OrElse(Func<T> fallback)=>HasValue?value:fallback();");
            text.AppendLine("  }");
            // Uses a type test, not a cast: a value of another type gives None, and so does null,
            // because the `is` pattern never matches null. It never throws.
            text.AppendLine("  private static SsOptional<T> SafeCast<T>(object value) where T:class => value is T typed ? SsOptional<T>.Some(typed) : SsOptional<T>.None;");
            // Turns absence into SsFailure code SS4008 instead of the InvalidOperationException
            // that Value throws, so ErrorCode reports a specific code for a failed optional
            // assertion.
            text.AppendLine("  private static T RequireOptional<T>(SsOptional<T> value) => value.HasValue ? value.Value : throw new SsFailure(\"SS4008\",\"Optional assertion failed because the value is absent.\");");
            // Three-valued AND. A known false on either side wins even if the other side is
            // absent, so Some(false) AND None gives Some(false). Only two known trues give
            // Some(true). Some(true) AND None gives None.
            text.AppendLine("  private static SsOptional<bool> OptionalAnd(SsOptional<bool> left,SsOptional<bool> right){if(left.HasValue&&!left.Value||right.HasValue&&!right.Value)return SsOptional<bool>.Some(false);if(left.HasValue&&right.HasValue)return SsOptional<bool>.Some(true);return SsOptional<bool>.None;}");
            // Three-valued OR, the dual of OptionalAnd. A known true on either side gives
            // Some(true) even beside an absent value. Two known falses give Some(false), and any
            // other mix with an absent side gives None.
            text.AppendLine("  private static SsOptional<bool> OptionalOr(SsOptional<bool> left,SsOptional<bool> right){if(left.HasValue&&left.Value||right.HasValue&&right.Value)return SsOptional<bool>.Some(true);if(left.HasValue&&right.HasValue)return SsOptional<bool>.Some(false);return SsOptional<bool>.None;}");
            // Emits a success-or-error struct shaped like SsOptional. Ok stores default in the
            // error slot and Error stores default in the value slot. Each accessor throws
            // InvalidOperationException when read on the wrong side, so callers must test
            // IsSuccess first.
            text.AppendLine("  private readonly struct SsResult<T,E>");
            text.AppendLine("  {");
            text.AppendLine("    private readonly T value; private readonly E error; internal bool IsSuccess { get; } internal T Value => IsSuccess ? value : throw new InvalidOperationException(\"Result contains an error.\"); internal E ErrorValue => !IsSuccess ? error : throw new InvalidOperationException(\"Result contains a value.\");");
            text.AppendLine("    private SsResult(bool success,T value,E error){IsSuccess=success;this.value=value;this.error=error;} internal static SsResult<T,E> Ok(T value)=>new(true,value,default!); internal static SsResult<T,E> Error(E error)=>new(false,default!,error);");
            // Map and Bind change only the success type and forward the original error object
            // unchanged, so E stays fixed along a chain. OrElse discards any error and calls the
            // fallback only on failure.
            text.AppendLine("    internal SsResult<R,E> Map<R>(Func<T,R> selector)=>IsSuccess?SsResult<R,E>.Ok(selector(value)):SsResult<R,E>.Error(error); internal SsResult<R,E> Bind<R>(Func<T,SsResult<R,E>> selector)=>IsSuccess?selector(value):SsResult<R,E>.Error(error); internal T OrElse(Func<T> fallback)=>IsSuccess?value:fallback();");
            text.AppendLine("  }");
            // Contract for deep-copyable emitted objects. The shared copies map lets an
            // implementation register its new copy and reuse copies already made, which Clone
            // relies on to keep shared references shared.
            text.AppendLine("  private interface ISsDeepCopy { object DeepCopy(Dictionary<object,object> copies); }");
            text.AppendLine("  private readonly record struct SsTypeInfo(string Name, string FullName);");
            // Fixed-size array of doubles stored in a memory-mapped file, 8 bytes per element at
            // offset index*8. The constructor grows the file to count*8 bytes when it is shorter
            // and never shrinks it; checked multiplication raises OverflowException instead of
            // wrapping. Every Read and Write checks disposal and the range 0..Count-1. Dispose
            // flushes the view before releasing it and the map, and a second Dispose does nothing.
            text.AppendLine("  private sealed class SsMemoryMap : IDisposable { private readonly MemoryMappedFile map; private readonly MemoryMappedViewAccessor view; private bool disposed; internal SsMemoryMap(string path,int count){if(count<=0)throw new ArgumentOutOfRangeException(nameof(count));long bytes=checked((long)count*8);using(var file=new FileStream(path,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.ReadWrite)){if(file.Length<bytes)file.SetLength(bytes);}map=MemoryMappedFile.CreateFromFile(path,FileMode.Open,null,bytes,MemoryMappedFileAccess.ReadWrite);view=map.CreateViewAccessor(0,bytes,MemoryMappedFileAccess.ReadWrite);Count=count;}internal long Count{get;}private void Check(int index){ObjectDisposedException.ThrowIf(disposed,this);if(index<0||index>=Count)throw new IndexOutOfRangeException();}internal double Read(int index){Check(index);return view.ReadDouble((long)index*8);}internal void Write(int index,double value){Check(index);view.Write((long)index*8,value);}public void Dispose(){if(disposed)return;view.Flush();view.Dispose();map.Dispose();disposed=true;} }");
            // Append-only file of raw 8-byte doubles. A file whose length is not a multiple of 8
            // is rejected with InvalidDataException at open, and Count is always the length
            // divided by 8. Read seeks to index*8 and Append seeks to the end, and the
            // BinaryReader and BinaryWriter are created with leaveOpen so disposing them keeps the
            // file open. The buffer size is chunkSize*8 bytes, checked for overflow.
            text.AppendLine("  private sealed class SsChunkedData : IDisposable { private readonly FileStream file; private bool disposed; internal SsChunkedData(string path,int chunkSize){if(chunkSize<=0)throw new ArgumentOutOfRangeException(nameof(chunkSize));file=new FileStream(path,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.Read,checked(chunkSize*8),FileOptions.RandomAccess);if(file.Length%8!=0)throw new InvalidDataException();}internal long Count=>file.Length/8;private void Check(){ObjectDisposedException.ThrowIf(disposed,this);}internal double Read(int index){Check();if(index<0||index>=Count)throw new IndexOutOfRangeException();file.Position=(long)index*8;using var reader=new BinaryReader(file,Encoding.UTF8,true);return reader.ReadDouble();}internal void Append(double value){Check();file.Position=file.Length;using var writer=new BinaryWriter(file,Encoding.UTF8,true);writer.Write(value);}public void Dispose(){if(disposed)return;file.Flush(true);file.Dispose();disposed=true;} }");
            // Reads one number per text line with a one-line lookahead. HasNext reads a line into
            // `next` only when none is buffered, so repeated HasNext calls never skip input, and
            // Read consumes the buffered line and clears it. Parsing uses the invariant culture
            // and float syntax, so "1.5e3" gives 1500, while an empty or non-numeric line throws
            // FormatException. At end of input Read throws EndOfStreamException.
            text.AppendLine("  private sealed class SsDataStream : IDisposable { private readonly StreamReader reader; private string next; private bool disposed; internal SsDataStream(string path){reader=new StreamReader(path,Encoding.UTF8,true,4096);}internal bool HasNext(){ObjectDisposedException.ThrowIf(disposed,this);next??=reader.ReadLine();return next!=null;}internal double Read(){if(!HasNext())throw new EndOfStreamException();string value=next;next=null;return double.Parse(value,NumberStyles.Float,CultureInfo.InvariantCulture);}public void Dispose(){if(disposed)return;reader.Dispose();disposed=true;} }");
            // Byte-level file stream whose mode string picks the FileMode and access: read opens
            // an existing file, write truncates or creates, append writes at the end, update opens
            // or creates for reading and writing. Any other mode throws ArgumentException. The
            // uint cast in WriteByte rejects negatives and values above 255 in one test. ReadBytes
            // loops until `count` bytes arrive or a read returns 0, so near the end of the file it
            // returns fewer bytes instead of failing.
            text.AppendLine("  private sealed class SsBinaryStream : IDisposable { private readonly FileStream stream; private bool disposed; internal SsBinaryStream(string path,string mode,int bufferSize){if(bufferSize<=0)throw new ArgumentOutOfRangeException(nameof(bufferSize));(FileMode fileMode,FileAccess access)=mode switch{\"read\"=>(FileMode.Open,FileAccess.Read),\"write\"=>(FileMode.Create,FileAccess.Write),\"append\"=>(FileMode.Append,FileAccess.Write),\"update\"=>(FileMode.OpenOrCreate,FileAccess.ReadWrite),_=>throw new ArgumentException(\"Binary stream mode must be read, write, append, or update.\")};stream=new FileStream(path,fileMode,access,FileShare.Read,bufferSize,FileOptions.SequentialScan);}private void Check(){ObjectDisposedException.ThrowIf(disposed,this);}internal int ReadByte(){Check();int value=stream.ReadByte();if(value<0)throw new EndOfStreamException();return value;}internal void WriteByte(int value){Check();if((uint)value>255U)throw new ArgumentOutOfRangeException(nameof(value));stream.WriteByte((byte)value);}internal List<int> ReadBytes(int count){Check();if(count<0)throw new ArgumentOutOfRangeException(nameof(count));byte[] buffer=new byte[count];int total=0;while(total<count){int read=stream.Read(buffer,total,count-total);if(read==0)break;total+=read;}return buffer.Take(total).Select(value=>(int)value).ToList();}internal void WriteBytes(List<int> values){Check();byte[] data=ToBytes(values);stream.Write(data);}internal void Flush(){Check();stream.Flush(true);}internal long Position{get{Check();return stream.Position;}}internal long Length{get{Check();return stream.Length;}}public void Dispose(){if(disposed)return;stream.Dispose();disposed=true;} }");
            // Line-oriented TCP connection. The connecting constructor waits up to timeoutMs and,
            // on timeout, disposes the socket before throwing TimeoutException. Both constructors
            // read with a UTF-8 decoder that throws on invalid bytes and write UTF-8 without a
            // preamble, using "\n" line endings and AutoFlush so each SendLine goes out at once.
            // Reader and writer leave the network stream open, so Dispose closes writer, reader,
            // stream and client in that order. ReadLine sets the stream's read timeout on every
            // call, a read that times out gives TimeoutException, and a closed peer gives
            // EndOfStreamException.
            text.AppendLine("  private sealed class SsTcpClient : IDisposable { private readonly TcpClient client; private readonly NetworkStream stream; private readonly StreamReader reader; private readonly StreamWriter writer; private bool disposed; internal SsTcpClient(string host,int port,int timeoutMs){if(port<1||port>65535||timeoutMs<=0)throw new ArgumentOutOfRangeException();client=new TcpClient();using(var timeout=new CancellationTokenSource(timeoutMs)){try{client.ConnectAsync(host,port,timeout.Token).GetAwaiter().GetResult();}catch(Exception error){client.Dispose();if(error is OperationCanceledException)throw new TimeoutException(\"TCP connection timed out.\");throw;}}stream=client.GetStream();reader=new StreamReader(stream,new UTF8Encoding(false,true),false,4096,true);writer=new StreamWriter(stream,new UTF8Encoding(false),4096,true){NewLine=\"\\n\",AutoFlush=true};}internal SsTcpClient(TcpClient accepted){client=accepted;stream=client.GetStream();reader=new StreamReader(stream,new UTF8Encoding(false,true),false,4096,true);writer=new StreamWriter(stream,new UTF8Encoding(false),4096,true){NewLine=\"\\n\",AutoFlush=true};}private void Check(){ObjectDisposedException.ThrowIf(disposed,this);}internal void SendLine(string value){Check();writer.WriteLine(value);}internal string ReadLine(int timeoutMs){Check();if(timeoutMs<=0)throw new ArgumentOutOfRangeException(nameof(timeoutMs));stream.ReadTimeout=timeoutMs;try{return reader.ReadLine()??throw new EndOfStreamException();}catch(IOException error)when(error.InnerException is SocketException{SocketErrorCode:SocketError.TimedOut}){throw new TimeoutException(\"TCP read timed out.\");}}public void Dispose(){if(disposed)return;writer.Dispose();reader.Dispose();stream.Dispose();client.Dispose();disposed=true;} }");
            // Listening socket. Host "*" binds every interface and any other host must be a
            // literal IP address for IPAddress.Parse. Port 0 is accepted, and Port reports the
            // port actually bound. Accept waits up to timeoutMs and wraps the accepted connection
            // in SsTcpClient; on timeout it cancels the pending accept, so a client that connects
            // later is left for the next Accept, and throws TimeoutException. Dispose stops the
            // listener once.
            text.AppendLine("  private sealed class SsTcpListener : IDisposable { private readonly TcpListener listener; private bool disposed; internal SsTcpListener(string host,int port,int backlog){if(port<0||port>65535||backlog<=0)throw new ArgumentOutOfRangeException();IPAddress address=host==\"*\"?IPAddress.Any:IPAddress.Parse(host);listener=new TcpListener(address,port);listener.Start(backlog);}private void Check(){ObjectDisposedException.ThrowIf(disposed,this);}internal int Port{get{Check();return ((IPEndPoint)listener.LocalEndpoint).Port;}}internal SsTcpClient Accept(int timeoutMs){Check();if(timeoutMs<=0)throw new ArgumentOutOfRangeException(nameof(timeoutMs));using var timeout=new CancellationTokenSource(timeoutMs);try{return new SsTcpClient(listener.AcceptTcpClientAsync(timeout.Token).GetAwaiter().GetResult());}catch(OperationCanceledException){throw new TimeoutException(\"TCP accept timed out.\");}}public void Dispose(){if(disposed)return;listener.Stop();disposed=true;} }");
            // Entry point for one value of a deep copy. Null and values that do not implement
            // ISsDeepCopy come back as they are, so value types and strings are never copied.
            // Graph objects copy themselves through the shared map.
            text.AppendLine("  private static T Clone<T>(T value, Dictionary<object,object> copies){if(value is null)return value;if(value is ISsDeepCopy graph)return (T)graph.DeepCopy(copies);return value;}");
            // Starts a deep copy with a map keyed by reference identity, not Equals. Two distinct
            // objects that compare equal still get separate copies, while one object reached twice
            // maps to one copy.
            text.AppendLine("  private static T CloneRoot<T>(T value,Func<T,Dictionary<object,object>,T> clone){var copies=new Dictionary<object,object>(ReferenceEqualityComparer.Instance);return clone(value,copies);}");
            // Registers the new list in `copies` before cloning its items. A list that contains
            // itself, directly or through its items, then resolves to the copy under construction,
            // so cycles end instead of recursing forever. A list already copied is returned from
            // the map.
            text.AppendLine("  private static List<T> CloneList<T>(List<T> value,Func<T,T> clone,Dictionary<object,object> copies){if(copies.TryGetValue(value,out object existing))return (List<T>)existing;var result=new List<T>(value.Count);copies[value]=result;foreach(T item in value)result.Add(clone(item));return result;}");
            // Emits a bounded window over a List<T> that reads and writes through to the owner.
            // The window has a fixed offset and count and detects structural changes to the owner.
            text.AppendLine("  private sealed class SsView<T> : IEnumerable<T>");
            text.AppendLine("  {");
            // ownerCount snapshots the owner's Count at creation. Validate compares against it, so
            // any Add or Remove on the owner invalidates the view, while replacing elements in
            // place keeps the Count and goes undetected.
            text.AppendLine("    private readonly List<T> owner; private readonly int offset; private readonly int count; private readonly int ownerCount; private bool disposed;");
            // The test `offset>owner.Count-count` checks that offset+count fits without computing
            // a sum that could overflow. With an owner of 10 items, offset 8 and count 3 fail
            // because 8 > 7.
            text.AppendLine("    internal SsView(List<T> owner,int offset,int count){if(offset<0||count<0||offset>owner.Count-count)throw new ArgumentOutOfRangeException();this.owner=owner;this.offset=offset;this.count=count;ownerCount=owner.Count;}");
            // A disposed view throws ObjectDisposedException. A count change throws
            // InvalidOperationException whose message starts with "SS4007", and ErrorCode maps
            // both cases to SS4007.
            text.AppendLine("    private void Validate(){if(disposed)throw new ObjectDisposedException(nameof(SsView<T>));if(owner.Count!=ownerCount)throw new InvalidOperationException(\"SS4007: The owning collection was structurally modified while a view was active.\");}");
            // Count validates the view first, but Capacity returns the stored count without any
            // check, even after Dispose.
            text.AppendLine("    internal int Count{get{Validate();return count;}} internal int Capacity=>count;");
            // Casting to uint turns a negative index into a huge value, so one comparison rejects
            // both negatives and indexes at or past count. Index i maps to owner[offset+i].
            text.AppendLine("    internal T this[int index]{get{Validate();if((uint)index>=(uint)count)throw new IndexOutOfRangeException();return owner[offset+index];}set{Validate();if((uint)index>=(uint)count)throw new IndexOutOfRangeException();owner[offset+index]=value;}}");
            // Overlaps against a list is true only when that list is this view's owner and the
            // view is non-empty. Overlaps between views is interval intersection on the same
            // owner: [2,5) and [4,6) overlap because 2 < 6 and 4 < 5. Dispose only sets the flag;
            // the class does not implement IDisposable.
            text.AppendLine("    internal bool Contains(T value){Validate();return this.Any(item=>EqualityComparer<T>.Default.Equals(item,value));} internal bool Overlaps(List<T> other){Validate();return ReferenceEquals(owner,other)&&count!=0;} internal bool Overlaps(SsView<T> other){Validate();other.Validate();return ReferenceEquals(owner,other.owner)&&offset<other.offset+other.count&&other.offset<offset+count;} internal void Dispose(){disposed=true;}");
            // GetEnumerator is an iterator, so Validate runs on the first MoveNext rather than at
            // the call. It is checked once per enumeration, not before every element.
            text.AppendLine("    public IEnumerator<T> GetEnumerator(){Validate();for(int index=0;index<count;index++)yield return owner[offset+index];} System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()=>GetEnumerator();");
            text.AppendLine("  }");
            // Aliasing test used before operations that must not read and write the same storage.
            // Two plain lists overlap only when they are the same object; any pairing with a view
            // defers to SsView.Overlaps.
            text.AppendLine("  private static bool StorageOverlap<T>(List<T> a,List<T> b)=>ReferenceEquals(a,b); private static bool StorageOverlap<T>(List<T> a,SsView<T> b)=>b.Overlaps(a); private static bool StorageOverlap<T>(SsView<T> a,List<T> b)=>a.Overlaps(b); private static bool StorageOverlap<T>(SsView<T> a,SsView<T> b)=>a.Overlaps(b);");
            // Carries the runtime's error code beside the message. ErrorCode returns Code directly
            // for this type, so a code given here overrides any mapping by exception type.
            text.AppendLine("  private sealed class SsFailure : Exception { internal SsFailure(string code,string message):base(message){Code=code;} internal string Code { get; } }");
            // Await every task and return the results as a list in argument order, whatever order
            // the tasks finish in.
            text.AppendLine("  private static async Task<List<T>> WhenAll<T>(params Task<T>[] tasks) => (await Task.WhenAll(tasks)).ToList();");
            text.AppendLine("  private static async Task WhenAll(params Task[] tasks) => await Task.WhenAll(tasks);");
            // Emits a 32-bit atomic cell that takes memory orders as strings. The strings are only
            // validated: loads may not use release or acq-rel, stores may not use acquire or
            // acq-rel, and a compare-exchange failure order may not be stronger than its success
            // order. For example, release with acquire fails with SSC1011. Every accepted call
            // runs the same Volatile or Interlocked operation whatever the order. FetchAdd returns
            // the prior value: with 5 stored, FetchAdd(3) gets 8 from Interlocked.Add and returns
            // 5. Overflow wraps, and CompareExchange returns the value seen before the attempt.
            text.AppendLine("  public sealed class SsAtomicInt32{private int value;internal SsAtomicInt32(int initial){value=initial;}private static void Order(string order,bool load=false,bool store=false){if(order is not (\"relaxed\" or \"acquire\" or \"release\" or \"acq-rel\" or \"seq-cst\")||(load&&order is \"release\" or \"acq-rel\")||(store&&order is \"acquire\" or \"acq-rel\"))throw new SsFailure(\"SSC1011\",\"Illegal atomic memory order.\");}private static void FailureOrder(string success,string failure){bool valid=success switch{\"relaxed\"=>failure==\"relaxed\",\"acquire\" or \"acq-rel\"=>failure is \"relaxed\" or \"acquire\",\"release\"=>failure==\"relaxed\",\"seq-cst\"=>failure is \"relaxed\" or \"acquire\" or \"seq-cst\",_=>false};if(!valid)throw new SsFailure(\"SSC1011\",\"Compare-exchange failure order is stronger than its success order.\");}internal int Load(string order){Order(order,load:true);return Volatile.Read(ref value);}internal void Store(int item,string order){Order(order,store:true);Volatile.Write(ref value,item);}internal int Exchange(int item,string order){Order(order);return Interlocked.Exchange(ref value,item);}internal int FetchAdd(int amount,string order){Order(order);return Interlocked.Add(ref value,amount)-amount;}internal int FetchSubtract(int amount,string order){Order(order);return Interlocked.Add(ref value,-amount)+amount;}internal int CompareExchange(int replacement,int comparand,string success,string failure){Order(success);Order(failure,load:true);FailureOrder(success,failure);return Interlocked.CompareExchange(ref value,replacement,comparand);}}");
            // Per-thread nesting depth of the parallel helpers below. Worker threads raise it
            // while running a body, so a parallel call made from inside a body sees a non-zero
            // depth and runs with a single worker.
            text.AppendLine("  [ThreadStatic] private static int concurrencyParallelDepth;");
            // Runs body over [start,end) and returns the iteration count. Zero requested workers
            // means ProcessorCount, and workers never exceed count. The static schedule gives each
            // worker a contiguous block: count 10 with 3 workers yields [0,3), [3,6) and [6,10).
            // Every other accepted schedule shares one atomic counter that hands out one index at
            // a time and stops claiming once a failure is recorded. Only the first exception is
            // kept and is rethrown with its original stack trace after all workers finish.
            text.AppendLine("  private static long ConcurrencyParallelFor(int start,int end,Action<int> body,int requestedWorkers,string schedule){if(end<start)throw new SsFailure(\"SSC1001\",\"Range end must not precede start.\");if(requestedWorkers<0||requestedWorkers>1024)throw new SsFailure(\"SSC1002\",\"Worker count must be between 1 and 1024, or zero for automatic selection.\");if(schedule!=\"static\"&&schedule!=\"dynamic\"&&schedule!=\"guided\"&&schedule!=\"work-stealing\")throw new SsFailure(\"SSC1003\",\"Unknown Parallel.For schedule.\");int count=end-start;if(count==0)return 0;int workers=Math.Min(count,requestedWorkers==0?Math.Max(1,Environment.ProcessorCount):requestedWorkers);if(concurrencyParallelDepth!=0)workers=1;if(workers<1)throw new SsFailure(\"SSC1002\",\"Worker count must be positive.\");int next=start;Exception failure=null;System.Threading.Tasks.Parallel.For(0,workers,new ParallelOptions{MaxDegreeOfParallelism=workers},worker=>{concurrencyParallelDepth++;try{if(schedule==\"static\"){int begin=start+(int)((long)count*worker/workers),finish=start+(int)((long)count*(worker+1)/workers);for(int index=begin;index<finish;index++)body(index);}else while(Volatile.Read(ref failure)==null){int index=Interlocked.Increment(ref next)-1;if(index>=end)break;body(index);}}catch(Exception error){Interlocked.CompareExchange(ref failure,error,null);}finally{concurrencyParallelDepth--;}});if(failure!=null)System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();return count;}");
            // Parallel map-reduce. Each worker folds its contiguous block starting from seed, and
            // the partial results are folded into seed again in worker order. Seed is therefore
            // applied workers+1 times and must be the reducer's identity to match a sequential
            // result. Summing 0..3 with 2 workers gives partials 0+1=1 and 2+3=5, then 0+1+5=6.
            // Both reproducibility modes are only validated and use this same fixed split.
            text.AppendLine("  private static T ConcurrencyParallelReduce<T>(int start,int end,Func<int,T> mapper,Func<T,T,T> reducer,T seed,int requestedWorkers,string reproducibility){if(end<start)throw new SsFailure(\"SSC1001\",\"Range end must not precede start.\");if(requestedWorkers<0||requestedWorkers>1024)throw new SsFailure(\"SSC1002\",\"Worker count must be between 1 and 1024, or zero for automatic selection.\");if(reproducibility!=\"strict\"&&reproducibility!=\"fast\")throw new SsFailure(\"SSC1003\",\"Reproducibility must be strict or fast.\");int count=end-start;if(count==0)return seed;int workers=Math.Min(count,requestedWorkers==0?Math.Max(1,Environment.ProcessorCount):requestedWorkers);if(concurrencyParallelDepth!=0)workers=1;if(workers<1)throw new SsFailure(\"SSC1002\",\"Worker count must be positive.\");T[] partials=new T[workers];Exception failure=null;System.Threading.Tasks.Parallel.For(0,workers,new ParallelOptions{MaxDegreeOfParallelism=workers},worker=>{concurrencyParallelDepth++;try{T partial=seed;int begin=start+(int)((long)count*worker/workers),finish=start+(int)((long)count*(worker+1)/workers);for(int index=begin;index<finish;index++)partial=reducer(partial,mapper(index));partials[worker]=partial;}catch(Exception error){Interlocked.CompareExchange(ref failure,error,null);}finally{concurrencyParallelDepth--;}});if(failure!=null)System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();T result=seed;for(int worker=0;worker<workers;worker++)result=reducer(result,partials[worker]);return result;}");
            // Maps an exception to the runtime's error code, and arm order matters. SsFailure
            // keeps its own code. ArgumentOutOfRangeException is matched before its base
            // ArgumentException, so range errors get SS4004 rather than SS4010.
            // ObjectDisposedException is matched before the InvalidOperationException arm that
            // reads the SS4007 prefix. OperationCanceledException also covers
            // TaskCanceledException. Anything unmatched gets SS4099.
            text.AppendLine("  private static string ErrorCode(Exception error) => error switch { SsFailure value => value.Code, OperationCanceledException => \"TaskCanceled\", DivideByZeroException => \"SS4001\", OverflowException => \"SS4002\", IndexOutOfRangeException or ArgumentOutOfRangeException => \"SS4004\", ObjectDisposedException => \"SS4007\", InvalidOperationException value when value.Message.StartsWith(\"SS4007\",StringComparison.Ordinal) => \"SS4007\", JsonException => \"SS4011\", SocketException or TimeoutException => \"SS4012\", IOException or UnauthorizedAccessException or ArgumentException => \"SS4010\", _ => \"SS4099\" };");
            // Forward-mode dual number: a value plus a gradient vector with one slot per seeded
            // input. Each operator applies the chain rule to every slot.
            text.AppendLine("  private sealed class Dual");
            text.AppendLine("  {");
            text.AppendLine("    internal Dual(double value, int width) { Value = value; Derivative = new double[width]; }");
            // Adopts the given derivative array as its own storage without copying it. Seed relies
            // on this when it writes unit entries into the arrays of freshly built Duals.
            text.AppendLine("    internal Dual(double value, double[] derivative) { Value = value; Derivative = derivative; }");
            text.AppendLine("    internal double Value { get; }");
            text.AppendLine("    internal double[] Derivative { get; }");
            // A plain double becomes a constant with a zero gradient of width __adWidth. Constants
            // or Seed must already have set that width; otherwise later arithmetic walks arrays of
            // the wrong length.
            text.AppendLine("    public static implicit operator Dual(double value) => new(value, __adWidth);");
            // Sum and difference pass partial factors (1,1) and (1,-1) to Combine. Multiplication
            // passes (b,a): a=(3,[1,0]) times b=(4,[0,1]) gives 12 with gradient [4,3].
            text.AppendLine("    public static Dual operator +(Dual a, Dual b) => Combine(a, b, a.Value + b.Value, 1D, 1D);");
            text.AppendLine("    public static Dual operator -(Dual a, Dual b) => Combine(a, b, a.Value - b.Value, 1D, -1D);");
            text.AppendLine("    public static Dual operator -(Dual a) => new(-a.Value, a.Derivative.Select(x => -x).ToArray());");
            text.AppendLine("    public static Dual operator *(Dual a, Dual b) => Combine(a, b, a.Value * b.Value, b.Value, a.Value);");
            // Quotient rule with d(a/b) = a'/b - a*b'/b². A zero divisor throws
            // DivideByZeroException before any slot is computed.
            text.AppendLine("    public static Dual operator /(Dual a, Dual b) { if (b.Value == 0D) throw new DivideByZeroException(); return Combine(a, b, a.Value / b.Value, 1D / b.Value, -a.Value / (b.Value * b.Value)); }");
            // Every comparison and equality operator looks at Value only, so two Duals with equal
            // values and different gradients compare equal.
            text.AppendLine("    public static bool operator <(Dual a, Dual b) => a.Value < b.Value; public static bool operator >(Dual a, Dual b) => a.Value > b.Value;");
            text.AppendLine("    public static bool operator <=(Dual a, Dual b) => a.Value <= b.Value; public static bool operator >=(Dual a, Dual b) => a.Value >= b.Value;");
            text.AppendLine("    public static bool operator ==(Dual a, Dual b) => a.Value == b.Value; public static bool operator !=(Dual a, Dual b) => a.Value != b.Value;");
            text.AppendLine("    public override bool Equals(object value) => value is Dual other && Value == other.Value; public override int GetHashCode() => Value.GetHashCode();");
            // General power rule d(a^b) = a^b*(b'*ln a + b*a'/a). Values are not checked here.
            // With a=(2,[1]) and constant b=3 the result is 8 with gradient 8*(0+3*1/2)=12.
            text.AppendLine("    internal static Dual Pow(Dual a, Dual b) { double value = Math.Pow(a.Value, b.Value); double[] d = new double[a.Derivative.Length]; for (int i=0;i<d.Length;i++) d[i]=value*(b.Derivative[i]*Math.Log(a.Value)+b.Value*a.Derivative[i]/a.Value); return new(value,d); }");
            // The derivative of √a is a'/(2√a), which is infinite at zero, so values at or below
            // zero are rejected before dividing.
            text.AppendLine("    internal static Dual Sqrt(Dual a) { if(a.Value<=0D)throw new ArithmeticException(\"Differentiated square root requires a positive value.\"); double value=Math.Sqrt(a.Value); double[] d=new double[a.Derivative.Length]; double scale=0.5D/value; for(int i=0;i<d.Length;i++)d[i]=a.Derivative[i]*scale; return new(value,d); }");
            // Shared chain-rule step for one-argument functions: each gradient slot is multiplied
            // by the local derivative `scale`. A non-finite value or scale throws, which is how
            // the callers reject points where the function or its slope blows up.
            text.AppendLine("    private static Dual Unary(Dual a,double value,double scale){if(!double.IsFinite(value)||!double.IsFinite(scale))throw new ArithmeticException(\"Automatic differentiation produced a non-finite value.\");double[] d=new double[a.Derivative.Length];for(int i=0;i<d.Length;i++)d[i]=a.Derivative[i]*scale;return new(value,d);}");
            // Local derivatives: square 2a, cbrt 1/(3v²), sin cos a, cos -sin a, tan 1+tan², asin
            // 1/√(1-a²), acos -1/√(1-a²), atan 1/(1+a²). At a=0 Cbrt's scale is infinite, and at
            // |a|=1 Asin's and Acos's are, so Unary throws there. Beyond |a|>1 those two produce
            // NaN and also throw.
            text.AppendLine("    internal static Dual Square(Dual a)=>Unary(a,a.Value*a.Value,2*a.Value); internal static Dual Cbrt(Dual a){double v=Math.Cbrt(a.Value);return Unary(a,v,1/(3*v*v));} internal static Dual Sin(Dual a)=>Unary(a,Math.Sin(a.Value),Math.Cos(a.Value)); internal static Dual Cos(Dual a)=>Unary(a,Math.Cos(a.Value),-Math.Sin(a.Value)); internal static Dual Tan(Dual a){double v=Math.Tan(a.Value);return Unary(a,v,1+v*v);} internal static Dual Asin(Dual a)=>Unary(a,Math.Asin(a.Value),1/Math.Sqrt(1-a.Value*a.Value)); internal static Dual Acos(Dual a)=>Unary(a,Math.Acos(a.Value),-1/Math.Sqrt(1-a.Value*a.Value)); internal static Dual Atan(Dual a)=>Unary(a,Math.Atan(a.Value),1/(1+a.Value*a.Value));");
            // Local derivatives: sinh cosh a, cosh sinh a, tanh 1-v², exp and expm1 e^a, log 1/a,
            // log10 1/(a ln 10), log2 1/(a ln 2), log1p 1/(1+a), abs the sign of a. The logarithms
            // check their domain first. Abs throws at exactly zero, where it has no derivative.
            text.AppendLine("    internal static Dual Sinh(Dual a)=>Unary(a,Math.Sinh(a.Value),Math.Cosh(a.Value)); internal static Dual Cosh(Dual a)=>Unary(a,Math.Cosh(a.Value),Math.Sinh(a.Value)); internal static Dual Tanh(Dual a){double v=Math.Tanh(a.Value);return Unary(a,v,1-v*v);} internal static Dual Exp(Dual a){double v=Math.Exp(a.Value);return Unary(a,v,v);} internal static Dual Expm1(Dual a){double v=ExpMinusOne(a.Value);return Unary(a,v,v+1);} internal static Dual Log(Dual a){if(a.Value<=0)throw new ArithmeticException(\"Differentiated logarithm requires a positive value.\");return Unary(a,Math.Log(a.Value),1/a.Value);} internal static Dual Log10(Dual a){if(a.Value<=0)throw new ArithmeticException(\"Differentiated logarithm requires a positive value.\");return Unary(a,Math.Log10(a.Value),1/(a.Value*Math.Log(10)));} internal static Dual Log2(Dual a){if(a.Value<=0)throw new ArithmeticException(\"Differentiated logarithm requires a positive value.\");return Unary(a,Math.Log2(a.Value),1/(a.Value*Math.Log(2)));} internal static Dual Log1p(Dual a){if(a.Value<=-1)throw new ArithmeticException(\"Differentiated log1p requires an argument greater than -1.\");return Unary(a,LogOnePlus(a.Value),1/(1+a.Value));} internal static Dual Abs(Dual a){if(a.Value==0)throw new ArithmeticException(\"Absolute value is nondifferentiable at zero.\");return Unary(a,Math.Abs(a.Value),Math.Sign(a.Value));}");
            // Gradient of a two-argument operation: each slot is a'·left + b'·right. The width
            // comes from a, so b's array must be at least as long.
            text.AppendLine("    private static Dual Combine(Dual a, Dual b, double value, double left, double right) { double[] d=new double[a.Derivative.Length]; for(int i=0;i<d.Length;i++) d[i]=a.Derivative[i]*left+b.Derivative[i]*right; return new(value,d); }");
            text.AppendLine("  }");
            // Gradient width used by the implicit double-to-Dual conversion. It is static and
            // shared, so the most recent Constants or Seed call decides it for every conversion
            // after it.
            text.AppendLine("  private static int __adWidth;");
            // Wraps each value as a constant with a zero gradient of the given width and publishes
            // that width for implicit conversions.
            text.AppendLine("  private static List<Dual> Constants(List<double> values, int width) { __adWidth=width; return values.Select(value => new Dual(value,width)).ToList(); }");
            // Makes the inputs independent variables: input i gets the unit gradient e_i over
            // width Count. For [x0,x1] the gradients are [1,0] and [0,1], so the gradient of any
            // result is its row of the Jacobian.
            text.AppendLine("  private static List<Dual> Seed(List<double> values) { __adWidth=values.Count; List<Dual> result=Constants(values,values.Count); for(int i=0;i<result.Count;i++) result[i].Derivative[i]=1D; return result; }");
            // Newton's method with backtracking. The stop target is absoluteTolerance +
            // relativeTolerance*‖r(x0)‖. Each iteration builds the Jacobian from the
            // differentiated residual (row = residual component, column = input) and solves J·Δ =
            // -r. It then tries steps 1, ½, … down to 2^-16 until the residual norm strictly
            // drops. The loop does not exit early on reaching the target; it ends on a singular
            // solve, a failed line search or the iteration limit. Each exit compares the residual
            // with the target and returns the solution, residual, completed iterations, a
            // converged flag and a message.
            text.AppendLine("  private static (List<double>,List<double>,int,bool,string) SolveNonlinear(List<double> initial, Func<List<double>,List<double>> residual, Func<List<double>,List<Dual>> differentiated, double absoluteTolerance, double relativeTolerance, int maximumIterations) { List<double> x=new(initial); List<double> r=residual(x); double target=absoluteTolerance+relativeTolerance*Norm(r); if(Norm(r)<=target)return(x,r,0,true,string.Empty); for(int iteration=1;iteration<=maximumIterations;iteration++){List<Dual> dual=differentiated(x); double[,] matrix=new double[x.Count,x.Count]; for(int row=0;row<x.Count;row++)for(int column=0;column<x.Count;column++)matrix[row,column]=dual[row].Derivative[column]; if(!LinearSolve(matrix,r.Select(value=>-value).ToArray(),out double[] increment))return Norm(r)<=target?(x,r,iteration-1,true,string.Empty):(x,r,iteration-1,false,\"The Jacobian is singular or ill-conditioned at the current iterate.\"); double current=Norm(r),scale=1D; List<double> candidate=new();List<double> next=new();bool accepted=false;for(int search=0;search<=16;search++){candidate=x.Select((value,index)=>value+scale*increment[index]).ToList();next=residual(candidate);if(Norm(next)<current){accepted=true;break;}scale*=0.5;}if(!accepted)return current<=target?(x,r,iteration-1,true,string.Empty):(x,r,iteration-1,false,\"Line search could not find a residual-reducing Newton step.\");x=candidate;r=next;}return Norm(r)<=target?(x,r,maximumIterations,true,string.Empty):(x,r,maximumIterations,false,$\"Nonlinear solve did not converge in {maximumIterations} iterations.\"); }");
            // Hypotenuse without squaring the larger term: max*√(1+(min/max)²), so large inputs do
            // not overflow. For 3 and 4: 4*√(1+0.5625) = 5. Norm folds StableHypot over the
            // sequence to get a Euclidean norm, and an empty sequence gives 0.
            text.AppendLine("  private static double StableHypot(double left,double right){double maximum=Math.Max(Math.Abs(left),Math.Abs(right));if(maximum==0)return 0;double ratio=Math.Min(Math.Abs(left),Math.Abs(right))/maximum;return maximum*Math.Sqrt(1+ratio*ratio);}private static double Norm(IEnumerable<double> values){double result=0;foreach(double value in values)result=StableHypot(result,value);return result;}");
            // Gaussian elimination with partial pivoting that overwrites `matrix`. The solution
            // starts as a copy of `right`. It returns false as soon as the largest available pivot
            // magnitude is at or below 1e-14, leaving `solution` partly reduced. Otherwise back
            // substitution runs from the last row up.
            text.AppendLine("  private static bool LinearSolve(double[,] matrix,double[] right,out double[] solution){int count=right.Length;solution=(double[])right.Clone();for(int column=0;column<count;column++){int pivot=column;for(int row=column+1;row<count;row++)if(Math.Abs(matrix[row,column])>Math.Abs(matrix[pivot,column]))pivot=row;if(Math.Abs(matrix[pivot,column])<=1e-14)return false;if(pivot!=column){for(int index=column;index<count;index++)(matrix[column,index],matrix[pivot,index])=(matrix[pivot,index],matrix[column,index]);(solution[column],solution[pivot])=(solution[pivot],solution[column]);}for(int row=column+1;row<count;row++){double factor=matrix[row,column]/matrix[column,column];for(int index=column;index<count;index++)matrix[row,index]-=factor*matrix[column,index];solution[row]-=factor*solution[column];}}for(int row=count-1;row>=0;row--){for(int column=row+1;column<count;column++)solution[row]-=matrix[row,column]*solution[column];solution[row]/=matrix[row,row];}return true;}");
            // Runs the initializer on the given instance and returns that same instance, so object
            // initialization can be used as an expression.
            text.AppendLine("  private static T Construct<T>(T instance, Action<T> initialize) { initialize(instance); return instance; }");
            // Formats each value with Format and joins them with single spaces. appendNewLine
            // picks WriteLine or Write.
            text.AppendLine("  private static void Print(bool appendNewLine, params object[] values) { string text=string.Join(\" \", values.Select(Format)); if(appendNewLine) Console.WriteLine(text); else Console.Write(text); }");
            // Writes to standard error in the layout file(line,column): error code: message,
            // taking the position from the program's current source-position fields.
            text.AppendLine("  private static void RuntimeError(string code, string message) => Console.Error.WriteLine($\"{__sourceFile}({__line},{__column}): error {code}: {message}\");");
            // Fixed, culture-invariant display text. Booleans are lowercase. float uses G9 and
            // double uses G17, so 0.1 prints as 0.10000000000000001 and parses back to the same
            // bits. An enum prints its type name without the "SsType_" prefix, a dot and the
            // member. Any non-string sequence prints recursively as "[1, 2]", a tuple as "(1, [2])",
            // and a class, struct or record value as the interpreter prints it: its type name
            // without the "SsType_" prefix, then its instance fields, base fields first, each
            // through Format ("P { X = 1, Y = 0.10000000000000001 }"); event fields are left out.
            // A function value prints as "<function name>", a lambda as "<lambda>".
            text.AppendLine("  private static string Format(object value) => value switch { bool b => b ? \"true\" : \"false\", float f => f.ToString(\"G9\", CultureInfo.InvariantCulture), double d => d.ToString(\"G17\", CultureInfo.InvariantCulture), Complex c => FormatComplex(c,false), decimal m => m.ToString(CultureInfo.InvariantCulture), Enum e => e.GetType().Name.Replace(\"SsType_\", string.Empty, StringComparison.Ordinal) + \".\" + e, System.Collections.IEnumerable items when value is not string => \"[\" + string.Join(\", \", items.Cast<object>().Select(Format)) + \"]\", System.Runtime.CompilerServices.ITuple tuple => \"(\" + string.Join(\", \", Enumerable.Range(0, tuple.Length).Select(index => Format(tuple[index]))) + \")\", ISsDeepCopy => FormatObject(value), Delegate function => function.Method.Name.StartsWith('<') ? \"<lambda>\" : \"<function \" + System.Text.RegularExpressions.Regex.Replace(function.Method.Name, \"^fn[0-9]+_\", string.Empty) + \">\", _ => Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty }; ");
            text.AppendLine("  private static string FormatObject(object value){const System.Reflection.BindingFlags flags=System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.DeclaredOnly;var chain=new List<Type>();for(var type=value.GetType();type!=typeof(object)&&type!=typeof(ValueType);type=type.BaseType)chain.Insert(0,type);string name=value.GetType().Name.Replace(\"SsType_\",string.Empty,StringComparison.Ordinal);return (name.Contains('`')?name[..name.IndexOf('`')]:name)+\" { \"+string.Join(\", \",chain.SelectMany(type=>type.GetFields(flags).Where(field=>type.GetEvent(field.Name,flags)==null)).Select(field=>(field.Name.StartsWith('<')?field.Name[1..field.Name.IndexOf('>')]:field.Name)+\" = \"+Format(field.GetValue(value))))+\" }\";}");
            // An explicit format string applies only to IFormattable values, with the invariant
            // culture; everything else uses Format. Negative alignment pads on the right: "ab"
            // with -5 becomes "ab   ", with 5 becomes "   ab".
            text.AppendLine("  private static string FormatInterpolation(object value,int alignment,string format){string text=format!=null&&value is IFormattable formattable?formattable.ToString(format,CultureInfo.InvariantCulture)??string.Empty:Format(value);return alignment<0?text.PadRight(Math.Abs(alignment)):text.PadLeft(alignment);}");
            // Same contract as Construct: run the initializer and return the instance it received.
            text.AppendLine("  private static T InitializeObject<T>(T instance,Action<T> initialize){initialize(instance);return instance;}");
            // Builds a list of `length` default values; negative lengths raise SS4009.
            text.AppendLine("  private static List<T> CreateArray<T>(int length){if(length<0)throw new SsFailure(\"SS4009\",\"Array length cannot be negative.\");return Enumerable.Repeat(default(T),length).ToList();}");
            // Rounds both parts to single precision, then checks them. Parts too large for float
            // become infinite and raise SS4003.
            text.AppendLine("  private static Complex RoundComplex32(Complex value) => CheckedComplex(new Complex((float)value.Real,(float)value.Imaginary));");
            // Rejects NaN or infinity in either part with SS4003.
            text.AppendLine("  private static Complex CheckedComplex(Complex value) { if(!double.IsFinite(value.Real)||!double.IsFinite(value.Imaginary))throw new SsFailure(\"SS4003\",\"The complex operation produced a non-finite result.\");return value; }");
            // Complex division with an explicit zero-divisor check raising SS4001, followed by a
            // finiteness check on the quotient.
            text.AppendLine("  private static Complex ComplexDivide(Complex left,Complex right){if(right==Complex.Zero)throw new SsFailure(\"SS4001\",\"Division by zero.\");return CheckedComplex(left/right);}");
            // Principal square root by the half-angle formulas: real √((|z|+x)/2) and imaginary
            // √((|z|-x)/2) carrying the sign of the imaginary part; Math.Max(0,…) absorbs small
            // negative rounding. 3+4i gives 2+1i. A negative real with zero imaginary part gives a
            // purely imaginary result whose sign follows that zero: -4+0i gives 0+2i and -4-0i
            // gives 0-2i.
            text.AppendLine("  private static Complex ComplexSqrt(Complex value) { if(value.Imaginary==0D&&value.Real<0D)return new Complex(0D,Math.CopySign(Math.Sqrt(-value.Real),value.Imaginary));double magnitude=Complex.Abs(value);return new Complex(Math.Sqrt(Math.Max(0D,(magnitude+value.Real)*0.5D)),Math.CopySign(Math.Sqrt(Math.Max(0D,(magnitude-value.Real)*0.5D)),value.Imaginary)); }");
            // Prints real part, sign and imaginary magnitude followed by "i", using G9 after
            // rounding to float when single, or G17. double.IsNegative also catches negative zero,
            // so 1-0i prints with a minus.
            text.AppendLine("  private static string FormatComplex(Complex value,bool single) { string real=single?((float)value.Real).ToString(\"G9\",CultureInfo.InvariantCulture):value.Real.ToString(\"G17\",CultureInfo.InvariantCulture); double imaginary=single?(float)value.Imaginary:value.Imaginary; return real+(double.IsNegative(imaginary)?\"-\":\"+\")+Math.Abs(imaginary).ToString(single?\"G9\":\"G17\",CultureInfo.InvariantCulture)+\"i\"; }");
            // Divides both parts by the unit scale with no offset before formatting, then appends
            // the unit symbol after a space.
            text.AppendLine("  private static string FormatComplexQuantity(Complex coherent,double scale,string symbol,bool single) => FormatComplex(new Complex(coherent.Real/scale,coherent.Imaginary/scale),single)+\" \"+symbol;");
            text.AppendLine("  private static string FormatComplexQuantityCollection(IEnumerable<Complex> values,double scale,string symbol,bool single) => \"[\" + string.Join(\", \", values.Select(value => FormatComplexQuantity(value,scale,symbol,single))) + \"]\";");
            // Converts a coherent value into the display unit as (value-offset)/scale. 1500 with
            // scale 1000 and offset 0 prints "1.5" and then the symbol.
            text.AppendLine("  private static string FormatQuantity(double coherent, double scale, double offset, string symbol) => ((coherent - offset) / scale).ToString(\"G17\", CultureInfo.InvariantCulture) + \" \" + symbol;");
            // Subtracting a double from a Complex changes only its real part, so the offset shifts
            // the real part alone before both parts are scaled.
            text.AppendLine("  private static string FormatQuantity(Complex coherent, double scale, double offset, string symbol) => FormatComplex((coherent - offset) / scale, false) + \" \" + symbol;");
            text.AppendLine("  private static string FormatQuantityCollection(IEnumerable<double> values, double scale, double offset, string symbol) => \"[\" + string.Join(\", \", values.Select(value => FormatQuantity(value, scale, offset, symbol))) + \"]\";");
            // Builds the JSON object {"value":…,"unit":"…"} by string concatenation, with the
            // number in invariant G17 so it round-trips. The complex form below writes "real" and
            // "imaginary" fields instead.
            text.AppendLine("  private static string SerializeQuantity(double value, string symbol) => \"{\\\"value\\\":\" + value.ToString(\"G17\", CultureInfo.InvariantCulture) + \",\\\"unit\\\":\\\"\" + symbol + \"\\\"}\";");
            text.AppendLine("  private static string SerializeQuantity(Complex value, string symbol) => \"{\\\"real\\\":\" + value.Real.ToString(\"G17\", CultureInfo.InvariantCulture) + \",\\\"imaginary\\\":\" + value.Imaginary.ToString(\"G17\", CultureInfo.InvariantCulture) + \",\\\"unit\\\":\\\"\" + symbol + \"\\\"}\";");
            // Length in Unicode scalar values, not UTF-16 units, so a character stored as a
            // surrogate pair counts once.
            text.AppendLine("  private static int StringLength(string value) => value.EnumerateRunes().Count();");
            // Consecutive integers from first toward last in steps of ±1. (1,4,false) gives 1,2,3;
            // (4,1,true) gives 4,3,2,1; (2,2,false) is empty and (2,2,true) is [2]. The loop
            // counter is a long so the step past an int limit is representable, and the loop stops
            // after emitting int.MaxValue or int.MinValue.
            text.AppendLine("  private static List<int> RangeValues(int first, int last, bool inclusive) { var values = new List<int>(); long step = first <= last ? 1 : -1; for (long value = first; inclusive ? step > 0 ? value <= last : value >= last : step > 0 ? value < last : value > last; value += step) { values.Add((int)value); if (value == (step > 0 ? int.MaxValue : int.MinValue)) break; } return values; }");
            // Sequential layout fixes the field order Data, Length, Scalar, IsArray for the native
            // call. An array argument sets Data, Length and IsArray=1; a scalar leaves them zero
            // and sets Scalar. The F32 variant differs only in a float Scalar.
            text.AppendLine("  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)] private struct NativeAcceleratorArgument{internal IntPtr Data;internal ulong Length;internal double Scalar;internal uint IsArray;}");
            text.AppendLine("  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)] private struct NativeAcceleratorArgumentF32{internal IntPtr Data;internal ulong Length;internal float Scalar;internal uint IsArray;}");
            // Entry points of the native "ss_runtime" library using the cdecl convention. The
            // int-returning calls use 0 for success. After a non-zero status,
            // ss_last_error_message returns a UTF-8 message pointer that the callers turn into a
            // string.
            text.AppendLine("  [System.Runtime.InteropServices.DllImport(\"ss_runtime\",CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]private static extern int ss_accelerator_context_create(uint cache,ulong bytes,out IntPtr context);");
            text.AppendLine("  [System.Runtime.InteropServices.DllImport(\"ss_runtime\",CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]private static extern void ss_accelerator_context_destroy(IntPtr context);");
            text.AppendLine("  [System.Runtime.InteropServices.DllImport(\"ss_runtime\",CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]private static extern IntPtr ss_accelerator_last_device(IntPtr context);");
            text.AppendLine("  [System.Runtime.InteropServices.DllImport(\"ss_runtime\",CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]private static extern int ss_accelerator_calibrate(IntPtr context,int backend,int precision,out double fixedNanoseconds,out double nanosecondsPerElement);");
            text.AppendLine("  [System.Runtime.InteropServices.DllImport(\"ss_runtime\",CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]private static extern IntPtr ss_last_error_message();");
            // The output buffer is marshalled In and Out, so values written by the native kernel
            // are copied back into the managed array. start and end pass straight through as the
            // index range to run.
            text.AppendLine("  [System.Runtime.InteropServices.DllImport(\"ss_runtime\",CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]private static extern int ss_accelerator_execute_f64(IntPtr context,int backend,byte[] source,ulong sourceLength,[System.Runtime.InteropServices.In]NativeAcceleratorArgument[] arguments,uint argumentCount,[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]double[] output,ulong outputLength,int start,int end);");
            text.AppendLine("  [System.Runtime.InteropServices.DllImport(\"ss_runtime\",CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]private static extern int ss_accelerator_execute_f32(IntPtr context,int backend,byte[] source,ulong sourceLength,[System.Runtime.InteropServices.In]NativeAcceleratorArgumentF32[] arguments,uint argumentCount,[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]float[] output,ulong outputLength,int start,int end);");
            // Runs a kernel on the native accelerator for double data. The output must be a
            // List<double> or SsView<double>; it is copied to an array and written back element by
            // element only on success. The context is created on first use and kept in
            // __executionAccelerator for reuse. Array arguments are pinned and freed in finally;
            // others are converted to double scalars. Native failures and a missing or unloadable
            // library return false with a message, while other exceptions propagate. On success
            // the run's mode, backend, device and reason are recorded.
            text.AppendLine("  private static bool ExecuteGpu(int backend,string backendName,string source,object outputValue,int start,int end,out string failure,params object[] values){failure=string.Empty;var pins=new List<System.Runtime.InteropServices.GCHandle>();try{double[] staged=outputValue switch{List<double> list=>list.ToArray(),SsView<double> view=>view.ToArray(),_=>throw new InvalidOperationException(\"Generated GPU output is not contiguous double storage.\")};if(__executionAccelerator==IntPtr.Zero){int created=ss_accelerator_context_create(64,536870912,out __executionAccelerator);if(created!=0){failure=System.Runtime.InteropServices.Marshal.PtrToStringUTF8(ss_last_error_message())??\"Native accelerator context creation failed.\";return false;}}var arguments=new NativeAcceleratorArgument[values.Length];for(int i=0;i<values.Length;i++){double[] array=values[i] switch{List<double> list=>list.ToArray(),SsView<double> view=>view.ToArray(),double[] existing=>existing,_=>null};if(array!=null){var pin=System.Runtime.InteropServices.GCHandle.Alloc(array,System.Runtime.InteropServices.GCHandleType.Pinned);pins.Add(pin);arguments[i]=new NativeAcceleratorArgument{Data=pin.AddrOfPinnedObject(),Length=(ulong)array.Length,IsArray=1};}else arguments[i]=new NativeAcceleratorArgument{Scalar=Convert.ToDouble(values[i],CultureInfo.InvariantCulture)};}byte[] encoded=Encoding.UTF8.GetBytes(source);int status=ss_accelerator_execute_f64(__executionAccelerator,backend,encoded,(ulong)encoded.Length,arguments,(uint)arguments.Length,staged,(ulong)staged.Length,start,end);if(status!=0){failure=System.Runtime.InteropServices.Marshal.PtrToStringUTF8(ss_last_error_message())??\"Native accelerator execution failed.\";return false;}if(outputValue is List<double> outputList)for(int i=0;i<staged.Length;i++)outputList[i]=staged[i];else{var outputView=(SsView<double>)outputValue;for(int i=0;i<staged.Length;i++)outputView[i]=staged[i];}__executionMode=\"gpu\";__executionBackend=backendName;__executionDevice=System.Runtime.InteropServices.Marshal.PtrToStringUTF8(ss_accelerator_last_device(__executionAccelerator))??backendName;__executionAccelerated=true;__executionFallback=string.Empty;__executionReason=\"Generated canonical kernel executed through the shared native runtime backend \"+__executionBackend+\".\";return true;}catch(Exception error)when(error is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException){failure=error.Message;return false;}finally{foreach(var pin in pins)if(pin.IsAllocated)pin.Free();}}");
            // Single-precision twin of ExecuteGpu: the same staging, pinning, write-back and
            // report fields, with float arrays and NativeAcceleratorArgumentF32. Scalars convert
            // with Convert.ToSingle.
            text.AppendLine("  private static bool ExecuteGpuF32(int backend,string backendName,string source,object outputValue,int start,int end,out string failure,params object[] values){failure=string.Empty;var pins=new List<System.Runtime.InteropServices.GCHandle>();try{float[] staged=outputValue switch{List<float> list=>list.ToArray(),SsView<float> view=>view.ToArray(),_=>throw new InvalidOperationException(\"Generated GPU output is not contiguous float storage.\")};if(__executionAccelerator==IntPtr.Zero){int created=ss_accelerator_context_create(64,536870912,out __executionAccelerator);if(created!=0){failure=System.Runtime.InteropServices.Marshal.PtrToStringUTF8(ss_last_error_message())??\"Native accelerator context creation failed.\";return false;}}var arguments=new NativeAcceleratorArgumentF32[values.Length];for(int i=0;i<values.Length;i++){float[] array=values[i] switch{List<float> list=>list.ToArray(),SsView<float> view=>view.ToArray(),float[] existing=>existing,_=>null};if(array!=null){var pin=System.Runtime.InteropServices.GCHandle.Alloc(array,System.Runtime.InteropServices.GCHandleType.Pinned);pins.Add(pin);arguments[i]=new NativeAcceleratorArgumentF32{Data=pin.AddrOfPinnedObject(),Length=(ulong)array.Length,IsArray=1};}else arguments[i]=new NativeAcceleratorArgumentF32{Scalar=Convert.ToSingle(values[i],CultureInfo.InvariantCulture)};}byte[] encoded=Encoding.UTF8.GetBytes(source);int status=ss_accelerator_execute_f32(__executionAccelerator,backend,encoded,(ulong)encoded.Length,arguments,(uint)arguments.Length,staged,(ulong)staged.Length,start,end);if(status!=0){failure=System.Runtime.InteropServices.Marshal.PtrToStringUTF8(ss_last_error_message())??\"Native binary32 accelerator execution failed.\";return false;}if(outputValue is List<float> outputList)for(int i=0;i<staged.Length;i++)outputList[i]=staged[i];else{var outputView=(SsView<float>)outputValue;for(int i=0;i<staged.Length;i++)outputView[i]=staged[i];}__executionMode=\"gpu\";__executionBackend=backendName;__executionDevice=System.Runtime.InteropServices.Marshal.PtrToStringUTF8(ss_accelerator_last_device(__executionAccelerator))??backendName;__executionAccelerated=true;__executionFallback=string.Empty;__executionReason=\"Generated binary32 canonical kernel executed through the shared native runtime backend \"+__executionBackend+\".\";return true;}catch(Exception error)when(error is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException){failure=error.Message;return false;}finally{foreach(var pin in pins)if(pin.IsAllocated)pin.Free();}}");
            // Decides whether to use the accelerator. A sequential or parallel strategy always
            // declines, and an explicit gpu intent or strategy always accepts without measuring.
            // Otherwise it needs a context and a native calibration, and any failure there
            // declines. The costs in nanoseconds are count*sequential,
            // overhead+count*parallel*calibratedWorkers/workers, and fixed+count*perElement. The
            // GPU wins only if it beats both. Workers are clamped to [1, min(ProcessorCount,
            // count)], and one worker makes the parallel cost infinite. A missing native runtime
            // selects the CPU, as a failed launch does in ExecuteGpu.
            text.AppendLine("  private static bool SelectGpu(int backend,int precision,int count){if(__executionStrategy==\"sequential\"||__executionStrategy==\"parallel\")return false;if(__executionIntent==\"gpu\"||__executionStrategy==\"gpu\")return true;double fixedCost,perElement;try{if(__executionAccelerator==IntPtr.Zero&&ss_accelerator_context_create(64,536870912,out __executionAccelerator)!=0)return false;if(ss_accelerator_calibrate(__executionAccelerator,backend,precision,out fixedCost,out perElement)!=0)return false;}catch(Exception error)when(error is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException){return false;}var c=__cpuCalibration.Value;int workers=Math.Clamp(__executionWorkerLimit==0?Environment.ProcessorCount:__executionWorkerLimit,1,Math.Max(1,Math.Min(Environment.ProcessorCount,Math.Max(1,count))));double sequential=count*c.Sequential,parallel=workers==1?double.PositiveInfinity:c.Overhead+count*c.Parallel*c.Workers/workers,gpu=fixedCost+count*perElement;bool selected=gpu<sequential&&gpu<parallel;__executionReason=$\"Measured estimates: sequential={sequential/1e6:F3}ms, cpu-parallel={parallel/1e6:F3}ms, gpu={gpu/1e6:F3}ms; automatic planner selected {(selected?\"gpu\":\"cpu\")}.\";return selected;}");
            // Planner state shared by all helpers. Intent and strategy are the request; mode,
            // backend, device, reason and fallback describe the last run. With the defaults
            // (intent sequential, strategy auto) SelectParallel never picks parallel, so ordinary
            // code stays sequential.
            text.AppendLine("  private static string __executionIntent=\"sequential\",__executionStrategy=\"auto\",__executionMode=\"sequential\",__executionBackend=\"cpu\",__executionDevice=\"cpu\",__executionReason=\"Ordinary code retains sequential semantics.\",__executionFallback=string.Empty; private static bool __executionAccelerated{get;set;} private static int __executionWorkerLimit,__executionWorkers=1;");
            // Scoped execution request. The constructor saves intent, strategy, worker limit and
            // the accelerator handle, installs the new values, and clears the handle so work
            // inside the scope creates its own context. Dispose destroys any context created
            // inside and restores the saved values, so nested scopes must be disposed in reverse
            // order. The report fields keep whatever the scope's last run wrote.
            text.AppendLine("  private static IntPtr __executionAccelerator=IntPtr.Zero; private sealed class ExecutionScope:IDisposable{private readonly string prior,strategy;private readonly int workers;private readonly IntPtr priorAccelerator;internal ExecutionScope(string intent,int workerLimit,string selectedStrategy){prior=__executionIntent;strategy=__executionStrategy;workers=__executionWorkerLimit;priorAccelerator=__executionAccelerator;__executionIntent=intent;__executionStrategy=selectedStrategy;__executionWorkerLimit=workerLimit;__executionAccelerator=IntPtr.Zero;}public void Dispose(){if(__executionAccelerator!=IntPtr.Zero&&__executionAccelerator!=priorAccelerator)ss_accelerator_context_destroy(__executionAccelerator);__executionAccelerator=priorAccelerator;__executionIntent=prior;__executionStrategy=strategy;__executionWorkerLimit=workers;}}");
            // Measures the CPU once, on first use, and caches the result for every later planning
            // decision.
            text.AppendLine("  private static readonly Lazy<(double Sequential,double Parallel,double Overhead,int Workers)> __cpuCalibration=new(CalibrateCpu);");
            // Times 4 passes of an element-wise add over 262144 doubles, sequentially and split
            // across ProcessorCount workers, converting stopwatch ticks to nanoseconds per
            // element. It also times one empty parallel loop as fixed overhead. Per-element costs
            // are floored at 0.1 ns and the overhead at 1 ns, so later estimates never become
            // zero.
            text.AppendLine("  private static (double,double,double,int) CalibrateCpu(){const int n=262144;var a=Enumerable.Repeat(1.0,n).ToArray();var b=Enumerable.Repeat(2.0,n).ToArray();var r=new double[n];int workers=Math.Max(1,Environment.ProcessorCount);long s=System.Diagnostics.Stopwatch.GetTimestamp();for(int repeat=0;repeat<4;repeat++)for(int i=0;i<n;i++)r[i]=a[i]+b[i];double seq=(System.Diagnostics.Stopwatch.GetTimestamp()-s)*(1e9/System.Diagnostics.Stopwatch.Frequency)/(n*4.0);s=System.Diagnostics.Stopwatch.GetTimestamp();for(int repeat=0;repeat<4;repeat++)System.Threading.Tasks.Parallel.For(0,workers,new ParallelOptions{MaxDegreeOfParallelism=workers},worker=>{int begin=n*worker/workers,end=n*(worker+1)/workers;for(int i=begin;i<end;i++)r[i]=a[i]+b[i];});double par=(System.Diagnostics.Stopwatch.GetTimestamp()-s)*(1e9/System.Diagnostics.Stopwatch.Frequency)/(n*4.0);s=System.Diagnostics.Stopwatch.GetTimestamp();System.Threading.Tasks.Parallel.For(0,workers,new ParallelOptions{MaxDegreeOfParallelism=workers},_=>{});double overhead=Math.Max(1,(System.Diagnostics.Stopwatch.GetTimestamp()-s)*(1e9/System.Diagnostics.Stopwatch.Frequency));GC.KeepAlive(r);return(Math.Max(.1,seq),Math.Max(.1,par),overhead,workers);}");
            // Chooses between sequential and CPU-parallel execution and records mode, workers and
            // reason. The parallel estimate scales the measured cost by calibratedWorkers/workers.
            // With 1,000,000 items, 1 ns sequential, 0.3 ns parallel measured with 8 workers, 8
            // workers now and 20,000 ns overhead, the estimates are 1 ms and 0.32 ms, so auto
            // picks parallel. Strategy "parallel" forces it whenever more than one worker is
            // available. A gpu request also records a fallback note.
            text.AppendLine("  private static bool SelectParallel(int count){var c=__cpuCalibration.Value;int workers=Math.Clamp(__executionWorkerLimit==0?Environment.ProcessorCount:__executionWorkerLimit,1,Math.Max(1,Math.Min(Environment.ProcessorCount,Math.Max(1,count))));double sequential=count*c.Sequential,parallel=c.Overhead+count*c.Parallel*c.Workers/workers;bool selected=__executionStrategy==\"parallel\"&&workers>1||__executionStrategy!=\"sequential\"&&__executionIntent!=\"sequential\"&&workers>1&&parallel<sequential;__executionMode=selected?\"cpu-parallel\":\"sequential\";__executionWorkers=selected?workers:1;__executionFallback=__executionIntent==\"gpu\"||__executionStrategy==\"gpu\"?\"Managed output has no OpenCL runtime; compiled CPU selection was used.\":string.Empty;__executionReason=$\"Measured estimates: sequential={sequential/1e6:F3}ms, cpu-parallel={parallel/1e6:F3}ms; {(__executionStrategy==\"auto\"?\"cost model\":\"expert override\")} selected {__executionMode}.\";return selected;}");
            // Splits [0,count) into contiguous blocks, one per worker, using the count from the
            // last SelectParallel. It first lowers __executionWorkers to count when fewer items
            // exist, and that reduction stays in the shared field.
            text.AppendLine("  private static void ParallelFor(int count,Action<int> body){__executionWorkers=Math.Min(__executionWorkers,Math.Max(1,count));System.Threading.Tasks.Parallel.For(0,__executionWorkers,new ParallelOptions{MaxDegreeOfParallelism=__executionWorkers},worker=>{int begin=(int)((long)count*worker/__executionWorkers),end=(int)((long)count*(worker+1)/__executionWorkers);for(int i=begin;i<end;i++)body(i);});}");
            // Element-wise sum or difference of equal-length vectors; '+' adds and any other
            // operation character subtracts. Every result goes through Finite, so overflow or NaN
            // raises ArithmeticException. SelectParallel decides whether the element loop runs in
            // parallel.
            text.AppendLine("  private static List<double> VectorBinary(List<double> left,List<double> right,char operation){if(left.Count!=right.Count)throw new SsFailure(\"SS4501\",\"GPU/vector operands must have identical lengths.\");double[] result=new double[left.Count];Action<int> body=i=>result[i]=Finite(operation=='+'?left[i]+right[i]:left[i]-right[i]);if(SelectParallel(left.Count))ParallelFor(left.Count,body);else for(int i=0;i<left.Count;i++)body(i);return result.ToList();}");
            // Multiplies each element by scale with the same finiteness check and parallel choice
            // as VectorBinary.
            text.AppendLine("  private static List<double> VectorScale(List<double> values,double scale){double[] result=new double[values.Count];Action<int> body=i=>result[i]=Finite(values[i]*scale);if(SelectParallel(values.Count))ParallelFor(values.Count,body);else for(int i=0;i<values.Count;i++)body(i);return result.ToList();}");
            // Sum of left when right is null, dot product otherwise. Each worker sums a contiguous
            // block and the partials are added in worker order, so the grouping and rounding
            // depend on the worker count. Finiteness is checked only on the final total.
            text.AppendLine("  private static double VectorReduce(List<double> left,List<double> right){if(right!=null&&left.Count!=right.Count)throw new SsFailure(\"SS4501\",\"Vector reduction operands must have identical lengths.\");bool parallel=SelectParallel(left.Count);int workers=parallel?__executionWorkers:1;double[] partial=new double[workers];Action<int> reduce=worker=>{int begin=(int)((long)left.Count*worker/workers),end=(int)((long)left.Count*(worker+1)/workers);double sum=0;for(int i=begin;i<end;i++)sum+=right==null?left[i]:left[i]*right[i];partial[worker]=sum;};if(parallel)System.Threading.Tasks.Parallel.For(0,workers,new ParallelOptions{MaxDegreeOfParallelism=workers},reduce);else reduce(0);double result=0;for(int worker=0;worker<workers;worker++)result+=partial[worker];return Finite(result);}");
            // Row-major matrix times vector: element (r,c) is matrix[r*columns+c]. The shape is
            // checked with a long product so rows*columns cannot wrap. The work estimate treats a
            // zero-column matrix as one unit per row, and each row is an independent parallel
            // task.
            text.AppendLine("  private static List<double> DenseMatrixVector(List<double> matrix,int rows,int columns,List<double> vector){if(rows<0||columns<0||(long)rows*columns!=matrix.Count||vector.Count!=columns)throw new SsFailure(\"SS4501\",\"Dense matrix/vector storage does not match its shape.\");double[] result=new double[rows];Action<int> body=row=>{double sum=0;for(int column=0;column<columns;column++)sum+=matrix[row*columns+column]*vector[column];result[row]=Finite(sum);};if(SelectParallel(checked(rows*Math.Max(1,columns))))ParallelFor(rows,body);else for(int row=0;row<rows;row++)body(row);return result.ToList();}");
            // Row-major product of a rows×shared and a shared×columns matrix. Each result row is
            // one parallel task and each element is checked for finiteness. The work estimate
            // rows*columns*max(1,shared) is checked and throws OverflowException when it cannot
            // fit in an int.
            text.AppendLine("  private static List<double> DenseMatrixMultiply(List<double> left,int rows,int shared,List<double> right,int columns){if(rows<0||shared<0||columns<0||(long)rows*shared!=left.Count||(long)shared*columns!=right.Count)throw new SsFailure(\"SS4501\",\"Dense matrix storage does not match its shape.\");double[] result=new double[checked(rows*columns)];Action<int> body=row=>{for(int column=0;column<columns;column++){double sum=0;for(int inner=0;inner<shared;inner++)sum+=left[row*shared+inner]*right[inner*columns+column];result[row*columns+column]=Finite(sum);}};if(SelectParallel(checked(rows*columns*Math.Max(1,shared))))ParallelFor(rows,body);else for(int row=0;row<rows;row++)body(row);return result.ToList();}");
            // Single-precision version of VectorBinary, with the same length check, Finite check
            // and parallel choice.
            text.AppendLine("  private static List<float> VectorBinary(List<float> left,List<float> right,char operation){if(left.Count!=right.Count)throw new SsFailure(\"SS4501\",\"GPU/vector operands must have identical lengths.\");float[] result=new float[left.Count];Action<int> body=i=>result[i]=Finite(operation=='+'?left[i]+right[i]:left[i]-right[i]);if(SelectParallel(left.Count))ParallelFor(left.Count,body);else for(int i=0;i<left.Count;i++)body(i);return result.ToList();}");
            text.AppendLine("  private static List<float> VectorScale(List<float> values,float scale){float[] result=new float[values.Count];Action<int> body=i=>result[i]=Finite(values[i]*scale);if(SelectParallel(values.Count))ParallelFor(values.Count,body);else for(int i=0;i<values.Count;i++)body(i);return result.ToList();}");
            // Single-precision reduction runs sequentially and checks finiteness after every
            // addition, so an overflow part-way raises even if later terms would cancel it.
            text.AppendLine("  private static float VectorReduce(List<float> left,List<float> right){if(right!=null&&left.Count!=right.Count)throw new SsFailure(\"SS4501\",\"Vector reduction operands must have identical lengths.\");float result=0;for(int i=0;i<left.Count;i++)result=Finite(result+(right==null?left[i]:left[i]*right[i]));return result;}");
            // Single-precision matrix-vector and matrix-matrix products run sequentially and check
            // the running sum after every multiply-add.
            text.AppendLine("  private static List<float> DenseMatrixVector(List<float> matrix,int rows,int columns,List<float> vector){if(rows<0||columns<0||(long)rows*columns!=matrix.Count||vector.Count!=columns)throw new SsFailure(\"SS4501\",\"Dense matrix/vector storage does not match its shape.\");float[] result=new float[rows];for(int row=0;row<rows;row++){float sum=0;for(int column=0;column<columns;column++)sum=Finite(sum+matrix[row*columns+column]*vector[column]);result[row]=sum;}return result.ToList();}");
            text.AppendLine("  private static List<float> DenseMatrixMultiply(List<float> left,int rows,int shared,List<float> right,int columns){if(rows<0||shared<0||columns<0||(long)rows*shared!=left.Count||(long)shared*columns!=right.Count)throw new SsFailure(\"SS4501\",\"Dense matrix storage does not match its shape.\");float[] result=new float[checked(rows*columns)];for(int row=0;row<rows;row++)for(int column=0;column<columns;column++){float sum=0;for(int inner=0;inner<shared;inner++)sum=Finite(sum+left[row*shared+inner]*right[inner*columns+column]);result[row*columns+column]=sum;}return result.ToList();}");
            // Complex element-wise sum or difference with a length check; complex results are not
            // checked for finiteness.
            text.AppendLine("  private static List<Complex> VectorBinary(List<Complex> left,List<Complex> right,char operation){if(left.Count!=right.Count)throw new SsFailure(\"SS4501\",\"Complex vector operands must have identical lengths.\");return left.Select((value,index)=>operation=='+'?value+right[index]:value-right[index]).ToList();}");
            text.AppendLine("  private static List<Complex> VectorScale(List<Complex> values,Complex scale)=>values.Select(value=>value*scale).ToList();");
            // With right null this sums left; otherwise it conjugates left first, giving the
            // Hermitian inner product. [i]·[i] gives conj(i)*i = 1, not -1.
            text.AppendLine("  private static Complex VectorReduce(List<Complex> left,List<Complex> right){if(right!=null&&left.Count!=right.Count)throw new SsFailure(\"SS4501\",\"Complex vector operands must have identical lengths.\");Complex result=Complex.Zero;for(int i=0;i<left.Count;i++)result+=right==null?left[i]:Complex.Conjugate(left[i])*right[i];return result;}");
            // Complex matrix products accumulate into zero-initialized arrays using the same
            // row-major layout as the real versions, sequentially and without finiteness checks.
            text.AppendLine("  private static List<Complex> DenseMatrixVector(List<Complex> matrix,int rows,int columns,List<Complex> vector){if(rows<0||columns<0||(long)rows*columns!=matrix.Count||vector.Count!=columns)throw new SsFailure(\"SS4501\",\"Dense complex matrix/vector storage does not match its shape.\");var result=new Complex[rows];for(int row=0;row<rows;row++)for(int column=0;column<columns;column++)result[row]+=matrix[row*columns+column]*vector[column];return result.ToList();}");
            text.AppendLine("  private static List<Complex> DenseMatrixMultiply(List<Complex> left,int rows,int shared,List<Complex> right,int columns){if(rows<0||shared<0||columns<0||(long)rows*shared!=left.Count||(long)shared*columns!=right.Count)throw new SsFailure(\"SS4501\",\"Dense complex matrix storage does not match its shape.\");var result=new Complex[checked(rows*columns)];for(int row=0;row<rows;row++)for(int column=0;column<columns;column++)for(int inner=0;inner<shared;inner++)result[row*columns+column]+=left[row*shared+inner]*right[inner*columns+column];return result.ToList();}");
            // Always throws SS4503. The string return type lets a call stand where a device name
            // is expected.
            text.AppendLine("  private static string GpuDeviceUnavailable(){throw new SsFailure(\"SS4503\",\"No GPU devices are available to this compiled CPU target.\");}");
            // Gathers source elements at each listed index in list order, so indexes may repeat or
            // run backwards. An out-of-range index throws from the list indexer.
            text.AppendLine("  private static List<T> Slice<T>(List<T> source, List<int> indexes) { var values = new List<T>(indexes.Count); foreach (int index in indexes) values.Add(source[index]); return values; }");
            // Prefix returns the updated value and postfix the old one. For integers, `check`
            // chooses between an overflow exception and wrap-around.
            text.AppendLine("  private static int Increment(ref int value, int delta, bool prefix, bool check) { int old = value; value = check ? checked(value + delta) : unchecked(value + delta); return prefix ? value : old; }");
            text.AppendLine("  private static long Increment(ref long value, int delta, bool prefix, bool check) { long old = value; value = check ? checked(value + delta) : unchecked(value + delta); return prefix ? value : old; }");
            // Floating increments ignore `check` and send the result through Finite instead.
            text.AppendLine("  private static float Increment(ref float value, int delta, bool prefix, bool check) { float old = value; value = Finite(value + delta); return prefix ? value : old; }");
            text.AppendLine("  private static double Increment(ref double value, int delta, bool prefix, bool check) { double old = value; value = Finite(value + delta); return prefix ? value : old; }");
            // Decimal increments are always checked, since decimal arithmetic raises
            // OverflowException and never wraps.
            text.AppendLine("  private static decimal Increment(ref decimal value, int delta, bool prefix, bool check) { decimal old = value; value = checked(value + delta); return prefix ? value : old; }");
            // Overflow-checked integer arithmetic: int.MaxValue+1 or -int.MinValue throws
            // OverflowException, which ErrorCode reports as SS4002.
            text.AppendLine("  private static int IntAdd(int left,int right)=>checked(left+right); private static int IntSubtract(int left,int right)=>checked(left-right); private static int IntMultiply(int left,int right)=>checked(left*right); private static int IntNegate(int value)=>checked(-value);");
            text.AppendLine("  private static long LongAdd(long left,long right)=>checked(left+right); private static long LongSubtract(long left,long right)=>checked(left-right); private static long LongMultiply(long left,long right)=>checked(left*right); private static long LongNegate(long value)=>checked(-value);");
            // Checked conversions truncate toward zero (2.9 gives 2, -2.9 gives -2). NaN or
            // out-of-range inputs throw OverflowException.
            text.AppendLine("  private static int CheckedToInt(long value)=>checked((int)value); private static int CheckedToInt(float value)=>checked((int)value); private static int CheckedToInt(double value)=>checked((int)value); private static int CheckedToInt(decimal value)=>checked((int)value);");
            text.AppendLine("  private static long CheckedToLong(float value)=>checked((long)value); private static long CheckedToLong(double value)=>checked((long)value); private static long CheckedToLong(decimal value)=>checked((long)value);");
            // Wrapping conversion: truncate toward zero, then take the value modulo 2^32 in
            // BigInteger, shifted to be non-negative, then reinterpret the low 32 bits.
            // 4294967297.0 gives 1 and -1.5 gives -1. NaN and infinities return int.MinValue.
            text.AppendLine("  private static int UncheckedToInt(double value){if(!double.IsFinite(value))return int.MinValue;BigInteger modulus=BigInteger.One<<32,wrapped=new BigInteger(Math.Truncate(value))%modulus;if(wrapped.Sign<0)wrapped+=modulus;return unchecked((int)(uint)wrapped);} private static int UncheckedToInt(float value)=>UncheckedToInt((double)value);");
            // The same wrapping rule modulo 2^64 for long, with long.MinValue for non-finite
            // input.
            text.AppendLine("  private static long UncheckedToLong(double value){if(!double.IsFinite(value))return long.MinValue;BigInteger modulus=BigInteger.One<<64,wrapped=new BigInteger(Math.Truncate(value))%modulus;if(wrapped.Sign<0)wrapped+=modulus;return unchecked((long)(ulong)wrapped);} private static long UncheckedToLong(float value)=>UncheckedToLong((double)value);");
            // Indexes by Unicode scalar. With fromEnd, index 1 is the last scalar and index 0 is
            // out of range. Negative or too-large indexes fail one unsigned comparison and throw
            // IndexOutOfRangeException.
            text.AppendLine("  private static string StringAt(string value,int index,bool fromEnd=false){var scalars=value.EnumerateRunes().Select(rune=>rune.ToString()).ToList();int actual=fromEnd?scalars.Count-index:index;if((uint)actual>=(uint)scalars.Count)throw new IndexOutOfRangeException();return scalars[actual];}");
            // Start and length count scalars, and the range test is written as start >
            // Count-length so no sum can overflow.
            text.AppendLine("  private static string StringSubstring(string value,int start,int length){var scalars=value.EnumerateRunes().Select(rune=>rune.ToString()).ToList();if(start<0||length<0||start>scalars.Count-length)throw new SsFailure(\"SS4004\",\"Substring range is outside the Unicode scalar sequence.\");return string.Concat(scalars.GetRange(start,length));}");
            // Ordinal search in UTF-16, then the match position is converted to a scalar index by
            // counting the scalars before it. In "😀a", "a" is at UTF-16 index 2 but scalar index
            // 1. LastIndexOf below converts the same way.
            text.AppendLine("  private static int StringIndexOf(string value,string target){int index=value.IndexOf(target,StringComparison.Ordinal);return index<0?-1:value[..index].EnumerateRunes().Count();}");
            text.AppendLine("  private static int StringLastIndexOf(string value,string target){int index=value.LastIndexOf(target,StringComparison.Ordinal);return index<0?-1:value[..index].EnumerateRunes().Count();}");
            // Ordinal replace and split. Empty old text or an empty separator raises SS4004. Split
            // keeps empty pieces, so "a,,b" split on "," gives ["a","","b"].
            text.AppendLine("  private static string ReplaceText(string value,string oldValue,string newValue){if(oldValue.Length==0)throw new SsFailure(\"SS4004\",\"Replace requires non-empty old text.\");return value.Replace(oldValue,newValue,StringComparison.Ordinal);}private static List<string> SplitText(string value,string separator){if(separator.Length==0)throw new SsFailure(\"SS4004\",\"Split requires a non-empty separator.\");return value.Split(separator,StringSplitOptions.None).ToList();}");
            // CollectionNorm converts each element to double and folds with StableHypot. Normalize
            // divides by that norm and rejects a zero or non-finite norm. Trace sums entries
            // index*extent+index of a row-major extent×extent matrix.
            text.AppendLine("  private static double CollectionNorm<T>(IEnumerable<T> values){double result=0;foreach(T value in values)result=StableHypot(result,Convert.ToDouble(value,CultureInfo.InvariantCulture));return result;}private static List<double> Normalize<T>(IEnumerable<T> values){var source=values.ToList();double norm=CollectionNorm(source);if(norm==0||!double.IsFinite(norm))throw new SsFailure(\"SS4004\",\"Normalize requires a finite non-zero norm.\");return source.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)/norm).ToList();}private static double Trace<T>(IReadOnlyList<T> values,int extent){double result=0;for(int index=0;index<extent;index++)result+=Convert.ToDouble(values[index*extent+index],CultureInfo.InvariantCulture);return result;}");
            // The L1 norm adds absolute values and the infinity norm keeps the largest one; both
            // return 0 for an empty input.
            text.AppendLine("  private static double L1Norm<T>(IEnumerable<T> values){double result=0;foreach(T value in values)result+=Math.Abs(Convert.ToDouble(value,CultureInfo.InvariantCulture));return result;}private static double InfinityNorm<T>(IEnumerable<T> values){double result=0;foreach(T value in values)result=Math.Max(result,Math.Abs(Convert.ToDouble(value,CultureInfo.InvariantCulture)));return result;}");
            // RMS is the Euclidean norm over √n, which equals √(Σx²/n) without forming large
            // squares: [3,4] gives 5/√2 ≈ 3.5355.
            text.AppendLine("  private static double RootMeanSquare<T>(IEnumerable<T> values){var source=values.ToList();if(source.Count==0)throw new SsFailure(\"SS4004\",\"RootMeanSquare is undefined for an empty collection.\");return CollectionNorm(source)/Math.Sqrt(source.Count);}");
            // Running mean with mean += (x-mean)/(i+1), which avoids a large intermediate sum.
            // [1,2,3] gives means 1, 1.5, 2 and the result [-1,0,1].
            text.AppendLine("  private static List<double> Center<T>(IEnumerable<T> values){double[] source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();if(source.Length==0)throw new SsFailure(\"SS4004\",\"Center is undefined for an empty collection.\");double mean=0;for(int index=0;index<source.Length;index++)mean+=(source[index]-mean)/(index+1);return source.Select(value=>value-mean).ToList();}");
            // Single-pass mean and squared deviations, then the population standard deviation
            // (divided by n). [1,3]: mean 2, squared 2, deviation √(2/2)=1, result [-1,1]. A
            // constant input gives deviation 0 and raises SS4004.
            text.AppendLine("  private static List<double> Standardize<T>(IEnumerable<T> values){double[] source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();if(source.Length==0)throw new SsFailure(\"SS4004\",\"Standardize requires a non-empty nonconstant sequence.\");double mean=0,squared=0;for(int index=0;index<source.Length;index++){double delta=source[index]-mean;mean+=delta/(index+1);squared+=delta*(source[index]-mean);}double deviation=Math.Sqrt(squared/source.Length);if(deviation==0||!double.IsFinite(deviation))throw new SsFailure(\"SS4004\",\"Standardize requires a non-empty nonconstant sequence.\");return source.Select(value=>(value-mean)/deviation).ToList();}");
            // Subtracts the maximum before exponentiating so the largest term is e^0 and nothing
            // overflows. [1,2] gives e^-1 and 1, normalized to about [0.269,0.731].
            text.AppendLine("  private static List<double> Softmax<T>(IEnumerable<T> values){double[] source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();if(source.Length==0||source.Any(value=>!double.IsFinite(value)))throw new SsFailure(\"SS4004\",\"Softmax requires a non-empty finite sequence.\");double maximum=source.Max();double[] result=source.Select(value=>Math.Exp(value-maximum)).ToArray();double sum=result.Sum();return result.Select(value=>value/sum).ToList();}");
            // Computes max + log Σ e^(x-max), shifted the same way as Softmax. Non-finite input is
            // rejected up front.
            text.AppendLine("  private static double LogSumExp<T>(IEnumerable<T> values){double[] source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();if(source.Length==0||source.Any(value=>!double.IsFinite(value)))throw new SsFailure(\"SS4004\",\"LogSumExp requires a non-empty finite sequence.\");double maximum=source.Max();return maximum+Math.Log(source.Sum(value=>Math.Exp(value-maximum)));}");
            // Clamps each element into [minimum,maximum] with the type's own comparison. Bounds
            // given in reverse order raise SS4004.
            text.AppendLine("  private static List<T> ClampValues<T>(IEnumerable<T> values,T minimum,T maximum) where T:IComparable<T>{if(minimum.CompareTo(maximum)>0)throw new SsFailure(\"SS4004\",\"Clamp minimum cannot exceed maximum.\");return values.Select(value=>value.CompareTo(minimum)<0?minimum:value.CompareTo(maximum)>0?maximum:value).ToList();}");
            // Cross uses the first three components of each operand: [1,0,0]×[0,1,0] = [0,0,1].
            // Determinant does elimination with partial pivoting on a copy, flips the sign for
            // every row swap and multiplies the pivots together. [[0,1],[1,0]] swaps once and
            // gives -1. It returns 0 only for an exactly zero pivot, and extent 0 gives 1.
            text.AppendLine("  private static List<double> Cross<T>(IReadOnlyList<T> left,IReadOnlyList<T> right){double x0=Convert.ToDouble(left[0],CultureInfo.InvariantCulture),x1=Convert.ToDouble(left[1],CultureInfo.InvariantCulture),x2=Convert.ToDouble(left[2],CultureInfo.InvariantCulture),y0=Convert.ToDouble(right[0],CultureInfo.InvariantCulture),y1=Convert.ToDouble(right[1],CultureInfo.InvariantCulture),y2=Convert.ToDouble(right[2],CultureInfo.InvariantCulture);return new(){x1*y2-x2*y1,x2*y0-x0*y2,x0*y1-x1*y0};}private static double Determinant<T>(IReadOnlyList<T> values,int extent){double[] work=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();double determinant=1;for(int column=0;column<extent;column++){int pivot=column;for(int row=column+1;row<extent;row++)if(Math.Abs(work[row*extent+column])>Math.Abs(work[pivot*extent+column]))pivot=row;double diagonal=work[pivot*extent+column];if(diagonal==0)return 0;if(pivot!=column){for(int item=column;item<extent;item++)(work[column*extent+item],work[pivot*extent+item])=(work[pivot*extent+item],work[column*extent+item]);determinant=-determinant;}determinant*=work[column*extent+column];for(int row=column+1;row<extent;row++){double factor=work[row*extent+column]/work[column*extent+column];for(int item=column+1;item<extent;item++)work[row*extent+item]-=factor*work[column*extent+item];}}return determinant;}");
            // Gauss–Jordan elimination on [A | I]. Each pivot row is scaled to 1 and the column is
            // cleared in every other row, so the right half ends as A⁻¹; diag(2,4) gives
            // diag(0.5,0.25). A zero or non-finite pivot raises SS4004.
            text.AppendLine("  private static List<double> Inverse<T>(IReadOnlyList<T> values,int extent){double[] left=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray(),right=new double[extent*extent];for(int index=0;index<extent;index++)right[index*extent+index]=1;for(int column=0;column<extent;column++){int pivot=column;for(int row=column+1;row<extent;row++)if(Math.Abs(left[row*extent+column])>Math.Abs(left[pivot*extent+column]))pivot=row;double diagonal=left[pivot*extent+column];if(diagonal==0||!double.IsFinite(diagonal))throw new SsFailure(\"SS4004\",\"Inverse requires a finite nonsingular matrix.\");if(pivot!=column)for(int item=0;item<extent;item++){(left[column*extent+item],left[pivot*extent+item])=(left[pivot*extent+item],left[column*extent+item]);(right[column*extent+item],right[pivot*extent+item])=(right[pivot*extent+item],right[column*extent+item]);}diagonal=left[column*extent+column];for(int item=0;item<extent;item++){left[column*extent+item]/=diagonal;right[column*extent+item]/=diagonal;}for(int row=0;row<extent;row++){if(row==column)continue;double factor=left[row*extent+column];for(int item=0;item<extent;item++){left[row*extent+item]-=factor*left[column*extent+item];right[row*extent+item]-=factor*right[column*extent+item];}}}return right.ToList();}");
            // Chunk cuts consecutive pieces of `size` and the last may be shorter: [1..5] with 2
            // gives [[1,2],[3,4],[5]]. Concat and SequenceEqual materialize or compare in order.
            text.AppendLine("  private static List<T> Concat<T>(IEnumerable<T> left,IEnumerable<T> right)=>left.Concat(right).ToList();private static List<List<T>> Chunk<T>(IEnumerable<T> values,int size){if(size<=0)throw new SsFailure(\"SS4004\",\"Chunk size must be positive.\");var source=values.ToList();var result=new List<List<T>>();for(int start=0;start<source.Count;start+=size)result.Add(source.GetRange(start,Math.Min(size,source.Count-start)));return result;}private static bool SequenceEqual<T>(IEnumerable<T> left,IEnumerable<T> right)=>left.SequenceEqual(right);");
            // Compares distinct elements only; operation codes are 0 equal, 1 overlap, 2 subset, 3
            // proper subset, 4 superset, 5 proper superset. Any other code throws
            // InvalidOperationException.
            text.AppendLine("  private static bool SetRelation<T>(IEnumerable<T> left,IEnumerable<T> right,int operation){var a=left.ToHashSet();var b=right.ToHashSet();return operation switch{0=>a.SetEquals(b),1=>a.Overlaps(b),2=>a.IsSubsetOf(b),3=>a.IsProperSubsetOf(b),4=>a.IsSupersetOf(b),5=>a.IsProperSupersetOf(b),_=>throw new InvalidOperationException()};}");
            // Codes 0 union, 1 intersection, 2 left minus right, 3 symmetric difference.
            // Candidates keep first-appearance order, left before right, and the final `seen`
            // filter drops duplicates. [1,2,2,3] and [3,4] give union [1,2,3,4] and symmetric
            // difference [1,2,4].
            text.AppendLine("  private static List<T> SetAlgebra<T>(IEnumerable<T> left,IEnumerable<T> right,int operation){var a=left.ToList();var b=right.ToList();var aset=a.ToHashSet();var bset=b.ToHashSet();IEnumerable<T> candidates=operation switch{0=>a.Concat(b),1=>a.Where(bset.Contains),2=>a.Where(value=>!bset.Contains(value)),3=>a.Where(value=>!bset.Contains(value)).Concat(b.Where(value=>!aset.Contains(value))),_=>throw new InvalidOperationException()};var seen=new HashSet<T>();return candidates.Where(seen.Add).ToList();}");
            // Alternates elements by position and appends the rest of the longer input: [1,2,3]
            // and [9] give [1,9,2,3].
            text.AppendLine("  private static List<T> Interleave<T>(IEnumerable<T> leftValues,IEnumerable<T> rightValues){var left=leftValues.ToList();var right=rightValues.ToList();var result=new List<T>(left.Count+right.Count);for(int index=0;index<Math.Max(left.Count,right.Count);index++){if(index<left.Count)result.Add(left[index]);if(index<right.Count)result.Add(right[index]);}return result;}");
            // Overlapping windows of `size` consecutive elements, Count-size+1 of them. A size
            // larger than the input gives no windows.
            text.AppendLine("  private static List<List<T>> Window<T>(IEnumerable<T> values,int size){if(size<=0)throw new SsFailure(\"SS4004\",\"Window size must be positive.\");var source=values.ToList();var result=new List<List<T>>();for(int start=0;start+size<=source.Count;start++)result.Add(source.GetRange(start,size));return result;}");
            // These text edits work on Unicode scalars, so reversing or inserting never splits a
            // surrogate pair. Insert accepts index Count and appends there, and Remove uses the
            // same overflow-free range test as substring.
            text.AppendLine("  private static string ReverseText(string value)=>string.Concat(value.EnumerateRunes().Reverse().Select(rune=>rune.ToString()));private static string RepeatText(string value,int count){if(count<0)throw new SsFailure(\"SS4004\",\"Repeat count must be non-negative.\");return string.Concat(Enumerable.Repeat(value,count));}private static string InsertText(string value,int index,string inserted){var scalars=value.EnumerateRunes().Select(rune=>rune.ToString()).ToList();if(index<0||index>scalars.Count)throw new SsFailure(\"SS4004\",\"Insert index is outside the Unicode scalar sequence.\");scalars.Insert(index,inserted);return string.Concat(scalars);}private static string RemoveText(string value,int start,int length){var scalars=value.EnumerateRunes().Select(rune=>rune.ToString()).ToList();if(start<0||length<0||start>scalars.Count-length)throw new SsFailure(\"SS4004\",\"Remove range is outside the Unicode scalar sequence.\");scalars.RemoveRange(start,length);return string.Concat(scalars);}");
            // Width is measured in scalars and the padding must be exactly one scalar. A value
            // already at or beyond width is returned unchanged, never truncated.
            text.AppendLine("  private static string PadText(string value,int width,string padding,bool left){int length=value.EnumerateRunes().Count();var pads=padding.EnumerateRunes().Select(rune=>rune.ToString()).ToArray();if(width<0||pads.Length!=1)throw new SsFailure(\"SS4004\",\"Padding requires a non-negative width and exactly one Unicode scalar.\");string added=string.Concat(Enumerable.Repeat(pads[0],Math.Max(0,width-length)));return left?added+value:value+added;}");
            // Counts ordinal, non-overlapping matches by resuming after each hit: "aaaa" contains
            // "aa" 2 times, not 3.
            text.AppendLine("  private static int CountOccurrences(string value,string target){if(target.Length==0)throw new SsFailure(\"SS4004\",\"CountOccurrences requires non-empty text.\");int result=0,start=0;while((start=value.IndexOf(target,start,StringComparison.Ordinal))>=0){result++;start+=target.Length;}return result;}");
            text.AppendLine("  private static int CountOccurrences<T>(IEnumerable<T> values,T target)=>values.Count(value=>EqualityComparer<T>.Default.Equals(value,target));");
            // Counts each distinct value once, at its first occurrence, and keeps the earliest
            // value on ties because the comparison is strict. [2,1,1,2] gives 2.
            text.AppendLine("  private static T CollectionMode<T>(IEnumerable<T> values){var source=values.ToList();if(source.Count==0)throw new SsFailure(\"SS4004\",\"Mode is undefined for an empty collection.\");T result=source[0];int best=0;for(int i=0;i<source.Count;i++){if(source.Take(i).Contains(source[i]))continue;int count=source.Count(value=>EqualityComparer<T>.Default.Equals(value,source[i]));if(count>best){result=source[i];best=count;}}return result;}");
            // Quantile interpolates linearly between order statistics at position p*(n-1):
            // [10,20,30,40] with p=0.5 sits at 1.5 and gives 25. Covariance keeps running means
            // and a co-moment and divides by n, so it is the population covariance.
            text.AppendLine("  private static double Quantile<T>(IEnumerable<T> values,double probability){double[] ordered=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).Order().ToArray();if(ordered.Length==0||probability<0||probability>1||!double.IsFinite(probability))throw new SsFailure(\"SS4004\",\"Quantile requires a non-empty sequence and a finite probability in [0, 1].\");double position=probability*(ordered.Length-1);int lower=(int)Math.Floor(position),upper=(int)Math.Ceiling(position);return ordered[lower]+(position-lower)*(ordered[upper]-ordered[lower]);}private static double Covariance<T>(IEnumerable<T> leftValues,IEnumerable<T> rightValues){var left=leftValues.ToList();var right=rightValues.ToList();if(left.Count==0||left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"Covariance requires equal-length non-empty sequences.\");double meanLeft=0,meanRight=0,coMoment=0;for(int index=0;index<left.Count;index++){double x=Convert.ToDouble(left[index],CultureInfo.InvariantCulture),y=Convert.ToDouble(right[index],CultureInfo.InvariantCulture),count=index+1,deltaX=x-meanLeft;meanLeft+=deltaX/count;double deltaY=y-meanRight;meanRight+=deltaY/count;coMoment+=deltaX*(y-meanRight);}return coMoment/left.Count;}");
            // Keeps running means, the co-moment and both sums of squared deviations in one pass,
            // then returns co-moment/√(Sx·Sy). A constant sequence makes a sum zero and raises
            // SS4004.
            text.AppendLine("  private static double Correlation<T>(IEnumerable<T> leftValues,IEnumerable<T> rightValues){var left=leftValues.ToList();var right=rightValues.ToList();if(left.Count==0||left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"Correlation requires equal-length non-empty sequences.\");double meanLeft=0,meanRight=0,coMoment=0,sumLeft=0,sumRight=0;for(int index=0;index<left.Count;index++){double x=Convert.ToDouble(left[index],CultureInfo.InvariantCulture),y=Convert.ToDouble(right[index],CultureInfo.InvariantCulture),count=index+1,deltaX=x-meanLeft,deltaY=y-meanRight;meanLeft+=deltaX/count;meanRight+=deltaY/count;coMoment+=deltaX*(y-meanRight);sumLeft+=deltaX*(x-meanLeft);sumRight+=deltaY*(y-meanRight);}if(sumLeft==0||sumRight==0)throw new SsFailure(\"SS4004\",\"Correlation requires nonconstant sequences.\");return coMoment/Math.Sqrt(sumLeft*sumRight);}");
            // Row index r takes elements r*columns through r*columns+columns-1 of the row-major
            // storage; a column takes every columns-th element from the column index on.
            text.AppendLine("  private static List<T> MatrixRow<T>(IReadOnlyList<T> values,int rows,int columns,int index){if(index<0||index>=rows)throw new SsFailure(\"SS4004\",\"Row index is outside the matrix shape.\");return values.Skip(index*columns).Take(columns).ToList();}private static List<T> MatrixColumn<T>(IReadOnlyList<T> values,int rows,int columns,int index){if(index<0||index>=columns)throw new SsFailure(\"SS4004\",\"Column index is outside the matrix shape.\");var result=new List<T>(rows);for(int row=0;row<rows;row++)result.Add(values[row*columns+index]);return result;}");
            // Euclidean distance folds the element differences with StableHypot to avoid overflow.
            // The diagonal has min(rows,columns) entries at index*columns+index.
            text.AppendLine("  private static double Distance<T>(IReadOnlyList<T> left,IReadOnlyList<T> right){if(left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"Distance requires equal-length sequences.\");double result=0;for(int index=0;index<left.Count;index++)result=StableHypot(result,Convert.ToDouble(left[index],CultureInfo.InvariantCulture)-Convert.ToDouble(right[index],CultureInfo.InvariantCulture));return result;}private static List<T> MatrixDiagonal<T>(IReadOnlyList<T> values,int rows,int columns){var result=new List<T>(Math.Min(rows,columns));for(int index=0;index<Math.Min(rows,columns);index++)result.Add(values[index*columns+index]);return result;}");
            text.AppendLine("  private static double ManhattanDistance<T>(IReadOnlyList<T> left,IReadOnlyList<T> right){if(left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"ManhattanDistance requires equal-length sequences.\");double result=0;for(int index=0;index<left.Count;index++)result+=Math.Abs(Convert.ToDouble(left[index],CultureInfo.InvariantCulture)-Convert.ToDouble(right[index],CultureInfo.InvariantCulture));return result;}");
            text.AppendLine("  private static double ChebyshevDistance<T>(IReadOnlyList<T> left,IReadOnlyList<T> right){if(left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"ChebyshevDistance requires equal-length sequences.\");double result=0;for(int index=0;index<left.Count;index++)result=Math.Max(result,Math.Abs(Convert.ToDouble(left[index],CultureInfo.InvariantCulture)-Convert.ToDouble(right[index],CultureInfo.InvariantCulture)));return result;}");
            // Averages squared or absolute differences over n, and the message names whichever
            // error was requested.
            text.AppendLine("  private static double MeanError<T>(IReadOnlyList<T> left,IReadOnlyList<T> right,bool squared){if(left.Count==0||left.Count!=right.Count)throw new SsFailure(\"SS4004\",(squared?\"MeanSquaredError\":\"MeanAbsoluteError\")+\" requires equal-length non-empty sequences.\");double result=0;for(int index=0;index<left.Count;index++){double difference=Convert.ToDouble(left[index],CultureInfo.InvariantCulture)-Convert.ToDouble(right[index],CultureInfo.InvariantCulture);result+=squared?difference*difference:Math.Abs(difference);}return result/left.Count;}");
            // Each element is divided by its vector's norm before multiplying, which keeps the
            // products bounded. Rounding can push the sum just past ±1, so the result is clamped
            // into [-1,1].
            text.AppendLine("  private static double CosineSimilarity<T>(IReadOnlyList<T> left,IReadOnlyList<T> right){if(left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"CosineSimilarity requires equal-length sequences.\");double leftNorm=CollectionNorm(left),rightNorm=CollectionNorm(right);if(leftNorm==0||rightNorm==0||!double.IsFinite(leftNorm)||!double.IsFinite(rightNorm))throw new SsFailure(\"SS4004\",\"CosineSimilarity requires finite nonzero norms.\");double result=0;for(int index=0;index<left.Count;index++)result+=Convert.ToDouble(left[index],CultureInfo.InvariantCulture)/leftNorm*(Convert.ToDouble(right[index],CultureInfo.InvariantCulture)/rightNorm);return Math.Max(-1,Math.Min(1,result));}");
            // Element-wise product in T's own arithmetic, so integers follow T's overflow behavior
            // rather than converting to double.
            text.AppendLine("  private static List<T> Hadamard<T>(IReadOnlyList<T> left,IReadOnlyList<T> right) where T:INumber<T>{if(left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"Hadamard requires equal-length sequences.\");var result=new List<T>(left.Count);for(int index=0;index<left.Count;index++)result.Add(left[index]*right[index]);return result;}");
            // Solves A·x = b by forward elimination with partial pivoting on copies, then back
            // substitution. A zero or non-finite pivot magnitude raises SS4004.
            text.AppendLine("  private static List<double> MatrixSolve<T>(IReadOnlyList<T> values,IReadOnlyList<T> right,int extent){double[] matrix=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray(),result=right.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();for(int column=0;column<extent;column++){int pivot=column;for(int row=column+1;row<extent;row++)if(Math.Abs(matrix[row*extent+column])>Math.Abs(matrix[pivot*extent+column]))pivot=row;double diagonal=matrix[pivot*extent+column];if(diagonal==0||!double.IsFinite(diagonal))throw new SsFailure(\"SS4004\",\"Solve requires a finite nonsingular matrix.\");if(pivot!=column){for(int item=column;item<extent;item++)(matrix[column*extent+item],matrix[pivot*extent+item])=(matrix[pivot*extent+item],matrix[column*extent+item]);(result[column],result[pivot])=(result[pivot],result[column]);}for(int row=column+1;row<extent;row++){double factor=matrix[row*extent+column]/matrix[column*extent+column];for(int item=column+1;item<extent;item++)matrix[row*extent+item]-=factor*matrix[column*extent+item];result[row]-=factor*result[column];}}for(int row=extent-1;row>=0;row--){for(int item=row+1;item<extent;item++)result[row]-=matrix[row*extent+item]*result[item];result[row]/=matrix[row*extent+row];}return result.ToList();}");
            // Row-major products computed in double; the indexing assumes storage lengths that
            // match rows, shared and columns.
            text.AppendLine("  private static List<double> MatrixVectorMultiply<T>(IReadOnlyList<T> values,IReadOnlyList<T> right,int rows,int columns){var result=new List<double>(rows);for(int row=0;row<rows;row++){double sum=0;for(int column=0;column<columns;column++)sum+=Convert.ToDouble(values[row*columns+column],CultureInfo.InvariantCulture)*Convert.ToDouble(right[column],CultureInfo.InvariantCulture);result.Add(sum);}return result;}");
            text.AppendLine("  private static List<double> MatrixMultiply<T>(IReadOnlyList<T> left,IReadOnlyList<T> right,int rows,int shared,int columns){var result=new List<double>(rows*columns);for(int row=0;row<rows;row++)for(int column=0;column<columns;column++){double sum=0;for(int item=0;item<shared;item++)sum+=Convert.ToDouble(left[row*shared+item],CultureInfo.InvariantCulture)*Convert.ToDouble(right[item*columns+column],CultureInfo.InvariantCulture);result.Add(sum);}return result;}");
            // The Kronecker product has (leftRows*rightRows) rows and (leftColumns*rightColumns)
            // columns. The loop order left row, right row, left column, right column produces
            // row-major output. A 1×2 [a,b] with a 2×1 [c;d] gives [a·c, b·c, a·d, b·d].
            text.AppendLine("  private static List<double> MatrixKronecker<T>(IReadOnlyList<T> left,IReadOnlyList<T> right,int leftRows,int leftColumns,int rightRows,int rightColumns){var result=new List<double>(checked(leftRows*leftColumns*rightRows*rightColumns));for(int lr=0;lr<leftRows;lr++)for(int rr=0;rr<rightRows;rr++)for(int lc=0;lc<leftColumns;lc++)for(int rc=0;rc<rightColumns;rc++)result.Add(Convert.ToDouble(left[lr*leftColumns+lc],CultureInfo.InvariantCulture)*Convert.ToDouble(right[rr*rightColumns+rc],CultureInfo.InvariantCulture));return result;}");
            // Square-and-multiply starting from the identity. Exponent 5 (binary 101) multiplies
            // in A and A⁴. A negative exponent inverts once and raises the inverse. Negating
            // through long keeps int.MinValue from overflowing, and exponent 0 returns the
            // identity.
            text.AppendLine("  private static List<double> MatrixPower<T>(IReadOnlyList<T> values,int extent,int exponent){List<double> factor=exponent<0?Inverse(values,extent):values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();var result=new List<double>(new double[checked(extent*extent)]);for(int i=0;i<extent;i++)result[i*extent+i]=1;long remaining=exponent<0?-(long)exponent:exponent;while(remaining!=0){if((remaining&1)!=0)result=MatrixMultiply(result,factor,extent,extent,extent);remaining>>=1;if(remaining!=0)factor=MatrixMultiply(factor,factor,extent,extent,extent);}return result;}");
            // First checks symmetry with tolerance 1e-12*max(1,|aij|,|aji|), then builds L with A
            // = L·Lᵀ in the lower triangle of a row-major array and zeros above. [[4,2],[2,3]]
            // gives L00=2, L10=1 and L11=√2. A diagonal term that is not positive, including NaN,
            // raises SS4004.
            text.AppendLine("  private static List<double> MatrixCholesky<T>(IReadOnlyList<T> values,int extent){double[] matrix=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();for(int row=0;row<extent;row++)for(int column=0;column<extent;column++){double left=matrix[row*extent+column],right=matrix[column*extent+row],tolerance=1E-12*Math.Max(1,Math.Max(Math.Abs(left),Math.Abs(right)));if(!double.IsFinite(left)||Math.Abs(left-right)>tolerance)throw new SsFailure(\"SS4004\",\"Cholesky requires a finite symmetric positive-definite matrix.\");}double[] result=new double[checked(extent*extent)];for(int row=0;row<extent;row++)for(int column=0;column<=row;column++){double sum=matrix[row*extent+column];for(int inner=0;inner<column;inner++)sum-=result[row*extent+inner]*result[column*extent+inner];if(row==column){if(!(sum>0)||!double.IsFinite(sum))throw new SsFailure(\"SS4004\",\"Cholesky requires a finite symmetric positive-definite matrix.\");result[row*extent+column]=Math.Sqrt(sum);}else result[row*extent+column]=sum/result[column*extent+column];}return result.ToList();}");
            // Row-echelon reduction with partial pivoting. A column whose best pivot is within
            // max(rows,columns) × that constant × the largest absolute entry counts as zero and is
            // skipped. [[1,2],[2,4]] reduces its second row to zeros and has rank 1. An all-zero
            // matrix returns 0.
            text.AppendLine("  private static int MatrixRank<T>(IReadOnlyList<T> values,int rows,int columns){double[] work=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToArray();if(work.Any(value=>!double.IsFinite(value)))throw new SsFailure(\"SS4004\",\"MatrixRank requires finite values.\");double maximum=work.Length==0?0:work.Max(value=>Math.Abs(value));if(maximum==0)return 0;double tolerance=Math.Max(rows,columns)*2.2204460492503131E-16*maximum;int rank=0;for(int column=0;column<columns&&rank<rows;column++){int pivot=rank;for(int row=rank+1;row<rows;row++)if(Math.Abs(work[row*columns+column])>Math.Abs(work[pivot*columns+column]))pivot=row;if(Math.Abs(work[pivot*columns+column])<=tolerance)continue;if(pivot!=rank)for(int item=0;item<columns;item++)(work[rank*columns+item],work[pivot*columns+item])=(work[pivot*columns+item],work[rank*columns+item]);for(int row=rank+1;row<rows;row++){double factor=work[row*columns+column]/work[rank*columns+column];for(int item=column;item<columns;item++)work[row*columns+item]-=factor*work[rank*columns+item];}rank++;}return rank;}");
            // Keeps elements by offset column-row. Lower keeps offset ≤ diagonal and upper keeps
            // offset ≥ diagonal, with 0 meaning the main diagonal and -1 the strictly lower part.
            // Dropped positions become default.
            text.AppendLine("  private static List<T> MatrixTriangle<T>(IReadOnlyList<T> values,int rows,int columns,int diagonal,bool lower){var result=new List<T>(values.Count);for(int row=0;row<rows;row++)for(int column=0;column<columns;column++){bool keep=lower?column-row<=diagonal:column-row>=diagonal;result.Add(keep?values[row*columns+column]:default!);}return result;}");
            // Tests the same offsets as MatrixTriangle in reverse: any non-zero element outside
            // the kept band returns false.
            text.AppendLine("  private static bool IsMatrixTriangular<T>(IReadOnlyList<T> values,int rows,int columns,int diagonal,bool lower){for(int row=0;row<rows;row++)for(int column=0;column<columns;column++){bool outside=lower?column-row>diagonal:column-row<diagonal;if(outside&&Convert.ToDouble(values[row*columns+column],CultureInfo.InvariantCulture)!=0D)return false;}return true;}");
            // Non-square shapes are never symmetric. Entries are compared exactly as doubles, with
            // no tolerance.
            text.AppendLine("  private static bool IsSymmetricMatrix<T>(IReadOnlyList<T> values,int rows,int columns){if(rows!=columns)return false;for(int row=0;row<rows;row++)for(int column=row+1;column<columns;column++)if(Convert.ToDouble(values[row*columns+column],CultureInfo.InvariantCulture)!=Convert.ToDouble(values[column*columns+row],CultureInfo.InvariantCulture))return false;return true;}");
            // byRow returns the largest absolute row sum and otherwise the largest absolute column
            // sum. [[1,-2],[3,4]] gives 7 by row and 6 by column.
            text.AppendLine("  private static double MatrixInducedNorm<T>(IReadOnlyList<T> values,int rows,int columns,bool byRow){double maximum=0;int outer=byRow?rows:columns,inner=byRow?columns:rows;for(int first=0;first<outer;first++){double sum=0;for(int second=0;second<inner;second++){int row=byRow?first:second,column=byRow?second:first;sum+=Math.Abs(Convert.ToDouble(values[row*columns+column],CultureInfo.InvariantCulture));}maximum=Math.Max(maximum,sum);}return maximum;}");
            // outer runs over rows or columns and inner over the other axis, so one loop serves
            // both directions. Sums stay in T's arithmetic.
            text.AppendLine("  private static List<T> MatrixAxisSums<T>(IReadOnlyList<T> values,int rows,int columns,bool byRow) where T:INumber<T>{int outer=byRow?rows:columns,inner=byRow?columns:rows;var result=new List<T>(outer);for(int first=0;first<outer;first++){T sum=T.Zero;for(int second=0;second<inner;second++){int row=byRow?first:second,column=byRow?second:first;sum+=values[row*columns+column];}result.Add(sum);}return result;}");
            text.AppendLine("  private static List<double> MatrixAxisMeans<T>(IReadOnlyList<T> values,int rows,int columns,bool byRow){int outer=byRow?rows:columns,inner=byRow?columns:rows;var result=new List<double>(outer);for(int first=0;first<outer;first++){double sum=0;for(int second=0;second<inner;second++){int row=byRow?first:second,column=byRow?second:first;sum+=Convert.ToDouble(values[row*columns+column],CultureInfo.InvariantCulture);}result.Add(sum/inner);}return result;}");
            // Each line starts from its first element and scans from the second. Strict comparison
            // keeps the first of equal extremes.
            text.AppendLine("  private static List<T> MatrixAxisExtrema<T>(IReadOnlyList<T> values,int rows,int columns,bool byRow,bool minimum) where T:INumber<T>{int outer=byRow?rows:columns,inner=byRow?columns:rows;var result=new List<T>(outer);for(int first=0;first<outer;first++){T current=values[(byRow?first:0)*columns+(byRow?0:first)];for(int second=1;second<inner;second++){int row=byRow?first:second,column=byRow?second:first;T value=values[row*columns+column];if(minimum?value<current:value>current)current=value;}result.Add(current);}return result;}");
            // Negative counts raise SS4004; counts past the end clamp as Take and Skip do.
            text.AppendLine("  private static List<T> Take<T>(IEnumerable<T> values,int count){if(count<0)throw new SsFailure(\"SS4004\",\"Take and Skip counts must be non-negative.\");return values.Take(count).ToList();}private static List<T> Skip<T>(IEnumerable<T> values,int count){if(count<0)throw new SsFailure(\"SS4004\",\"Take and Skip counts must be non-negative.\");return values.Skip(count).ToList();}");
            // Copies length elements starting at start, with the same overflow-free range test as
            // the string helpers.
            text.AppendLine("  private static List<T> Slice<T>(IEnumerable<T> values,int start,int length){var source=values.ToList();if(start<0||length<0||start>source.Count-length)throw new SsFailure(\"SS4004\",\"Slice range is outside the sequence.\");return source.GetRange(start,length);}");
            // Writes the columns×rows transpose in row-major order: 2×3 [1,2,3,4,5,6] becomes
            // [1,4,2,5,3,6].
            text.AppendLine("  private static List<T> Transpose<T>(List<T> values,int rows,int columns){var result=new List<T>(values.Count);for(int column=0;column<columns;column++)for(int row=0;row<rows;row++)result.Add(values[row*columns+column]);return result;}");
            text.AppendLine("  private static List<T> Flatten<T>(IEnumerable<T> values)=>values.ToList();");
            // For each output position, decomposes the linear index over the reversed shape, puts
            // coordinate k at source axis rank-1-k, and recomposes the source index. For shape
            // [2,3] output position 1 reads source index 3, which matches a transpose.
            text.AppendLine("  private static List<T> ReverseAxes<T>(IReadOnlyList<T> values,params int[] shape){int rank=shape.Length;var reversed=shape.Reverse().ToArray();var result=new List<T>(values.Count);for(int destinationLinear=0;destinationLinear<values.Count;destinationLinear++){int remainder=destinationLinear;var sourceCoordinates=new int[rank];for(int destinationAxis=rank-1;destinationAxis>=0;destinationAxis--){int coordinate=remainder%reversed[destinationAxis];remainder/=reversed[destinationAxis];sourceCoordinates[rank-destinationAxis-1]=coordinate;}int sourceLinear=0;for(int sourceAxis=0;sourceAxis<rank;sourceAxis++)sourceLinear=sourceLinear*shape[sourceAxis]+sourceCoordinates[sourceAxis];result.Add(values[sourceLinear]);}return result;}");
            // Output axis k has extent shape[order[k]], and its coordinate becomes the source
            // coordinate on axis order[k]. Shape [2,3,4] with order [2,0,1] gives output shape
            // [4,2,3], and order [1,0] on a matrix is a transpose.
            text.AppendLine("  private static List<T> PermuteAxes<T>(IReadOnlyList<T> values,IReadOnlyList<int> order,params int[] shape){int rank=shape.Length;var destinationShape=order.Select(axis=>shape[axis]).ToArray();var result=new List<T>(values.Count);for(int destinationLinear=0;destinationLinear<values.Count;destinationLinear++){int remainder=destinationLinear;var sourceCoordinates=new int[rank];for(int destinationAxis=rank-1;destinationAxis>=0;destinationAxis--){int coordinate=remainder%destinationShape[destinationAxis];remainder/=destinationShape[destinationAxis];sourceCoordinates[order[destinationAxis]]=coordinate;}int sourceLinear=0;for(int sourceAxis=0;sourceAxis<rank;sourceAxis++)sourceLinear=sourceLinear*shape[sourceAxis]+sourceCoordinates[sourceAxis];result.Add(values[sourceLinear]);}return result;}");
            // Adds every source element into the output slot that ReducedTensorIndex gives. The
            // output has Count/shape[axis] elements.
            text.AppendLine("  private static List<T> SumAlong<T>(IReadOnlyList<T> values,int axis,params int[] shape) where T:INumber<T>{int resultCount=values.Count/shape[axis];var result=Enumerable.Repeat(T.Zero,resultCount).ToList();for(int sourceLinear=0;sourceLinear<values.Count;sourceLinear++)result[ReducedTensorIndex(sourceLinear,shape,axis)]+=values[sourceLinear];return result;}");
            // Keeps elements whose coordinate on `axis` equals index, where stride is the product
            // of the later extents. Shape [2,3], axis 1, index 2 keeps linear positions 2 and 5.
            text.AppendLine("  private static List<T> SliceAlong<T>(IReadOnlyList<T> values,int axis,int index,params int[] shape){int stride=1;for(int current=axis+1;current<shape.Length;current++)stride*=shape[current];var result=new List<T>(values.Count/shape[axis]);for(int sourceLinear=0;sourceLinear<values.Count;sourceLinear++)if(sourceLinear/stride%shape[axis]==index)result.Add(values[sourceLinear]);return result;}");
            // The output shape adds the two extents on `axis`; the other extents come from the
            // left shape and must match the right. Each output coordinate is mapped to the left or
            // right operand, shifting the axis coordinate for the right. Left [2,2] and right
            // [2,1] on axis 1 give [2,3], and output position 2 reads right position 0.
            text.AppendLine("  private static List<T> ConcatAlong<T>(IReadOnlyList<T> left,IReadOnlyList<T> right,int axis,int[] leftShape,int[] rightShape){var outputShape=leftShape.ToArray();outputShape[axis]+=rightShape[axis];var result=new List<T>(left.Count+right.Count);for(int outputLinear=0;outputLinear<left.Count+right.Count;outputLinear++){int remainder=outputLinear;var coordinates=new int[outputShape.Length];for(int current=outputShape.Length-1;current>=0;current--){coordinates[current]=remainder%outputShape[current];remainder/=outputShape[current];}bool fromLeft=coordinates[axis]<leftShape[axis];if(!fromLeft)coordinates[axis]-=leftShape[axis];var sourceShape=fromLeft?leftShape:rightShape;int sourceLinear=0;for(int current=0;current<sourceShape.Length;current++)sourceLinear=sourceLinear*sourceShape[current]+coordinates[current];result.Add((fromLeft?left:right)[sourceLinear]);}return result;}");
            // Decomposes a row-major index into coordinates from the last axis, drops the removed
            // axis and recomposes with the remaining extents. Shape [2,3] with axis 0 removed
            // sends source 4, coordinates (1,1), to 1.
            text.AppendLine("  private static int ReducedTensorIndex(int sourceLinear,IReadOnlyList<int> shape,int removedAxis){int remainder=sourceLinear,destinationLinear=0,destinationStride=1;for(int sourceAxis=shape.Count-1;sourceAxis>=0;sourceAxis--){int coordinate=remainder%shape[sourceAxis];remainder/=shape[sourceAxis];if(sourceAxis==removedAxis)continue;destinationLinear+=coordinate*destinationStride;destinationStride*=shape[sourceAxis];}return destinationLinear;}");
            // Sorts a copy. An even count averages the two middle values: [3,1,2,4] gives 2.5.
            text.AppendLine("  private static double Median<T>(IEnumerable<T> values){double[] ordered=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).Order().ToArray();if(ordered.Length==0)throw new SsFailure(\"SS4004\",\"Median is undefined for an empty collection.\");int middle=ordered.Length/2;return ordered.Length%2==0?(ordered[middle-1]+ordered[middle])/2:ordered[middle];}");
            // Single-pass update of mean and squared deviations, divided by n for the population
            // variance. [1,2,3,4] gives 1.25, and the flag returns its square root.
            text.AppendLine("  private static double Variance<T>(IEnumerable<T> values,bool standardDeviation){long count=0;double mean=0,squared=0;foreach(T value in values){double sample=Convert.ToDouble(value,CultureInfo.InvariantCulture);count++;double delta=sample-mean;mean+=delta/count;squared+=delta*(sample-mean);}if(count==0)throw new SsFailure(\"SS4004\",\"Variance is undefined for an empty collection.\");double variance=squared/count;return standardDeviation?Math.Sqrt(variance):variance;}");
            // Mean absolute distance from the running mean; [1,2,3] gives 2/3.
            text.AppendLine("  private static double MeanAbsoluteDeviation<T>(IEnumerable<T> values){var source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();if(source.Count==0)throw new SsFailure(\"SS4004\",\"MeanAbsoluteDeviation is undefined for an empty collection.\");double mean=0;for(int index=0;index<source.Count;index++)mean+=(source[index]-mean)/(index+1);double total=0;foreach(double value in source)total+=Math.Abs(value-mean);return total/source.Count;}");
            // Averages logarithms instead of multiplying, so long inputs do not overflow, then
            // exponentiates. Zero, negative or non-finite values raise SS4004.
            text.AppendLine("  private static double GeometricMean<T>(IEnumerable<T> values){var source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();if(source.Count==0)throw new SsFailure(\"SS4004\",\"GeometricMean is undefined for an empty collection.\");double logs=0;foreach(double value in source){if(!(value>0)||!double.IsFinite(value))throw new SsFailure(\"SS4004\",\"GeometricMean requires finite positive values.\");logs+=Math.Log(value);}double result=Math.Exp(logs/source.Count);if(!double.IsFinite(result))throw new SsFailure(\"SS4004\",\"GeometricMean produced a non-finite result.\");return result;}");
            // n divided by the sum of reciprocals, with only positive finite values accepted:
            // [1,2] gives 2/1.5 ≈ 1.333.
            text.AppendLine("  private static double HarmonicMean<T>(IEnumerable<T> values){var source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();if(source.Count==0)throw new SsFailure(\"SS4004\",\"HarmonicMean is undefined for an empty collection.\");double total=0;foreach(double value in source){if(!(value>0)||!double.IsFinite(value))throw new SsFailure(\"SS4004\",\"HarmonicMean requires finite positive values.\");total+=1/value;}return source.Count/total;}");
            // Mean of ((x-mean)/σ)^order using the population σ. Order 3 gives skewness and order
            // 4 kurtosis without subtracting 3. Constant input raises SS4004.
            text.AppendLine("  private static double StandardizedMoment<T>(IEnumerable<T> values,int order){var source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();if(source.Count==0)throw new SsFailure(\"SS4004\",\"Standardized moments are undefined for an empty collection.\");double mean=0;for(int i=0;i<source.Count;i++)mean+=(source[i]-mean)/(i+1);double squared=0;foreach(double value in source){double d=value-mean;squared+=d*d;}double deviation=Math.Sqrt(squared/source.Count);if(!(deviation>0)||!double.IsFinite(deviation))throw new SsFailure(\"SS4004\",\"Standardized moments require finite nonconstant values.\");double moment=0;foreach(double value in source)moment+=Math.Pow((value-mean)/deviation,order);return moment/source.Count;}");
            // Keeps a running window sum, adding the new element and subtracting the one that
            // left, and emits Count-window+1 averages: [1,2,3,4] with window 2 gives
            // [1.5,2.5,3.5]. Empty input returns an empty list for any positive window.
            text.AppendLine("  private static List<double> MovingAverage<T>(IEnumerable<T> values,int window){var source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();if(window<=0||(source.Count>0&&window>source.Count))throw new SsFailure(\"SS4004\",\"MovingAverage requires a positive window no greater than the non-empty input length.\");if(source.Count==0)return new();var result=new List<double>(source.Count-window+1);double sum=0;for(int i=0;i<source.Count;i++){sum+=source[i];if(i>=window)sum-=source[i-window];if(i>=window-1)result.Add(sum/window);}return result;}");
            // Starts at the first element, then current = α·x + (1-α)·current: [2,4] with α 0.5
            // gives [2,3]. α must lie in (0,1].
            text.AppendLine("  private static List<double> ExponentialMovingAverage<T>(IEnumerable<T> values,double alpha){if(!(alpha>0&&alpha<=1)||!double.IsFinite(alpha))throw new SsFailure(\"SS4004\",\"ExponentialMovingAverage requires a finite alpha in (0, 1].\");var source=values.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();if(source.Count==0)return new();var result=new List<double>(source.Count);double current=source[0];result.Add(current);for(int i=1;i<source.Count;i++){current=alpha*source[i]+(1-alpha)*current;result.Add(current);}return result;}");
            // IndexOf returns the first position found with the default equality, or -1. Distinct
            // keeps the first occurrence of each value in input order.
            text.AppendLine("  private static int IndexOf<T>(IEnumerable<T> values,T target){int index=0;foreach(T value in values){if(EqualityComparer<T>.Default.Equals(value,target))return index;index++;}return -1;}private static List<T> Distinct<T>(IEnumerable<T> values){var result=new List<T>();var seen=new HashSet<T>();foreach(T value in values)if(seen.Add(value))result.Add(value);return result;}");
            // Scans from the end of a materialized copy so the last match is found first; -1 when
            // there is none.
            text.AppendLine("  private static int LastIndexOf<T>(IEnumerable<T> values,T target){var source=values.ToList();for(int index=source.Count-1;index>=0;index--)if(EqualityComparer<T>.Default.Equals(source[index],target))return index;return -1;}");
            // Offset 1 is the last element, and offset 0 points past the end and throws.
            text.AppendLine("  private static T IndexFromEnd<T>(List<T> value,int offset)=>value[value.Count-offset]; private static T IndexFromEnd<T>(SsView<T> value,int offset)=>value[value.Count-offset];");
            text.AppendLine("  private static void SetFromEnd<T>(List<T> value,int offset,T item)=>value[value.Count-offset]=item; private static void SetFromEnd<T>(SsView<T> value,int offset,T item)=>value[value.Count-offset]=item;");
            text.AppendLine("  private static void Append<T>(List<T> values, T value) => values.Add(value);");
            // Copies `added` first, so passing the same list as both arguments appends a snapshot
            // of it.
            text.AppendLine("  private static void AddRange<T>(List<T> values,List<T> added)=>values.AddRange(added.ToList());");
            text.AppendLine("  private static void Insert<T>(List<T> values, int index, T value) => values.Insert(index, value);");
            // Valid positions run 0..Count inclusive, where Count appends; others raise SS4004.
            // The inserted list is copied before insertion.
            text.AppendLine("  private static void InsertRange<T>(List<T> values,int index,List<T> added){if(index<0||index>values.Count)throw new SsFailure(\"SS4004\",\"InsertRange index is outside the valid range.\");values.InsertRange(index,added.ToList());}");
            text.AppendLine("  private static void RemoveRange<T>(List<T> values,int index,int count){if(index<0||count<0||index>values.Count-count)throw new SsFailure(\"SS4004\",\"RemoveRange is outside the valid range.\");values.RemoveRange(index,count);}");
            text.AppendLine("  private static void SortValues<T>(List<T> values)=>values.Sort(Comparer<T>.Default);");
            // Needs a list already sorted by the default comparer. A miss returns the bitwise
            // complement of the insertion point.
            text.AppendLine("  private static int BinarySearch<T>(List<T> values,T target)=>values.BinarySearch(target,Comparer<T>.Default);");
            // Returns the removed element, so Pop can hand back what it took from the end.
            text.AppendLine("  private static T RemoveAt<T>(List<T> values, int index) { T value=values[index]; values.RemoveAt(index); return value; }");
            // Empty lists throw IndexOutOfRangeException, which ErrorCode reports as SS4004.
            text.AppendLine("  private static T Pop<T>(List<T> values) { if(values.Count==0)throw new IndexOutOfRangeException(); return RemoveAt(values,values.Count-1); }");
            text.AppendLine("  private static T Peek<T>(List<T> values) => values.Count==0 ? throw new IndexOutOfRangeException() : values[^1];");
            text.AppendLine("  private static void Clear<T>(List<T> values) => values.Clear();");
            // Uses a linear Contains, so uniqueness follows the default equality; the bool says
            // whether the value was added.
            text.AppendLine("  private static bool AddUnique<T>(List<T> values,T value) { if(values.Contains(value))return false; values.Add(value); return true; }");
            text.AppendLine("  private static void Reserve<T>(List<T> values,int capacity) { if(capacity<0)throw new ArgumentOutOfRangeException(nameof(capacity)); values.EnsureCapacity(capacity); }");
            // An empty input gives T.Zero for the sum and T.One for the product.
            text.AppendLine("  private static T SumValues<T>(IEnumerable<T> values) where T:INumber<T>{T result=T.Zero;foreach(T value in values)result+=value;return result;}");
            text.AppendLine("  private static T ProductValues<T>(IEnumerable<T> values) where T:INumber<T>{T result=T.One;foreach(T value in values)result*=value;return result;}");
            // Prefix sums and products in T's arithmetic; element i holds the total through i.
            text.AppendLine("  private static List<T> CumulativeSum<T>(IEnumerable<T> values) where T:INumber<T>{T total=T.Zero;var result=new List<T>();foreach(T value in values){total+=value;result.Add(total);}return result;}");
            text.AppendLine("  private static List<T> CumulativeProduct<T>(IEnumerable<T> values) where T:INumber<T>{T total=T.One;var result=new List<T>();foreach(T value in values){total*=value;result.Add(total);}return result;}");
            // Running minimum or maximum; each output keeps the extreme seen so far. Empty input
            // gives an empty list.
            text.AppendLine("  private static List<T> CumulativeExtreme<T>(IEnumerable<T> values,bool minimum) where T:INumber<T>{var result=new List<T>();using var iterator=values.GetEnumerator();if(!iterator.MoveNext())return result;T current=iterator.Current;result.Add(current);while(iterator.MoveNext()){T value=iterator.Current;if(minimum?value<current:value>current)current=value;result.Add(current);}return result;}");
            // Tracks the minimum and maximum in one pass and returns their difference.
            text.AppendLine("  private static T PeakToPeak<T>(IEnumerable<T> values) where T:INumber<T>,IComparable<T>{using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",\"PeakToPeak is undefined for an empty collection.\");T min=items.Current,max=items.Current;while(items.MoveNext()){if(items.Current.CompareTo(min)<0)min=items.Current;if(items.Current.CompareTo(max)>0)max=items.Current;}return max-min;}");
            // Returns Count-1 consecutive differences, and an empty list for fewer than two
            // elements.
            text.AppendLine("  private static List<T> Differences<T>(IEnumerable<T> values) where T:INumber<T>{var source=values.ToList();var result=new List<T>(Math.Max(0,source.Count-1));for(int index=1;index<source.Count;index++)result.Add(source[index]-source[index-1]);return result;}");
            // Sums as double and divides by the count; an empty input raises SS4004.
            text.AppendLine("  private static double AverageOrFail<T>(IEnumerable<T> values){long count=0;double sum=0;foreach(T value in values){sum+=Convert.ToDouble(value,CultureInfo.InvariantCulture);count++;}if(count==0)throw new SsFailure(\"SS4004\",\"Average is undefined for an empty collection.\");return sum/count;}");
            // Strict comparison keeps the first of several equal minimums; MaxOrFail below does
            // the same for maximums.
            text.AppendLine("  private static T MinOrFail<T>(IEnumerable<T> values) where T:IComparable<T>{using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",\"Min is undefined for an empty collection.\");T result=items.Current;while(items.MoveNext())if(items.Current.CompareTo(result)<0)result=items.Current;return result;}");
            text.AppendLine("  private static T MaxOrFail<T>(IEnumerable<T> values) where T:IComparable<T>{using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",\"Max is undefined for an empty collection.\");T result=items.Current;while(items.MoveNext())if(items.Current.CompareTo(result)>0)result=items.Current;return result;}");
            // Returns the position of the first minimum or maximum, since ties do not replace the
            // current best.
            text.AppendLine("  private static int ExtremeIndex<T>(IEnumerable<T> values,bool minimum){using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",(minimum?\"ArgMin\":\"ArgMax\")+\" is undefined for an empty collection.\");int result=0,index=0;T extreme=items.Current;while(items.MoveNext()){index++;int comparison=Comparer<T>.Default.Compare(items.Current,extreme);if(minimum?comparison<0:comparison>0){extreme=items.Current;result=index;}}return result;}");
            // Both inputs are materialized so their lengths can be compared before any products
            // are taken.
            text.AppendLine("  private static T Dot<T>(IEnumerable<T> leftValues,IEnumerable<T> rightValues) where T:INumber<T>{var left=leftValues.ToList();var right=rightValues.ToList();if(left.Count!=right.Count)throw new SsFailure(\"SS4004\",\"Dot operands must have identical lengths.\");T sum=T.Zero;for(int i=0;i<left.Count;i++)sum+=left[i]*right[i];return sum;}");
            // Row-major outer product in double: element (i,j) is left[i]*right[j]. Right is
            // materialized once because it is walked for every left element, and CreateChecked
            // throws for unrepresentable values.
            text.AppendLine("  private static List<double> Outer<T>(IEnumerable<T> left,IEnumerable<T> right) where T:INumber<T>{var r=right.ToList();var result=new List<double>();foreach(var x in left)foreach(var y in r)result.Add(double.CreateChecked(x)*double.CreateChecked(y));return result;}");
            // The projection coefficient (v·a)/|a|² is computed as Σ(vᵢ/|a|)(aᵢ/|a|) to keep terms
            // bounded. The rejection is v minus the projection. v=[1,1] and a=[2,0] give
            // coefficient 0.5, projection [1,0] and rejection [0,1].
            text.AppendLine("  private static List<double> VectorComponents<T>(IEnumerable<T> vector,IEnumerable<T> axis,bool rejection){var v=vector.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();var a=axis.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();if(v.Count!=a.Count)throw new SsFailure(\"SS4004\",\"Vector projection operands must have identical lengths.\");double norm=CollectionNorm(a);if(!(norm>0)||!double.IsFinite(norm))throw new SsFailure(\"SS4004\",\"Vector projection requires a finite nonzero axis.\");double coefficient=0;for(int i=0;i<v.Count;i++)coefficient+=v[i]/norm*(a[i]/norm);var result=new List<double>(v.Count);for(int i=0;i<v.Count;i++){double projected=coefficient*a[i];result.Add(rejection?v[i]-projected:projected);}return result;}");
            // Normalizes both vectors, clamps the cosine into [-1,1] so Acos never sees a rounding
            // overshoot, and returns radians: [1,0] and [0,1] give π/2.
            text.AppendLine("  private static double VectorAngle<T>(IEnumerable<T> left,IEnumerable<T> right){var a=left.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();var b=right.Select(value=>Convert.ToDouble(value,CultureInfo.InvariantCulture)).ToList();double an=CollectionNorm(a),bn=CollectionNorm(b);if(a.Count!=b.Count)throw new SsFailure(\"SS4004\",\"Vector angle operands must have identical lengths.\");if(!(an>0)||!(bn>0)||!double.IsFinite(an)||!double.IsFinite(bn))throw new SsFailure(\"SS4004\",\"Vector angle requires finite nonzero vectors.\");double cosine=0;for(int i=0;i<a.Count;i++)cosine+=a[i]/an*(b[i]/bn);return Math.Acos(Math.Clamp(cosine,-1,1));}");
            text.AppendLine("  private static List<T> Filter<T>(IEnumerable<T> values,Func<T,bool> predicate){var result=new List<T>();foreach(T value in values)if(predicate(value))result.Add(value);return result;}");
            text.AppendLine("  private static List<TResult> Map<T,TResult>(IEnumerable<T> values,Func<T,TResult> selector){var result=new List<TResult>();foreach(T value in values)result.Add(selector(value));return result;}");
            // Keeps the first element for each key, and the selector runs once per element.
            text.AppendLine("  private static List<T> DistinctBy<T,TKey>(IEnumerable<T> values,Func<T,TKey> selector){var keys=new HashSet<TKey>();var result=new List<T>();foreach(T value in values)if(keys.Add(selector(value)))result.Add(value);return result;}");
            // OrderBy is stable, so elements with equal keys keep their input order.
            text.AppendLine("  private static List<T> OrderByKey<T,TKey>(IEnumerable<T> values,Func<T,TKey> selector)=>values.OrderBy(selector).ToList();");
            // Evaluates the selector once per element and keeps the first element on equal keys.
            text.AppendLine("  private static T ExtremeBy<T,TKey>(IEnumerable<T> values,Func<T,TKey> selector,bool minimum){using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",(minimum?\"MinBy\":\"MaxBy\")+\" is undefined for an empty collection.\");T result=items.Current;TKey key=selector(result);var comparer=Comparer<TKey>.Default;while(items.MoveNext()){TKey candidate=selector(items.Current);int comparison=comparer.Compare(candidate,key);if(minimum?comparison<0:comparison>0){result=items.Current;key=candidate;}}return result;}");
            // Starts from the first element, with no seed; the reducer runs left to right.
            text.AppendLine("  private static T Reduce<T>(IEnumerable<T> values,Func<T,T,T> reducer){using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",\"Reduce is undefined for an empty collection.\");T result=items.Current;while(items.MoveNext())result=reducer(result,items.Current);return result;}");
            // Inclusive scan: output i is the reduction of inputs 0..i, and the first output is
            // the first input.
            text.AppendLine("  private static List<T> Scan<T>(IEnumerable<T> values,Func<T,T,T> reducer){using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",\"Scan is undefined for an empty collection.\");var result=new List<T>{items.Current};while(items.MoveNext())result.Add(reducer(result[^1],items.Current));return result;}");
            text.AppendLine("  private static List<T> Order<T>(IEnumerable<T> values) where T:IComparable<T> => values.OrderBy(value=>value).ToList();");
            text.AppendLine("  private static bool Any<T>(IEnumerable<T> values,Func<T,bool> predicate){foreach(T value in values)if(predicate(value))return true;return false;}");
            text.AppendLine("  private static bool All<T>(IEnumerable<T> values,Func<T,bool> predicate){foreach(T value in values)if(!predicate(value))return false;return true;}");
            text.AppendLine("  private static int CountWhere<T>(IEnumerable<T> values,Func<T,bool> predicate){int result=0;foreach(T value in values)if(predicate(value))result++;return result;}");
            text.AppendLine("  private static int FindIndex<T>(IEnumerable<T> values,Func<T,bool> predicate){int index=0;foreach(T value in values){if(predicate(value))return index;index++;}return -1;}");
            text.AppendLine("  private static List<T> TakeWhileValues<T>(IEnumerable<T> values,Func<T,bool> predicate)=>values.TakeWhile(predicate).ToList();private static List<T> SkipWhileValues<T>(IEnumerable<T> values,Func<T,bool> predicate)=>values.SkipWhile(predicate).ToList();");
            text.AppendLine("  private static T FirstOrFail<T>(IEnumerable<T> values){using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",\"First is undefined for an empty collection.\");return items.Current;}");
            text.AppendLine("  private static T LastOrFail<T>(IEnumerable<T> values){using var items=values.GetEnumerator();if(!items.MoveNext())throw new SsFailure(\"SS4004\",\"Last is undefined for an empty collection.\");T result=items.Current;while(items.MoveNext())result=items.Current;return result;}");
            text.AppendLine("  private static List<T> Reverse<T>(IEnumerable<T> values){var result=values.ToList();result.Reverse();return result;}");
            // Positive shifts move elements toward the end: [1,2,3,4] by 1 gives [4,1,2,3] and by
            // -1 gives [2,3,4,1]. The double modulo keeps the offset non-negative for negative
            // shifts.
            text.AppendLine("  private static List<T> Rotate<T>(IEnumerable<T> values,int shift){var source=values.ToList();if(source.Count==0)return source;int offset=((shift%source.Count)+source.Count)%source.Count;return source.Skip(source.Count-offset).Concat(source.Take(source.Count-offset)).ToList();}");
            // Decodes strictly: invalid UTF-8 throws instead of being replaced. WriteText writes
            // UTF-8 without a byte-order mark.
            text.AppendLine("  private static string ReadText(string path) => File.ReadAllText(path, new UTF8Encoding(false, true));");
            text.AppendLine("  private static void WriteText(string path, string content) => File.WriteAllText(path, content, new UTF8Encoding(false));");
            // Optimistic versioned write under a lock file held for the whole operation. A missing
            // file counts as version 0. The stored "version" must equal expectedVersion, or
            // VersionConflict is raised, and the new content must carry exactly expectedVersion+1.
            // Content goes to a ".new" file, is flushed to disk, and replaces the target in one
            // move. With version 3 stored, expected 3 and new content at version 4, it writes and
            // returns 4.
            text.AppendLine("  private static int WriteVersionedText(string path,int expectedVersion,string content){string full=Path.GetFullPath(path);Directory.CreateDirectory(Path.GetDirectoryName(full)!);using FileStream lease=AcquireVersionLock(full+\".lock\");int current=0;if(File.Exists(full)){using JsonDocument stored=JsonDocument.Parse(File.ReadAllText(full,new UTF8Encoding(false,true)));if(!stored.RootElement.TryGetProperty(\"version\",out JsonElement version)||!version.TryGetInt32(out current))throw new SsFailure(\"SS4011\",\"Persisted document has no valid integer version.\");}if(current!=expectedVersion)throw new SsFailure(\"VersionConflict\",\"the report changed after it was read\");using(JsonDocument replacement=JsonDocument.Parse(content)){if(!replacement.RootElement.TryGetProperty(\"version\",out JsonElement version)||!version.TryGetInt32(out int next)||next!=expectedVersion+1)throw new SsFailure(\"SS4011\",\"Replacement document version must be exactly one greater than the persisted version.\");}string temporary=full+\".new\";using(FileStream output=new(temporary,FileMode.Create,FileAccess.Write,FileShare.None)){byte[] bytes=new UTF8Encoding(false).GetBytes(content);output.Write(bytes);output.Flush(true);}File.Move(temporary,full,true);return expectedVersion+1;}");
            // Opens the lock file exclusively and retries every 10 ms while opening throws
            // IOException. After about 10 seconds the filter stops matching and the IOException
            // escapes; other exceptions escape at once.
            text.AppendLine("  private static FileStream AcquireVersionLock(string path){var timeout=System.Diagnostics.Stopwatch.StartNew();for(;;){try{return new FileStream(path,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.None);}catch(IOException)when(timeout.Elapsed<TimeSpan.FromSeconds(10)){System.Threading.Thread.Sleep(10);}}}");
            // End of console input throws EndOfStreamException rather than returning null.
            text.AppendLine("  private static string ReadLine() => Console.ReadLine() ?? throw new EndOfStreamException(\"Console input ended.\");");
            text.AppendLine("  private static List<int> ReadBytes(string path) => File.ReadAllBytes(path).Select(value=>(int)value).ToList();");
            // Each int must be 0..255. The uint cast rejects negatives and large values in one
            // comparison.
            text.AppendLine("  private static byte[] ToBytes(List<int> values){byte[] result=new byte[values.Count];for(int index=0;index<values.Count;index++){int value=values[index];if((uint)value>255U)throw new ArgumentOutOfRangeException(nameof(values));result[index]=(byte)value;}return result;}");
            text.AppendLine("  private static void WriteBytes(string path,List<int> values)=>File.WriteAllBytes(path,ToBytes(values));");
            text.AppendLine("  private static void CreateDirectory(string path) => Directory.CreateDirectory(path);");
            // Sorting ordinally gives the same listing order on every file system. ListDirectories
            // below does the same.
            text.AppendLine("  private static List<string> ListFiles(string path) => Directory.GetFiles(path).OrderBy(value => value, StringComparer.Ordinal).ToList();");
            text.AppendLine("  private static List<string> ListDirectories(string path) => Directory.GetDirectories(path).OrderBy(value => value, StringComparer.Ordinal).ToList();");
            // A root or bare file name has no parent directory, and gets an empty string.
            text.AppendLine("  private static string DirectoryName(string path) => Path.GetDirectoryName(path) ?? string.Empty;");
            // Deserializes with default options. A literal JSON null is rejected with
            // JsonException, reported as SS4011.
            text.AppendLine("  private static T ParseJson<T>(string value){T result=JsonSerializer.Deserialize<T>(value);return result is null?throw new JsonException(\"JSON null is not valid for this target type.\"):result;}");
            // Overflow to infinity or a NaN result raises ArithmeticException carrying the SS4003
            // text.
            text.AppendLine("  private static float Finite(float value) => float.IsFinite(value) ? value : throw new ArithmeticException(\"error SS4003: The numeric operation produced a non-finite result.\");");
            text.AppendLine("  private static double Finite(double value) => double.IsFinite(value) ? value : throw new ArithmeticException(\"error SS4003: The numeric operation produced a non-finite result.\");");
            // exp(x)-1 and log(1+x) without cancellation for tiny x, as the interpreter computes
            // them: expm1(1e-20) and log1p(1e-20) are 1e-20 rather than 0.
            text.AppendLine("  private static double ExpMinusOne(double x){double u=Math.Exp(x);if(u==1d)return x;double m=u-1d;return m==-1d||double.IsInfinity(u)?m:m*x/Math.Log(u);}");
            text.AppendLine("  private static double LogOnePlus(double x){double u=1d+x;return u==1d?x:Math.Log(u)*x/(u-1d);}");
            // Repeated multiplication with `check` choosing between overflow exceptions and
            // wrap-around: 3^4 gives 81 and any value to the power 0 gives 1. Negative exponents
            // are rejected.
            text.AppendLine("  private static int IntPow(int value, int exponent, bool check) { if (exponent < 0) throw new ArithmeticException(\"error SS4003: Invalid integer exponent.\"); int result = 1; while (exponent-- > 0) result = check ? checked(result * value) : unchecked(result * value); return result; }");
            text.AppendLine("  private static long LongPow(long value, long exponent, bool check) { if (exponent < 0) throw new ArithmeticException(\"error SS4003: Invalid integer exponent.\"); long result = 1; while (exponent-- > 0) result = check ? checked(result * value) : unchecked(result * value); return result; }");
            // Division by zero raises DivideByZeroException, which ErrorCode reports as SS4001.
            text.AppendLine("  private static int IntDivide(int left,int right)=>checked(left/right); private static int IntRemainder(int left,int right)=>checked(left%right);");
            text.AppendLine("  private static long LongDivide(long left,long right)=>checked(left/right); private static long LongRemainder(long left,long right)=>checked(left%right);");
            // Decimal division or remainder by zero also raises DivideByZeroException.
            text.AppendLine("  private static decimal DecimalDivide(decimal left,decimal right)=>left/right; private static decimal DecimalRemainder(decimal left,decimal right)=>left%right;");
            // The exponent must be a whole number in [0,int.MaxValue], so 2.5 is rejected.
            // Repeated multiplication inside checked raises OverflowException past the decimal
            // range.
            text.AppendLine("  private static decimal DecimalPow(decimal value, decimal exponent) { if (decimal.Truncate(exponent) != exponent || exponent < 0 || exponent > int.MaxValue) throw new ArithmeticException(\"error SS4003: Invalid decimal exponent.\"); decimal result = 1; checked { for (int i = 0; i < (int)exponent; i++) result *= value; } return result; }");
            // Steps one representable double toward direction. When the two are equal it returns
            // direction itself, so 0 toward -0 gives -0.
            text.AppendLine("  private static double NextAfter(double value, double direction) => value == direction ? direction : direction > value ? Math.BitIncrement(value) : Math.BitDecrement(value);");
            // Reads the 11-bit biased exponent and removes the bias of 1023, ignoring the sign
            // bit. 8.0 gives 3 and 0.75 gives -1. Zero and subnormals give -1023, and infinities
            // and NaN give 1024.
            text.AppendLine("  private static int BinaryExponent(double value) => (int)((BitConverter.DoubleToUInt64Bits(value) >> 52) & 0x7ffUL) - 1023;");
            // The gap to the next double above |value|: 1.0 gives 2^-52. At double.MaxValue there
            // is no finite double above, so the gap below is used. NaN and infinities come back
            // unchanged.
            text.AppendLine("  private static double Ulp(double value) { double magnitude = Math.Abs(value); if (double.IsNaN(magnitude) || double.IsInfinity(magnitude)) return magnitude; return magnitude == double.MaxValue ? magnitude - Math.BitDecrement(magnitude) : Math.BitIncrement(magnitude) - magnitude; }");
            // Splits a value into mantissa·2^exponent with the mantissa magnitude in [0.5,1): 8
            // gives (0.5,4). Zero returns itself with exponent 0, keeping a negative zero's sign.
            text.AppendLine("  private static (double,int) Frexp(double value) { if (value == 0) return (value, 0); int exponent = Math.ILogB(value) + 1; return (Math.ScaleB(value, -exponent), exponent); }");
        }
    }
}
