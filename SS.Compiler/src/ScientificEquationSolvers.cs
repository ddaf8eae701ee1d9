/*
 * Provides numerical solvers for ordinary and differential-algebraic equations, two-point
 * boundary-value problems, simple 1D partial differential equations and integral equations of the
 * second kind. Each solver returns an EquationSolution holding grid points, state rows, a finished
 * flag, a work count, an error and residual figure, a method tag and a message. Rk4 drives the
 * explicit ODE stepper, event bisection and shooting. SolveDense performs every linear solve for
 * the Newton iterations, Poisson and Fredholm systems. Bad input or a failed linear or algebraic
 * solve throws EquationException with an SS47xx code.
 */
namespace SS.Compiler;

public static class ScientificEquationSolvers
{
    /// <summary>
    /// Estimates error by step doubling: one RK4 step of size h is compared with two of size h/2,
    /// and the two-half-step result is kept when the step is accepted.
    /// </summary>
    public static EquationSolution SolveExplicitOde(Func<double,double[],double[]> rate, double[] initial,double start,double end,double initialStep,double absoluteTolerance,double relativeTolerance,int maximumSteps,Func<double,double[],double>? eventFunction=null)
    {
        ValidateEvolution(initial,start,end,initialStep,absoluteTolerance,relativeTolerance,maximumSteps);
        var times=new List<double>{start}; var states=new List<double[]>{(double[])initial.Clone()};
        // consumed counts attempted steps, so rejected steps also use up maximumSteps;
        // previousEvent is 0 when no event function is given.
        double time=start,step=initialStep,err=0,previousEvent=eventFunction?.Invoke(time,initial)??0; int consumed=0;
        while(time<end&&consumed++<maximumSteps)
        {
            // Clamping to end-time stops the last step from overshooting the interval.
            step=Math.Min(step,end-time); var full=Rk4(rate,time,states[^1],step); var half=Rk4(rate,time,states[^1],step/2); var halfTwice=Rk4(rate,time+step/2,half,step/2);
            // Dividing by 15 (2^4-1) turns the gap between the two RK4 results into a Richardson
            // estimate for fourth order; err<=1 means within tolerance.
            err=NormalizedDifference(full,halfTwice,absoluteTolerance,relativeTolerance,15);
            if(!double.IsFinite(err))throw new EquationException("SS4711","ODE produced a non-finite error estimate.");
            // A rejected step retries from the same time with a smaller h, shrinking by at least a
            // factor of 0.1; err=32 gives 0.8*32^-0.2=0.4.
            if(err>1){step*=Math.Max(.1,.8*Math.Pow(err,-.2));continue;}
            var next=time+step;
            // A sign change or exact zero of the event function brackets an event; bisection
            // refines it and the solve ends there as finished, with the residual set to |event| at
            // the located point.
            if(eventFunction is not null){var ev=eventFunction(next,halfTwice);if(previousEvent==0||ev==0||Math.Sign(previousEvent)!=Math.Sign(ev)){var localized=LocalizeEvent(rate,eventFunction,time,states[^1],next,halfTwice,absoluteTolerance,60);times.Add(localized.Time);states.Add(localized.State);return new([.. times],[.. states],true,consumed,err,Math.Abs(eventFunction(localized.Time,localized.State)),"ss.ode.rk45","Event localized within the requested absolute tolerance.");}previousEvent=ev;}
            // A near-zero err would make err^-0.2 huge, so the step simply doubles; otherwise
            // growth stays within [0.5,2], e.g. err=0.5 gives about 1.03.
            time=next;times.Add(time);states.Add(halfTwice);step*=err<=1e-12?2:Math.Clamp(.9*Math.Pow(err,-.2),.5,2);
        }
        bool finished=time>=end;return new([.. times],[.. states],finished,consumed,err,0,"ss.ode.rk45",finished?"ODE reached the requested end time.":"ODE reached the step limit before the end time.");
    }
    /// <summary>
    /// Backward Euler: each step solves y - y_prev - h*f(t_next,y) = 0 by Newton iteration,
    /// starting from an RK4 predictor.
    /// </summary>
    public static EquationSolution SolveImplicitOde(Func<double,double[],double[]> rate,double[] initial,double start,double end,double step,double tolerance,int maximumSteps,int maximumNewtonIterations)
    {
        ValidateEvolution(initial,start,end,step,tolerance,0,maximumSteps);if(maximumNewtonIterations<=0)throw new EquationException("SS4707","Newton iteration budget must be positive.");
        var times=new List<double>{start};var states=new List<double[]>{(double[])initial.Clone()};double time=start,error=0;int evaluations=0;
        // The budget counts accepted steps here, not rate evaluations.
        while(time<end&&states.Count-1<maximumSteps)
        {
            // Rk4 returns a new array, so updating iterate in place leaves stored states
            // unchanged.
            double h=Math.Min(step,end-time),next=time+h;var previous=states[^1];var iterate=Rk4(rate,time,previous,h);bool converged=false;
            for(int it=0;it<maximumNewtonIterations;it++)
            {
                evaluations++;var f=rate(next,iterate);EnsureDimension(f,iterate.Length);
                var residual=iterate.Zip(previous,(i,p)=>i-p).ToArray();
                for(int i=0;i<residual.Length;i++)residual[i]-=h*f[i];
                error=Norm(residual);if(error<=tolerance){converged=true;break;}
                // NumericalJacobian already returns I - h*df/dy, the Jacobian of the residual, so
                // this solves J*delta = -residual.
                var jacobian=NumericalJacobian(rate,next,iterate,h);var delta=SolveDense(jacobian,residual.Select(v=>-v).ToArray());for(int i=0;i<iterate.Length;i++)iterate[i]+=delta[i];
            }
            // The failing step is not recorded; the result ends at the last accepted time.
            if(!converged)return new([.. times],[.. states],false,evaluations,error,error,"ss.ode.implicit-euler","Newton iteration failed to converge; the step was rejected.");
            time=next;times.Add(time);states.Add(iterate);
        }
        bool finished=time>=end;return new([.. times],[.. states],finished,evaluations,error,error,"ss.ode.implicit-euler",finished?"Implicit ODE reached the requested end time.":"Implicit ODE reached the step limit.");
    }
    /// <summary>
    /// Handles the semi-explicit index-1 form: y' = differential(t,y,z) advanced by explicit Euler,
    /// then z re-solved by Newton so algebraic(t,y,z)=0. Each stored row is y followed by z.
    /// </summary>
    public static EquationSolution SolveIndexOneDae(Func<double,double[],double[],double[]> differential,Func<double,double[],double[],double[]> algebraic,double[] initialDifferential,double[] algebraicGuess,double start,double end,double step,double tolerance,int maximumSteps)
    {
        ValidateEvolution(initialDifferential,start,end,step,tolerance,0,maximumSteps);if(algebraicGuess.Length==0)throw new EquationException("SS4707","DAE algebraic state cannot be empty.");
        // The initial z is made consistent before the first row is stored; a failure here throws
        // instead of returning a result.
        var times=new List<double>{start};var states=new List<double[]>();var y=(double[])initialDifferential.Clone();var z=(double[])algebraicGuess.Clone();z=SolveAlgebraic(algebraic,start,y,z,tolerance,24);states.Add([.. y,.. z]);
        double time=start;int evaluations=0;double residual=Norm(algebraic(time,y,z));
        while(time<end&&evaluations++<maximumSteps)
        {
            // y and z are updated in place, but each stored row is a fresh concatenated array, so
            // earlier rows do not change.
            double h=Math.Min(step,end-time);var dy=differential(time,y,z);EnsureDimension(dy,y.Length);for(int i=0;i<y.Length;i++)y[i]+=h*dy[i];time+=h;
            // On algebraic failure, time and y have already moved forward but nothing is stored,
            // and the residual reported is the previous step's.
            try{z=SolveAlgebraic(algebraic,time,y,z,tolerance,24);}catch(EquationException){return new([.. times],[.. states],false,evaluations,residual,residual,"ss.dae.index1","Index-1 algebraic solve failed.");}
            residual=Norm(algebraic(time,y,z));times.Add(time);states.Add([.. y,.. z]);
        }
        bool finished=time>=end;return new([.. times],[.. states],finished,evaluations,residual,residual,"ss.dae.index1",finished?"Index-1 DAE reached the requested end time.":"Index-1 DAE reached the step limit.");
    }
    /// <summary>
    /// Secant shooting for y''=f(x,y,y') with y(lower)=leftValue and y(upper)=rightValue. Each
    /// slope guess is integrated across the mesh, and the slope is updated from the right-end
    /// misses. Example: slopes 0 and 1 with misses 2 and -1 give 1 - (-1)(1)/(-3) ≈ 0.667.
    /// </summary>
    public static EquationSolution SolveBoundaryValue(Func<double,double,double,double> secondDerivative,double lower,double upper,double leftValue,double rightValue,double firstSlope,double secondSlope,int intervals,double tolerance,int maximumIterations)
    {
        if(!(upper>lower)||intervals<2||tolerance<=0||maximumIterations<=0)throw new EquationException("SS4707","BVP bounds, mesh and budgets are invalid.");
        var (xValues,profile)=Shoot(secondDerivative,lower,upper,leftValue,firstSlope,intervals);
        // The first slope's miss is computed once; later iterations reuse r1 as r0.
        double r0=profile[^1][0]-rightValue;
        for(int iter=1;iter<=maximumIterations;iter++)
        {
            var (x,p)=Shoot(secondDerivative,lower,upper,leftValue,secondSlope,intervals);double r1=p[^1][0]-rightValue;
            // Only on success is each profile row reduced to its value; the other returns keep
            // [value, slope] pairs.
            if(Math.Abs(r1)<=tolerance)return new(x,p.Select(v=>new[]{v[0]}).ToArray(),true,iter,Math.Abs(r1),Math.Abs(r1),"ss.bvp.shooting","BVP boundary residual tolerance satisfied.");
            // Equal misses would make the secant update divide by zero.
            double denominator=r1-r0;if(Math.Abs(denominator)<=double.Epsilon)return new(x,p,false,iter,Math.Abs(r1),Math.Abs(r1),"ss.bvp.shooting","BVP shooting slopes are ill-conditioned.");
            double next=secondSlope-r1*(secondSlope-firstSlope)/denominator;firstSlope=secondSlope;secondSlope=next;r0=r1;xValues=x;profile=p;
        }
        return new(xValues,profile,false,maximumIterations,Math.Abs(r0),Math.Abs(r0),"ss.bvp.shooting","BVP shooting reached the iteration limit.");
    }
    /// <summary>
    /// Uses the sign of b²-4ac for a·u_xx + b·u_xy + c·u_yy. Example: Laplace (1,0,1) gives -4
    /// (elliptic), heat (1,0,0) gives 0 (parabolic), wave (1,0,-1) gives 4 (hyperbolic).
    /// </summary>
    public static PdeClassification ClassifyPde(double a,double b,double c)
    {
        if(!new[]{a,b,c}.All(double.IsFinite)||a==0&&b==0&&c==0)throw new EquationException("SS4708","PDE principal coefficients must be finite and nonzero as a family.");
        double discriminant=b*b-4*a*c;return discriminant<0?PdeClassification.Elliptic:discriminant>0?PdeClassification.Hyperbolic:PdeClassification.Parabolic;
    }
    /// <summary>
    /// Solves -u''=source with central differences: the tridiagonal system (2,-1,-1) has right side
    /// h²·source at interior nodes. Example: intervals=4 gives three unknowns at lower+h, +2h and
    /// +3h.
    /// </summary>
    public static EquationSolution SolvePoisson1D(Func<double,double> source,double lower,double upper,double leftValue,double rightValue,int intervals)
    {
        if(!(upper>lower)||intervals<2)throw new EquationException("SS4707","Poisson bounds require at least two intervals.");int unknowns=intervals-1;double h=(upper-lower)/intervals;
        var matrix=new double[unknowns,unknowns];var right=new double[unknowns];
        for(int i=0;i<unknowns;i++){matrix[i,i]=2;if(i>0)matrix[i,i-1]=-1;if(i+1<unknowns)matrix[i,i+1]=-1;right[i]=h*h*source(lower+(i+1)*h);}
        // The known boundary values move to the right side of the first and last interior
        // equations.
        right[0]+=leftValue;right[^1]+=rightValue;var interior=SolveDense(matrix,right);var x=Enumerable.Range(0,intervals+1).Select(i=>lower+i*h).ToArray();
        var profile=new double[intervals+1][];profile[0]=[leftValue];profile[^1]=[rightValue];for(int i=0;i<unknowns;i++)profile[i+1]=[interior[i]];
        // The residual measures how well the linear system was solved, not the discretization
        // error.
        double residual=DenseResidual(matrix,interior,right);return new(x,profile,true,1,residual,residual,"ss.pde.finite-difference","Elliptic finite-difference system solved.");
    }
    /// <summary>
    /// Explicit FTCS scheme on a uniform grid with fixed Dirichlet ends.
    /// </summary>
    public static EquationSolution SolveHeat1D(double[] initial,double length,double duration,double diffusivity,double timeStep,double leftValue,double rightValue)
    {
        if(initial.Length<3||length<=0||duration<=0||diffusivity<=0||timeStep<=0)throw new EquationException("SS4707","Heat-equation dimensions and scales must be positive.");
        // Requires r=α·Δt/Δx² ≤ 0.5. Example: 11 points on length 1 give Δx=0.1, so with α=1 Δt
        // must be at most 0.005. A shorter final step only lowers r.
        double dx=length/(initial.Length-1);if(diffusivity*timeStep/(dx*dx)>.5)throw new EquationException("SS4709","Explicit heat step violates the CFL stability limit.");
        // The first stored row is a clone with its endpoints replaced by the boundary values.
        var times=new List<double>{0};var values=new List<double[]>{(double[])initial.Clone()};values[0][0]=leftValue;values[0][^1]=rightValue;double t=0;
        // Each new row is built only from the previous row, so updates within a step do not feed
        // into each other.
        while(t<duration){double h=Math.Min(timeStep,duration-t),r=diffusivity*h/(dx*dx);var next=(double[])values[^1].Clone();for(int i=1;i<next.Length-1;i++)next[i]=values[^1][i]+r*(values[^1][i-1]-2*values[^1][i]+values[^1][i+1]);next[0]=leftValue;next[^1]=rightValue;t+=h;times.Add(t);values.Add(next);}
        return new([.. times],[.. values],true,values.Count-1,0,0,"ss.pde.finite-difference","Parabolic explicit solve satisfied the CFL limit.");
    }
    /// <summary>
    /// Nyström discretization of u(x) - λ∫K(x,s)u(s)ds = f(x) with trapezoid weights, solved as one
    /// dense system on the grid nodes.
    /// </summary>
    public static EquationSolution SolveFredholm(Func<double,double> forcing,Func<double,double,double> kernel,double lambda,double lower,double upper,int intervals)
    {
        if(!(upper>lower)||intervals<2||!double.IsFinite(lambda))throw new EquationException("SS4707","Fredholm domain and discretization are invalid.");
        int n=intervals+1;double h=(upper-lower)/intervals;var x=Enumerable.Range(0,n).Select(i=>lower+i*h).ToArray();var matrix=new double[n,n];var right=new double[n];
        // Trapezoid weights: h/2 at the two end nodes and h inside.
        for(int i=0;i<n;i++){right[i]=forcing(x[i]);for(int j=0;j<n;j++){double k=kernel(x[i],x[j]);if(!double.IsFinite(k))throw new EquationException("SS4712","Singular or non-finite integral kernels are unsupported.");double w=j==0||j==n-1?h/2:h;matrix[i,j]=(i==j?1:0)-lambda*w*k;}}
        var values=SolveDense(matrix,right);double residual=DenseResidual(matrix,values,right);
        return new(x,values.Select(v=>new[]{v}).ToArray(),true,1,residual,residual,"ss.integral.nystrom","Fredholm Nyström system solved.");
    }
    /// <summary>
    /// Marches a second-kind Volterra equation node by node with trapezoid weights: the first node
    /// and the diagonal term get h/2, the nodes between h, and the diagonal term is moved to the
    /// left side. At n=0 the integral is empty, so y0 = f(x0).
    /// </summary>
    public static EquationSolution SolveVolterra(Func<double,double> forcing,Func<double,double,double> kernel,double lambda,double lower,double upper,int intervals)
    {
        if(!(upper>lower)||intervals<1)throw new EquationException("SS4707","Volterra domain and discretization are invalid.");double h=(upper-lower)/intervals;var x=Enumerable.Range(0,intervals+1).Select(i=>lower+i*h).ToArray();var y=new double[intervals+1];
        // kAt is the coefficient of y[n] after the diagonal term is moved over; near zero, the
        // division would blow up.
        for(int n=0;n<=intervals;n++){double sum=0;for(int j=0;j<n;j++){double k=kernel(x[n],x[j]);if(!double.IsFinite(k))throw new EquationException("SS4712","Singular or non-finite integral kernels are unsupported.");sum+=(j==0?h/2:h)*k*y[j];}if(n==0){y[0]=forcing(x[0]);continue;}double kernelEnd=kernel(x[n],x[n]),kAt=1-lambda*h*kernelEnd/2;if(Math.Abs(kAt)<1e-14)throw new EquationException("SS4712","Volterra diagonal is singular.");y[n]=(forcing(x[n])+lambda*sum)/kAt;}
        // The error slot carries the step width h; the residual is reported as 0.
        return new(x,y.Select(v=>new[]{v}).ToArray(),true,intervals,h,0,"ss.integral.volterra","Volterra product integration completed.");
    }
    /// <summary>
    /// At least one tolerance must be positive. The implicit and DAE solvers pass relative
    /// tolerance 0, so their tolerance must be positive.
    /// </summary>
    static void ValidateEvolution(double[] initial,double start,double end,double step,double absoluteTolerance,double relativeTolerance,int maximumSteps){if(initial.Length==0||initial.Any(v=>!double.IsFinite(v))||!double.IsFinite(start)||!double.IsFinite(end)||end<=start||step<=0||absoluteTolerance<0||relativeTolerance<0||absoluteTolerance+relativeTolerance<=0||maximumSteps<=0)throw new EquationException("SS4707","Evolution initial state, interval, tolerance and budgets are invalid.");}
    /// <summary>
    /// Classic fourth-order Runge-Kutta step; every stage is checked for dimension and finiteness.
    /// </summary>
    static double[] Rk4(Func<double,double[],double[]> rate,double t,double[] y,double h)
    {
        var k1=rate(t,y);EnsureDimension(k1,y.Length);var k2=rate(t+h/2,Add(y,k1,h/2));EnsureDimension(k2,y.Length);var k3=rate(t+h/2,Add(y,k2,h/2));EnsureDimension(k3,y.Length);var k4=rate(t+h,Add(y,k3,h));EnsureDimension(k4,y.Length);
        return Enumerable.Range(0,y.Length).Select(i=>y[i]+h*(k1[i]+2*k2[i]+2*k3[i]+k4[i])/6).ToArray();
    }
    static double[] Add(double[] state,double[] rate,double scale)=>state.Zip(rate,(s,r)=>s+scale*r).ToArray();
    /// <summary>
    /// Rejects callback output of the wrong length or containing NaN or infinity.
    /// </summary>
    static void EnsureDimension(double[] value,int expected){if(value.Length!=expected||value.Any(v=>!double.IsFinite(v)))throw new EquationException("SS4711","Equation callback returned an invalid state dimension or non-finite value.");}
    /// <summary>
    /// Returns the largest component gap scaled by divisor·max(abs, rel·max|a|,|b|). Example:
    /// abs=1e-6, rel=1e-3, 2.0 vs 2.0003 gives 3e-4/(15·2.0003e-3) ≈ 0.01.
    /// </summary>
    static double NormalizedDifference(double[] a,double[] b,double abs,double rel,double divisor){double maximum=0;for(int i=0;i<a.Length;i++)maximum=Math.Max(maximum,Math.Abs(a[i]-b[i])/(divisor*Math.Max(abs,rel*Math.Max(Math.Abs(a[i]),Math.Abs(b[i])))));return maximum;}
    /// <summary>
    /// Bisects the bracketing interval. Each midpoint state comes from one RK4 step from the
    /// current left bracket. The right end is returned, so the event has been reached or crossed.
    /// </summary>
    static (double Time,double[] State) LocalizeEvent(Func<double,double[],double[]> rate,Func<double,double[],double> eventFunction,double leftTime,double[] leftState,double rightTime,double[] rightState,double tolerance,int budget)
    {
        double left=eventFunction(leftTime,leftState);for(int i=0;i<budget&&rightTime-leftTime>tolerance;i++)
        {
            double middle=(leftTime+rightTime)/2,h=middle-leftTime;var state=Rk4(rate,leftTime,leftState,h);double value=eventFunction(middle,state);
            if(value==0||Math.Sign(left)!=Math.Sign(value)){rightTime=middle;rightState=state;}else{leftTime=middle;leftState=state;left=value;}
        }
        return (rightTime,rightState);
    }
    /// <summary>
    /// Forward-difference approximation of I - step·∂rate/∂state, with each perturbation scaled by
    /// max(1,|state|).
    /// </summary>
    static double[,] NumericalJacobian(Func<double,double[],double[]> rate,double time,double[] state,double step)
    {
        int n=state.Length;var result=new double[n,n];var baseline=rate(time,state);
        for(int column=0;column<n;column++)
        {
            double epsilon=1.4901161193847656e-8*Math.Max(1,Math.Abs(state[column]));var varied=(double[])state.Clone();varied[column]+=epsilon;var evaluated=rate(time,varied);EnsureDimension(evaluated,n);
            for(int row=0;row<n;row++)result[row,column]=(row==column?1:0)-step*(evaluated[row]-baseline[row])/epsilon;
        }
        return result;
    }
    /// <summary>
    /// Newton iteration on z alone, with y fixed and a forward-difference Jacobian of the algebraic
    /// residual. It returns on the first norm within tolerance or throws SS4713 after the budget.
    /// </summary>
    static double[] SolveAlgebraic(Func<double,double[],double[],double[]> algebraic,double time,double[] differential,double[] initial,double tolerance,int budget)
    {
        var z=(double[])initial.Clone();for(int iteration=0;iteration<budget;iteration++){var residual=algebraic(time,differential,z);EnsureDimension(residual,z.Length);if(Norm(residual)<=tolerance)return z;int n=z.Length;var jacobian=new double[n,n];for(int column=0;column<n;column++){double epsilon=1.4901161193847656e-8*Math.Max(1,Math.Abs(z[column]));var varied=(double[])z.Clone();varied[column]+=epsilon;var evaluated=algebraic(time,differential,varied);EnsureDimension(evaluated,n);for(int row=0;row<n;row++)jacobian[row,column]=(evaluated[row]-residual[row])/epsilon;}var delta=SolveDense(jacobian,residual.Select(v=>-v).ToArray());for(int i=0;i<n;i++)z[i]+=delta[i];}
        throw new EquationException("SS4713","Algebraic Newton initialization did not converge.");
    }
    /// <summary>
    /// Rewrites y''=f as the system [y,y'] and takes one RK4 step per mesh interval from the given
    /// value and slope.
    /// </summary>
    static (double[] X,double[][] Profile) Shoot(Func<double,double,double,double> acceleration,double lower,double upper,double value,double slope,int intervals)
    {double h=(upper-lower)/intervals;var x=Enumerable.Range(0,intervals+1).Select(i=>lower+i*h).ToArray();var profile=new double[intervals+1][];profile[0]=[value,slope];for(int i=0;i<intervals;i++){var y=profile[i];Func<double,double[],double[]> rhs=(t,v)=>[v[1],acceleration(t,v[0],v[1])];profile[i+1]=Rk4(rhs,x[i],y,h);}return(x,profile);}
    static double Norm(IEnumerable<double> values)=>Math.Sqrt(values.Sum(v=>v*v));
    /// <summary>
    /// Gaussian elimination with partial pivoting on copies, followed by back substitution. A pivot
    /// below 1e-14 in absolute value is treated as singular.
    /// </summary>
    static double[] SolveDense(double[,] matrix,double[] right)
    {
        int n=right.Length;if(matrix.GetLength(0)!=n||matrix.GetLength(1)!=n)throw new EquationException("SS4714","Linear system dimensions are inconsistent.");
        var a=(double[,])matrix.Clone();var b=(double[])right.Clone();
        // Swapping starts at the pivot column because earlier columns below the diagonal are
        // already zero.
        for(int pivot=0;pivot<n;pivot++){int row=pivot;for(int i=pivot+1;i<n;i++)if(Math.Abs(a[i,pivot])>Math.Abs(a[row,pivot]))row=i;if(Math.Abs(a[row,pivot])<1e-14)throw new EquationException("SS4714","Linear system is singular or ill-conditioned.");if(row!=pivot){for(int j=pivot;j<n;j++)(a[pivot,j],a[row,j])=(a[row,j],a[pivot,j]);(b[pivot],b[row])=(b[row],b[pivot]);}
            for(int lowerRow=pivot+1;lowerRow<n;lowerRow++){double factor=a[lowerRow,pivot]/a[pivot,pivot];for(int column=pivot;column<n;column++)a[lowerRow,column]-=factor*a[pivot,column];b[lowerRow]-=factor*b[pivot];}}
        var result=new double[n];for(int row=n-1;row>=0;row--){double sum=b[row];for(int column=row+1;column<n;column++)sum-=a[row,column]*result[column];result[row]=sum/a[row,row];}return result;
    }
    /// <summary>
    /// Returns the Euclidean norm of matrix·values - right.
    /// </summary>
    static double DenseResidual(double[,] matrix,double[] values,double[] right)
    {double total=0;for(int row=0;row<right.Length;row++){double value=-right[row];for(int column=0;column<right.Length;column++)value+=matrix[row,column]*values[column];total+=value*value;}return Math.Sqrt(total);}
}
