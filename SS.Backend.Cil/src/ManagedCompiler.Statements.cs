/*
 * Translates bound statements into C# source text, one statement at a time. Each statement is
 * preceded by a #line directive and by assignments that record its source file, line and column.
 * Blocks, loops, try/catch, resource scopes and destructuring recurse back into EmitStatement,
 * sharing the text builder, the variables name map, the nextLoop counter and the current
 * executionBlock. Counted C-style loops inside an execution block are first offered to
 * TryEmitComputationalFor. It either emits a GPU kernel dispatch or a CPU fallback behind runtime
 * alias and index checks, or it declines so that a plain sequential loop is written.
 */
using System.Buffers;
using System.Globalization;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Text;
using System.Text.Json;
using SS.Compiler;

namespace SS.Backend.Cil;

/// <summary>Portable CLI/.NET managed-semantics backend.</summary>
public sealed partial class ManagedCompiler
{
    private sealed partial class Emitter
    {
        /// <summary>
        /// The #line directive takes the source path as written, because the C# compiler reads no
        /// escapes there; the __sourceFile assignment gets a JSON-escaped literal. Statements with no
        /// SourceName fall back to sourcePath. These position lines are written even for
        /// declarations that emit no other code.
        /// </summary>
        private void EmitStatement(BoundStatement statement, int indent, bool topLevel = false)
        {
            var p = new string(' ', indent);
            var nodeSource = statement.SourceName ?? sourcePath;
            text.Append(p).Append("__sourceFile = ").Append(JsonSerializer.Serialize(nodeSource))
                .Append("; __line = ").Append(statement.Span.Start.Line)
                .Append("; __column = ").Append(statement.Span.Start.Column).AppendLine(";");
            // #line names the line that follows it, so it goes directly before the statement.
            text.Append(p).Append("#line ").Append(statement.Span.Start.Line).Append(" \"")
                .Append(nodeSource).AppendLine("\"");
            switch(statement)
            {
                case BoundVariableDeclaration d:
                    // Top-level C# bootstrap code cannot declare locals; nested destructuring is emitted as
                    // assignments after bootstrap declarations have been hoisted.
                    if(topLevel)text.Append(p).Append(Name(d.Variable)).Append(" = ").Append(Expression(d.Initializer)).AppendLine(";");
                    else text.Append(p).Append(Type(d.Variable.ResolvedType)).Append(' ').Append(Name(d.Variable))
                        .Append(" = ").Append(Expression(d.Initializer)).AppendLine(";");
                    break;
                // Emits a C# ref local bound to the source variable, adding readonly when the
                // variable is read-only.
                case BoundReferenceDeclaration d:
                    text.Append(p).Append("ref ");if(d.Variable.IsReadOnly)text.Append("readonly ");
                    text.Append(Type(d.Variable.ResolvedType)).Append(' ').Append(Name(d.Variable))
                        .Append(" = ref ").Append(Name(d.Source)).AppendLine(";");break;
                // Only the declaration is written, with no initializer, so that a later out
                // argument can assign it.
                case BoundOutVariableDeclaration d:text.Append(p).Append(Type(d.Variable.ResolvedType)).Append(' ')
                        .Append(Name(d.Variable)).AppendLine(";");break;
                // Each component declaration is emitted in turn with the same topLevel flag, so
                // top-level components become plain assignments.
                case BoundDestructuringDeclaration d:
                    foreach(var declaration in d.Declarations)EmitStatement(declaration, indent, topLevel);break;
                // The order is fixed: target preparations, then the temporary, then the
                // deconstruction steps that read it, then conversions, and only then the
                // assignments. Every value is therefore computed before any target is written.
                // Only the final assignments receive topLevel.
                case BoundDestructuringAssignment d:
                    foreach(var target in d.TargetPreparations)EmitStatement(target, indent);
                    EmitStatement(d.Temporary, indent);foreach(var step in d.DeconstructionSteps)EmitStatement(step, indent);
                    foreach(var converted in d.ConvertedValues)EmitStatement(converted, indent);
                    foreach(var assignment in d.Assignments)EmitStatement(assignment,indent,topLevel);break;
                // The outer braces limit the declared variable to this scope, and the finally
                // block calls Dispose on it even when the body throws.
                case BoundResourceScope d:
                    text.Append(p).AppendLine("{");EmitStatement(d.Declaration,indent+2);
                    text.Append(p).AppendLine("  try");EmitBlock(d.Body,indent+2);
                    text.Append(p).Append("  finally { ").Append(Name(d.Declaration.Variable)).AppendLine(".Dispose(); }");
                    text.Append(p).AppendLine("}");break;
                // Every Exception is caught as ssCaught. A code filter becomes a when clause
                // comparing ErrorCode(ssCaught) with the serialized code, so non-matching errors
                // pass through uncaught.
                case BoundTry d:text.Append(p).AppendLine("try");EmitBlock(d.Body,indent);
                    if(d.CatchBody!=null){
                        text.Append(p).Append("catch (Exception ssCaught)");
                        if(d.CodeFilter!=null)text.Append(" when (ErrorCode(ssCaught) == ")
                            .Append(JsonSerializer.Serialize(d.CodeFilter)).Append(')');
                        text.AppendLine();text.Append(p).AppendLine("{");
                        // The code variable is declared only when the source names one, but the
                        // message variable is always declared.
                        if(d.CodeVariable!=null)text.Append(p).Append("  string ").Append(Name(d.CodeVariable))
                            .AppendLine(" = ErrorCode(ssCaught);");
                        text.Append(p).Append("  string ").Append(Name(d.MessageVariable))
                            .AppendLine(" = ssCaught.Message;");
                        // The catch statements are emitted directly inside these braces rather
                        // than through EmitBlock, so they stay in the same scope as the code and
                        // message locals.
                        foreach(var s in d.CatchBody.Statements)EmitStatement(s,indent+2);
                        text.Append(p).AppendLine("}");
                    }
                    if(d.FinallyBody!=null){text.Append(p).AppendLine("finally");EmitBlock(d.FinallyBody,indent);}
                    break;
                // A rethrow becomes a bare throw; otherwise a new SsFailure is built from the code
                // and message expressions, in that order.
                case BoundThrow d:
                    if(d.IsRethrow)text.Append(p).AppendLine("throw;");
                    else text.Append(p).Append("throw new SsFailure(").Append(Expression(d.Code)).Append(", ")
                        .Append(Expression(d.Message)).AppendLine(");");break;
                // Unit, type and function declarations produce no statement code at this point.
                case BoundUnitDeclaration:case BoundUserTypeDeclaration:case BoundFunctionDeclaration:break;
                case BoundAssignment d:text.Append(p).Append(Name(d.Variable)).Append(" = ").Append(Expression(d.Expression)).AppendLine(";");break;
                case BoundReferenceAssignment d:
                    // With no target variable, the ref is assigned to the discard.
                    if(d.Variable==null){
                        text.Append(p).Append("_ = ref ").Append(Name(d.Source)).AppendLine(";");
                    }else text.Append(p).Append(Name(d.Variable)).Append(" = ref ").Append(Name(d.Source)).AppendLine(";");break;
                case BoundConditionalAssignment d:EmitConditionalAssignment(d,indent);break;
                case BoundIndexAssignment d:
                    // From-end indexes go through the SetFromEnd helper; all other indexes use the
                    // C# indexer directly.
                    if(d.IsFromEnd)text.Append(p).Append("SetFromEnd(").Append(Expression(d.Target)).Append(", ").Append(Expression(d.Index)).Append(", ").Append(Expression(d.Value)).AppendLine(");");
                    else text.Append(p).Append(Expression(d.Target)).Append('[').Append(Expression(d.Index)).Append("] = ").Append(Expression(d.Value)).AppendLine(";");break;
                // The target is parenthesized so a compound expression is fully evaluated before
                // the generated __ss_set_ setter is called on it.
                case BoundFieldAssignment d:
                    text.Append(p).Append('(').Append(Expression(d.Target)).Append(").__ss_set_").Append(Sanitize(d.Field.Name))
                        .Append('(').Append(Expression(d.Value)).AppendLine(");");break;
                case BoundPropertyAssignment d:
                    text.Append(p).Append('(').Append(Expression(d.Target)).Append(").__ss_setp_").Append(Sanitize(d.Property.Name))
                        .Append('(').Append(Expression(d.Value)).AppendLine(");");break;
                // Subscribe selects the add_ form of the generated event method and unsubscribe
                // selects remove_.
                case BoundEventSubscription d:
                    text.Append(p).Append('(').Append(Expression(d.Target)).Append(").__ss_event_")
                        .Append(d.Subscribe?"add_":"remove_").Append(Sanitize(d.Event.Name)).Append('(').Append(Expression(d.Handler)).AppendLine(");");break;
                case BoundStaticFieldAssignment d:
                    text.Append(p).Append(UserTypeName(d.DeclaringType)).Append('.').Append(Sanitize(d.Field.Name)).Append(" = ")
                        .Append(Expression(d.Value)).AppendLine(";");break;
                case BoundExpressionStatement d:text.Append(p).Append(Expression(d.Expression)).AppendLine(";");break;
                case BoundBlock b:EmitBlock(b,indent);break;
                // A GPU-intent block with fallback "error" and no proven GPU region is reported as
                // unsupported, and no code is written for it.
                case BoundGpuBlock d:
                    if(d.Intent==ExecutionIntent.Gpu&&d.Options.Fallback=="error"&&!d.Analysis.HasGpuRegion){
                        Unsupported(d,"No legality-proven GPU region is available for strict managed execution.");break;}
                    // Gpu maps to "gpu" and Parallel to "parallel"; any other intent becomes
                    // "accelerate".
                    var explicitKind=d.Intent==ExecutionIntent.Gpu?"gpu":
                        d.Intent==ExecutionIntent.Parallel?"parallel":"accelerate";
                    // Workers is formatted with the invariant culture so the generated number
                    // never picks up locale digits or separators.
                    text.Append(p).Append("using (new ExecutionScope(\"").Append(explicitKind).Append("\", ")
                        .Append(d.Options.Workers.ToString(CultureInfo.InvariantCulture)).Append(", \"")
                        .Append(d.Options.Strategy).AppendLine("\"))");
                    // executionBlock is saved and restored so loops inside the body see this
                    // block, and later statements see the outer one again.
                    var previous=executionBlock;executionBlock=d;EmitBlock(d.Body,indent);executionBlock=previous;break;
                case BoundIf d:text.Append(p).Append("if (").Append(Expression(d.Condition)).AppendLine(")");
                    EmitBlock(d.ThenBlock,indent);
                    // The else statement is wrapped in braces because it may be a single statement
                    // or a nested if rather than a block.
                    if(d.ElseStatement!=null){text.Append(p).AppendLine("else");
                        text.Append(p).AppendLine("{");
                        EmitStatement(d.ElseStatement,indent+2);
                        text.Append(p).AppendLine("}");}break;
                case BoundWhile d:text.Append(p).Append("while (").Append(Expression(d.Condition)).AppendLine(")");
                    EmitBlock(d.Body,indent);break;
                case BoundFor d:EmitFor(d,indent);break;
                case BoundCStyleFor d:EmitCStyleFor(d,indent);break;
                case BoundSwitch d:EmitSwitch(d,indent);break;
                case BoundLoopControl d:text.Append(p).AppendLine(d.Kind==LoopControlKind.Break ? "break;" : "continue;");break;
                // With no values this is a bare return, one value is returned directly, and two or
                // more are returned as a tuple literal.
                case BoundReturn d:text.Append(p).Append("return");
                    if(d.Values.Count==1)text.Append(' ').Append(Expression(d.Values[0]));
                    else if(d.Values.Count>1)text.Append(" (").Append(string.Join(", ",
                        d.Values.Select(Expression))).Append(')');
                    text.AppendLine(";");break;
                default:Unsupported(statement,"Statement '"+statement.GetType().Name+"' is not supported by managed output.");break;
            }
        }
        private void EmitBlock(BoundBlock block, int indent)
        {
            var p = new string(' ', indent);
            text.Append(p).AppendLine("{");
            foreach (var statement in block.Statements) EmitStatement(statement, indent + 2);
            text.Append(p).AppendLine("}");
        }
        /// <summary>
        /// One nextLoop value, incremented once, makes the collection, limit and index names unique
        /// for this loop. The collection expression is evaluated only once, into the temporary.
        /// </summary>
        private void EmitFor(BoundFor loop, int indent)
        {
            var p=new string(' ',indent);var collection="__collection"+nextLoop;
            var count="__limit"+nextLoop;var index="__index"+nextLoop++;
            text.Append(p).AppendLine("{");
            text.Append(p).Append("  var ").Append(collection).Append(" = ").Append(Expression(loop.Collection)).AppendLine(";");
            switch(loop.Collection.Type){
                case SemanticType.Array:
                    // For arrays and lists the count is read once before the loop, so the body
                    // iterates over the original length.
                    text.Append(p).Append("  int ").Append(count).Append(" = ").Append(collection).AppendLine(".Count;");
                    text.Append(p).Append("  for (int ").Append(index).Append(" = 0; ").Append(index).Append(" < ").Append(count).Append("; ").Append(index).AppendLine("++)");
                    text.Append(p).AppendLine("  {");
                    text.Append(p).Append("    ").Append(Type(loop.Variable.ResolvedType)).Append(' ').Append(Name(loop.Variable)).Append(" = ").Append(collection).Append('[').Append(index).AppendLine("];");break;
                // Every other collection type is walked by Rune, and each step yields a string. A
                // surrogate pair therefore gives one iteration with a two-char string rather than
                // two iterations.
                default:text.Append(p).Append("  foreach (Rune __rune in ").Append(collection).AppendLine(".EnumerateRunes())");
                    text.Append(p).AppendLine("  {");
                    text.Append(p).Append("    string ").Append(Name(loop.Variable)).AppendLine(" = __rune.ToString();");break;
            }
            // Body statements are emitted straight into the loop braces at indent+4 so the loop
            // variable stays in scope.
            foreach(var statement in loop.Body.Statements)EmitStatement(statement,indent+4);
            text.Append(p).AppendLine("  }");text.Append(p).AppendLine("}");
        }
        private void EmitCStyleFor(BoundCStyleFor loop,int indent)
        {
            // When the computational path emits the loop, nothing more is written. Otherwise the
            // initializer is placed in outer braces so its variable is scoped to this loop.
            if(TryEmitComputationalFor(loop,indent))return;
            var p=new string(' ',indent);
            text.Append(p).AppendLine("{");
            if(loop.Initializer!=null)EmitStatement(loop.Initializer,indent+2);
            text.Append(p).Append("  for (; ").Append(Expression(loop.Condition))
                .Append("; ").Append(InlineStatement(loop.Increment)).AppendLine(")");
            EmitBlock(loop.Body,indent+2);
            text.Append(p).AppendLine("}");
        }

        /// <summary>
        /// Returns true when it has written the whole loop, and false to let EmitCStyleFor write
        /// the ordinary sequential form. It only applies to loops the enclosing execution block's
        /// analysis marks as parallel-eligible.
        /// </summary>
        private bool TryEmitComputationalFor(BoundCStyleFor loop,int indent)
        {
            var candidate=executionBlock?.Analysis.Loops.FirstOrDefault(item=>item.Statement==loop);
            if(candidate==null||!candidate.IsParallelEligible)return false;
            var deviceIntent=executionBlock!.Intent is ExecutionIntent.Gpu or ExecutionIntent.Accelerate||
                executionBlock.Options.Strategy=="gpu";
            // Multi-dimensional loops under a device intent go to a nested GPU kernel, but only
            // for the auto, opencl or cuda backends and only when the builder yields an Elementwise
            // kernel.
            if(candidate.Dimensions>1&&deviceIntent&&
                (executionBlock.Options.Backend=="auto"||executionBlock.Options.Backend=="opencl"||
                executionBlock.Options.Backend=="cuda")&&
                new ComputationalKernelBuilder().TryBuild(candidate,out var nestedGpu,out _)&&
                nestedGpu!=null&&nestedGpu.Kind==ComputationalKernelKind.Elementwise)
                return EmitNestedComputationalGpu(loop,nestedGpu,indent);
            // Under strict reproducibility a device reduction is never emitted. With fallback
            // "error" a throw statement replaces the loop; otherwise the loop is left sequential.
            // If no SumReduction kernel can be built, control falls through to the map-loop checks
            // below.
            if(candidate.HasReduction&&(executionBlock.Intent==ExecutionIntent.Gpu||
                executionBlock.Intent==ExecutionIntent.Accelerate||
                executionBlock.Options.Strategy=="gpu")){
                if(executionBlock!.Options.Reproducibility=="strict"){
                    if(executionBlock.Options.Fallback=="error"){
                        text.Append(new string(' ',indent)).AppendLine(
                            "throw new SsFailure(\"SS4502\",\"Strict reproducibility forbids device reduction reordering.\");");
                        return true;
                    }
                    return false;
                }else if((executionBlock.Options.Backend=="auto"||executionBlock.Options.Backend=="opencl" ||
                    executionBlock.Options.Backend=="cuda")&&
                    new ComputationalKernelBuilder().TryBuild(candidate,out var reduction,out _)&&reduction!=null&&
                    reduction.Kind==ComputationalKernelKind.SumReduction)return EmitComputationalGpuReduction(loop,reduction,indent);
            }
            // The map path requires `var i = start; i < end` or `i <= end`, where the condition's
            // left side is the declared loop variable.
            if(loop.Initializer is not BoundVariableDeclaration initializer||
                loop.Condition is not BoundBinary condition||condition.Left is not BoundVariable conditionVariable||
                conditionVariable.Variable!=initializer.Variable||
                condition.OperatorKind is not(TokenKind.Less or TokenKind.LessEquals))return false;
            // The body must be exactly one indexed assignment into a named variable, which becomes
            // the output.
            if(loop.Body.Statements.Count!=1||loop.Body.Statements[0] is not BoundIndexAssignment assignment||
                assignment.Target is not BoundVariable output)return false;
            var pad=new string(' ',indent);var identifier=nextLoop++;
            var start="__computationalStart"+identifier;var end="__computationalEnd"+identifier;
            text.Append(pad).AppendLine("{");
            text.Append(pad).Append("  int ").Append(start).Append(" = ")
                .Append(Expression(initializer.Initializer)).AppendLine(";");
            // An inclusive bound is turned into an exclusive end. For example, `i <= 9` starting
            // at 0 gives end 10, which is ten iterations.
            text.Append(pad).Append("  int ").Append(end).Append(" = ").Append(Expression(condition.Right));
            if(condition.OperatorKind==TokenKind.LessEquals)text.Append(" + 1");
            text.AppendLine(";");
            // Each array or list input is copied with ToArray, and the variables map is pointed at
            // the copy while the body index and value are rendered. The earlier mapping is then
            // restored, or removed if there was none.
            var runtimeInputsView=new Dictionary<VariableSymbol,string?>();
            var inputCount=0;
            foreach(var input in candidate.Reads.Where(item=>item.ResolvedType.Kind is SemanticType.Array).Distinct()){
                var name="__computationalInput"+identifier+"_"+inputCount++;
                runtimeInputsView[input]=variables.TryGetValue(input,out var mapped)?mapped:null;
                text.Append(pad).Append("  var ").Append(name).Append(" = ")
                    .Append(Name(input)).AppendLine(".ToArray();");
                variables[input]=name;
            }
            var bodyIndex=Expression(assignment.Index);var bodyValue=Expression(assignment.Value);
            foreach(var item in runtimeInputsView){if(item.Value==null)variables.Remove(item.Key);else variables[item.Key]=item.Value;}
            text.Append(pad).Append("  bool __runtimeSafe").Append(identifier).AppendLine("=true;");
            // Storage overlap is checked only for inputs other than the output that share its
            // element type. Any overlap clears the runtime-safe flag.
            foreach(var input in candidate.Reads.Where(item=>item!=output.Variable&&
                item.ResolvedType.Kind is SemanticType.Array&&item.ResolvedType.ElementType.Equals(
                    output.Variable.ResolvedType.ElementType)).Distinct())
                text.Append(pad).Append("  __runtimeSafe").Append(identifier).Append("=__runtimeSafe").Append(identifier)
                    .Append("&&!StorageOverlap(").Append(Name(output.Variable)).Append(',').Append(Name(input))
                    .AppendLine(");");
            // The guard loop evaluates every index once before any write happens. An index outside
            // the output's Count, or a repeated one, clears the flag. For example, indexes 0, 2, 2
            // fail on the second 2 because HashSet.Add returns false.
            if(candidate.RequiresIndexGuard){
                text.Append(pad).Append("  var __guardIndexes").Append(identifier).AppendLine("=new HashSet<int>();");
                text.Append(pad).Append("  for(int ").Append(Name(initializer.Variable)).Append('=').Append(start)
                    .Append(';').Append(Name(initializer.Variable)).Append('<').Append(end).Append(';')
                    .Append(Name(initializer.Variable)).Append("++){int __guardIndex=").Append(bodyIndex)
                    .Append(";if(__guardIndex<0||__guardIndex>=").Append(Name(output.Variable))
                    .Append(".Count||!__guardIndexes").Append(identifier).Append(".Add(__guardIndex))__runtimeSafe")
                    .Append(identifier).AppendLine("=false;}");
            }
            if(deviceIntent&&
                (executionBlock.Options.Backend=="auto"||executionBlock.Options.Backend=="opencl"||
                executionBlock.Options.Backend=="cuda")&&
                new ComputationalKernelBuilder().TryBuild(candidate,out var gpu,out _)&&gpu!=null&&
                gpu.Kind==ComputationalKernelKind.Elementwise)
            {
                // RequiresNativeRuntime is raised once a native kernel is emitted. CUDA is chosen
                // only when the backend is explicitly "cuda"; auto and opencl both use OpenCL.
                RequiresNativeRuntime=true;
                var cuda=executionBlock.Options.Backend=="cuda";
                var backend=cuda?"cuda":"opencl";
                var native=cuda?new ComputationalKernelEmitter().EmitCuda(gpu):
                    new ComputationalKernelEmitter().EmitOpenCl(gpu);
                var execute=gpu.Precision==ComputationalKernelPrecision.Float32?
                    "ExecuteGpuF32":"ExecuteGpu";
                // Keep selection before GPU marshalling so a proven-safe backend failure can exercise CPU fallback.
                text.Append(pad).Append("  string __gpuFailure").Append(identifier).AppendLine("=string.Empty;");
                text.Append(pad).Append("  if(!__runtimeSafe").Append(identifier).Append(")__gpuFailure")
                    .Append(identifier).AppendLine("=\"A runtime alias or scatter guard requires source order.\";");
                // The call is chained with && so an unsafe loop never selects a device, and a
                // refused selection never executes. SelectGpu receives 2 for CUDA or 1 for OpenCL,
                // 1 for Float32 or 2 otherwise, and the element count end minus start.
                text.Append(pad).Append("  bool __gpuExecuted").Append(identifier).Append(" = __runtimeSafe").Append(identifier)
                    .Append("&&SelectGpu(").Append(cuda?"2":"1").Append(',')
                    .Append(gpu.Precision==ComputationalKernelPrecision.Float32?"1":"2").Append(",")
                    .Append(end).Append('-').Append(start).Append(")&&").Append(execute).Append('(').Append(cuda?"2":"1").Append(',')
                    .Append(JsonSerializer.Serialize(backend)).Append(',')
                    .Append(JsonSerializer.Serialize(native)).Append(',').Append(Name(output.Variable))
                    .Append(',').Append(start).Append(',').Append(end)
                    .Append(",out __gpuFailure").Append(identifier);
                // Kernel parameter variables are appended in the order of gpu.Parameters, after
                // the output and range arguments.
                foreach(var parameter in gpu.Parameters)text.Append(',').Append(Name(parameter.Variable));
                text.AppendLine(");");
                // In strict mode a failed or skipped GPU run throws. When the runtime guard
                // failed, the message is the alias or scatter text set above.
                if(executionBlock.Options.Fallback=="error")
                    text.Append(pad).Append("  if(!__gpuExecuted").Append(identifier)
                        .Append(")throw new SsFailure(\"SS4502\",\"Strict GPU execution failed before output commit: \"+__gpuFailure").Append(identifier).AppendLine(");");
                else {
                    // The managed CPU version runs only when the loop was proven safe and the GPU
                    // did not run. The unsafe case re-emits the loop with executionBlock cleared,
                    // so the recursive call finds no candidate and writes a plain sequential loop
                    // in source order.
                    EmitManagedCpuFallback(pad,identifier,start,end,
                        Name(initializer.Variable),Name(output.Variable),bodyIndex,bodyValue,
                        $"!__gpuExecuted{identifier}&&__runtimeSafe{identifier}");
                    text.Append(pad).Append("  if(!__runtimeSafe").Append(identifier).AppendLine("){");
                    var previousEmitterBlock=executionBlock;executionBlock=null;
                    EmitCStyleFor(loop,indent+4);
                    executionBlock=previousEmitterBlock;
                    text.Append(pad).AppendLine("  }");
                }
            }else {
                // Without a GPU kernel, the CPU version runs when the runtime checks pass, and the
                // sequential loop handles the unsafe case as above.
                EmitManagedCpuFallback(pad,identifier,start,end,Name(initializer.Variable),
                    Name(output.Variable),bodyIndex,bodyValue,$"__runtimeSafe{identifier}");
                text.Append(pad).Append("  if(!__runtimeSafe").Append(identifier).AppendLine("){");
                var previousEmitterBlock=executionBlock;executionBlock=null;
                EmitCStyleFor(loop,indent+4);
                executionBlock=previousEmitterBlock;
                text.Append(pad).AppendLine("  }");
            }
            text.Append(pad).AppendLine("}");
            return true;
        }
    }
}
