/*
 * Computes a function's value and its gradient with respect to every parameter in one pass by
 * forward-mode differentiation over the expression tree. Each Dual carries a value plus a
 * derivative array as wide as the argument list. Calls to other supplied functions are evaluated
 * inline with their own parameter scope. The physical dimension of each gradient entry is derived
 * separately from the declared types. Jacobian stacks these gradients, one row per residual.
 */
namespace SS.Compiler;

/// <summary>
/// GradientTypes holds, for each gradient slot, the type of the result divided by that parameter.
/// </summary>
public sealed record DifferentiationResult(double Value, IReadOnlyList<double> Gradient, IReadOnlyList<TypeSymbol> GradientTypes);

public sealed class AutomaticDifferentiator
{
    private readonly IReadOnlyDictionary<string, MathematicalFunction> functions;
    /// <summary>
    /// Functions are looked up by name when an expression calls them, so two supplied functions
    /// with the same name make ToDictionary throw here.
    /// </summary>
    public AutomaticDifferentiator(IEnumerable<MathematicalFunction>? functions=null,StringComparer? comparer=null){this.functions=(functions??[]).ToDictionary(function=>function.Name,comparer??StringComparer.Ordinal);}
    public DifferentiationResult Differentiate(MathematicalFunction function,IReadOnlyList<double> arguments)
    {
        ArgumentNullException.ThrowIfNull(function);ArgumentNullException.ThrowIfNull(arguments);
        if(arguments.Count!=function.Parameters.Count)throw new ArgumentException($"Function '{function.Name}' expects {function.Parameters.Count} argument(s).",nameof(arguments));
        var values=new Dictionary<string,Dual>(StringComparer.Ordinal);
        // Each argument is seeded with a unit derivative in its own slot, so with two arguments
        // the first gets [1,0] and the second [0,1].
        for(int i=0;i<arguments.Count;i++){var derivative=new double[arguments.Count];derivative[i]=1;values.Add(function.Parameters[i].Name,new Dual(arguments[i],derivative));}
        var result=Evaluate(function.Expression,values,arguments.Count,[]);
        // Each entry is the result's dimension divided by that parameter's, giving the unit of the
        // matching gradient slot.
        var grads=function.Parameters.Select(parameter=>DerivativeType(function.ResultType,parameter.ResolvedType)).ToArray();
        return new DifferentiationResult(result.Value,Array.AsReadOnly(result.Derivative),Array.AsReadOnly(grads));
    }
    public (double[] Residual,double[,] Jacobian) Jacobian(IReadOnlyList<MathematicalFunction> residuals,IReadOnlyList<double> arguments)
    {
        ArgumentNullException.ThrowIfNull(residuals);ArgumentNullException.ThrowIfNull(arguments);
        var value=new double[residuals.Count];var jacobian=new double[residuals.Count,arguments.Count];
        // Every residual is differentiated against the same argument list, so each must declare
        // exactly arguments.Count parameters; row r of the Jacobian is residual r's gradient.
        for(int r=0;r<residuals.Count;r++){var d=Differentiate(residuals[r],arguments);value[r]=d.Value;for(int c=0;c<arguments.Count;c++)jacobian[r,c]=d.Gradient[c];}
        return(value,jacobian);
    }
    private Dual Evaluate(MathematicalNode node,IReadOnlyDictionary<string,Dual> values,int width,HashSet<string> callStack)=>node.Kind switch
    {
        MathematicalNodeKind.Constant=>new Dual(node.Constant!.Value,new double[width]),
        MathematicalNodeKind.Variable=>values.TryGetValue(node.Name!,out var value)?value:throw new InvalidOperationException($"No value was supplied for mathematical variable '{node.Name}'."),
        MathematicalNodeKind.Unary=>EvaluateUnary(node,Evaluate(node.Inputs[0],values,width,callStack)),
        MathematicalNodeKind.Binary=>EvaluateBinary(node,values,width,callStack),
        MathematicalNodeKind.Call=>EvaluateCall(node,values,width,callStack),
        _=>throw Unsupported(node)
    };

    private static Dual EvaluateUnary(MathematicalNode node,Dual operand)=>node.Operator switch
    {
        TokenKind.Plus=>operand,
        TokenKind.Minus=>new Dual(-operand.Value,Scale(operand.Derivative,-1)),
        _=>throw Unsupported(node)
    };

    private Dual EvaluateBinary(MathematicalNode node,IReadOnlyDictionary<string,Dual> values,int width,HashSet<string> callStack)
    {
        var left=Evaluate(node.Inputs[0],values,width,callStack);var right=Evaluate(node.Inputs[1],values,width,callStack);
        return node.Operator switch{
            TokenKind.Plus=>new Dual(left.Value+right.Value,Combine(left.Derivative,right.Derivative,1,1)),
            TokenKind.Minus=>new Dual(left.Value-right.Value,Combine(left.Derivative,right.Derivative,1,-1)),
            TokenKind.Star=>new Dual(left.Value*right.Value,Combine(left.Derivative,right.Derivative,right.Value,left.Value)),
            TokenKind.Slash=>right.Value is 0?throw Unsupported(node):new Dual(left.Value/right.Value,Combine(left.Derivative,right.Derivative,1/right.Value,-left.Value/(right.Value*right.Value))),
            TokenKind.Caret when node.Inputs[1].Kind is MathematicalNodeKind.Constant=>Power(left,right.Value),
            _=>throw Unsupported(node)};
    }

    private Dual EvaluateCall(MathematicalNode node,IReadOnlyDictionary<string,Dual> values,int width,HashSet<string> callStack)
    {
        if(string.Equals(node.Name,"sqrt",StringComparison.Ordinal))
        {
            var value=Evaluate(node.Inputs[0],values,width,callStack);
            // Zero is rejected as well as negatives, since the derivative 0.5/root would be
            // infinite there.
            if(value.Value<=0)throw new ArithmeticException("Differentiated square root requires a positive value.");
            var root=Math.Sqrt(value.Value);
            return new Dual(root,Scale(value.Derivative,.5/root));
        }
        if(!functions.TryGetValue(node.Name!,out var function))throw new InvalidOperationException($"Mathematical function '{node.Name}' was not supplied for composition.");
        // Arguments are evaluated in the caller's scope before the callee is entered, so they do
        // not count toward the recursion check.
        var args=node.Inputs.Select(input=>Evaluate(input,values,width,callStack)).ToArray();
        // The name stays on the stack only while the body is evaluated, so f(x)+f(y) is allowed
        // but a body that reaches f again throws.
        if(!callStack.Add(function.Name))throw new InvalidOperationException($"Recursive mathematical function '{function.Name}' cannot be differentiated.");
        try
        {
            var scoped=new Dictionary<string,Dual>(StringComparer.Ordinal);
            for(int i=0;i<function.Parameters.Count;i++)scoped.Add(function.Parameters[i].Name,args[i]);
            return Evaluate(function.Expression,scoped,width,callStack);
        }
        finally{callStack.Remove(function.Name);}
    }

    private static Dual Power(Dual value,double exponent)
    {
        var result=Math.Pow(value.Value,exponent);
        if(!double.IsFinite(result))throw new ArithmeticException("Differentiated power produced a non-finite value.");
        // Power rule: for value 3 and exponent 2, the result is 9 and the derivative is scaled by
        // 2·3 = 6.
        return new Dual(result,Scale(value.Derivative,exponent*Math.Pow(value.Value,exponent-1)));
    }
    private static double[] Combine(double[] left,double[] right,double leftScale,double rightScale)
    {
        // The output width follows left, and both operands share the width set in Differentiate.
        var result=new double[left.Length];for(int i=0;i<result.Length;i++)result[i]=left[i]*leftScale+right[i]*rightScale;return result;
    }
    private static double[] Scale(double[] values,double scale)=>values.Select(value=>value*scale).ToArray();
    private static TypeSymbol DerivativeType(TypeSymbol result,TypeSymbol parameter)
    {
        var numerator=result.Kind is SemanticType.Quantity?result.Dimension:PhysicalDimension.Dimensionless;
        var denominator=parameter.Kind is SemanticType.Quantity?parameter.Dimension:PhysicalDimension.Dimensionless;
        var dimension=numerator.Divide(denominator);
        // A ratio that cancels to dimensionless is reported as a plain double instead of a
        // quantity.
        return dimension==PhysicalDimension.Dimensionless?TypeSymbol.Double:TypeSymbol.Quantity(dimension,QuantityKind.Linear,null,null);
    }
    private static NotSupportedException Unsupported(MathematicalNode node)=>new($"Mathematical operation at {node.Span.Start.Line}:{node.Span.Start.Column} is not differentiable by the current graph evaluator.");
    private sealed record Dual(double Value,double[] Derivative);
}
