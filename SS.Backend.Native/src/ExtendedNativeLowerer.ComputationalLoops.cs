/*
 * Lowers a counted loop that analysis marked parallel-eligible into C++ text appended to the
 * shared `source` builder. TryEmitComputationalFor picks the path. Multi-dimensional element-wise
 * kernels and device reductions go to their own GPU emitters. A single-index loop whose body is
 * one indexed assignment gets a lambda body, runtime alias and scatter guards, and then either a
 * GPU launch or a threaded or sequential run. Each fallback re-emits the source loop through
 * EmitCStyleFor while executionBlock is null, and under that state TryEmitComputationalFor always
 * returns false. `loopId` keeps the generated C++ names of each block distinct.
 */
using SS.Compiler;

namespace SS.Backend.Native;

internal sealed partial class ExtendedNativeLowerer
{
    /// <summary>
    /// Returns true once it has written code standing in for the loop, which may be only a throw
    /// statement. Returns false, having written nothing, when the caller should lower the loop as
    /// an ordinary scalar loop.
    /// </summary>
    private bool TryEmitComputationalFor(BoundCStyleFor loop, int indent)
    {
        // Analysis entries are matched by reference to this exact bound statement. When
        // executionBlock is null the conditional access gives null, so the method declines.
        ComputationalLoop? analysis = executionBlock?.Analysis.Loops.FirstOrDefault(item =>
            ReferenceEquals(item.Statement, loop));

        // Loops the analysis did not approve are never parallelised, whatever the block options
        // say.
        if (analysis is null || !analysis.IsParallelEligible)
        {
            return false;
        }

        // The Accelerate intent counts as a device target, and a "gpu" strategy forces the device path
        // even under other intents.
        bool onDevice =
            executionBlock!.Intent is ExecutionIntent.Accelerate or ExecutionIntent.Gpu ||
            executionBlock.Options.Strategy == "gpu";

        // Nested loops take the device route only if the builder produces an ElementWise kernel.
        // Otherwise control falls through to the reduction check and then to the single-index
        // shape check.
        if (analysis.Dimensions > 1 && onDevice)
        {
            string backend = executionBlock.Options.Backend;

            // A fresh builder is created for each attempt and its failure reason is discarded. A
            // failed build simply falls through to the next path.
            if (backend is "auto" or "opencl" or "cuda" &&
                new ComputationalKernelBuilder().TryBuild(analysis, out var nestedKernel, out _)
                && nestedKernel is not null &&
                nestedKernel.Kind == ComputationalKernelKind.Elementwise)
            {
                return EmitNestedComputationalGpu(loop, nestedKernel, indent);
            }
        }

        // A device reduction combines partial terms, which strict reproducibility refuses, so this
        // branch decides before any kernel is built.
        if (analysis.HasReduction && onDevice)
        {
            if (executionBlock.Options.Reproducibility == "strict")
            {
                // With fallback "error", a throwing statement replaces the whole loop and true is
                // returned, so the loop body itself is never emitted. Otherwise false sends the
                // loop to scalar lowering.
                if (executionBlock.Options.Fallback == "error")
                {
                    source.Append(new string(' ', indent))
                        .AppendLine("throw ss_failure(\"SS4502\",\"Strict reproducibility forbids device reduction reordering.\");");
                    return true;
                }

                return false;
            }

            string backend = executionBlock.Options.Backend;

            // Only a Reduction kernel is accepted here. Any other kind, or a failed build,
            // continues to the single-index path below.
            if (backend is "auto" or "opencl" or "cuda" &&
                new ComputationalKernelBuilder().TryBuild(analysis, out var reductionKernel, out _)
                && reductionKernel is not null &&
                reductionKernel.Kind == ComputationalKernelKind.SumReduction)
            {
                return EmitComputationalGpuReduction(loop, reductionKernel, indent);
            }
        }

        // Parallel execution is reserved for bounded computational ranges
        // with independent per-index writes; other loops continue through
        // the scalar C++ path.
        if (loop.Initializer is not BoundVariableDeclaration initializer ||
            loop.Condition is not BoundBinary comparison ||
            comparison.Left is not BoundVariable leftVertex || !ReferenceEquals(leftVertex.Variable, initializer.Variable) ||
            comparison.OperatorKind is not (TokenKind.Less or TokenKind.LessEquals) ||
            loop.Body.Statements.Count != 1 ||
            loop.Body.Statements[0] is not BoundIndexAssignment assignment ||
            assignment.Target is not BoundVariable output)
        {
            return false;
        }
        string pad = new(' ', indent);
        // The id suffix makes every generated name in this block unique, including the ones shared
        // with the guard and GPU code below.
        int id = loopId++;
        var start = $"ss_computational_start_{id}";
        var end = $"ss_computational_end_{id}";
        var name = Name(initializer.Variable);
        var out_ = Name(output.Variable);
        source.Append(pad).AppendLine("{");
        source.Append(pad).Append("  const std::int32_t ")
            .Append(start).Append(" = ").Append(Expression(initializer.Initializer)).AppendLine(";");
        // The end bound is stored exclusive. For `i = 2; i <= 5`, start is 2 and end is 5 + 1 = 6,
        // giving four iterations.
        source.Append(pad).Append("  const std::int32_t ")
            .Append(end).Append(" = ").Append(Expression(comparison.Right));
        if (comparison.OperatorKind is TokenKind.LessEquals)
        {
            source.Append(" + 1");
        }
        source.AppendLine(";");
        // Every distinct array the loop reads is copied before any write happens. Rows in this map
        // record the previous name binding for each read, so the binding can be undone afterwards.
        var preservedReads = new Dictionary<VariableSymbol, string?>();
        var inputIndex = 0;
        foreach (var read in analysis.Reads.Where(item => item.ResolvedType.Kind is SemanticType.Array or SemanticType.View).Distinct())
        {
            var snapshot = $"ss_computational_input_{id}_{inputIndex++}";
            // A null entry means the variable had no override. Restoration then removes the entry
            // instead of reassigning it.
            preservedReads[read] = variables.TryGetValue(read, out var current) ? current : null;
            source.Append(pad).Append("  auto ").Append(snapshot).Append(" = ss_copy_collection(").Append(Name(read)).AppendLine(");");
            // While this override is active, Expression renders the read as its snapshot. Both the
            // index and the value therefore read pre-loop contents, even when the output is also
            // an input.
            variables[read] = snapshot;
        }
        // These two strings must be produced before the restore loop, or they would name the live
        // arrays instead of the snapshots.
        var expression = Expression(assignment.Index);
        var value = Expression(assignment.Value);
        // Restoring the bindings here means the scalar fallback emitted later through
        // EmitCStyleFor reads the live variables, not the snapshots.
        foreach (var restore in preservedReads)
        {
            if (restore.Value is null)
            {
                variables.Remove(restore.Key);
            }
            else
            {
                variables[restore.Key] = restore.Value;
            }
        }

        // The lambda turns a zero-based work index back into the loop variable by adding start,
        // then performs the single assignment through ss_at. It captures by reference, so every
        // call shares the same output and snapshots.
        source.Append(pad).Append("  auto ss_computational_body_").Append(id)
            .Append(" = [&](std::size_t ss_index){const std::int32_t ")
            .Append(name).Append(" = static_cast<std::int32_t>(ss_index) + ")
            .Append(start).Append("; ss_at(").Append(out_).Append(", ")
            .Append(expression).Append(") = ").Append(value).AppendLine(";};");
        // Clamping at zero turns an empty or inverted range into zero work items. For start 5 and
        // end 3 the count is 0, instead of a negative value cast to a huge size_t.
        source.Append(pad).Append("  const auto ss_computational_count_").Append(id)
            .Append(" = static_cast<std::size_t>(std::max(0, ")
            .Append(end).Append(" - ").Append(start).AppendLine("));");
        // The flag starts true and is only ever ANDed with further checks. If it ends false, the
        // loop runs in source order through the scalar fallback.
        source.Append(pad).Append("  bool ss_runtime_safe_").Append(id).AppendLine("=true;");
        // Only array reads other than the output that share its element type are tested for
        // storage overlap. Arrays of other element types, and scalar reads, add no check.
        foreach (var read in analysis.Reads.Where(item => !ReferenceEquals(item, output.Variable) &&
                 item.ResolvedType.Kind is SemanticType.Array or SemanticType.View &&
                 item.ResolvedType.ElementType.Equals(output.Variable.ResolvedType.ElementType)).Distinct())
        {
            source.Append(pad).Append("  ss_runtime_safe_").Append(id)
                .Append("=ss_runtime_safe_").Append(id).Append("&&!ss_storage_overlap(")
                .Append(out_).Append(',').Append(Name(read)).AppendLine(");");
        }
        // When the analysis asks for it, every target index is computed in a separate pass before
        // any write. A negative or past-the-end index clears the flag. The indices are kept as
        // int64 so that negative values survive the comparison.
        if (analysis.RequiresIndexGuard)
        {
            source.Append(pad).Append("  std::vector<std::int64_t> ss_guard_indexes_").Append(id)
                .Append("(ss_computational_count_").Append(id).AppendLine(");");
            source.Append(pad).Append("  for(std::size_t ss_index=0;ss_index<ss_computational_count_").Append(id)
                .Append(";++ss_index){const std::int32_t ").Append(name)
                .Append("=static_cast<std::int32_t>(ss_index)+").Append(start)
                .Append(";const auto ss_guard_index=static_cast<std::int64_t>(").Append(expression)
                .Append(");ss_guard_indexes_").Append(id).Append("[ss_index]=ss_guard_index;if(ss_guard_index<0||static_cast<std::size_t>(ss_guard_index)>=")
                .Append(out_).Append("->size())ss_runtime_safe_").Append(id).AppendLine("=false;}");
            // A sorted copy lets adjacent_find detect two iterations writing the same slot. For
            // example, `out[i/2]` over i = 0..3 gives 0,0,1,1; the repeated 0 clears the flag.
            source.Append(pad).Append("  auto ss_sorted_indexes_").Append(id).Append("=ss_guard_indexes_").Append(id)
                .Append(";std::sort(ss_sorted_indexes_").Append(id).Append(".begin(),ss_sorted_indexes_").Append(id)
                .Append(".end());if(std::adjacent_find(ss_sorted_indexes_").Append(id).Append(".begin(),ss_sorted_indexes_")
                .Append(id).Append(".end())!=ss_sorted_indexes_").Append(id).Append(".end())ss_runtime_safe_").Append(id).AppendLine("=false;");
        }
        // The GPU launch is attempted only on a device target with a supported backend and a
        // kernel that rebuilds as ElementWise. Anything else takes the threaded or sequential
        // branch below.
        if (onDevice && executionBlock.Options.Backend is "auto" or "opencl" or "cuda" && new ComputationalKernelBuilder().TryBuild(analysis, out var kernel, out var kernelReason) && kernel is not null && kernel.Kind == ComputationalKernelKind.Elementwise)
        {
            // The void casts keep the lambda and count counted as used in the C++ output when the
            // error fallback never calls them.
            source.Append(pad).Append("  (void)ss_computational_body_").Append(id)
                .Append(";(void)ss_computational_count_").Append(id).AppendLine(";");
            // Only the exact backend "cuda" selects CUDA, so "auto" launches the OpenCL source.
            var cuda = executionBlock.Options.Backend == "cuda";
            var backendLabel = cuda ? "cuda" : "opencl";
            var backendExpression = cuda ? "SS_ACCELERATOR_CUDA" : "SS_ACCELERATOR_OPENCL";
            // Precision chooses the argument struct, the execute entry point, the scalar cast and
            // the element flag together, so they always agree.
            var isF32 = kernel.Precision == ComputationalKernelPrecision.Float32;
            var argumentType = isF32 ? "ss_accelerator_argument_f32" : "ss_accelerator_argument_f64";
            var executeFunction = isF32 ? "ss_accelerator_execute_f32" : "ss_accelerator_execute_f64";
            var scalarType = isF32 ? "float" : "double";
            // The registered payload carries both kernel sources, and only the one for the chosen
            // backend is embedded.
            var payload = RegisterGpuKernel(kernel);
            var nativeKernel = cuda ? payload.CudaSource : payload.OpenClSource;
            source.Append(pad).Append("  std::vector<").Append(argumentType).Append("> ss_arguments_")
                .Append(id).AppendLine(";");
            // Arguments are pushed in kernel.Parameters order. An array passes its data pointer
            // and size, a zero scalar and flag 1. A scalar passes nullptr, size 0, its value cast
            // to the kernel scalar type and flag 0.
            foreach (var parameter in kernel.Parameters)
            {
                var argumentName = Name(parameter.Variable);
                if (parameter.IsArray)
                {
                    source.Append(pad).Append("  ss_arguments_").Append(id)
                        .Append(".push_back({").Append(argumentName).Append("->data(),")
                        .Append(argumentName).Append("->size(),0.0,1});\n");
                }
                else {
                    source.Append(pad).Append("  ss_arguments_").Append(id)
                        .Append(".push_back({nullptr,0,static_cast<").Append(scalarType)
                        .Append(">(").Append(argumentName).AppendLine("),0});");
                }
            }
            source.Append(pad).Append("  auto ss_status_").Append(id).AppendLine("=SS_STATUS_OK;");
            // The accelerator context is created lazily into the shared ss_execution_accelerator
            // and reused by later blocks. A failed create leaves a non-OK status, which stops
            // selection.
            source.Append(pad).Append("  if(ss_execution_accelerator==nullptr)ss_status_").Append(id)
                .AppendLine("=ss_accelerator_context_create(64,UINT64_C(536870912),&ss_execution_accelerator);");
            // Selection is skipped when the context could not be created, because the &&
            // short-circuits on the status.
            source.Append(pad).Append("  const bool ss_gpu_selected_").Append(id).Append("=ss_status_").Append(id)
                .Append("==SS_STATUS_OK&&ss_select_gpu(ss_execution_accelerator,")
                .Append(backendExpression).Append(',').Append(isF32 ? "SS_ACCELERATOR_F32" : "SS_ACCELERATOR_F64")
                .Append(",ss_computational_count_").Append(id).AppendLine(");");
            // Serialising to JSON gives a double-quoted literal with quotes, backslashes and
            // newlines escaped, which is embedded as the C++ string initialiser.
            source.Append(pad).Append("  const std::string ss_kernel_").Append(id)
                .Append('=').Append(System.Text.Json.JsonSerializer.Serialize(nativeKernel)).AppendLine(";");
            // The kernel is launched only if the guards passed and a GPU was selected. It writes
            // straight into the output buffer over the same start-to-end range as the source loop.
            source.Append(pad).Append("  if(ss_runtime_safe_").Append(id).Append("&&ss_gpu_selected_").Append(id)
                .Append(")ss_status_").Append(id).Append('=').Append(executeFunction).Append("(ss_execution_accelerator,")
                .Append(backendExpression).Append(",reinterpret_cast<const std::uint8_t*>(ss_kernel_")
                .Append(id).Append(".data()),ss_kernel_").Append(id)
                .Append(".size(),ss_arguments_").Append(id).Append(".data(),static_cast<std::uint32_t>(ss_arguments_")
                .Append(id).Append(".size()),").Append(out_).Append("->data(),").Append(out_).Append("->size(),")
                .Append(start).Append(',').Append(end).AppendLine(");");
            // The status alone cannot prove execution, because it stays OK when the launch was
            // skipped. So safety and selection are ANDed in as well.
            source.Append(pad).Append("  const bool ss_gpu_executed_").Append(id).Append("=ss_runtime_safe_").Append(id)
                .Append("&&ss_gpu_selected_").Append(id).Append("&&ss_status_").Append(id).AppendLine("==SS_STATUS_OK;");
            // On success the run is recorded as GPU work and any earlier fallback reason is
            // cleared.
            source.Append(pad).Append("  if(ss_gpu_executed_").Append(id).Append("){ss_execution_mode=\"gpu\";")
                .Append("ss_execution_backend=").Append(System.Text.Json.JsonSerializer.Serialize(backendLabel)).Append(";")
                .Append("ss_execution_device=ss_accelerator_last_device(ss_execution_accelerator);")
                .AppendLine("ss_execution_accelerated=true;ss_execution_fallback.clear();ss_execution_reason=\"Generated canonical kernel executed through the shared native runtime.\";}");
            if (executionBlock.Options.Fallback == "error")
            {
                // Under the error fallback, any non-executed launch throws. The message carries
                // the runtime error when the guards passed, and the guard explanation when they
                // did not.
                source.Append(pad).Append("  else throw ss_failure(\"SS4502\",std::string{\"Strict GPU execution failed before output commit: \"}+")
                    .Append("(ss_runtime_safe_").Append(id).Append("?ss_last_error_message():\"A runtime alias or scatter guard requires source order.\"));\n");
            }
            else
            {
                source.Append(pad).Append("  if(!ss_gpu_executed_").Append(id).AppendLine("){");
                // The fallback reason uses the same choice as the strict message before the host
                // run starts.
                source.Append(pad).Append("    ss_execution_fallback=ss_runtime_safe_").Append(id)
                    .Append("?ss_last_error_message():\"A runtime alias or scatter guard requires source order.\";").AppendLine();
                // A safe loop still runs in parallel on the host when ss_select_parallel accepts
                // the count, and sequentially otherwise. Both use the same lambda over the
                // snapshots.
                source.Append(pad).Append("    if(ss_runtime_safe_").Append(id).Append("){if(ss_select_parallel(ss_computational_count_").Append(id)
                    .Append("))ss_parallel_for(ss_computational_count_")
                    .Append(id).Append(",ss_execution_workers,ss_computational_body_")
                    .Append(id).Append(");else for(std::size_t ss_index=0;ss_index<ss_computational_count_")
                    .Append(id).Append(";++ss_index)ss_computational_body_").Append(id).AppendLine("(ss_index);}");
                source.Append(pad).AppendLine("    else{");
                // Clearing executionBlock makes EmitCStyleFor produce the plain source-order loop,
                // and the saved block is restored right after. The extra indent of 6 lines the
                // loop up inside `    else{`.
                var savedBlock = executionBlock;
                executionBlock = null;
                EmitCStyleFor(loop, indent + 6);
                executionBlock = savedBlock;
                source.Append(pad).AppendLine("    }");
                source.Append(pad).AppendLine("  }");
            }
        }
        else
        {
            // Without a GPU launch there are three outcomes: safe and accepted by
            // ss_select_parallel runs threaded, safe but not accepted runs sequentially, and
            // unsafe runs the scalar loop.
            source.Append(pad).Append("  if (ss_runtime_safe_").Append(id).Append(" && ss_select_parallel(ss_computational_count_").Append(id)
                .Append(")) ss_parallel_for(ss_computational_count_").Append(id)
                .Append(", ss_execution_workers, ss_computational_body_")
                .Append(id).AppendLine(");");
            source.Append(pad).Append("  else if(ss_runtime_safe_").Append(id).Append(") for (std::size_t ss_index = 0; ss_index < ss_computational_count_").Append(id)
                .Append("; ++ss_index) ss_computational_body_").Append(id).AppendLine("(ss_index);");
            // The bare else binds to the first statement that EmitCStyleFor writes next.
            source.Append(pad).Append("  else").AppendLine();
            var savedBlock = executionBlock;
            executionBlock = null;
            EmitCStyleFor(loop, indent + 2);
            executionBlock = savedBlock;
        }
        source.Append(pad).AppendLine("}");
        return true;
    }

    /// <summary>
    /// Launches a multi-dimensional element-wise kernel over a flat range of 0 to the product of
    /// all dimension extents. If the launch does not execute, the whole nested source loop is
    /// emitted as the fallback. The extents are checked at run time before the launch, and a bad
    /// extent throws whatever the fallback setting. Always returns true.
    /// </summary>
    private bool EmitNestedComputationalGpu(
        BoundCStyleFor loop,
        ComputationalKernel kernel,
        int indent)
    {
        var pad = new string(' ', indent);
        var id = loopId++;
        var output = Name(kernel.Output);

        var cuda = executionBlock!.Options.Backend == "cuda";
        var backendName = cuda ? "cuda" : "opencl";
        var backendEnum = cuda
            ? "SS_ACCELERATOR_CUDA"
            : "SS_ACCELERATOR_OPENCL";

        var isF32 =
            kernel.Precision == ComputationalKernelPrecision.Float32;

        var argumentType =
            isF32
                ? "ss_accelerator_argument_f32"
                : "ss_accelerator_argument_f64";

        var executeFunction =
            isF32
                ? "ss_accelerator_execute_f32"
                : "ss_accelerator_execute_f64";

        var scalarType =
            isF32
                ? "float"
                : "double";

        var payload = RegisterGpuKernel(kernel);

        var nativeKernel =
            cuda
                ? payload.CudaSource
                : payload.OpenClSource;

        source.Append(pad).AppendLine("{");
        source.Append(pad)
            .Append("  std::int64_t ss_nested_count_")
            .Append(id)
            .AppendLine("=1;");

        // Each dimension uses its constant start if known, and the rendered source expression
        // otherwise. The end comes from the source expression, or, when there is none, from Start
        // + Extent, minus 1 if inclusive. The checked arithmetic throws in the compiler on int
        // overflow.
        for (var d = 0; d < kernel.Dimensions.Count; d++)
        {
            var dimension = kernel.Dimensions[d];

            var start =
                dimension.Start?.ToString(
                    System.Globalization.CultureInfo.InvariantCulture)
                ?? Expression(dimension.SourceStart);

            var end =
                (dimension.SourceEnd is not null)
                    ? Expression(dimension.SourceEnd)
                    : checked(dimension.Start!.Value +
                        dimension.Extent!.Value -
                        (dimension.Inclusive ? 1 : 0))
                        .ToString(
                            System.Globalization.CultureInfo.InvariantCulture);

            // The extent adds 1 back for inclusive bounds. With Start 0, Extent 4 and Inclusive,
            // the end is 3 and the extent is 3 - 0 + 1 = 4. Exclusive gives end 4 and the same
            // extent of 4.
            source.Append(pad)
                .Append("  const std::int64_t ss_nested_extent_")
                .Append(id)
                .Append('_')
                .Append(d)
                .Append("=static_cast<std::int64_t>(")
                .Append(end)
                .Append(")-static_cast<std::int64_t>(")
                .Append(start)
                .Append(')')
                .Append(dimension.Inclusive ? "+1" : string.Empty)
                .AppendLine(";");

            // The product is tested against INT32_MAX before multiplying, so it never overflows.
            // For example, a count of 50000 with a next extent of 50000 exceeds INT32_MAX/50000 =
            // 42949 and throws. A zero extent skips the division and leaves the count at 0.
            source.Append(pad)
                .Append("  if(ss_nested_extent_")
                .Append(id)
                .Append('_')
                .Append(d)
                .Append("<0||(ss_nested_extent_")
                .Append(id)
                .Append('_')
                .Append(d)
                .Append("!=0&&ss_nested_count_")
                .Append(id)
                .Append(">INT32_MAX/ss_nested_extent_")
                .Append(id)
                .Append('_')
                .Append(d)
                .AppendLine("))throw ss_failure(\"SS4513\",\"A nested computational extent is negative or exceeds the bounded launch range.\");");

            source.Append(pad)
                .Append("  ss_nested_count_")
                .Append(id)
                .Append("*=ss_nested_extent_")
                .Append(id)
                .Append('_')
                .Append(d)
                .AppendLine(";");
        }

        source.Append(pad)
            .Append("  std::vector<")
            .Append(argumentType)
            .Append("> ss_arguments_")
            .Append(id)
            .AppendLine(";");

        // The argument layout matches the single-index path: an array passes its pointer, size,
        // 0.0 and flag 1, and a scalar passes nullptr, 0, its cast value and flag 0.
        foreach (var parameter in kernel.Parameters)
        {
            var name = Name(parameter.Variable);

            if (parameter.IsArray)
            {
                source.Append(pad)
                    .Append("  ss_arguments_")
                    .Append(id)
                    .Append(".push_back({")
                    .Append(name)
                    .Append("->data(),")
                    .Append(name)
                    .Append("->size(),0.0,1});\n");
            }
            else
            {
                source.Append(pad)
                    .Append("  ss_arguments_")
                    .Append(id)
                    .Append(".push_back({nullptr,0,static_cast<")
                    .Append(scalarType)
                    .Append(">(")
                    .Append(name)
                    .AppendLine("),0});");
            }
        }

        source.Append(pad)
            .Append("  auto ss_status_")
            .Append(id)
            .AppendLine("=SS_STATUS_OK;");

        // The shared context is created lazily here, as on the single-index path.
        source.Append(pad)
            .Append("  if(ss_execution_accelerator==nullptr)ss_status_")
            .Append(id)
            .AppendLine("=ss_accelerator_context_create(64,UINT64_C(536870912),&ss_execution_accelerator);");

        // Device selection is sized by the flat element count, not by any single dimension.
        source.Append(pad)
            .Append("  const bool ss_gpu_selected_")
            .Append(id)
            .Append("=ss_status_")
            .Append(id)
            .Append("==SS_STATUS_OK&&ss_select_gpu(ss_execution_accelerator,")
            .Append(backendEnum)
            .Append(',')
            .Append(isF32 ? "SS_ACCELERATOR_F32" : "SS_ACCELERATOR_F64")
            .Append(",static_cast<std::size_t>(ss_nested_count_")
            .Append(id)
            .AppendLine("));");

        source.Append(pad)
            .Append("  const std::string ss_kernel_")
            .Append(id)
            .Append('=')
            .Append(System.Text.Json.JsonSerializer.Serialize(nativeKernel))
            .AppendLine(";");

        // The range passed is 0 to the flat count. The int32 cast cannot wrap, because the extent
        // guard keeps the count at or below INT32_MAX.
        source.Append(pad)
            .Append("  if(ss_gpu_selected_")
            .Append(id)
            .Append(")ss_status_")
            .Append(id)
            .Append('=')
            .Append(executeFunction)
            .Append("(ss_execution_accelerator,")
            .Append(backendEnum)
            .Append(",reinterpret_cast<const std::uint8_t*>(ss_kernel_")
            .Append(id)
            .Append(".data()),ss_kernel_")
            .Append(id)
            .Append(".size(),ss_arguments_")
            .Append(id)
            .Append(".data(),static_cast<std::uint32_t>(ss_arguments_")
            .Append(id)
            .Append(".size()),")
            .Append(output)
            .Append("->data(),")
            .Append(output)
            .Append("->size(),0,static_cast<std::int32_t>(ss_nested_count_")
            .Append(id)
            .AppendLine("));");

        // Selection is part of the test because the status stays OK when no launch happened.
        source.Append(pad)
            .Append("  const bool ss_gpu_executed_")
            .Append(id)
            .Append("=ss_gpu_selected_")
            .Append(id)
            .Append("&&ss_status_")
            .Append(id)
            .AppendLine("==SS_STATUS_OK;");

        source.Append(pad)
            .Append("  if(ss_gpu_executed_")
            .Append(id)
            .Append("){ss_execution_mode=\"gpu\";")
            .Append("ss_execution_backend=")
            .Append(System.Text.Json.JsonSerializer.Serialize(backendName))
            .Append(";")
            .Append("ss_execution_device=ss_accelerator_last_device(ss_execution_accelerator);")
            .AppendLine("ss_execution_accelerated=true;ss_execution_fallback.clear();ss_execution_reason=\"Generated nested canonical kernel executed through the shared native runtime.\";}");

        if (executionBlock.Options.Fallback == "error")
        {
            // Here the error message always comes from the runtime, since this path has no alias
            // or scatter guard to report.
            source.Append(pad)
                .Append("  else throw ss_failure(\"SS4502\",std::string{\"Strict GPU execution failed before output commit: \"}+ss_last_error_message());\n");
        }
        else
        {
            source.Append(pad)
                .Append("  if(!ss_gpu_executed_")
                .Append(id)
                .AppendLine("){");

            // The fallback re-emits the entire nested loop without an execution block, at indent +
            // 4 inside the `if` brace.
            var savedBlock = executionBlock;
            executionBlock = null;

            EmitCStyleFor(loop, indent + 4);

            executionBlock = savedBlock;

            source.Append(pad).AppendLine("  }");
        }
        source.Append(pad).AppendLine("}");

        return true;
    }

    /// <summary>
    /// Offloads a reduction by having the kernel write one term per iteration into a buffer, which
    /// host code then folds into the accumulator in source order. The loop shape is checked before
    /// loopId or source is touched, so returning false leaves no partial output and the caller
    /// falls back to scalar lowering. The left side of the condition is not checked here.
    /// </summary>
    private bool EmitComputationalGpuReduction(
        BoundCStyleFor loop,
        ComputationalKernel kernel,
        int indent)
    {
        if (loop.Initializer is not BoundVariableDeclaration initializer ||
            loop.Condition is not BoundBinary condition ||
            condition.OperatorKind is not (TokenKind.Less or TokenKind.LessEquals))
        {
            return false;
        }

        var pad = new string(' ', indent);
        var id = loopId++;

        var start = $"ss_reduction_start_{id}";
        var end = $"ss_reduction_end_{id}";

        // The kernel output names the scalar accumulator that the combined terms are folded back
        // into.
        var accumulator = Name(kernel.Output);

        var cuda = executionBlock!.Options.Backend == "cuda";
        var backendName = cuda ? "cuda" : "opencl";
        var backendEnum =
            cuda
                ? "SS_ACCELERATOR_CUDA"
                : "SS_ACCELERATOR_OPENCL";

        var isF32 = kernel.Precision == ComputationalKernelPrecision.Float32;

        var argumentType =
            isF32
                ? "ss_accelerator_argument_f32"
                : "ss_accelerator_argument_f64";

        var executeFunction =
            isF32
                ? "ss_accelerator_execute_f32"
                : "ss_accelerator_execute_f64";

        var scalarType =
            isF32
                ? "float"
                : "double";

        var payload = RegisterGpuKernel(kernel);

        var nativeKernel =
            cuda
                ? payload.CudaSource
                : payload.OpenClSource;

        source.Append(pad).AppendLine("{");

        source.Append(pad)
            .Append("  const std::int32_t ")
            .Append(start)
            .Append('=')
            .Append(Expression(initializer.Initializer))
            .AppendLine(";");

        // As in the single-index path, `<=` stores end as bound + 1, so the range is start
        // inclusive to end exclusive.
        source.Append(pad)
            .Append("  const std::int32_t ")
            .Append(end)
            .Append('=')
            .Append(Expression(condition.Right));

        if (condition.OperatorKind == TokenKind.LessEquals)
        {
            source.Append("+1");
        }

        source.AppendLine(";");

        // Compute one combine-ordered reduction term per source iteration.
        source.Append(pad)
            .Append("  std::vector<")
            .Append(scalarType)
            .Append("> ss_terms_")
            .Append(id)
            .Append("(static_cast<std::size_t>(std::max(1,")
            .Append(end)
            .AppendLine(")),0);");

        source.Append(pad)
            .Append("  std::vector<")
            .Append(argumentType)
            .Append("> ss_arguments_")
            .Append(id)
            .AppendLine(";");

        // Arguments are built from kernel.Parameters with the same array and scalar layout as the
        // other GPU paths.
        foreach (var parameter in kernel.Parameters)
        {
            var name = Name(parameter.Variable);

            if (parameter.IsArray)
            {
                source.Append(pad)
                    .Append("  ss_arguments_")
                    .Append(id)
                    .Append(".push_back({")
                    .Append(name)
                    .Append("->data(),")
                    .Append(name)
                    .Append("->size(),0.0,1});\n");
            }
            else
            {
                source.Append(pad)
                    .Append("  ss_arguments_")
                    .Append(id)
                    .Append(".push_back({nullptr,0,static_cast<")
                    .Append(scalarType)
                    .Append(">(")
                    .Append(name)
                    .AppendLine("),0});");
            }
        }

        source.Append(pad)
            .Append("  auto ss_status_")
            .Append(id)
            .AppendLine("=SS_STATUS_OK;");

        source.Append(pad)
            .Append("  if(ss_execution_accelerator==nullptr)ss_status_")
            .Append(id)
            .Append("=ss_accelerator_context_create(")
            .AppendLine("64,UINT64_C(536870912),&ss_execution_accelerator);");

        // The selection size is the iteration count, clamped at zero for empty or inverted ranges.
        source.Append(pad)
            .Append("  const bool ss_gpu_selected_")
            .Append(id)
            .Append("=ss_status_")
            .Append(id)
            .Append("==SS_STATUS_OK")
            .Append("&&ss_select_gpu(ss_execution_accelerator,")
            .Append(backendEnum)
            .Append(',')
            .Append(isF32 ? "SS_ACCELERATOR_F32" : "SS_ACCELERATOR_F64")
            .Append(",static_cast<std::size_t>(std::max(0,")
            .Append(end)
            .Append('-')
            .Append(start)
            .AppendLine(")));");
        source.Append(pad)
            .Append("  const std::string ss_kernel_")
            .Append(id)
            .Append('=')
            .Append(System.Text.Json.JsonSerializer.Serialize(nativeKernel))
            .AppendLine(";");

        // The kernel writes into ss_terms, not the accumulator, with the source start and end, so
        // nothing reaches the accumulator until the host combine below.
        source.Append(pad)
            .Append("  if(ss_gpu_selected_")
            .Append(id)
            .Append(")ss_status_")
            .Append(id)
            .Append('=')
            .Append(executeFunction)
            .Append("(ss_execution_accelerator,")
            .Append(backendEnum)
            .Append(",reinterpret_cast<const std::uint8_t*>(")
            .Append("ss_kernel_")
            .Append(id)
            .Append(".data()),ss_kernel_")
            .Append(id)
            .Append(".size(),ss_arguments_")
            .Append(id)
            .Append(".data(),")
            .Append("static_cast<std::uint32_t>(ss_arguments_")
            .Append(id)
            .Append(".size()),ss_terms_")
            .Append(id)
            .Append(".data(),ss_terms_")
            .Append(id)
            .Append(".size(),")
            .Append(start)
            .Append(',')
            .Append(end)
            .AppendLine(");");

        source.Append(pad)
            .Append("  const bool ss_gpu_executed_")
            .Append(id)
            .Append("=ss_gpu_selected_")
            .Append(id)
            .Append("&&ss_status_")
            .Append(id)
            .AppendLine("==SS_STATUS_OK;");

        // The combine runs only after a successful launch. A failed launch leaves the accumulator
        // untouched for the fallback loop.
        source.Append(pad)
            .Append("  if(ss_gpu_executed_")
            .Append(id)
            .AppendLine("){");

        // The running sum starts from the accumulator's current value, so any value held before
        // the loop is kept.
        source.Append(pad)
            .Append("    ")
            .Append(scalarType)
            .Append(" ss_sum_")
            .Append(id)
            .Append('=')
            .Append(accumulator)
            .AppendLine(";");

        // Terms are added one at a time with ss_add, in index order. For start 2 and end 5, the
        // sum is ((a + t0) + t1) + t2, the same order the source loop adds them.
        source.Append(pad)
            .Append("    for(std::int32_t ss_term=0;ss_term<")
            .Append(end)
            .Append('-')
            .Append(start)
            .Append(";++ss_term)")
            .Append("ss_sum_")
            .Append(id)
            .Append("=ss_add(ss_sum_")
            .Append(id)
            .Append(",ss_terms_")
            .Append(id)
            .AppendLine("[static_cast<std::size_t>(ss_term)]);");

        // The accumulator is written once, after all terms have been combined.
        source.Append(pad)
            .Append("    ")
            .Append(accumulator)
            .Append("=ss_sum_")
            .Append(id)
            .Append(";");

        // The status assignments continue on the same line and close the success block.
        source
            .Append("ss_execution_mode=\"gpu\";ss_execution_backend=")
            .Append(System.Text.Json.JsonSerializer.Serialize(backendName))
            .Append(";")
            .Append("ss_execution_device=ss_accelerator_last_device(ss_execution_accelerator);")
            .Append("ss_execution_accelerated=true;ss_execution_fallback.clear();")
            .Append("ss_execution_reason=\"Generated reduction terms executed through ")
            .AppendLine("the shared native runtime and were combined in source order.\";}");

        if (executionBlock.Options.Fallback == "error")
        {
            // Under the error fallback, a launch that did not execute throws with the runtime's
            // last error message.
            source.Append(pad)
                .Append("  else throw ss_failure(\"SS4502\",")
                .Append("std::string{\"Strict GPU execution failed before output commit: \"}+")
                .Append("ss_last_error_message());\n");
        }
        else
        {
            source.Append(pad)
                .Append("  if(!ss_gpu_executed_")
                .Append(id)
                .AppendLine("){");

            // The scalar reduction loop is emitted without an execution block, so it accumulates
            // directly in source order.
            var savedBlock = executionBlock;
            executionBlock = null;

            EmitCStyleFor(loop, indent + 4);

            executionBlock = savedBlock;

            source.Append(pad).AppendLine("  }");
        }
        source.Append(pad).AppendLine("}");

        return true;
    }

    /// <summary>
    /// Renders a loop clause such as the increment as inline C++ text. An empty clause gives an
    /// empty string. An expression statement or plain assignment is rendered directly, and any
    /// other statement is reported as unsupported.
    /// </summary>
    private string InlineStatement(BoundStatement? statement) => statement switch
    {
        null => string.Empty,
        BoundExpressionStatement expression => Expression(expression.Expression),
        BoundAssignment assignment => Name(assignment.Variable) + " = " + Expression(assignment.Expression),
        _ => UnsupportedInline(statement)
    };

    /// <summary>
    /// Reports the statement through Unsupported and returns an empty string, so the caller can
    /// still assemble its loop header text.
    /// </summary>
    private string UnsupportedInline(BoundStatement statement)
    {
        Unsupported(statement, "The C-style loop increment must be an assignment or expression.");
        return string.Empty;
    }
}
