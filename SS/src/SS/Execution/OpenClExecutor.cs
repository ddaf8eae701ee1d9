/*
 * Runs fixed-form vector and matrix arithmetic, plus kernels built from caller-supplied source, on
 * one OpenCL GPU picked by a selection string, and reports every failure through a false return
 * and a message. Each public entry follows the same path: validate lengths, call EnsureDevice to
 * reuse or rebuild the context, queue and prebuilt kernels, grow the three shared device buffers,
 * make blocking writes, bind arguments, launch, then do a blocking read followed by clFinish.
 * Buffers, kernel argument bindings and the cached calibration are instance state shared by every
 * call, so calls on one instance must not overlap. Switching to a differently named device
 * releases all of it, including the calibration.
 */
using System.Diagnostics;using System.Linq;using System.Runtime.InteropServices;using System.Security.Cryptography;using System.Text;
namespace SS.Execution;
/// <summary>
/// Owns native OpenCL handles until Dispose. After that, calls return the ObjectDisposedException
/// message as an ordinary failure.
/// </summary>
internal sealed class OpenClExecutor:IDisposable
{
    /// <summary>
    /// 67,108,864 doubles × 8 bytes = 536,870,912 bytes, the 512 MiB named in ValidateLength's
    /// message. The limit applies to each input and each output separately.
    /// </summary>
    private const int MaximumElements = 67_108_864;
    /// <summary>
    /// Bounds on counts reported by the driver, checked before arrays are sized from them, so an
    /// absurd count throws instead of allocating.
    /// </summary>
    private const uint MaximumPlatforms=64,MaximumDevices=256;
    /// <summary>
    /// Upper bound on a single device property string read by ReadInfo.
    /// </summary>
    private const ulong MaximumInfoBytes=64*1024;
    private const string Source="#pragma OPENCL EXTENSION cl_khr_fp64 : enable\n__kernel void ss_binary(__global const double*a,__global const double*b,__global double*r,int n,int op){int i=get_global_id(0);if(i<n)r[i]=op==0?a[i]+b[i]:a[i]-b[i];}\n__kernel void ss_scale(__global const double*a,double s,__global double*r,int n){int i=get_global_id(0);if(i<n)r[i]=a[i]*s;}\n__kernel void ss_binary_scale(__global const double*a,__global const double*b,double s,__global double*r,int n,int op){int i=get_global_id(0);if(i<n)r[i]=(op==0?a[i]+b[i]:a[i]-b[i])*s;}\n__kernel void ss_reduce(__global const double*a,__global const double*b,__global double*r,int n,int dot){int gid=get_global_id(0),stride=get_global_size(0);double sum=0;for(int i=gid;i<n;i+=stride)sum+=dot?a[i]*b[i]:a[i];r[gid]=sum;}\n__kernel void ss_matmul(__global const double*a,__global const double*b,__global double*r,int rows,int shared,int columns){int row=get_global_id(0),column=get_global_id(1);if(row<rows&&column<columns){double sum=0;for(int i=0;i<shared;i++)sum+=a[row*shared+i]*b[i*columns+column];r[row*columns+column]=sum;}}";
    /// <summary>
    /// Zero means not created. The release methods test for zero and then reset to zero, so a
    /// handle is never released twice.
    /// </summary>
    private nint context,queue,program,binaryKernel,scaleKernel,fusedKernel,reductionKernel,matrixKernel,firstBuffer,secondBuffer,outputBuffer,selectedHandle;
    /// <summary>
    /// capacity is the element count each of the three shared buffers holds. calibration is cached
    /// for the current device and cleared by ReleaseResources.
    /// </summary>
    private string selectedDevice=string.Empty; private int capacity; private AcceleratorCalibration? calibration; private bool disposed;

    internal bool TryCalibrate(string selection,out AcceleratorCalibration measured,out string device,out string failure)
    {
        // Defaults are infinite, so a failed calibration never reports a finite cost.
        measured=new AcceleratorCalibration(double.PositiveInfinity,double.PositiveInfinity); device=string.Empty; failure=string.Empty;
        try
        {
            EnsureDevice(selection);
            // Keep measured thresholds tied to the selected concrete device.
            device=selectedDevice;
            // Later calls on the same device return the cached values without launching anything.
            if(calibration!=null){measured=calibration;return true;}
            double[] smallA=Enumerable.Repeat(1.25,4096).ToArray(),smallB=Enumerable.Repeat(2.5,4096).ToArray();
            double[] largeA=Enumerable.Repeat(1.25,262144).ToArray(),largeB=Enumerable.Repeat(2.5,262144).ToArray();
            // Warm the driver before measuring.
            ExecuteBinary(smallA,smallB,'+');
            // Measure returns elapsed nanoseconds, so both timings and everything derived from
            // them are in nanoseconds. Each timing covers two uploads, the launch and the blocking
            // readback.
            double smallMs=Measure(()=>ExecuteBinary(smallA,smallB,'+'));
            double largeMs=Measure(()=>ExecuteBinary(largeA,largeB,'+'));
            // Slope between the two runs. For example, 200,000 ns for 4,096 elements and 2,000,000
            // ns for 262,144 elements gives 1,800,000 / 258,048 ≈ 6.98 ns per element. The 0.01
            // floor stops timing noise, where the large run looks faster, from yielding a zero or
            // negative slope.
            double nsPerElement=Math.Max(.01,(largeMs-smallMs)/(largeA.Length-smallA.Length));
            // Intercept, the fixed cost per launch: with the numbers above, 200,000 − 6.98 × 4,096
            // ≈ 171,400 ns. The floor of 1 keeps it positive.
            calibration=new AcceleratorCalibration(Math.Max(1,smallMs-nsPerElement*smallA.Length),nsPerElement);
            measured=calibration;
            return true;
        }
        catch(Exception error) when(BoundaryFailure(error)){failure=error.Message;return false;}
    }

    internal bool TryBinary(double[]left,double[]right,string selection,char operation,out double[]result,out string device,out string failure)
    {
        result=Array.Empty<double>();device=string.Empty;failure=string.Empty;
        if(left.Length!=right.Length){failure="Vector lengths differ.";return false;}
        if(!ValidateLength(left.Length,out failure))return false;
        // Any operation character other than '+' is run as subtraction.
        try{EnsureDevice(selection);result=ExecuteBinary(left,right,operation);device=selectedDevice;return true;}
        catch(Exception error) when(BoundaryFailure(error)){failure=error.Message;return false;}
    }

    internal bool TryScale(double[]values,double scale,string selection,out double[]result,out string device,out string failure)
    {
        result=Array.Empty<double>();device=string.Empty;failure=string.Empty;
        if(!ValidateLength(values.Length,out failure))return false;
        try{EnsureDevice(selection);EnsureBuffers(values.Length);var bytes=Bytes(values.Length);
            // The blocking flag of 1 means the host array has been copied before the call returns.
            // Only the first shared buffer is used here.
            Check(OpenCl.EnqueueWrite(queue,firstBuffer,1,0,bytes,values,0,null,out _),"write scale input");
            // OpenCL retains kernel argument bindings, so each input is rebound on every launch.
            Check(OpenCl.SetKernelArg(scaleKernel,0,(nuint)nint.Size,ref firstBuffer),"set scale input");
            Check(OpenCl.SetKernelArg(scaleKernel,1,sizeof(double),ref scale),"set scale");
            Check(OpenCl.SetKernelArg(scaleKernel,2,(nuint)nint.Size,ref outputBuffer),"set scale output");
            // The count is copied to a local because SetKernelArg takes its value by ref.
            int count=values.Length;Check(OpenCl.SetKernelArg(scaleKernel,3,sizeof(int),ref count),"set scale count");
            // Launches one work item per element. Read blocks and drains the queue before the
            // result is returned.
            Enqueue(scaleKernel,count);result=Read(count,bytes);device=selectedDevice;return true;
        }catch(Exception error) when(BoundaryFailure(error)){failure=error.Message;return false;}
    }

    internal bool TryBinaryScale(double[]left,double[]right,double scale,char operation,string selection,out double[]result,out string device,out string failure)
    {
        result=Array.Empty<double>();device=string.Empty;failure=string.Empty;
        if(left.Length!=right.Length){failure="Vector lengths differ.";return false;}
        if(!ValidateLength(left.Length,out failure))return false;
        try{EnsureDevice(selection);EnsureBuffers(left.Length);var bytes=Bytes(left.Length);
            Check(OpenCl.EnqueueWrite(queue,firstBuffer,1,0,bytes,left,0,null,out _),"write fused first input");
            Check(OpenCl.EnqueueWrite(queue,secondBuffer,1,0,bytes,right,0,null,out _),"write fused second input");
            Check(OpenCl.SetKernelArg(fusedKernel,0,(nuint)nint.Size,ref firstBuffer),"set fused first input");
            Check(OpenCl.SetKernelArg(fusedKernel,1,(nuint)nint.Size,ref secondBuffer),"set fused second input");
            Check(OpenCl.SetKernelArg(fusedKernel,2,sizeof(double),ref scale),"set fused scale");
            Check(OpenCl.SetKernelArg(fusedKernel,3,(nuint)nint.Size,ref outputBuffer),"set fused output");
            // '+' maps to 0 and any other character to 1, which the kernel treats as subtraction.
            // The scale is applied after the add or subtract, so (a±b)*s takes one pass and one
            // readback instead of two.
            int count=left.Length,op=operation=='+'?0:1;
            Check(OpenCl.SetKernelArg(fusedKernel,4,sizeof(int),ref count),"set fused count");Check(OpenCl.SetKernelArg(fusedKernel,5,sizeof(int),ref op),"set fused operation");
            Enqueue(fusedKernel,count);result=Read(count,bytes);device=selectedDevice;return true;
        }catch(Exception error) when(BoundaryFailure(error)){failure=error.Message;return false;}
    }

    internal bool TryReduce(double[]left,double[]? right,string selection,out double result,out string device,out string failure)
    {
        result=0;device=string.Empty;failure=string.Empty;
        if(right!=null&&left.Length!=right.Length){failure="Vector lengths differ.";return false;}
        if(!ValidateLength(left.Length,out failure))return false;
        // At most 256 partial sums are produced. For 1,000 elements, work item 0 adds indices 0,
        // 256, 512 and 768, and item 255 adds 255, 511 and 767. For 100 elements, each of the 100
        // items holds one value. The output buffer is sized for the full length, so it always has
        // room for the partials.
        try{EnsureDevice(selection);int groups=Math.Min(256,left.Length);EnsureBuffers(left.Length);var bytes=Bytes(left.Length);
            Check(OpenCl.EnqueueWrite(queue,firstBuffer,1,0,bytes,left,0,null,out _),"write reduction input");
            if(right!=null)Check(OpenCl.EnqueueWrite(queue,secondBuffer,1,0,bytes,right,0,null,out _),"write dot input");
            Check(OpenCl.SetKernelArg(reductionKernel,0,(nuint)nint.Size,ref firstBuffer),"set reduction input");
            // The second buffer is bound even for a plain sum. The kernel reads b only when kind
            // is 1, so its contents do not matter otherwise.
            Check(OpenCl.SetKernelArg(reductionKernel,1,(nuint)nint.Size,ref secondBuffer),"set reduction second input");
            Check(OpenCl.SetKernelArg(reductionKernel,2,(nuint)nint.Size,ref outputBuffer),"set reduction output");
            int count=left.Length,kind=right!=null?1:0;Check(OpenCl.SetKernelArg(reductionKernel,3,sizeof(int),ref count),"set reduction count");Check(OpenCl.SetKernelArg(reductionKernel,4,sizeof(int),ref kind),"set reduction kind");
            // Only the group partials are read back, and they are added on the host in index
            // order.
            Enqueue(reductionKernel,groups);var partial=Read(groups,Bytes(groups));for(int index=0;index<partial.Length;index++)result+=partial[index];device=selectedDevice;return true;
        }catch(Exception error) when(BoundaryFailure(error)){failure=error.Message;return false;}
    }

    internal bool TryMatrixMultiply(double[]left,int rows,int shared,double[]right,int columns,string selection,out double[]result,out string device,out string failure)
    {
        result=Array.Empty<double>();device=string.Empty;failure=string.Empty;int count;
        // The checked product fails before any shape test or allocation. For example, 50,000 ×
        // 50,000 exceeds the int range and returns the overflow message.
        try{checked{count=rows*columns;}}catch(OverflowException){failure="Matrix output size overflowed.";return false;}
        // Storage must match the shape exactly in row-major order. A 2×3 by 3×4 product needs 6
        // left values and 12 right values, and yields 12.
        if(rows<=0||shared<=0||columns<=0||left.Length!=rows*shared||right.Length!=shared*columns){failure="Dense matrix storage does not match its shape.";return false;}
        if(!ValidateLength(Math.Max(Math.Max(left.Length,right.Length),count),out failure))return false;
        // All three shared buffers are sized to the largest of the three arrays, so each fits
        // whichever role it plays. The 2×3 by 3×4 case gives each buffer room for 12 doubles.
        try{EnsureDevice(selection);EnsureBuffers(Math.Max(Math.Max(left.Length,right.Length),count));
            Check(OpenCl.EnqueueWrite(queue,firstBuffer,1,0,Bytes(left.Length),left,0,null,out _),"write left matrix");
            Check(OpenCl.EnqueueWrite(queue,secondBuffer,1,0,Bytes(right.Length),right,0,null,out _),"write right matrix");
            Check(OpenCl.SetKernelArg(matrixKernel,0,(nuint)nint.Size,ref firstBuffer),"set left matrix");
            Check(OpenCl.SetKernelArg(matrixKernel,1,(nuint)nint.Size,ref secondBuffer),"set right matrix");
            Check(OpenCl.SetKernelArg(matrixKernel,2,(nuint)nint.Size,ref outputBuffer),"set matrix output");
            Check(OpenCl.SetKernelArg(matrixKernel,3,sizeof(int),ref rows),"set matrix rows");Check(OpenCl.SetKernelArg(matrixKernel,4,sizeof(int),ref shared),"set matrix shared extent");Check(OpenCl.SetKernelArg(matrixKernel,5,sizeof(int),ref columns),"set matrix columns");
            // Two-dimensional launch with one work item per output cell: the first dimension runs
            // over rows, the second over columns.
            var global=new nuint[]{(nuint)rows,(nuint)columns};
            Check(OpenCl.EnqueueKernel(queue,matrixKernel,2,null,global,null,0,null,out _),"enqueue matrix kernel");
            result=Read(count,Bytes(count));device=selectedDevice;return true;
        }catch(Exception error) when(BoundaryFailure(error)){failure=error.Message;return false;}
    }

    internal bool TryGenerated(string source,IReadOnlyList<GeneratedKernelArgument>arguments,double[]initialOutput,int start,int end,string selection,out double[]result,out string device,out string failure)
    {
        result=Array.Empty<double>();device=string.Empty;failure=string.Empty;
        if(!ValidateLength(initialOutput.Length,out failure))return false;
        if(start<0||end<start||end>initialOutput.Length){failure="Generated kernel bounds are outside the output buffer.";return false;}
        // These start at zero so the finally block releases only what was actually created.
        nint oclProgram=nint.Zero,oclKernel=nint.Zero,output=nint.Zero;var buffers=new List<nint>();
        try
        {
            // The device name is set before building, so a failure message still comes paired with
            // the chosen device.
            EnsureDevice(selection); device=selectedDevice;
            // The generated program is built on every call and released in finally. Nothing is
            // cached between generated calls.
            int status;oclProgram=OpenCl.CreateProgramWithSource(context,1,new[]{source},null,out status);Check(status,"create generated program");
            // Keep build diagnostics out of normal user output. The executor owns stdout for the
            // SS program; a driver build warning would be indistinguishable from program output.
            Check(OpenCl.BuildProgram(oclProgram,1,new[]{selectedHandle},string.Empty,0,0),"build generated kernel");
            // The source must define ss_generated with parameters in this order: the output
            // buffer, then each argument in list order (a double buffer for arrays, a double for
            // scalars), then two ints for start and end.
            oclKernel=OpenCl.CreateKernel(oclProgram,"ss_generated",out status);Check(status,"create generated kernel");
            // Uses its own output buffer rather than the shared ones. It is filled from
            // initialOutput, so any element the kernel does not write comes back as given.
            output=OpenCl.CreateBuffer(context,OpenCl.ReadWrite,Bytes(initialOutput.Length),null,out status);Check(status,"allocate generated output");
            Check(OpenCl.EnqueueWrite(queue,output,1,0,Bytes(initialOutput.Length),initialOutput,0,null,out _),"write generated output");
            uint index=0;Check(OpenCl.SetKernelArg(oclKernel,index++,(nuint)nint.Size,ref output),"set generated output");
            foreach(var argument in arguments)
            {
                if(argument.Array!=null)
                {
                    // Returning here still runs the finally block, which releases every input
                    // buffer already created.
                    if(!ValidateLength(argument.Array.Length,out failure))return false;
                    var buffer=OpenCl.CreateBuffer(context,OpenCl.ReadWrite,Bytes(argument.Array.Length),null,out status);Check(status,"allocate generated input");
                    // The buffer is added to the list before the write, so a failing write still
                    // gets it released.
                    buffers.Add(buffer);Check(OpenCl.EnqueueWrite(queue,buffer,1,0,Bytes(argument.Array.Length),argument.Array,0,null,out _),"write generated input");
                    Check(OpenCl.SetKernelArg(oclKernel,index++,(nuint)nint.Size,ref buffer),"set generated array input");
                }
                else
                {
                    double value=argument.Scalar;Check(OpenCl.SetKernelArg(oclKernel,index++,sizeof(double),ref value),"set generated scalar input");
                }
            }
            int first=start,last=end;Check(OpenCl.SetKernelArg(oclKernel,index++,sizeof(int),ref first),"set generated lower bound");Check(OpenCl.SetKernelArg(oclKernel,index,sizeof(int),ref last),"set generated upper bound");
            // Launches end − start work items. The generated source receives both bounds and maps
            // work-item ids to output indices itself.
            var global=new nuint[]{(nuint)(end-start)};Check(OpenCl.EnqueueKernel(queue,oclKernel,1,null,global,null,0,null,out _),"enqueue generated kernel");
            // The whole output buffer is read back, not just the [start, end) range.
            result=new double[initialOutput.Length];Check(OpenCl.EnqueueRead(queue,output,1,0,Bytes(result.Length),result,0,null,out _),"read generated output");Check(OpenCl.Finish(queue),"finish generated kernel");
            return true;
        }catch(Exception error) when(BoundaryFailure(error)){failure=error.Message;return false;}
        finally{foreach(var buffer in buffers)OpenCl.ReleaseMem(buffer);if(output!=nint.Zero)OpenCl.ReleaseMem(output);if(oclKernel!=nint.Zero)OpenCl.ReleaseKernel(oclKernel);if(oclProgram!=nint.Zero)OpenCl.ReleaseProgram(oclProgram);}
    }

    /// <summary>
    /// Shared by TryBinary and calibration. It neither selects a device nor checks lengths, so the
    /// caller must have called EnsureDevice and confirmed equal, non-zero lengths.
    /// </summary>
    private double[] ExecuteBinary(double[]left,double[]right,char operation)
    {
        EnsureBuffers(left.Length);var bytes=Bytes(left.Length);
        Check(OpenCl.EnqueueWrite(queue,firstBuffer,1,0,bytes,left,0,null,out _),"write first input");
        Check(OpenCl.EnqueueWrite(queue,secondBuffer,1,0,bytes,right,0,null,out _),"write second input");
        Check(OpenCl.SetKernelArg(binaryKernel,0,(nuint)nint.Size,ref firstBuffer),"set first input");
        Check(OpenCl.SetKernelArg(binaryKernel,1,(nuint)nint.Size,ref secondBuffer),"set second input");
        Check(OpenCl.SetKernelArg(binaryKernel,2,(nuint)nint.Size,ref outputBuffer),"set output");
        int count=left.Length,op=operation=='+'?0:1;
        Check(OpenCl.SetKernelArg(binaryKernel,3,sizeof(int),ref count),"set count");Check(OpenCl.SetKernelArg(binaryKernel,4,sizeof(int),ref op),"set operation");
        Enqueue(binaryKernel,count);return Read(count,bytes);
    }

    private void EnsureDevice(string selection)
    {
        // ObjectDisposedException derives from InvalidOperationException, so BoundaryFailure turns
        // use after Dispose into a failure message.
        ObjectDisposedException.ThrowIf(disposed,this);
        // Platforms and devices are enumerated on every call. Only the context and what hangs off
        // it are reused.
        var handle=SelectDevice(selection,out string name);
        if(handle==nint.Zero)throw new InvalidOperationException("No compatible OpenCL GPU was found.");
        // Reuse happens only when a context exists and the hash-based device name is unchanged.
        if(context!=nint.Zero&&name==selectedDevice)return;
        // Everything is released before the new context is created, so switching devices drops the
        // old buffers and the old calibration.
        ReleaseResources();selectedHandle=handle;selectedDevice=name;
        context=OpenCl.CreateContext(0,1,new[]{selectedHandle},0,0,out int status);Check(status,"create context");
        queue=OpenCl.CreateCommandQueue(context,selectedHandle,0,out status);Check(status,"create queue");
        program=OpenCl.CreateProgramWithSource(context,1,new[]{Source},null,out status);Check(status,"create program");
        // The options string is empty. A compile error surfaces only as the status code in the
        // thrown message.
        Check(OpenCl.BuildProgram(program,1,new[]{selectedHandle},string.Empty,0,0),"build kernels");
        binaryKernel=OpenCl.CreateKernel(program,"ss_binary",out status);Check(status,"create binary kernel");scaleKernel=OpenCl.CreateKernel(program,"ss_scale",out status);Check(status,"create scale kernel");
        fusedKernel=OpenCl.CreateKernel(program,"ss_binary_scale",out status);Check(status,"create fused kernel");reductionKernel=OpenCl.CreateKernel(program,"ss_reduce",out status);Check(status,"create reduction kernel");matrixKernel=OpenCl.CreateKernel(program,"ss_matmul",out status);Check(status,"create matrix kernel");
    }
    /// <summary>
    /// Buffers only grow. A 1,000-element call after a 4,096-element one reuses the 4,096-capacity
    /// buffers, and the kernels get the real count, so the extra space is ignored. The old set is
    /// released before the new one is allocated.
    /// </summary>
    private void EnsureBuffers(int count){if(count<=capacity)return;ReleaseBuffers();var bytes=Bytes(count);firstBuffer=OpenCl.CreateBuffer(context,OpenCl.ReadWrite,bytes,null,out int status);Check(status,"create first buffer");secondBuffer=OpenCl.CreateBuffer(context,OpenCl.ReadWrite,bytes,null,out status);Check(status,"create second buffer");outputBuffer=OpenCl.CreateBuffer(context,OpenCl.ReadWrite,bytes,null,out status);Check(status,"create output buffer");capacity=count;}
    /// <summary>
    /// No local size is passed, so the OpenCL implementation chooses the work-group size.
    /// </summary>
    private void Enqueue(nint kernel,int count){var global=new nuint[]{(nuint)count};Check(OpenCl.EnqueueKernel(queue,kernel,1,null,global,null,0,null,out _),"enqueue kernel");}
    /// <summary>
    /// The read is blocking, and Finish then waits for any commands still queued.
    /// </summary>
    private double[] Read(int count,nuint bytes){var result=new double[count];Check(OpenCl.EnqueueRead(queue,outputBuffer,1,0,bytes,result,0,null,out _),"read output");Check(OpenCl.Finish(queue),"finish queue");return result;}
    /// <summary>
    /// Rejects zero-length work and anything above MaximumElements.
    /// </summary>
    private static bool ValidateLength(int count,out string failure){failure=string.Empty;if(count==0){failure="An empty vector has no accelerator work.";return false;}if(count>MaximumElements){failure="GPU vector exceeds the 512 MiB per-buffer safety limit.";return false;}return true;}
    /// <summary>
    /// The multiplication is done in checked ulong arithmetic. Overflow raises OverflowException,
    /// which BoundaryFailure turns into a failure message.
    /// </summary>
    private static nuint Bytes(int count)=>(nuint)checked((ulong)count*sizeof(double));
    /// <summary>
    /// Lists the GPU devices of every OpenCL platform, sorted by name. GpuDeviceCatalog shares it,
    /// so catalog ids and device selections name the same devices.
    /// </summary>
    internal static List<OpenClDevice> EnumerateDevices()
    {
        var devices=new List<OpenClDevice>();
        // A platform with no GPU devices is an ordinary no-match case; continue to the other platforms.
        Check(OpenCl.GetPlatformIDs(0,null,out uint platformCount),"enumerate platforms");
        // Checked before the array below is allocated from the count.
        if(platformCount>MaximumPlatforms)throw new InvalidOperationException("OpenCL reported an unsafe platform count.");
        var platforms=new nint[(int)platformCount];Check(OpenCl.GetPlatformIDs(platformCount,platforms,out uint discovered),"read platforms");
        foreach(var platform in platforms)
        {
            // DeviceNotFound is the standard -1 status. Both it and a zero count skip the platform
            // without failing.
            int read=OpenCl.GetDeviceIDs(platform,OpenCl.DeviceTypeGpu,0,null,out uint count);if(read==OpenCl.DeviceNotFound||count==0)continue;
            Check(read,"enumerate devices");
            if(count>MaximumDevices)throw new InvalidOperationException("OpenCL reported an unsafe device count.");
            var handles=new nint[(int)count];Check(OpenCl.GetDeviceIDs(platform,OpenCl.DeviceTypeGpu,count,handles,out discovered),"read devices");
            foreach(var handle in handles)
            {
                string deviceName=ReadInfo(handle,OpenCl.DeviceName),vendor=ReadInfo(handle,OpenCl.DeviceVendor),driver=ReadInfo(handle,OpenCl.DriverVersion);
                // The name is "opencl:" plus the first 24 lowercase hex characters of a SHA-256
                // over vendor, device name and driver joined by NUL separators. It is stable
                // across runs while handles are not, and it changes when the driver version
                // changes. Identical cards on the same driver produce the same name.
                string identity=Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes($"opencl\0{vendor}\0{deviceName}\0{driver}"))).ToLowerInvariant()[..24];
                // Looks for the exact token in the space-separated extension list, so a longer
                // extension name containing it does not count.
                bool doublePrecision=ReadInfo(handle,OpenCl.DeviceExtensions).Split(' ',StringSplitOptions.RemoveEmptyEntries).Contains("cl_khr_fp64",StringComparer.Ordinal);
                devices.Add(new("opencl:"+identity,handle,doublePrecision,deviceName,vendor,driver));
            }
        }
        // Ordinal sorting makes numeric indices independent of the order in which platforms are
        // enumerated.
        devices.Sort((a,b)=>StringComparer.Ordinal.Compare(a.Name,b.Name));
        return devices;
    }
    internal sealed record OpenClDevice(string Name,nint Handle,bool Double,string DeviceName,string Vendor,string Driver);
    private static nint SelectDevice(string selection,out string name)
    {
        name=string.Empty; var devices=EnumerateDevices();
        // "auto" picks the first fp64-capable device in sorted order, or −1 if there is none.
        int index=selection=="auto"?devices.FindIndex(item=>item.Double):0;
        // Any other string is parsed as an index into the sorted list, where a negative number
        // becomes "unavailable". Failing that, it must equal a full "opencl:" name.
        if(selection!="auto"&&!int.TryParse(selection,out index))index=devices.FindIndex(item=>item.Name==selection);
        if(index<0||index>=devices.Count)throw new InvalidOperationException($"GPU device '{selection}' is unavailable.");
        // An explicitly chosen device without fp64 is rejected rather than replaced by another
        // device.
        if(!devices[index].Double)throw new InvalidOperationException($"GPU device '{devices[index].Name}' does not support required double-precision kernels.");
        name=devices[index].Name;return devices[index].Handle;
    }
    private static string ReadInfo(nint handle,uint property)
    {
        // Two-call pattern: the first call queries only the size, the second reads into an array
        // of exactly that length.
        Check(OpenCl.GetDeviceInfo(handle,property,0,null,out nuint size),"read device property size");
        if(size.ToUInt64()>MaximumInfoBytes)throw new InvalidOperationException("OpenCL reported an unsafe device-property size.");
        var bytes=new byte[checked((int)size.ToUInt64())];Check(OpenCl.GetDeviceInfo(handle,property,size,bytes,out _),"read device property");
        // OpenCL returns NUL-terminated strings, so the trailing NULs are trimmed.
        return Encoding.UTF8.GetString(bytes).TrimEnd('\0');
    }
    /// <summary>
    /// Converts Stopwatch ticks to nanoseconds. At 10,000,000 ticks per second, one tick is 100 ns.
    /// </summary>
    private static double Measure(Action action){long start=Stopwatch.GetTimestamp();action();return (Stopwatch.GetTimestamp()-start)*(1_000_000_000.0/Stopwatch.Frequency);}
    /// <summary>
    /// Only these exception types become failure messages; any other exception propagates to the
    /// caller. DllNotFoundException covers a machine with no OpenCL library.
    /// </summary>
    private static bool BoundaryFailure(Exception error)=>error is DllNotFoundException or EntryPointNotFoundException or InvalidOperationException or OverflowException;
    private static void Check(int status,string operation)
    {
        // The message carries both the operation label and the raw status code.
        if(status!=OpenCl.Success)throw new InvalidOperationException($"OpenCL {operation} failed with status {status}.");
    }
    /// <summary>
    /// Resetting capacity to zero forces the next EnsureBuffers to allocate afresh.
    /// </summary>
    private void ReleaseBuffers(){if(outputBuffer!=0)OpenCl.ReleaseMem(outputBuffer);if(secondBuffer!=0)OpenCl.ReleaseMem(secondBuffer);if(firstBuffer!=0)OpenCl.ReleaseMem(firstBuffer);outputBuffer=secondBuffer=firstBuffer=0;capacity=0;}
    /// <summary>
    /// Releases in reverse order of creation: buffers and kernels before the program, queue and
    /// context. Clearing calibration forces a fresh measurement on whichever device is chosen next.
    /// </summary>
    private void ReleaseResources(){ReleaseBuffers();if(matrixKernel!=0)OpenCl.ReleaseKernel(matrixKernel);if(reductionKernel!=0)OpenCl.ReleaseKernel(reductionKernel);if(fusedKernel!=0)OpenCl.ReleaseKernel(fusedKernel);if(scaleKernel!=0)OpenCl.ReleaseKernel(scaleKernel);if(binaryKernel!=0)OpenCl.ReleaseKernel(binaryKernel);if(program!=0)OpenCl.ReleaseProgram(program);if(queue!=0)OpenCl.ReleaseQueue(queue);if(context!=0)OpenCl.ReleaseContext(context);matrixKernel=reductionKernel=fusedKernel=scaleKernel=binaryKernel=program=queue=context=selectedHandle=0;selectedDevice=string.Empty;calibration=null;}
    /// <summary>
    /// Idempotent: a second Dispose does nothing.
    /// </summary>
    public void Dispose(){if(disposed)return;ReleaseResources();disposed=true;}
    /// <summary>
    /// P/Invoke bindings. The runtime resolves "OpenCL" through its usual native library probing on
    /// each platform.
    /// </summary>
    private static class OpenCl
    {
        internal const int Success=0,DeviceNotFound=-1;
        internal const ulong DeviceTypeGpu=1<<2,ReadWrite=1<<0;
        internal const uint DeviceName=0x102B,DeviceVendor=0x102C,DriverVersion=0x102D,DeviceExtensions=0x1030;
        [DllImport("OpenCL",EntryPoint="clGetPlatformIDs")]internal static extern int GetPlatformIDs(uint count,[Out]nint[]? platforms,out uint found);
        [DllImport("OpenCL",EntryPoint="clGetDeviceIDs")]internal static extern int GetDeviceIDs(nint platform,ulong type,uint count,[Out]nint[]? devices,out uint found);
        [DllImport("OpenCL",EntryPoint="clGetDeviceInfo")]internal static extern int GetDeviceInfo(nint device,uint property,nuint size,[Out]byte[]? value,out nuint found);
        [DllImport("OpenCL",EntryPoint="clCreateContext")]internal static extern nint CreateContext(nint properties,uint count,nint[] devices,nint callback,nint data,out int status);
        [DllImport("OpenCL",EntryPoint="clCreateCommandQueue")]internal static extern nint CreateCommandQueue(nint context,nint device,ulong properties,out int status);
        [DllImport("OpenCL",EntryPoint="clCreateProgramWithSource",CharSet=CharSet.Ansi)]internal static extern nint CreateProgramWithSource(nint context,uint count,string[] source,nuint[]? lengths,out int status);
        [DllImport("OpenCL",EntryPoint="clBuildProgram",CharSet=CharSet.Ansi)]internal static extern int BuildProgram(nint program,uint count,nint[] devices,string options,nint callback,nint data);
        [DllImport("OpenCL",EntryPoint="clCreateKernel",CharSet=CharSet.Ansi)]internal static extern nint CreateKernel(nint program,string name,out int status);
        [DllImport("OpenCL",EntryPoint="clCreateBuffer")]internal static extern nint CreateBuffer(nint context,ulong flags,nuint size,double[]? host,out int status);
        /// <summary>
        /// The three clSetKernelArg overloads differ only in the ref type. Callers pass the
        /// matching size: nint.Size for buffer handles, sizeof(int) or sizeof(double) for values.
        /// </summary>
        [DllImport("OpenCL",EntryPoint="clSetKernelArg")]internal static extern int SetKernelArg(nint kernel,uint index,nuint size,ref nint value);
        [DllImport("OpenCL",EntryPoint="clSetKernelArg")]internal static extern int SetKernelArg(nint kernel,uint index,nuint size,ref int value);
        [DllImport("OpenCL",EntryPoint="clSetKernelArg")]internal static extern int SetKernelArg(nint kernel,uint index,nuint size,ref double value);
        [DllImport("OpenCL",EntryPoint="clEnqueueNDRangeKernel")]internal static extern int EnqueueKernel(nint queue,nint kernel,uint dimensions,nuint[]? offset,nuint[] global,nuint[]? local,uint waits,nint[]? events,out nint signal);
        /// <summary>
        /// A non-zero blocking flag makes the call return only after the copy. The event output is
        /// discarded by every caller.
        /// </summary>
        [DllImport("OpenCL",EntryPoint="clEnqueueWriteBuffer")]internal static extern int EnqueueWrite(nint queue,nint buffer,uint blocking,nuint offset,nuint size,double[] input,uint waits,nint[]? events,out nint signal);
        [DllImport("OpenCL",EntryPoint="clEnqueueReadBuffer")]internal static extern int EnqueueRead(nint queue,nint buffer,uint blocking,nuint offset,nuint size,[Out]double[] output,uint waits,nint[]? events,out nint signal);
        [DllImport("OpenCL",EntryPoint="clFinish")]internal static extern int Finish(nint queue);
        [DllImport("OpenCL",EntryPoint="clReleaseMemObject")]internal static extern int ReleaseMem(nint value);
        [DllImport("OpenCL",EntryPoint="clReleaseKernel")]internal static extern int ReleaseKernel(nint value);
        [DllImport("OpenCL",EntryPoint="clReleaseProgram")]internal static extern int ReleaseProgram(nint value);
        [DllImport("OpenCL",EntryPoint="clReleaseCommandQueue")]internal static extern int ReleaseQueue(nint value);
        [DllImport("OpenCL",EntryPoint="clReleaseContext")]internal static extern int ReleaseContext(nint value);
    }
}
