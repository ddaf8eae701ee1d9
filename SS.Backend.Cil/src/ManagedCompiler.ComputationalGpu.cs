/*
 * Writes generated C# text for graphics-card launches of computational loops and sum reductions,
 * and for switch statements and conditional assignments. The GPU paths build kernel source as CUDA
 * or OpenCL, according to the execution block's backend option. They emit a size check through
 * SelectGpu and a launch through ExecuteGpu or ExecuteGpuF32. On failure the generated code either
 * throws SS4502 or runs the original loop again as processor code. The shared nextLoop and
 * nextConditional counters give each emitted block unique local names, so several blocks can sit
 * in one generated method without clashing.
 */
#pragma warning disable
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Encodings.Web;
using SS.Compiler;
namespace SS.Backend.Cil;
public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        private bool EmitNestedComputationalGpu(BoundCStyleFor loop,ComputationalKernel kernel,int indent)
        {
            // The id suffixes every generated local in this block, so two nested launches in one
            // method get distinct names.
            var pad=new string(' ',indent);var id=nextLoop++;
            var output=Name(kernel.Output);var backend=executionBlock!.Options.Backend=="cuda";var gpuBackend=backend?"cuda":"opencl";
            var source=backend?new ComputationalKernelEmitter().EmitCuda(kernel):new ComputationalKernelEmitter().EmitOpenCl(kernel);
            var method=kernel.Precision==ComputationalKernelPrecision.Float32?"ExecuteGpuF32":"ExecuteGpu";
            RequiresNativeRuntime=true;
            text.Append(pad).AppendLine("{");
            text.Append(pad).Append("  long __nestedCount").Append(id).AppendLine("=1;");
            for(var i=0;i<kernel.Dimensions.Count;i++)
            {
                // Constant bounds are printed directly. Otherwise the source expressions are used,
                // and an inclusive end is stepped back by one. For example, Start 0, Extent 10,
                // inclusive gives end 9, and the generated extent is 9-0+1=10.
                var d=kernel.Dimensions[i];var start=d.Start?.ToString(CultureInfo.InvariantCulture)??Expression(d.SourceStart);
                var end=d.SourceEnd!=null?Expression(d.SourceEnd):checked(d.Start!.Value+d.Extent!.Value-(d.Inclusive?1:0)).ToString(CultureInfo.InvariantCulture);
                text.Append(pad).Append("  long __nestedExtent").Append(id).Append('_').Append(i).Append("=(long)(").Append(end).Append(")-(long)(").Append(start).Append(')').Append(d.Inclusive?"+1":string.Empty).AppendLine(";");
                // This guard runs before the multiply so the product never passes int.MaxValue.
                // With a count of 1000 and an extent of 3,000,000, 1000 > int.MaxValue/3000000
                // (715), so SS4513 is thrown. A zero extent skips the division and makes the count
                // zero.
                text.Append(pad).Append("  if(__nestedExtent").Append(id).Append('_').Append(i).Append("<0||__nestedExtent").Append(id).Append('_').Append(i).Append("!=0&&__nestedCount").Append(id).Append(">int.MaxValue/__nestedExtent").Append(id).Append('_').Append(i).AppendLine(")throw new SsFailure(\"SS4513\",\"A nested computational extent is negative or exceeds the bounded launch range.\");");
                text.Append(pad).Append("  __nestedCount").Append(id).Append("*=__nestedExtent").Append(id).Append('_').Append(i).AppendLine(";");
            }
            text.Append(pad).Append("  string __gpuFailure").Append(id).AppendLine("=string.Empty;");
            // The first argument codes the backend as 2 for CUDA and 1 for OpenCL. The second
            // codes the precision as 1 for float32 and 2 otherwise. Because of &&, the launch runs
            // only when SelectGpu agrees, and __gpuFailure stays empty if it refuses. Serializing
            // to JSON turns the backend name and kernel source into quoted, escaped literals.
            text.Append(pad).Append("  bool __gpuExecuted").Append(id).Append(" = SelectGpu(").Append(backend?"2":"1").Append(',').Append(kernel.Precision==ComputationalKernelPrecision.Float32?"1":"2").Append(",(int)__nestedCount").Append(id).Append(")&&").Append(method).Append('(').Append(backend?"2":"1").Append(',').Append(JsonSerializer.Serialize(gpuBackend)).Append(',').Append(JsonSerializer.Serialize(source)).Append(',').Append(output).Append(",0,(int)__nestedCount").Append(id).Append(",out __gpuFailure").Append(id);
            // Kernel parameters follow the out argument, in the order of kernel.Parameters.
            foreach(var p in kernel.Parameters)text.Append(',').Append(Name(p.Variable));
            text.AppendLine(");");
            if(executionBlock.Options.Fallback=="error")
                text.Append(pad).Append("  if(!__gpuExecuted").Append(id).Append(")throw new SsFailure(\"SS4502\",\"Strict GPU execution failed before output commit: \"+__gpuFailure").Append(id).AppendLine(");");
            else
            {
                text.Append(pad).Append("  if(!__gpuExecuted").Append(id).AppendLine(")");
                text.Append(pad).AppendLine("  {");
                // executionBlock is cleared while the loop is written again and restored
                // afterwards, so the fallback is emitted without the execution block's options. It
                // is indented inside the failure branch.
                var saved=executionBlock;executionBlock=null;EmitCStyleFor(loop,indent+4);executionBlock=saved;
                text.Append(pad).AppendLine("  }");
            }
            text.Append(pad).AppendLine("}");
            return true;
        }
        /// <summary>
        /// Returns false without writing anything unless the loop starts with a declaration and
        /// tests with &lt; or &lt;=. The caller can then emit the loop another way.
        /// </summary>
        private bool EmitComputationalGpuReduction(BoundCStyleFor loop,ComputationalKernel kernel,int indent)
        {
            if(loop.Initializer is not BoundVariableDeclaration declaration||loop.Condition is not BoundBinary comparison||comparison.OperatorKind!=TokenKind.Less&&comparison.OperatorKind!=TokenKind.LessEquals)return false;
            var pad=new string(' ',indent);var id=nextLoop++;var startName=$"__reductionStart{id}";var endName=$"__reductionEnd{id}";
            var output=Name(kernel.Output);var backend=executionBlock!.Options.Backend=="cuda";var gpuBackend=backend?"cuda":"opencl";
            var float32=kernel.Precision==ComputationalKernelPrecision.Float32;var method=float32?"ExecuteGpuF32":"ExecuteGpu";
            var source=backend?new ComputationalKernelEmitter().EmitCuda(kernel):new ComputationalKernelEmitter().EmitOpenCl(kernel);
            RequiresNativeRuntime=true;
            text.Append(pad).AppendLine("{");
            text.Append(pad).Append("  int ").Append(startName).Append('=').Append(Expression(declaration.Initializer!)).AppendLine(";");
            text.Append(pad).Append("  int ").Append(endName).Append('=').Append(Expression(comparison.Right));
            // The +1 makes an inclusive bound exclusive. For example, i<=9 from 0 gives end 10 and
            // ten terms.
            if(comparison.OperatorKind==TokenKind.LessEquals)text.Append("+1");
            text.AppendLine(";");
            // The per-term buffer is filled with zeros of the kernel's precision and always holds
            // at least one element.
            text.Append(pad).Append("  var __terms").Append(id).Append("=Enumerable.Repeat(").Append(float32?"0.0f":"0.0").Append(",Math.Max(1,").Append(endName).AppendLine(")).ToList();");
            text.Append(pad).Append("  string __gpuFailure").Append(id).AppendLine("=string.Empty;");
            text.Append(pad).Append("  bool __gpuExecuted").Append(id).Append("=SelectGpu(").Append(backend?"2":"1").Append(',').Append(float32?"1":"2").Append(',').Append(endName).Append('-').Append(startName).Append(")&&").Append(method).Append('(').Append(backend?"2":"1").Append(',').Append(JsonSerializer.Serialize(gpuBackend)).Append(',').Append(JsonSerializer.Serialize(source)).Append(",__terms").Append(id).Append(',').Append(startName).Append(',').Append(endName).Append(",out __gpuFailure").Append(id);
            foreach(var parameter in kernel.Parameters)text.Append(',').Append(Name(parameter.Variable));
            text.AppendLine(");");
            text.Append(pad).Append("  if(__gpuExecuted").Append(id).AppendLine("){");
            // Summing starts from the output's current value, so the reduction adds onto it. For
            // example, output 2 with terms 1 and 3 gives 6. Each partial sum passes through
            // Finite. Output is written only after a successful launch.
            text.Append(pad).Append("    ").Append(float32?"float":"double").Append(" __sum").Append(id).Append('=').Append(output).AppendLine(";");
            text.Append(pad).Append("    for(int __term=0;__term<").Append(endName).Append('-').Append(startName).Append(";__term++)__sum").Append(id).Append("=Finite(__sum").Append(id).Append("+__terms").Append(id).AppendLine("[__term]);");
            text.Append(pad).Append("    ").Append(output).Append("=__sum").Append(id).AppendLine(";");
            text.Append(pad).AppendLine("  }");
            if(executionBlock.Options.Fallback=="error")
                text.Append(pad).Append("  else throw new SsFailure(\"SS4502\",\"Strict GPU execution failed before output commit: \"+__gpuFailure").Append(id).AppendLine(");");
            else
            {
                text.Append(pad).AppendLine("  else {");
                var saved=executionBlock;executionBlock=null;EmitCStyleFor(loop,indent+4);executionBlock=saved;
                text.Append(pad).AppendLine("  }");
            }
            text.Append(pad).AppendLine("}");
            return true;
        }
        /// <summary>
        /// Writes an optional guard and then a loop over the half-open range [start,end) that runs
        /// in parallel when SelectParallel allows it, or sequentially otherwise.
        /// </summary>
        private void EmitManagedCpuFallback(string pad,int id,string start,string end,string induction,string outputName,string index,string value,string? condition)
        {
            // When a guard is present, the loop body goes inside its braces one level deeper.
            var indent=condition==null?pad:pad+"  ";
            if(condition!=null)text.Append(pad).Append("  if(").Append(condition).AppendLine("){");
            // Math.Max clamps a reversed range to zero iterations instead of a negative count.
            text.Append(indent).Append("  if (SelectParallel(Math.Max(0, ").Append(end).Append(" - ").Append(start).AppendLine(")))");
            // ParallelFor hands out offsets from zero, so the induction variable is rebuilt by
            // adding start. For example, start 5 and offset 2 give 7.
            text.Append(indent).Append("    ParallelFor(Math.Max(0, ").Append(end).Append(" - ").Append(start).Append("), __offset => { int ").Append(induction).Append(" = __offset + ").Append(start).AppendLine(";");
            text.Append(indent).AppendLine("    {");
            text.Append(indent).Append("      ").Append(outputName).Append('[').Append(index).Append("] = ").Append(value).AppendLine(";");
            text.Append(indent).AppendLine("    }});");
            text.Append(indent).Append("  else for (int ").Append(induction).Append(" = ").Append(start).Append("; ").Append(induction).Append(" < ").Append(end).Append("; ").Append(induction).AppendLine("++)");
            text.Append(indent).Append("    ").Append(outputName).Append('[').Append(index).Append("] = ").Append(value).AppendLine(";");
            if(condition!=null)text.Append(pad).AppendLine("  }");
        }
        /// <summary>
        /// Renders a loop increment as bare text with no semicolon. A null increment becomes an
        /// empty string, so the for header stays valid.
        /// </summary>
        private string InlineStatement(BoundStatement? statement)=>statement switch
        {
            null=>string.Empty,
            BoundExpressionStatement e=>Expression(e.Expression),
            BoundAssignment a=>Name(a.Variable)+" = "+Expression(a.Expression),
            _=>UnsupportedInline(statement)
        };
        /// <summary>
        /// The unsupported increment is reported, and empty text is returned so emission can
        /// continue.
        /// </summary>
        private string UnsupportedInline(BoundStatement statement)
        {
            Unsupported(statement,"The C-style loop increment must be an assignment or expression.");
            return string.Empty;
        }
        /// <summary>
        /// The do { } while (false) wrapper lets each arm's break leave the whole switch. The
        /// subject is evaluated once into a temporary.
        /// </summary>
        private void EmitSwitch(BoundSwitch statement,int indent)
        {
            var pad=new string(' ',indent);var value=$"__switch{nextLoop++}";
            text.Append(pad).AppendLine("do");
            text.Append(pad).AppendLine("{");
            text.Append(pad).Append("  var ").Append(value).Append(" = ").Append(Expression(statement.Expression)).AppendLine(";");
            // Labelled arms are tested in source order. The first match runs its body and then
            // breaks, so later arms are skipped.
            foreach(var arm in statement.Arms.Where(arm=>arm.Label!=null))
            {
                // EqualityComparer<T>.Default compares by the switch type's own equality and
                // accepts null values.
                text.Append(pad).Append("  if (EqualityComparer<").Append(Type(statement.Expression.ResolvedType)).Append(">.Default.Equals(").Append(value).Append(", ").Append(Expression(arm.Label!)).AppendLine("))");
                text.Append(pad).AppendLine("  {");
                foreach(var child in arm.Body.Statements)EmitStatement(child,indent+4,false);
                text.Append(pad).AppendLine("    break;");
                text.Append(pad).AppendLine("  }");
            }
            // Only the first unlabelled arm is used. Its statements come after all tests, so they
            // run only when no labelled arm matched.
            var defaultArm=statement.Arms.FirstOrDefault(arm=>arm.Label==null);
            if(defaultArm!=null)
                foreach(var child in defaultArm.Body.Statements)EmitStatement(child,indent+2,false);
            text.Append(pad).AppendLine("} while (false);");
        }
        private void EmitConditionalAssignment(BoundConditionalAssignment assignment,int indent)
        {
            var pad=new string(' ',indent);
            // Both names take the same counter value, and the counter advances only after the
            // second name is built.
            var source=$"__conditionalSource{nextConditional}";
            var value=$"__conditionalValue{nextConditional++}";
            // The receiver is evaluated once. The body runs only when it has a value.
            text.Append(pad).Append("var ").Append(source).Append(" = ").Append(Expression(assignment.Receiver)).AppendLine(";");
            text.Append(pad).Append("if (").Append(source).AppendLine(".HasValue)");
            text.Append(pad).AppendLine("{");
            text.Append(pad).Append("  var ").Append(value).Append(" = ").Append(source).AppendLine(".Value;");
            // While the body is emitted, references to the placeholder map to the unwrapped local.
            // The finally block removes the mapping even if emission throws.
            conditionalReceivers.Add(assignment.Placeholder,value);
            try{EmitStatement(assignment.WhenPresent,indent+2,false);}finally{conditionalReceivers.Remove(assignment.Placeholder);}
            text.Append(pad).AppendLine("}");
        }
    }
}
