/*
 * C ABI of the SS native runtime. One library serves the interpreter (NativeAcceleratorExecutor),
 * the C# output of the CIL back end (P/Invoke "ss_runtime") and the C++ output of the native back
 * end, which compiles SS.Runtime.cpp into the program with SS_RUNTIME_STATIC defined. Every
 * status-returning call gives SS_STATUS_OK (0) on success; any other status leaves a message for
 * ss_last_error_message on the calling thread. Accelerator execution compiles OpenCL C or CUDA C++
 * kernel text at run time through the system's loaders (OpenCL ICD, CUDA driver and NVRTC), so a
 * machine without them gets a failure status and message, never a crash.
 */
#ifndef SS_RUNTIME_H
#define SS_RUNTIME_H

#include <stdint.h>

#if defined(SS_RUNTIME_STATIC)
#define SS_RUNTIME_API
#elif defined(_WIN32)
#if defined(SS_RUNTIME_BUILD)
#define SS_RUNTIME_API __declspec(dllexport)
#else
#define SS_RUNTIME_API __declspec(dllimport)
#endif
#else
#define SS_RUNTIME_API __attribute__((visibility("default")))
#endif

#ifdef __cplusplus
extern "C" {
#endif

/* The value exported library functions compare with before doing any work. */
#define SS_RUNTIME_ABI_VERSION 0x00010003

typedef struct ss_accelerator_context ss_accelerator_context;

typedef enum ss_status
{
    SS_STATUS_OK = 0,
    SS_STATUS_INVALID_ARGUMENT = 1,
    SS_STATUS_UNAVAILABLE = 2,
    SS_STATUS_COMPILATION_FAILED = 3,
    SS_STATUS_DEVICE_FAILED = 4,
    SS_STATUS_LIMIT_EXCEEDED = 5
} ss_status;

typedef enum ss_accelerator_backend
{
    SS_ACCELERATOR_OPENCL = 1,
    SS_ACCELERATOR_CUDA = 2
} ss_accelerator_backend;

typedef enum ss_accelerator_precision
{
    SS_ACCELERATOR_F32 = 1,
    SS_ACCELERATOR_F64 = 2
} ss_accelerator_precision;

/* An array argument passes data and length with is_array 1; a scalar passes scalar with is_array 0. */
typedef struct ss_accelerator_argument_f64
{
    const double* data;
    uint64_t length;
    double scalar;
    uint32_t is_array;
} ss_accelerator_argument_f64;

typedef struct ss_accelerator_argument_f32
{
    const float* data;
    uint64_t length;
    float scalar;
    uint32_t is_array;
} ss_accelerator_argument_f32;

/* Running totals of one context; byte and time figures are cumulative except the pooled and resident sizes. */
typedef struct ss_accelerator_metrics
{
    uint64_t successful_executions;
    uint64_t kernel_compilations;
    uint64_t kernel_cache_hits;
    uint64_t device_allocations;
    uint64_t device_buffer_reuses;
    uint64_t device_resident_reuses;
    uint64_t host_to_device_bytes;
    uint64_t device_to_host_bytes;
    uint64_t pooled_device_bytes;
    uint64_t peak_pooled_device_bytes;
    uint64_t resident_device_bytes;
    uint64_t peak_resident_device_bytes;
    uint64_t kernel_compilation_nanoseconds;
    uint64_t host_to_device_nanoseconds;
    uint64_t kernel_launch_nanoseconds;
    uint64_t kernel_execution_nanoseconds;
    uint64_t synchronization_nanoseconds;
    uint64_t device_to_host_nanoseconds;
} ss_accelerator_metrics;

SS_RUNTIME_API int32_t ss_runtime_abi_version(void);
/* Message of the last failure on the calling thread; an empty string when there was none. */
SS_RUNTIME_API const char* ss_last_error_message(void);

/* Keeps at most maximum_cached_kernels compiled kernels and maximum_buffer_bytes of device buffers. */
SS_RUNTIME_API ss_status ss_accelerator_context_create(uint32_t maximum_cached_kernels, uint64_t maximum_buffer_bytes, ss_accelerator_context** created);
SS_RUNTIME_API void ss_accelerator_context_destroy(ss_accelerator_context* context);
/* Name of the device the last calibration or execution used, or null before the first one. */
SS_RUNTIME_API const char* ss_accelerator_last_device(ss_accelerator_context* context);
SS_RUNTIME_API ss_status ss_accelerator_get_metrics(ss_accelerator_context* context, ss_accelerator_metrics* metrics);
/* Measures a fixed launch cost and a per-element cost in nanoseconds for one backend and precision. */
SS_RUNTIME_API ss_status ss_accelerator_calibrate(ss_accelerator_context* context, ss_accelerator_backend backend, ss_accelerator_precision precision, double* fixed_nanoseconds, double* nanoseconds_per_element);
/*
 * Runs the kernel ss_generated(output, arguments..., int start, int end) over end - start work
 * items. The output holds output_length elements and is uploaded first, so elements the kernel
 * does not write keep their values; it is written back only when the whole run succeeds.
 */
SS_RUNTIME_API ss_status ss_accelerator_execute_f64(ss_accelerator_context* context, ss_accelerator_backend backend, const uint8_t* kernel_source, uint64_t source_length,
    const ss_accelerator_argument_f64* arguments, uint32_t argument_count, double* output, uint64_t output_length, int32_t start, int32_t end);
SS_RUNTIME_API ss_status ss_accelerator_execute_f32(ss_accelerator_context* context, ss_accelerator_backend backend, const uint8_t* kernel_source, uint64_t source_length,
    const ss_accelerator_argument_f32* arguments, uint32_t argument_count, float* output, uint64_t output_length, int32_t start, int32_t end);

#ifdef __cplusplus
}
#endif

#endif
