/*
 * Defines the runtime values and host resources that the interpreter works with. RuntimeContext
 * keeps parallel stacks describing the active call chain. Arrays carry a version number that views
 * capture when they are created, so a view can detect structural changes to its array. Each file,
 * socket and storage wrapper checks for disposal before every operation and treats a repeated
 * Dispose as a no-op. Tuples and value-type objects compare by their elements, while
 * reference-type objects compare by identity.
 */
using System.Globalization;
using System.IO.MemoryMappedFiles;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SS.Compiler;

namespace SS.Execution;

/// <summary>
/// Executes bound programs.
/// </summary>
public sealed partial class Interpreter
{
    private sealed record FrameLocation(string? SourceName, SourceSpan Span);
    private sealed record RuntimeDelegate(FunctionSymbol Function);
    /// <summary>
    /// Pairs a lambda with a map from each captured variable to the frame dictionary that holds it.
    /// The constructor stores those dictionaries themselves rather than copies, so a read through
    /// the map sees later writes made to that frame.
    /// </summary>
    private sealed class RuntimeClosure
    {
        internal RuntimeClosure(BoundLambda lambda, IReadOnlyDictionary<VariableSymbol, Dictionary<VariableSymbol, object?>> owners)
        {
            Lambda = lambda;
            Owners = owners;
        }

        internal BoundLambda Lambda { get; }

        internal IReadOnlyDictionary<VariableSymbol, Dictionary<VariableSymbol, object?>> Owners { get; }
    }

    /// <summary>
    /// Id is nullable, so a task can exist without an identifier.
    /// </summary>
    private sealed record RuntimeTask(Task<object?> Task, long? Id);

    /// <summary>
    /// Every access to the value goes through Volatile or Interlocked, so threads that share one
    /// instance always see whole, up-to-date values.
    /// </summary>
    private sealed class RuntimeAtomicInt32(int initial)
    {
        private int value = initial;

        internal int Load() => Volatile.Read(ref value);

        internal void Store(int item) => Volatile.Write(ref value, item);

        internal int Exchange(int item) => Interlocked.Exchange(ref value, item);

        /// <summary>
        /// Interlocked.Add returns the new value, so subtracting amount gives back the value before
        /// the add. For example, with value 5 and amount 3, Add returns 8 and the method returns 5.
        /// Overflow wraps around: adding 1 to int.MaxValue returns int.MaxValue and leaves
        /// int.MinValue stored.
        /// </summary>
        internal int FetchAdd(int amount) => Interlocked.Add(ref value, amount) - amount;

        /// <summary>
        /// Adds the negated amount and then adds amount back, so it returns the value before the
        /// subtraction. For example, with value 5 and amount 2, Add returns 3 and the method
        /// returns 5.
        /// </summary>
        internal int FetchSubtract(int amount) => Interlocked.Add(ref value, -amount) + amount;

        /// <summary>
        /// Returns the value that was present before the call. The replacement was stored only when
        /// that result equals comparand.
        /// </summary>
        internal int CompareExchange(int replacement, int comparand) => Interlocked.CompareExchange(ref value, replacement, comparand);
    }

    private sealed class RuntimeContext
    {
        internal RuntimeContext(Dictionary<VariableSymbol, object?> globalFrame, SourceSpan programSpan)
        {
            // Seeds the frame, alias, unassigned-out, name and location stacks with one top-level
            // entry each, so they start at the same depth. ClosureFrames and ActiveFailures start
            // empty.
            Frames.Push(globalFrame);
            AliasFrames.Push([]);
            UnassignedOutFrames.Push([]);
            FrameNames.Push("<top-level>");
            FrameLocations.Push(new FrameLocation(null, programSpan));
        }

        internal Stack<Dictionary<VariableSymbol, object?>> Frames { get; } = new();
        internal Stack<Dictionary<VariableSymbol, VariableSymbol>> AliasFrames { get; } = new();
        internal Stack<HashSet<VariableSymbol>> UnassignedOutFrames { get; } = new();
        internal Stack<IReadOnlyDictionary<VariableSymbol, Dictionary<VariableSymbol, object?>>> ClosureFrames { get; } = new();
        internal Stack<string> FrameNames { get; } = new();
        internal Stack<FrameLocation> FrameLocations { get; } = new();
        internal Stack<RuntimeFailureException> ActiveFailures { get; } = new();
        internal int CallDepth { get; set; }
        internal GpuExecutionOptions? ActiveGpu { get; set; }
        internal ExecutionIntent ActiveExecutionIntent { get; set; }
        internal ComputationalRegionAnalysis? ActiveComputationalAnalysis { get; set; }
        internal int PendingPlannerElements { get; set; }
    }

    /// <summary>
    /// Holds a list of event handlers guarded by gate, so adds, removes and snapshots from
    /// different threads do not interleave.
    /// </summary>
    private sealed class RuntimeEvent
    {
        private readonly object gate = new();
        private readonly List<object> handlers = [];

        internal void Add(object handler)
        {
            lock (gate)
                handlers.Add(handler);
        }

        internal void Remove(object handler)
        {
            lock (gate)
            {
                // Scans from the end and removes only the first equal match it finds, which is the
                // most recently added one. For example, [A, B, A] minus A gives [A, B]. A handler
                // that is not present is ignored. Matching uses Equals, so value-equal handlers
                // count as the same handler.
                for (var index = handlers.Count - 1; index >= 0; index--)
                    if (Equals(handlers[index], handler))
                    {
                        handlers.RemoveAt(index);
                        return;
                    }
            }
        }

        internal object[] Snapshot()
        {
            // Copies the handlers while holding the lock. Callers can then invoke the copy without
            // the lock, and adds or removes made during invocation do not change the array already
            // returned.
            lock (gate)
                return [.. handlers];
        }
    }

    /// <summary>
    /// The message comes from the diagnostic, and the diagnostic is kept so catch sites can read
    /// its details.
    /// </summary>
    private sealed class RuntimeFailureException(RuntimeDiagnostic diagnostic) : Exception(diagnostic.Message)
    {
        internal RuntimeDiagnostic Diagnostic { get; } = diagnostic;
    }

    private sealed class RuntimeArray(List<object?> values)
    {
        internal List<object?> Values { get; } = values;
        /// <summary>
        /// RuntimeView compares against this Version to detect structural changes made while a view
        /// is alive.
        /// </summary>
        internal int Version { get; set; }
        internal object SyncRoot { get; } = new();
    }

    private sealed class RuntimeBinaryStream : IDisposable
    {
        private readonly FileStream stream;
        private bool disposed;

        internal RuntimeBinaryStream(string path, string mode, int bufferSize)
        {
            if (bufferSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(bufferSize));
            // "write" truncates or creates the file, "append" is write-only and positioned at the
            // end, and "update" opens or creates without truncating. Any other mode throws before
            // a file is touched.
            var (fileMode, access) = mode switch
            {
                "read" => (FileMode.Open, FileAccess.Read),
                "write" => (FileMode.Create, FileAccess.Write),
                "append" => (FileMode.Append, FileAccess.Write),
                "update" => (FileMode.OpenOrCreate, FileAccess.ReadWrite),
                _ => throw new ArgumentException("Binary stream mode must be read, write, append, or update.", nameof(mode))
            };
            // FileShare.Read lets other readers open the file while this stream is active, but not
            // other writers.
            stream = new FileStream(path, fileMode, access, FileShare.Read, bufferSize, FileOptions.SequentialScan);
        }

        internal long Position { get { Validate(); return stream.Position; } }
        internal long Length { get { Validate(); return stream.Length; } }
        internal int ReadByte() { Validate(); return stream.ReadByte(); }

        internal object? WriteByte(int value)
        {
            Validate();
            // The uint cast rejects negatives and values above 255 in one test. For example, -1
            // becomes 4294967295.
            if ((uint)value > byte.MaxValue)
                throw new ArgumentOutOfRangeException(nameof(value));
            stream.WriteByte((byte)value);
            return null;
        }

        internal RuntimeArray ReadBytes(int count)
        {
            Validate();
            if (count < 0)
                throw new ArgumentOutOfRangeException(nameof(count));
            var buffer = new byte[count];
            // Read may return fewer bytes than requested, for example near the end of the file.
            // Take(read) trims the buffer, so at end of file the result is an empty array. Each
            // byte is boxed as an int from 0 to 255.
            var read = stream.Read(buffer);
            return new RuntimeArray([.. buffer.Take(read).Select(value => (object?)(int)value)]);
        }

        internal object? WriteBytes(RuntimeArray values)
        {
            Validate();
            // Every element must be a boxed int. The checked cast throws for values outside 0 to
            // 255, such as 256. The whole array is converted before writing, so a bad element
            // means nothing is written.
            var bytes = values.Values.Select(value => checked((byte)(int)value!)).ToArray();
            stream.Write(bytes);
            return null;
        }

        internal object? Flush()
        {
            Validate();
            // Flush(true) also asks the operating system to push buffered data to disk, not just
            // out of the FileStream buffer.
            stream.Flush(true);
            return null;
        }

        private void Validate() => ObjectDisposedException.ThrowIf(disposed, this);

        public void Dispose()
        {
            if (disposed)
                return;
            stream.Dispose();
            disposed = true;
        }
    }

    /// <summary>
    /// Sends and receives newline-terminated UTF-8 text over a TCP connection, with the same
    /// timeout applied to connecting, reading and writing.
    /// </summary>
    private sealed class RuntimeTcpClient : IDisposable
    {
        private readonly TcpClient client;
        private readonly StreamReader reader;
        private readonly StreamWriter writer;
        private bool disposed;

        internal RuntimeTcpClient(string host, int port, int timeoutMilliseconds)
        {
            if (timeoutMilliseconds <= 0)
                throw new ArgumentOutOfRangeException(nameof(timeoutMilliseconds));
            client = new TcpClient();
            // The token limits only the connect call. After connecting, the stream's ReadTimeout
            // and WriteTimeout take over.
            using var timeout = new CancellationTokenSource(timeoutMilliseconds);
            try { client.ConnectAsync(host, port, timeout.Token).GetAwaiter().GetResult(); }
            catch (OperationCanceledException exception)
            {
                // The client is disposed here because the constructor is throwing and no instance
                // will exist to dispose it later.
                client.Dispose();
                throw new TimeoutException("TCP connection timed out.", exception);
            }
            catch
            {
                client.Dispose();
                throw;
            }
            var network = client.GetStream();
            network.ReadTimeout = timeoutMilliseconds;
            network.WriteTimeout = timeoutMilliseconds;
            // Invalid UTF-8 from the peer throws instead of being replaced, and byte-order marks
            // are not detected. leaveOpen lets the client own the network stream.
            reader = new StreamReader(network, new UTF8Encoding(false, true), detectEncodingFromByteOrderMarks: false, bufferSize: 4096, leaveOpen: true);
            // AutoFlush sends each line immediately. NewLine is set to "\n" so the line ending
            // does not depend on the platform.
            writer = new StreamWriter(network, new UTF8Encoding(false), 4096, leaveOpen: true) { AutoFlush = true, NewLine = "\n" };
        }

        /// <summary>
        /// Wraps a connection produced by RuntimeTcpListener.Accept, which has already checked that
        /// the timeout is positive.
        /// </summary>
        internal RuntimeTcpClient(TcpClient accepted, int timeoutMilliseconds)
        {
            client = accepted;
            var network = client.GetStream();
            network.ReadTimeout = timeoutMilliseconds;
            network.WriteTimeout = timeoutMilliseconds;
            reader = new StreamReader(network, new UTF8Encoding(false, true), detectEncodingFromByteOrderMarks: false, bufferSize: 4096, leaveOpen: true);
            writer = new StreamWriter(network, new UTF8Encoding(false), 4096, leaveOpen: true) { AutoFlush = true, NewLine = "\n" };
        }

        internal object? SendLine(string value)
        {
            Validate();
            writer.WriteLine(value);
            return null;
        }

        internal string ReadLine()
        {
            Validate();
            // ReadLine returns null only when the stream has ended with no characters left. That
            // case becomes EndOfStreamException.
            try { return reader.ReadLine() ?? throw new EndOfStreamException("The peer closed before sending a complete line."); }
            catch (IOException exception) when (exception.InnerException is SocketException { SocketErrorCode: SocketError.TimedOut })
            {
                throw new TimeoutException("TCP read timed out.", exception);
            }
        }

        private void Validate() => ObjectDisposedException.ThrowIf(disposed, this);

        public void Dispose()
        {
            if (disposed)
                return;
            // The writer and reader leave the network stream open, so disposing the client is what
            // closes the connection.
            writer.Dispose();
            reader.Dispose();
            client.Dispose();
            disposed = true;
        }
    }

    private sealed class RuntimeTcpListener : IDisposable
    {
        private readonly System.Net.Sockets.TcpListener listener;
        private bool disposed;

        internal RuntimeTcpListener(string host, int port, int backlog)
        {
            if (backlog <= 0)
                throw new ArgumentOutOfRangeException(nameof(backlog));
            // "*" binds all IPv4 interfaces. Anything else must be a literal IP address, because
            // IPAddress.Parse throws FormatException for host names.
            var address = host == "*" ? IPAddress.Any : IPAddress.Parse(host);
            listener = new System.Net.Sockets.TcpListener(address, port);
            listener.Start(backlog);
        }

        /// <summary>
        /// Reads the port from the bound endpoint, so it reports the real port even when port 0 was
        /// requested.
        /// </summary>
        internal int Port { get { Validate(); return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        internal RuntimeTcpClient Accept(int timeoutMilliseconds)
        {
            Validate();
            if (timeoutMilliseconds <= 0)
                throw new ArgumentOutOfRangeException(nameof(timeoutMilliseconds));
            using var timeout = new CancellationTokenSource(timeoutMilliseconds);
            // The accepted connection reuses the accept timeout as its read and write timeout.
            try { return new RuntimeTcpClient(listener.AcceptTcpClientAsync(timeout.Token).GetAwaiter().GetResult(), timeoutMilliseconds); }
            catch (OperationCanceledException exception) { throw new TimeoutException("TCP accept timed out.", exception); }
        }

        private void Validate() => ObjectDisposedException.ThrowIf(disposed, this);

        public void Dispose()
        {
            if (disposed)
                return;
            listener.Stop();
            disposed = true;
        }
    }

    private sealed class RuntimeMemoryMap : IDisposable
    {
        private readonly MemoryMappedFile mapping;
        private readonly MemoryMappedViewAccessor accessor;
        private bool disposed;

        internal RuntimeMemoryMap(string path, int count)
        {
            if (count <= 0)
                throw new ArgumentOutOfRangeException(nameof(count), "A memory map requires a positive element count.");
            // Each element is an 8-byte double. For example, a count of 1000 maps 8000 bytes.
            var bytes = checked(count * 8L);
            using (var file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                if (file.Length < bytes)
                    file.SetLength(bytes);
            // The capacity limits the mapping to count doubles, even when the file is longer.
            mapping = MemoryMappedFile.CreateFromFile(path, FileMode.Open, mapName: null, capacity: bytes, access: MemoryMappedFileAccess.ReadWrite);
            accessor = mapping.CreateViewAccessor(0, bytes, MemoryMappedFileAccess.ReadWrite);
            Count = count;
        }

        internal long Count { get; }
        internal double Read(int index) { Validate(index); return accessor.ReadDouble(index * 8L); }
        internal object? Write(int index, double value) { Validate(index); accessor.Write(index * 8L, value); return null; }

        private void Validate(int index)
        {
            ObjectDisposedException.ThrowIf(disposed, this);
            // Casting to uint also rejects negative indexes. For example, -1 becomes 4294967295,
            // which is at least Count.
            if ((uint)index >= (ulong)Count)
                throw new IndexOutOfRangeException("Memory-map index is outside the mapped range.");
        }

        public void Dispose()
        {
            if (disposed)
                return;
            // Flushes the view so writes reach the file before the mapping is released.
            accessor.Flush();
            accessor.Dispose();
            mapping.Dispose();
            disposed = true;
        }
    }

    private sealed class RuntimeChunkedData : IDisposable
    {
        private readonly FileStream file;
        private bool disposed;

        internal RuntimeChunkedData(string path, int chunkSize)
        {
            if (chunkSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(chunkSize), "Chunk size must be positive.");
            ChunkSize = chunkSize;
            // chunkSize only sizes the FileStream buffer, at chunkSize * 8 bytes. It does not
            // limit how many values can be stored.
            file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read, bufferSize: chunkSize * 8, FileOptions.RandomAccess);
            // The file holds raw 8-byte doubles back to back, so a length that is not a multiple
            // of 8 means the contents cannot be read as doubles.
            if (file.Length % 8 != 0)
            {
                file.Dispose();
                throw new InvalidDataException("Chunked data length is not a whole number of doubles.");
            }
        }

        internal int ChunkSize { get; }
        /// <summary>
        /// Derived from the file length. For example, 40 bytes gives a Count of 5.
        /// </summary>
        internal long Count { get { return file.Length / 8; } }

        internal object? Append(double value)
        {
            Validate();
            // Always seeks to the end first, because Read moves the shared position.
            file.Position = file.Length;
            // leaveOpen keeps the shared FileStream open when the writer is disposed at the end of
            // the method. BinaryWriter writes the double as 8 little-endian bytes.
            using var writer = new BinaryWriter(file, Encoding.UTF8, leaveOpen: true);
            writer.Write(value);
            return null;
        }

        internal double Read(int index)
        {
            Validate();
            if (index < 0 || index >= Count)
                throw new IndexOutOfRangeException("Chunked-data index is outside the stored range.");
            // Multiplying by 8L does the offset math in long, so large indexes do not overflow
            // int. For example, index 3 starts at byte 24.
            file.Position = index * 8L;
            using var reader = new BinaryReader(file, Encoding.UTF8, leaveOpen: true);
            return reader.ReadDouble();
        }

        private void Validate() => ObjectDisposedException.ThrowIf(disposed, this);

        public void Dispose()
        {
            if (disposed)
                return;
            file.Flush(true);
            file.Dispose();
            disposed = true;
        }
    }

    /// <summary>
    /// Reads one number per text line. HasNext reads ahead by one line so a caller can test for
    /// more data without using it up.
    /// </summary>
    private sealed class RuntimeDataStream : IDisposable
    {
        private readonly StreamReader reader;
        private string? next;
        private bool disposed;

        internal RuntimeDataStream(string path)
        {
            reader = new StreamReader(path, Encoding.UTF8, detectEncodingFromByteOrderMarks: true, bufferSize: 4096);
        }

        internal bool HasNext()
        {
            Validate();
            // A cached line is reused, so repeated HasNext calls do not skip lines. ReadLine
            // returns null at end of file.
            next ??= reader.ReadLine();
            return next is not null;
        }

        internal double Read()
        {
            if (!HasNext())
                throw new EndOfStreamException("The streaming dataset has no more values.");
            // Clears the cached line so the next call reads a fresh one.
            var text = next!;
            next = null;
            // Parsing with the invariant culture means "1.5" and "2e3" parse the same way on any
            // machine. Blank or non-numeric lines throw FormatException.
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private void Validate() => ObjectDisposedException.ThrowIf(disposed, this);

        public void Dispose()
        {
            if (disposed)
                return;
            reader.Dispose();
            disposed = true;
        }
    }

    private sealed class RuntimeView(RuntimeArray owner, int offset, int count)
    {
        internal RuntimeArray Owner { get; } = owner;
        internal int Offset { get; } = offset;
        internal int Count { get; } = count;
        /// <summary>
        /// Captures the owner's version once, at construction. Any later version change makes
        /// Validate fail.
        /// </summary>
        internal int Version { get; } = owner.Version;
        internal bool IsDisposed { get; set; }

        internal void Validate(SourceSpan span, Interpreter interpreter)
        {
            // Checks disposal before staleness, so a disposed view always reports disposal. Offset
            // and Count are not checked here.
            if (IsDisposed)
                throw interpreter.Failure("SS4007", "The borrowed view has been disposed.", span);
            if (Owner.Version != Version)
                throw interpreter.Failure("SS4007", "The owning collection was structurally modified while a view was active.", span);
        }
    }

    private sealed class RuntimeTuple(IReadOnlyList<object?> values)
    {
        internal IReadOnlyList<object?> Values { get; } = values;

        /// <summary>
        /// Compares element by element in order, using each element's Equals.
        /// </summary>
        public override bool Equals(object? obj) =>
            obj is RuntimeTuple other && Values.SequenceEqual(other.Values);

        public override int GetHashCode() =>
            Values.Aggregate(17, HashCode.Combine);
    }

    private sealed class RuntimeObject
    {
        internal Dictionary<EventSymbol, RuntimeEvent> Events { get; } = [];

        internal RuntimeObject(UserTypeSymbol type, IReadOnlyList<object?> values)
        {
            Type = type;
            // Copies the incoming values into a new list, so later changes to the caller's list do
            // not affect this object.
            Values = [.. values];
        }

        internal UserTypeSymbol Type { get; }

        internal List<object?> Values { get; }

        /// <summary>
        /// Reference types compare by identity. Value types are equal only when they share the same
        /// type symbol instance and equal elements in order.
        /// </summary>
        public override bool Equals(object? obj) =>
            Type.IsReferenceType
                ? ReferenceEquals(this, obj)
                : obj is RuntimeObject other && ReferenceEquals(Type, other.Type) && Values.SequenceEqual(other.Values);

        /// <summary>
        /// Matches Equals. Reference types use the identity hash, and value types fold each
        /// element's hash into the type's hash.
        /// </summary>
        public override int GetHashCode() =>
            Type.IsReferenceType
                ? base.GetHashCode()
                : Values.Aggregate(Type.GetHashCode(), HashCode.Combine);
    }

    private sealed partial record RuntimeEnum(UserTypeSymbol Type, string Name, int Value);
}
