/*
 * The SS native runtime: ABI version, thread-local error text and the accelerator context that
 * compiles and runs generated kernels. The OpenCL ICD loader and the CUDA driver with NVRTC are
 * opened at run time, so the library links against nothing but the C++ runtime and the loader
 * library. OpenCL takes the first GPU device (sorted by name) with cl_khr_fp64, or any GPU for
 * binary32, the same kind of device the interpreter's OpenClExecutor accepts; CUDA takes device 0.
 * Each context keeps an LRU cache of compiled kernels and a pool of device buffers bounded by the
 * sizes given at creation, and counts what it did in ss_accelerator_metrics.
 */
#ifndef SS_RUNTIME_BUILD
#define SS_RUNTIME_BUILD
#endif
#include "SS.Runtime.h"

#include <algorithm>
#include <chrono>
#include <cstring>
#include <functional>
#include <initializer_list>
#include <list>
#include <memory>
#include <mutex>
#include <new>
#include <string>
#include <vector>

#ifdef _WIN32
#ifndef NOMINMAX
#define NOMINMAX
#endif
#include <windows.h>
#else
#include <dlfcn.h>
#endif

namespace
{
thread_local std::string last_error;

ss_status fail(ss_status status, const std::string& message)
{
    last_error = message;
    return status;
}

/* Thrown inside the runtime and turned into a status at the C boundary. */
struct runtime_failure
{
    ss_status status;
    std::string message;
};

[[noreturn]] void raise(ss_status status, const std::string& message)
{
    throw runtime_failure{status, message};
}

uint64_t now_ns()
{
    return static_cast<uint64_t>(std::chrono::duration_cast<std::chrono::nanoseconds>(
        std::chrono::steady_clock::now().time_since_epoch()).count());
}

void* open_library(std::initializer_list<const char*> names)
{
    for (const char* name : names)
    {
#ifdef _WIN32
        if (void* handle = reinterpret_cast<void*>(LoadLibraryA(name))) return handle;
#else
        if (void* handle = dlopen(name, RTLD_NOW | RTLD_LOCAL)) return handle;
#endif
    }
    return nullptr;
}

void* find_symbol(void* library, const char* name)
{
#ifdef _WIN32
    return reinterpret_cast<void*>(GetProcAddress(static_cast<HMODULE>(library), name));
#else
    return dlsym(library, name);
#endif
}

template<class F>
void bind(void* library, F& function, const char* name, const char* component)
{
    function = reinterpret_cast<F>(find_symbol(library, name));
    if (function == nullptr) raise(SS_STATUS_UNAVAILABLE, std::string(component) + " does not export " + name + ".");
}

/* One kernel argument on the device: a buffer handle or scalar bytes. */
struct device_argument
{
    bool buffer;
    uint64_t handle;
    double f64;
    float f32;
};

/* What the context needs from a backend: device memory, copies, compilation and launch. */
struct device
{
    virtual ~device() = default;
    virtual const std::string& name() const = 0;
    virtual uint64_t allocate(uint64_t bytes) = 0;
    virtual void release(uint64_t buffer) = 0;
    virtual void write(uint64_t buffer, const void* data, uint64_t bytes) = 0;
    virtual void read(uint64_t buffer, void* data, uint64_t bytes) = 0;
    virtual uint64_t compile(const std::string& source) = 0;
    virtual void discard(uint64_t kernel) = 0;
    virtual void launch(uint64_t kernel, const std::vector<device_argument>& arguments, bool single, uint64_t items) = 0;
    virtual void finish() = 0;
};

/* ---- OpenCL through the ICD loader ---- */
using cl_int = int32_t;
using cl_uint = uint32_t;
using cl_ulong = uint64_t;
using cl_handle = void*;
constexpr cl_ulong CL_DEVICE_TYPE_GPU = 1 << 2;
constexpr cl_uint CL_DEVICE_NAME = 0x102B, CL_DEVICE_VENDOR = 0x102C, CL_DEVICE_EXTENSIONS = 0x1030, CL_PROGRAM_BUILD_LOG = 0x1183;
constexpr cl_ulong CL_MEM_READ_WRITE = 1;
constexpr cl_int CL_DEVICE_NOT_FOUND = -1;

struct opencl_api
{
    cl_int (*GetPlatformIDs)(cl_uint, cl_handle*, cl_uint*);
    cl_int (*GetDeviceIDs)(cl_handle, cl_ulong, cl_uint, cl_handle*, cl_uint*);
    cl_int (*GetDeviceInfo)(cl_handle, cl_uint, size_t, void*, size_t*);
    cl_handle (*CreateContext)(const intptr_t*, cl_uint, const cl_handle*, void*, void*, cl_int*);
    cl_handle (*CreateCommandQueue)(cl_handle, cl_handle, cl_ulong, cl_int*);
    cl_handle (*CreateProgramWithSource)(cl_handle, cl_uint, const char**, const size_t*, cl_int*);
    cl_int (*BuildProgram)(cl_handle, cl_uint, const cl_handle*, const char*, void*, void*);
    cl_int (*GetProgramBuildInfo)(cl_handle, cl_handle, cl_uint, size_t, void*, size_t*);
    cl_handle (*CreateKernel)(cl_handle, const char*, cl_int*);
    cl_handle (*CreateBuffer)(cl_handle, cl_ulong, size_t, void*, cl_int*);
    cl_int (*SetKernelArg)(cl_handle, cl_uint, size_t, const void*);
    cl_int (*EnqueueWriteBuffer)(cl_handle, cl_handle, cl_uint, size_t, size_t, const void*, cl_uint, const cl_handle*, cl_handle*);
    cl_int (*EnqueueReadBuffer)(cl_handle, cl_handle, cl_uint, size_t, size_t, void*, cl_uint, const cl_handle*, cl_handle*);
    cl_int (*EnqueueNDRangeKernel)(cl_handle, cl_handle, cl_uint, const size_t*, const size_t*, const size_t*, cl_uint, const cl_handle*, cl_handle*);
    cl_int (*Finish)(cl_handle);
    cl_int (*ReleaseMemObject)(cl_handle);
    cl_int (*ReleaseKernel)(cl_handle);
    cl_int (*ReleaseProgram)(cl_handle);
    cl_int (*ReleaseCommandQueue)(cl_handle);
    cl_int (*ReleaseContext)(cl_handle);

    /* Loaded once per process; the library stays open for the life of the process. */
    static const opencl_api& get()
    {
        static std::mutex gate;
        static std::unique_ptr<opencl_api> loaded;
        std::lock_guard lock(gate);
        if (loaded) return *loaded;
        void* library = open_library({"libOpenCL.so.1", "libOpenCL.so", "OpenCL.dll", "/System/Library/Frameworks/OpenCL.framework/OpenCL"});
        if (library == nullptr) raise(SS_STATUS_UNAVAILABLE, "The OpenCL loader (libOpenCL.so.1) is not installed.");
        auto api = std::make_unique<opencl_api>();
        const char* c = "The OpenCL loader";
        bind(library, api->GetPlatformIDs, "clGetPlatformIDs", c);
        bind(library, api->GetDeviceIDs, "clGetDeviceIDs", c);
        bind(library, api->GetDeviceInfo, "clGetDeviceInfo", c);
        bind(library, api->CreateContext, "clCreateContext", c);
        bind(library, api->CreateCommandQueue, "clCreateCommandQueue", c);
        bind(library, api->CreateProgramWithSource, "clCreateProgramWithSource", c);
        bind(library, api->BuildProgram, "clBuildProgram", c);
        bind(library, api->GetProgramBuildInfo, "clGetProgramBuildInfo", c);
        bind(library, api->CreateKernel, "clCreateKernel", c);
        bind(library, api->CreateBuffer, "clCreateBuffer", c);
        bind(library, api->SetKernelArg, "clSetKernelArg", c);
        bind(library, api->EnqueueWriteBuffer, "clEnqueueWriteBuffer", c);
        bind(library, api->EnqueueReadBuffer, "clEnqueueReadBuffer", c);
        bind(library, api->EnqueueNDRangeKernel, "clEnqueueNDRangeKernel", c);
        bind(library, api->Finish, "clFinish", c);
        bind(library, api->ReleaseMemObject, "clReleaseMemObject", c);
        bind(library, api->ReleaseKernel, "clReleaseKernel", c);
        bind(library, api->ReleaseProgram, "clReleaseProgram", c);
        bind(library, api->ReleaseCommandQueue, "clReleaseCommandQueue", c);
        bind(library, api->ReleaseContext, "clReleaseContext", c);
        loaded = std::move(api);
        return *loaded;
    }
};

void check(int32_t status, const char* api, const char* operation)
{
    if (status != 0) raise(SS_STATUS_DEVICE_FAILED, std::string(api) + " " + operation + " failed with status " + std::to_string(status) + ".");
}

void check_cl(cl_int status, const char* operation) { check(status, "OpenCL", operation); }

std::string device_text(const opencl_api& cl, cl_handle device, cl_uint property)
{
    size_t size = 0;
    check_cl(cl.GetDeviceInfo(device, property, 0, nullptr, &size), "read device property size");
    std::string text(size, '\0');
    check_cl(cl.GetDeviceInfo(device, property, size, text.data(), nullptr), "read device property");
    while (!text.empty() && text.back() == '\0') text.pop_back();
    return text;
}

class opencl_device final : public device
{
public:
    /* Picks a GPU; a binary64 request needs cl_khr_fp64. */
    explicit opencl_device(bool need_fp64) : cl(opencl_api::get())
    {
        cl_uint platform_count = 0;
        cl_int status = cl.GetPlatformIDs(0, nullptr, &platform_count);
        if (status != 0 || platform_count == 0) raise(SS_STATUS_UNAVAILABLE, "No OpenCL platform is installed.");
        std::vector<cl_handle> platforms(platform_count);
        check_cl(cl.GetPlatformIDs(platform_count, platforms.data(), nullptr), "read platforms");
        struct candidate { std::string name; cl_handle handle; bool fp64; };
        std::vector<candidate> found;
        for (cl_handle platform : platforms)
        {
            cl_uint count = 0;
            status = cl.GetDeviceIDs(platform, CL_DEVICE_TYPE_GPU, 0, nullptr, &count);
            if (status == CL_DEVICE_NOT_FOUND || count == 0) continue;
            check_cl(status, "enumerate devices");
            std::vector<cl_handle> devices(count);
            check_cl(cl.GetDeviceIDs(platform, CL_DEVICE_TYPE_GPU, count, devices.data(), nullptr), "read devices");
            for (cl_handle handle : devices)
            {
                std::string extensions = " " + device_text(cl, handle, CL_DEVICE_EXTENSIONS) + " ";
                found.push_back({"opencl:" + device_text(cl, handle, CL_DEVICE_VENDOR) + " " + device_text(cl, handle, CL_DEVICE_NAME),
                    handle, extensions.find(" cl_khr_fp64 ") != std::string::npos});
            }
        }
        std::sort(found.begin(), found.end(), [](const candidate& a, const candidate& b) { return a.name < b.name; });
        auto chosen = std::find_if(found.begin(), found.end(), [&](const candidate& item) { return item.fp64 || !need_fp64; });
        if (chosen == found.end())
            raise(SS_STATUS_UNAVAILABLE, found.empty() ? "No compatible OpenCL GPU was found."
                : "No OpenCL GPU supports the double-precision kernels this run requires.");
        handle = chosen->handle;
        label = chosen->name;
        fp64 = chosen->fp64;
        context = cl.CreateContext(nullptr, 1, &handle, nullptr, nullptr, &status);
        check_cl(status, "create context");
        queue = cl.CreateCommandQueue(context, handle, 0, &status);
        if (status != 0) { cl.ReleaseContext(context); check_cl(status, "create queue"); }
    }
    ~opencl_device() override
    {
        cl.ReleaseCommandQueue(queue);
        cl.ReleaseContext(context);
    }
    bool supports_fp64() const { return fp64; }
    const std::string& name() const override { return label; }
    uint64_t allocate(uint64_t bytes) override
    {
        cl_int status = 0;
        cl_handle buffer = cl.CreateBuffer(context, CL_MEM_READ_WRITE, static_cast<size_t>(bytes), nullptr, &status);
        check_cl(status, "allocate buffer");
        return reinterpret_cast<uint64_t>(buffer);
    }
    void release(uint64_t buffer) override { cl.ReleaseMemObject(reinterpret_cast<cl_handle>(buffer)); }
    void write(uint64_t buffer, const void* data, uint64_t bytes) override
    {
        check_cl(cl.EnqueueWriteBuffer(queue, reinterpret_cast<cl_handle>(buffer), 1, 0, static_cast<size_t>(bytes), data, 0, nullptr, nullptr), "write buffer");
    }
    void read(uint64_t buffer, void* data, uint64_t bytes) override
    {
        check_cl(cl.EnqueueReadBuffer(queue, reinterpret_cast<cl_handle>(buffer), 1, 0, static_cast<size_t>(bytes), data, 0, nullptr, nullptr), "read buffer");
    }
    uint64_t compile(const std::string& source) override
    {
        cl_int status = 0;
        const char* text = source.c_str();
        size_t length = source.size();
        cl_handle program = cl.CreateProgramWithSource(context, 1, &text, &length, &status);
        check_cl(status, "create program");
        if (cl.BuildProgram(program, 1, &handle, "", nullptr, nullptr) != 0)
        {
            size_t size = 0;
            cl.GetProgramBuildInfo(program, handle, CL_PROGRAM_BUILD_LOG, 0, nullptr, &size);
            std::string log(size, '\0');
            cl.GetProgramBuildInfo(program, handle, CL_PROGRAM_BUILD_LOG, size, log.data(), nullptr);
            cl.ReleaseProgram(program);
            raise(SS_STATUS_COMPILATION_FAILED, "OpenCL kernel build failed: " + std::string(log.c_str()));
        }
        cl_handle kernel = cl.CreateKernel(program, "ss_generated", &status);
        cl.ReleaseProgram(program);
        check_cl(status, "create kernel ss_generated");
        return reinterpret_cast<uint64_t>(kernel);
    }
    void discard(uint64_t kernel) override { cl.ReleaseKernel(reinterpret_cast<cl_handle>(kernel)); }
    void launch(uint64_t kernel, const std::vector<device_argument>& arguments, bool single, uint64_t items) override
    {
        auto k = reinterpret_cast<cl_handle>(kernel);
        for (cl_uint index = 0; index < arguments.size(); ++index)
        {
            const auto& argument = arguments[index];
            cl_handle buffer = reinterpret_cast<cl_handle>(argument.handle);
            int32_t bound = static_cast<int32_t>(argument.handle);
            cl_int status = argument.buffer ? cl.SetKernelArg(k, index, sizeof(cl_handle), &buffer)
                : index + 2 >= arguments.size() ? cl.SetKernelArg(k, index, sizeof(int32_t), &bound)
                : single ? cl.SetKernelArg(k, index, sizeof(float), &argument.f32)
                : cl.SetKernelArg(k, index, sizeof(double), &argument.f64);
            check_cl(status, "set kernel argument");
        }
        size_t global = static_cast<size_t>(items);
        check_cl(cl.EnqueueNDRangeKernel(queue, k, 1, nullptr, &global, nullptr, 0, nullptr, nullptr), "enqueue kernel");
    }
    void finish() override { check_cl(cl.Finish(queue), "finish queue"); }

private:
    const opencl_api& cl;
    cl_handle handle = nullptr, context = nullptr, queue = nullptr;
    std::string label;
    bool fp64 = false;
};

/* ---- CUDA through the driver API and NVRTC ---- */
using cu_result = int32_t;
struct cuda_api
{
    cu_result (*Init)(unsigned);
    cu_result (*DeviceGetCount)(int*);
    cu_result (*DeviceGet)(int*, int);
    cu_result (*DeviceGetName)(char*, int, int);
    cu_result (*PrimaryCtxRetain)(void**, int);
    cu_result (*PrimaryCtxRelease)(int);
    cu_result (*CtxSetCurrent)(void*);
    cu_result (*ModuleLoadData)(void**, const void*);
    cu_result (*ModuleGetFunction)(void**, void*, const char*);
    cu_result (*ModuleUnload)(void*);
    cu_result (*MemAlloc)(uint64_t*, size_t);
    cu_result (*MemFree)(uint64_t);
    cu_result (*MemcpyHtoD)(uint64_t, const void*, size_t);
    cu_result (*MemcpyDtoH)(void*, uint64_t, size_t);
    cu_result (*LaunchKernel)(void*, unsigned, unsigned, unsigned, unsigned, unsigned, unsigned, unsigned, void*, void**, void**);
    cu_result (*CtxSynchronize)();
    int (*CreateProgram)(void**, const char*, const char*, int, const char* const*, const char* const*);
    int (*CompileProgram)(void*, int, const char* const*);
    int (*GetPTXSize)(void*, size_t*);
    int (*GetPTX)(void*, char*);
    int (*GetProgramLogSize)(void*, size_t*);
    int (*GetProgramLog)(void*, char*);
    int (*DestroyProgram)(void**);

    static const cuda_api& get()
    {
        static std::mutex gate;
        static std::unique_ptr<cuda_api> loaded;
        std::lock_guard lock(gate);
        if (loaded) return *loaded;
        void* driver = open_library({"libcuda.so.1", "libcuda.so", "nvcuda.dll"});
        if (driver == nullptr) raise(SS_STATUS_UNAVAILABLE, "No CUDA driver is installed.");
        void* nvrtc = open_library({"libnvrtc.so", "libnvrtc.so.13", "libnvrtc.so.12", "libnvrtc.so.11.2",
            "nvrtc64_130_0.dll", "nvrtc64_120_0.dll", "nvrtc64_112_0.dll"});
        if (nvrtc == nullptr) raise(SS_STATUS_UNAVAILABLE, "The CUDA runtime compiler (NVRTC) is not installed.");
        auto api = std::make_unique<cuda_api>();
        const char* d = "The CUDA driver";
        const char* r = "NVRTC";
        bind(driver, api->Init, "cuInit", d);
        bind(driver, api->DeviceGetCount, "cuDeviceGetCount", d);
        bind(driver, api->DeviceGet, "cuDeviceGet", d);
        bind(driver, api->DeviceGetName, "cuDeviceGetName", d);
        bind(driver, api->PrimaryCtxRetain, "cuDevicePrimaryCtxRetain", d);
        bind(driver, api->PrimaryCtxRelease, "cuDevicePrimaryCtxRelease_v2", d);
        bind(driver, api->CtxSetCurrent, "cuCtxSetCurrent", d);
        bind(driver, api->ModuleLoadData, "cuModuleLoadData", d);
        bind(driver, api->ModuleGetFunction, "cuModuleGetFunction", d);
        bind(driver, api->ModuleUnload, "cuModuleUnload", d);
        bind(driver, api->MemAlloc, "cuMemAlloc_v2", d);
        bind(driver, api->MemFree, "cuMemFree_v2", d);
        bind(driver, api->MemcpyHtoD, "cuMemcpyHtoD_v2", d);
        bind(driver, api->MemcpyDtoH, "cuMemcpyDtoH_v2", d);
        bind(driver, api->LaunchKernel, "cuLaunchKernel", d);
        bind(driver, api->CtxSynchronize, "cuCtxSynchronize", d);
        bind(nvrtc, api->CreateProgram, "nvrtcCreateProgram", r);
        bind(nvrtc, api->CompileProgram, "nvrtcCompileProgram", r);
        bind(nvrtc, api->GetPTXSize, "nvrtcGetPTXSize", r);
        bind(nvrtc, api->GetPTX, "nvrtcGetPTX", r);
        bind(nvrtc, api->GetProgramLogSize, "nvrtcGetProgramLogSize", r);
        bind(nvrtc, api->GetProgramLog, "nvrtcGetProgramLog", r);
        bind(nvrtc, api->DestroyProgram, "nvrtcDestroyProgram", r);
        loaded = std::move(api);
        return *loaded;
    }
};

void check_cu(cu_result status, const char* operation) { check(status, "CUDA", operation); }

class cuda_device final : public device
{
public:
    cuda_device() : cu(cuda_api::get())
    {
        int count = 0;
        if (cu.Init(0) != 0 || cu.DeviceGetCount(&count) != 0 || count == 0) raise(SS_STATUS_UNAVAILABLE, "No CUDA device is available.");
        check_cu(cu.DeviceGet(&ordinal, 0), "get device");
        char text[256] = {};
        check_cu(cu.DeviceGetName(text, sizeof text, ordinal), "read device name");
        label = std::string("cuda:") + text;
        check_cu(cu.PrimaryCtxRetain(&context, ordinal), "retain context");
    }
    ~cuda_device() override { cu.PrimaryCtxRelease(ordinal); }
    const std::string& name() const override { return label; }
    uint64_t allocate(uint64_t bytes) override
    {
        current();
        uint64_t buffer = 0;
        check_cu(cu.MemAlloc(&buffer, static_cast<size_t>(bytes)), "allocate buffer");
        return buffer;
    }
    void release(uint64_t buffer) override { current(); cu.MemFree(buffer); }
    void write(uint64_t buffer, const void* data, uint64_t bytes) override
    {
        current();
        check_cu(cu.MemcpyHtoD(buffer, data, static_cast<size_t>(bytes)), "write buffer");
    }
    void read(uint64_t buffer, void* data, uint64_t bytes) override
    {
        current();
        check_cu(cu.MemcpyDtoH(data, buffer, static_cast<size_t>(bytes)), "read buffer");
    }
    uint64_t compile(const std::string& source) override
    {
        current();
        void* program = nullptr;
        if (cu.CreateProgram(&program, source.c_str(), "ss_generated.cu", 0, nullptr, nullptr) != 0)
            raise(SS_STATUS_COMPILATION_FAILED, "NVRTC could not create the kernel program.");
        std::string ptx;
        if (cu.CompileProgram(program, 0, nullptr) != 0)
        {
            size_t size = 0;
            cu.GetProgramLogSize(program, &size);
            std::string log(size, '\0');
            cu.GetProgramLog(program, log.data());
            cu.DestroyProgram(&program);
            raise(SS_STATUS_COMPILATION_FAILED, "CUDA kernel compilation failed: " + std::string(log.c_str()));
        }
        size_t size = 0;
        cu.GetPTXSize(program, &size);
        ptx.assign(size, '\0');
        cu.GetPTX(program, ptx.data());
        cu.DestroyProgram(&program);
        void* module = nullptr;
        void* function = nullptr;
        check_cu(cu.ModuleLoadData(&module, ptx.c_str()), "load module");
        if (cu.ModuleGetFunction(&function, module, "ss_generated") != 0)
        {
            cu.ModuleUnload(module);
            raise(SS_STATUS_COMPILATION_FAILED, "The CUDA kernel does not define ss_generated.");
        }
        modules.push_back({function, module});
        return reinterpret_cast<uint64_t>(function);
    }
    void discard(uint64_t kernel) override
    {
        auto found = std::find_if(modules.begin(), modules.end(), [&](const auto& item) { return reinterpret_cast<uint64_t>(item.first) == kernel; });
        if (found == modules.end()) return;
        current();
        cu.ModuleUnload(found->second);
        modules.erase(found);
    }
    void launch(uint64_t kernel, const std::vector<device_argument>& arguments, bool single, uint64_t items) override
    {
        current();
        std::vector<int32_t> bounds(arguments.size());
        std::vector<void*> values(arguments.size());
        for (size_t index = 0; index < arguments.size(); ++index)
        {
            const auto& argument = arguments[index];
            bounds[index] = static_cast<int32_t>(argument.handle);
            values[index] = argument.buffer ? const_cast<uint64_t*>(&argument.handle)
                : index + 2 >= arguments.size() ? static_cast<void*>(&bounds[index])
                : single ? const_cast<float*>(&argument.f32) : static_cast<void*>(const_cast<double*>(&argument.f64));
        }
        const unsigned block = 256;
        unsigned grid = static_cast<unsigned>((items + block - 1) / block);
        check_cu(cu.LaunchKernel(reinterpret_cast<void*>(kernel), grid, 1, 1, block, 1, 1, 0, nullptr, values.data(), nullptr), "launch kernel");
    }
    void finish() override { current(); check_cu(cu.CtxSynchronize(), "synchronize"); }

private:
    void current() { check_cu(cu.CtxSetCurrent(context), "make context current"); }
    const cuda_api& cu;
    int ordinal = 0;
    void* context = nullptr;
    std::string label;
    std::vector<std::pair<void*, void*>> modules;
};
}

struct ss_accelerator_context
{
    uint32_t maximum_kernels;
    uint64_t maximum_bytes;
    std::mutex gate;
    ss_accelerator_metrics metrics{};
    std::string last_device;
    std::unique_ptr<device> opencl, opencl_fp64, cuda;
    struct cached_kernel { device* owner; std::string key; uint64_t handle; };
    std::list<cached_kernel> kernels;
    struct pooled_buffer { device* owner; uint64_t handle; uint64_t bytes; bool busy; };
    std::list<pooled_buffer> buffers;
    struct calibration { ss_accelerator_backend backend; ss_accelerator_precision precision; double fixed; double per_element; };
    std::vector<calibration> calibrations;

    ~ss_accelerator_context()
    {
        for (auto& kernel : kernels) kernel.owner->discard(kernel.handle);
        for (auto& buffer : buffers) buffer.owner->release(buffer.handle);
    }

    /* Devices are opened on first use; a binary64 OpenCL run may need a different GPU than binary32. */
    device& select(ss_accelerator_backend backend, bool single)
    {
        if (backend == SS_ACCELERATOR_CUDA)
        {
            if (!cuda) cuda = std::make_unique<cuda_device>();
            return *cuda;
        }
        if (backend != SS_ACCELERATOR_OPENCL) raise(SS_STATUS_INVALID_ARGUMENT, "Unknown accelerator backend " + std::to_string(static_cast<int>(backend)) + ".");
        if (single && opencl) return *opencl;
        if (!opencl_fp64 && !single) opencl_fp64 = std::make_unique<opencl_device>(true);
        if (single && !opencl)
        {
            if (opencl_fp64) return *opencl_fp64;
            opencl = std::make_unique<opencl_device>(false);
        }
        return single ? *opencl : *opencl_fp64;
    }

    uint64_t kernel(device& owner, const std::string& source)
    {
        auto found = std::find_if(kernels.begin(), kernels.end(), [&](const cached_kernel& item) { return item.owner == &owner && item.key == source; });
        if (found != kernels.end())
        {
            kernels.splice(kernels.begin(), kernels, found);
            ++metrics.kernel_cache_hits;
            return found->handle;
        }
        uint64_t started = now_ns();
        uint64_t handle = owner.compile(source);
        metrics.kernel_compilation_nanoseconds += now_ns() - started;
        ++metrics.kernel_compilations;
        kernels.push_front({&owner, source, handle});
        while (kernels.size() > maximum_kernels)
        {
            kernels.back().owner->discard(kernels.back().handle);
            kernels.pop_back();
        }
        return handle;
    }

    /* Reuses the smallest idle pooled buffer that fits; new buffers count against maximum_bytes. */
    pooled_buffer& acquire(device& owner, uint64_t bytes)
    {
        pooled_buffer* best = nullptr;
        for (auto& buffer : buffers)
            if (!buffer.busy && buffer.owner == &owner && buffer.bytes >= bytes && (best == nullptr || buffer.bytes < best->bytes)) best = &buffer;
        if (best != nullptr)
        {
            ++metrics.device_buffer_reuses;
            best->busy = true;
            return *best;
        }
        while (metrics.pooled_device_bytes + bytes > maximum_bytes)
        {
            auto idle = std::find_if(buffers.begin(), buffers.end(), [](const pooled_buffer& item) { return !item.busy; });
            if (idle == buffers.end())
                raise(SS_STATUS_LIMIT_EXCEEDED, "The kernel's device buffers exceed the context limit of " + std::to_string(maximum_bytes) + " bytes.");
            idle->owner->release(idle->handle);
            metrics.pooled_device_bytes -= idle->bytes;
            buffers.erase(idle);
        }
        uint64_t handle = owner.allocate(bytes);
        ++metrics.device_allocations;
        metrics.pooled_device_bytes += bytes;
        metrics.peak_pooled_device_bytes = std::max(metrics.peak_pooled_device_bytes, metrics.pooled_device_bytes);
        buffers.push_back({&owner, handle, bytes, true});
        return buffers.back();
    }

    template<class T, class A>
    void execute(ss_accelerator_backend backend, const std::string& source, const A* arguments, uint32_t count, T* output, uint64_t length, int32_t start, int32_t end)
    {
        constexpr bool single = sizeof(T) == sizeof(float);
        if (length == 0 || start < 0 || end <= start || static_cast<uint64_t>(end) > length)
            raise(SS_STATUS_INVALID_ARGUMENT, "Generated kernel bounds are outside the output buffer.");
        if (count > 0 && arguments == nullptr) raise(SS_STATUS_INVALID_ARGUMENT, "Kernel arguments are missing.");
        uint64_t requested = length * sizeof(T);
        for (uint32_t index = 0; index < count; ++index)
        {
            if (arguments[index].is_array == 0) continue;
            if (arguments[index].data == nullptr && arguments[index].length > 0) raise(SS_STATUS_INVALID_ARGUMENT, "An array argument has no data.");
            requested += std::max<uint64_t>(1, arguments[index].length) * sizeof(T);
        }
        if (requested > maximum_bytes)
            raise(SS_STATUS_LIMIT_EXCEEDED, "The kernel's device buffers exceed the context limit of " + std::to_string(maximum_bytes) + " bytes.");
        device& owner = select(backend, single);
        last_device = owner.name();
        uint64_t handle = kernel(owner, source);
        std::vector<pooled_buffer*> held;
        auto release = [&] { for (auto* buffer : held) buffer->busy = false; };
        try
        {
            std::vector<device_argument> bound;
            auto upload = [&](const T* data, uint64_t elements)
            {
                uint64_t bytes = std::max<uint64_t>(1, elements) * sizeof(T);
                pooled_buffer& buffer = acquire(owner, bytes);
                held.push_back(&buffer);
                if (elements > 0)
                {
                    uint64_t started = now_ns();
                    owner.write(buffer.handle, data, elements * sizeof(T));
                    metrics.host_to_device_nanoseconds += now_ns() - started;
                    metrics.host_to_device_bytes += elements * sizeof(T);
                }
                bound.push_back({true, buffer.handle, 0, 0});
            };
            held.reserve(count + 1);
            upload(output, length);
            for (uint32_t index = 0; index < count; ++index)
            {
                if (arguments[index].is_array != 0) upload(arguments[index].data, arguments[index].length);
                else bound.push_back({false, 0, static_cast<double>(arguments[index].scalar), static_cast<float>(arguments[index].scalar)});
            }
            bound.push_back({false, static_cast<uint64_t>(static_cast<uint32_t>(start)), 0, 0});
            bound.push_back({false, static_cast<uint64_t>(static_cast<uint32_t>(end)), 0, 0});
            uint64_t started = now_ns();
            owner.launch(handle, bound, single, static_cast<uint64_t>(end - start));
            uint64_t launched = now_ns();
            owner.finish();
            uint64_t finished = now_ns();
            metrics.kernel_launch_nanoseconds += launched - started;
            metrics.kernel_execution_nanoseconds += finished - launched;
            std::vector<T> staged(length);
            owner.read(held.front()->handle, staged.data(), length * sizeof(T));
            uint64_t read = now_ns();
            owner.finish();
            metrics.device_to_host_nanoseconds += read - finished;
            metrics.synchronization_nanoseconds += now_ns() - read;
            metrics.device_to_host_bytes += length * sizeof(T);
            std::memcpy(output, staged.data(), length * sizeof(T));
            ++metrics.successful_executions;
        }
        catch (...)
        {
            release();
            throw;
        }
        release();
    }
};

namespace
{
ss_status guarded(const std::function<void()>& work)
{
    try
    {
        work();
        last_error.clear();
        return SS_STATUS_OK;
    }
    catch (const runtime_failure& failure) { return fail(failure.status, failure.message); }
    catch (const std::exception& error) { return fail(SS_STATUS_DEVICE_FAILED, error.what()); }
}

std::string kernel_text(const uint8_t* source, uint64_t length)
{
    if (source == nullptr || length == 0) raise(SS_STATUS_INVALID_ARGUMENT, "The kernel source is empty.");
    return std::string(reinterpret_cast<const char*>(source), static_cast<size_t>(length));
}

/* The calibration kernel: one load, one add and one store per element. */
std::string calibration_source(ss_accelerator_backend backend, bool single)
{
    std::string scalar = single ? "float" : "double";
    if (backend == SS_ACCELERATOR_CUDA)
        return "extern \"C\" __global__ void ss_generated(" + scalar + "* output,const " + scalar + "* a," + scalar
            + " b,int start,int end){int ss_gid=start+(int)(blockIdx.x*blockDim.x+threadIdx.x);if(ss_gid<end){output[ss_gid]=a[ss_gid]+b;}}";
    return std::string(single ? "" : "#pragma OPENCL EXTENSION cl_khr_fp64 : enable\n") + "__kernel void ss_generated(__global " + scalar
        + "* output,__global const " + scalar + "* a," + scalar + " b,int start,int end){int ss_gid=start+(int)get_global_id(0);if(ss_gid<end){output[ss_gid]=a[ss_gid]+b;}}";
}

template<class T, class A>
double timed_run(ss_accelerator_context& context, ss_accelerator_backend backend, const std::string& source, size_t count)
{
    std::vector<T> input(count, static_cast<T>(1.25)), output(count);
    A argument{input.data(), count, 0, 1};
    A scalar{nullptr, 0, static_cast<T>(2.5), 0};
    A arguments[] = {argument, scalar};
    uint64_t started = now_ns();
    context.execute<T, A>(backend, source, arguments, 2, output.data(), count, 0, static_cast<int32_t>(count));
    return static_cast<double>(now_ns() - started);
}

template<class T, class A>
void calibrate(ss_accelerator_context& context, ss_accelerator_backend backend, double& fixed, double& per_element)
{
    bool single = sizeof(T) == sizeof(float);
    std::string source = calibration_source(backend, single);
    const size_t small = 4096, large = 262144;
    timed_run<T, A>(context, backend, source, small);
    double small_ns = timed_run<T, A>(context, backend, source, small);
    double large_ns = timed_run<T, A>(context, backend, source, large);
    per_element = std::max(0.01, (large_ns - small_ns) / static_cast<double>(large - small));
    fixed = std::max(1.0, small_ns - per_element * static_cast<double>(small));
}
}

extern "C" {

int32_t ss_runtime_abi_version(void) { return SS_RUNTIME_ABI_VERSION; }

const char* ss_last_error_message(void) { return last_error.c_str(); }

ss_status ss_accelerator_context_create(uint32_t maximum_cached_kernels, uint64_t maximum_buffer_bytes, ss_accelerator_context** created)
{
    if (created == nullptr) return fail(SS_STATUS_INVALID_ARGUMENT, "No location was given for the accelerator context.");
    *created = nullptr;
    if (maximum_cached_kernels == 0 || maximum_buffer_bytes == 0)
        return fail(SS_STATUS_INVALID_ARGUMENT, "The accelerator context needs room for at least one kernel and one buffer byte.");
    auto* context = new (std::nothrow) ss_accelerator_context();
    if (context == nullptr) return fail(SS_STATUS_LIMIT_EXCEEDED, "The accelerator context could not be allocated.");
    context->maximum_kernels = maximum_cached_kernels;
    context->maximum_bytes = maximum_buffer_bytes;
    *created = context;
    last_error.clear();
    return SS_STATUS_OK;
}

void ss_accelerator_context_destroy(ss_accelerator_context* context) { delete context; }

const char* ss_accelerator_last_device(ss_accelerator_context* context)
{
    if (context == nullptr) return nullptr;
    std::lock_guard lock(context->gate);
    return context->last_device.empty() ? nullptr : context->last_device.c_str();
}

ss_status ss_accelerator_get_metrics(ss_accelerator_context* context, ss_accelerator_metrics* metrics)
{
    if (context == nullptr || metrics == nullptr) return fail(SS_STATUS_INVALID_ARGUMENT, "The accelerator context or metrics location is missing.");
    std::lock_guard lock(context->gate);
    *metrics = context->metrics;
    return SS_STATUS_OK;
}

ss_status ss_accelerator_calibrate(ss_accelerator_context* context, ss_accelerator_backend backend, ss_accelerator_precision precision, double* fixed_nanoseconds, double* nanoseconds_per_element)
{
    if (context == nullptr || fixed_nanoseconds == nullptr || nanoseconds_per_element == nullptr)
        return fail(SS_STATUS_INVALID_ARGUMENT, "The accelerator context or calibration outputs are missing.");
    if (precision != SS_ACCELERATOR_F32 && precision != SS_ACCELERATOR_F64)
        return fail(SS_STATUS_INVALID_ARGUMENT, "Unknown accelerator precision " + std::to_string(static_cast<int>(precision)) + ".");
    std::lock_guard lock(context->gate);
    return guarded([&] {
        for (const auto& known : context->calibrations)
        {
            if (known.backend != backend || known.precision != precision) continue;
            context->last_device = context->select(backend, precision == SS_ACCELERATOR_F32).name();
            *fixed_nanoseconds = known.fixed;
            *nanoseconds_per_element = known.per_element;
            return;
        }
        double fixed = 0, per_element = 0;
        if (precision == SS_ACCELERATOR_F32) calibrate<float, ss_accelerator_argument_f32>(*context, backend, fixed, per_element);
        else calibrate<double, ss_accelerator_argument_f64>(*context, backend, fixed, per_element);
        context->calibrations.push_back({backend, precision, fixed, per_element});
        *fixed_nanoseconds = fixed;
        *nanoseconds_per_element = per_element;
    });
}

ss_status ss_accelerator_execute_f64(ss_accelerator_context* context, ss_accelerator_backend backend, const uint8_t* kernel_source, uint64_t source_length,
    const ss_accelerator_argument_f64* arguments, uint32_t argument_count, double* output, uint64_t output_length, int32_t start, int32_t end)
{
    if (context == nullptr || output == nullptr) return fail(SS_STATUS_INVALID_ARGUMENT, "The accelerator context or output buffer is missing.");
    std::lock_guard lock(context->gate);
    return guarded([&] { context->execute<double>(backend, kernel_text(kernel_source, source_length), arguments, argument_count, output, output_length, start, end); });
}

ss_status ss_accelerator_execute_f32(ss_accelerator_context* context, ss_accelerator_backend backend, const uint8_t* kernel_source, uint64_t source_length,
    const ss_accelerator_argument_f32* arguments, uint32_t argument_count, float* output, uint64_t output_length, int32_t start, int32_t end)
{
    if (context == nullptr || output == nullptr) return fail(SS_STATUS_INVALID_ARGUMENT, "The accelerator context or output buffer is missing.");
    std::lock_guard lock(context->gate);
    return guarded([&] { context->execute<float>(backend, kernel_text(kernel_source, source_length), arguments, argument_count, output, output_length, start, end); });
}
}
