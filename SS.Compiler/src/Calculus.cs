/*
 * Computes definite integrals with composite Simpson's rule, either at a fixed even interval count
 * or by doubling the count until a Richardson error estimate meets a tolerance. Double and triple
 * integrals nest the one-dimensional adaptive routine, so each inner integral's value becomes the
 * integrand of the next outer one. Every sample passes through Sample, which counts it and rejects
 * nonfinite values.
 */
namespace SS.Compiler;

public sealed record CalculusResult(double Value, double ErrorEstimate, int Evaluations, bool Converged, string Diagnostic);
public static class NumericalCalculus
{
    public static CalculusResult IntegrateFixed(Func<double,double> function, double lower, double upper, int intervals)
    {
        Validate(function,lower,upper);
        // An odd count is rejected because Simpson's weights work on pairs of intervals. The
        // result carries a NaN error estimate and is always reported as converged.
        if(intervals<2 || intervals%2!=0) throw new SymbolicException("SS4610","Fixed Simpson quadrature requires a positive even interval count.");
        int evaluations=0; double value=Simpson(function,lower,upper,intervals,ref evaluations);
        return new CalculusResult(value,double.NaN,evaluations,true,"Fixed composite Simpson rule completed; no adaptive error claim is made.");
    }
    public static CalculusResult IntegrateAdaptive(Func<double,double> function,double lower,double upper,double absoluteTolerance,double relativeTolerance,int maximumRefinements=20)
    {
        Validate(function,lower,upper);
        // The convergence test passes when either the absolute or the relative bound is met, so
        // one zero tolerance only switches that bound off.
        if(absoluteTolerance<0 || relativeTolerance<0 || (absoluteTolerance==0&&relativeTolerance==0)) throw new SymbolicException("SS4610","At least one integration tolerance must be positive.");
        // With at most 28 doublings the count peaks at 2^29 intervals, and the running evaluation
        // total stays below int's limit.
        if(maximumRefinements<=0 || maximumRefinements>28) throw new SymbolicException("SS4610","Maximum refinements must be between 1 and 28.");
        int evaluations=0; int intervals=2; double coarse=Simpson(function,lower,upper,intervals,ref evaluations); double error=double.PositiveInfinity;
        for(int refinement=0; refinement<maximumRefinements; refinement+=1)
        {
            intervals*=2; double fine=Simpson(function,lower,upper,intervals,ref evaluations);
            // Simpson's error shrinks about sixteenfold when the step halves, so (fine-coarse)/15
            // estimates the error left in fine, and adding that term extrapolates. For example,
            // coarse 1.000 and fine 0.985 give error 0.001 and corrected 0.984.
            error=Math.Abs(fine-coarse)/15.0; double corrected=fine+(fine-coarse)/15.0;
            if(error<=Math.Max(absoluteTolerance,relativeTolerance*Math.Abs(corrected))) return new CalculusResult(corrected,error,evaluations,true,"Adaptive Simpson tolerance satisfied.");
            coarse=fine;
        }
        // Once the limit is reached, the last fine estimate is returned uncorrected, with
        // Converged set to false.
        return new CalculusResult(coarse,error,evaluations,false,"Adaptive Simpson reached the refinement limit.");
    }
    public static CalculusResult IntegrateRectangle(Func<double,double,double> function,double xLower,double xUpper,double yLower,double yUpper,double tolerance,int maximumRefinements=14)
    {
        // The inner y integral runs at a quarter of the tolerance, used as both absolute and
        // relative bound; its Value feeds the outer integrand and its Converged flag the result.
        ArgumentNullException.ThrowIfNull(function); var inner=true; var r=IntegrateAdaptive(x=>Inner(IntegrateAdaptive(y=>function(x,y),yLower,yUpper,tolerance*0.25,tolerance*0.25,maximumRefinements),ref inner),xLower,xUpper,tolerance,tolerance,maximumRefinements);
        return Nested(r,inner,"Nested adaptive rectangular quadrature: ");
    }
    public static CalculusResult IntegrateBox(Func<double,double,double,double> function,double xLower,double xUpper,double yLower,double yUpper,double zLower,double zUpper,double tolerance,int maximumRefinements=12)
    {
        ArgumentNullException.ThrowIfNull(function); var inner=true; var r=IntegrateAdaptive(x=>Inner(IntegrateAdaptive(y=>Inner(IntegrateAdaptive(z=>function(x,y,z),zLower,zUpper,tolerance*0.125,tolerance*0.125,maximumRefinements),ref inner),yLower,yUpper,tolerance*0.25,tolerance*0.25,maximumRefinements),ref inner),xLower,xUpper,tolerance,tolerance,maximumRefinements);
        return Nested(r,inner,"Nested adaptive box quadrature: ");
    }
    public static CalculusResult IntegrateTransformed(Func<double,double,double> function,Func<double,double,(double X,double Y,double Jacobian)> transform,double uLower,double uUpper,double vLower,double vUpper,double tolerance)
    {
        // Each sample maps (u,v) to (X,Y) and scales the integrand by the Jacobian. A negative or
        // nonfinite Jacobian raises SS4612 out through both nested calls.
        ArgumentNullException.ThrowIfNull(transform); return IntegrateRectangle((u,v)=>{ var point=transform(u,v); if(!double.IsFinite(point.Jacobian)||point.Jacobian<0) throw new SymbolicException("SS4612","A coordinate transform must have a finite nonnegative Jacobian and preserve orientation on the integration domain."); return function(point.X,point.Y)*point.Jacobian; },uLower,uUpper,vLower,vUpper,tolerance);
    }
    private static double Inner(CalculusResult result,ref bool converged) { converged&=result.Converged; return result.Value; }
    /// <summary>
    /// A nested integral converges only when the outer one and every inner one did.
    /// </summary>
    private static CalculusResult Nested(CalculusResult outer,bool inner,string prefix) => outer with { Converged=outer.Converged&&inner, Diagnostic=prefix+(inner?outer.Diagnostic:"an inner integral reached the refinement limit.") };
    /// <summary>
    /// Reversed, equal or infinite bounds are rejected, so every routine works on a finite,
    /// strictly positive width.
    /// </summary>
    private static void Validate(Func<double,double> function,double lower,double upper) { ArgumentNullException.ThrowIfNull(function); if(!double.IsFinite(lower)||!double.IsFinite(upper)||upper<=lower) throw new SymbolicException("SS4610","Integration bounds must be finite and increasing."); }
    /// <summary>
    /// Endpoints get weight 1 and interior points alternate between 4 and 2, and the sum is scaled
    /// by width/3. With 4 intervals the weights are 1,4,2,4,1 over 5 samples.
    /// </summary>
    private static double Simpson(Func<double,double> function,double lower,double upper,int intervals,ref int evaluations)
    { double width=(upper-lower)/intervals; double total=Sample(function,lower,ref evaluations)+Sample(function,upper,ref evaluations); for(int i=1;i<intervals;i+=1) total+=(i%2==0?2.0:4.0)*Sample(function,lower+i*width,ref evaluations); return total*width/3.0; }
    /// <summary>
    /// The count rises before the call, so a throwing or nonfinite sample is still counted.
    /// </summary>
    private static double Sample(Func<double,double> function,double argument,ref int evaluations)
    { evaluations+=1; double value=function(argument); if(!double.IsFinite(value)) throw new SymbolicException("SS4611","The integrand produced a nonfinite value; split the domain or use a qualified singular rule."); return value; }
}
