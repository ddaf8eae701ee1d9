/*
 * Fits candidate equations to measured columns and gates them before they can become equation
 * contracts. DiscoverAlgebraic builds regularised normal equations over an intercept plus powered
 * feature terms using training rows only. It solves them by Gauss-Jordan elimination, then scores
 * RMSE on training and holdout rows and checks each term's dimension against the target.
 * DiscoverOde appends a central-difference derivative column and reuses DiscoverAlgebraic, while
 * DiscoverDiffusion1D fits a single coefficient on a uniform grid. A candidate must pass
 * RequirePromotable, which stamps its status, before Promote accepts it.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using SS.Compiler;

namespace SS.Compiler;

public static class ScientificDiscovery
{
    public static DiscoveryCandidate DiscoverAlgebraic(DiscoveryDataset data, string target, IReadOnlyList<(string Feature,int Power)> library, double ridge=0)
    {
        ArgumentNullException.ThrowIfNull(data); ArgumentNullException.ThrowIfNull(library);
        if(ridge<0 || !double.IsFinite(ridge) || library.Count==0 || library.Any(t=>t.Power is<1 or >8)) throw new DiscoveryException("SS5004","The term library and finite nonnegative regularization are required.");
        // Slot 0 of every design row is the constant 1 for the intercept, so p is one more than
        // the library size.
        int y=Column(data,target); var features=library.Select(t=>Column(data,t.Feature)).ToArray(); int p=library.Count+1;
        var xtx=new double[p,p]; var xty=new double[p];
        // Accumulates X^T X and X^T y one training row at a time; e.g. library [(x,2)] with x=3,
        // y=10 gives design row [1,9], adds [10,90] to xty and [[1,9],[9,81]] to xtx.
        foreach(var row in data.TrainingRows){var feature=new List<double>{1}; feature.AddRange(library.Select((term,i)=>Math.Pow(data[row,features[i]],term.Power))); var x=feature.ToArray(); double targetValue=data[row,y]; for(int i=0;i<p;i++){xty[i]+=x[i]*targetValue;for(int j=0;j<p;j++)xtx[i,j]+=x[i]*x[j];}}
        // The loop starts at 1 so the ridge penalty never shrinks the intercept.
        for(int i=1;i<p;i++) xtx[i,i]+=ridge;
        // A singular system without ridge yields a nonidentifiable candidate with infinite errors;
        // with ridge, a failed solve still continues with zero coefficients and Identifiable
        // false.
        var solved=Solve(xtx,xty); var c=solved.Coefficients; if(!solved.Identifiable && ridge==0) return new DiscoveryCandidate(target,0,Array.Empty<DiscoveryTerm>(),double.PositiveInfinity,double.PositiveInfinity,p,false,false,data.Fingerprint,"nonidentifiable");
        var terms=library.Select((term,i)=>new DiscoveryTerm(term.Feature,term.Power,c[i+1],data.Columns[features[i]].Dimension.Power(term.Power))).ToArray();
        double training=Rmse(data,data.TrainingRows,y,c,library,features), holdout=Rmse(data,data.HoldoutRows,y,c,library,features);
        // Terms whose coefficient magnitude is at most 1e-12 are ignored, and the intercept is
        // never dimension-checked.
        var expected=data.Columns[y].Dimension; bool valid=terms.Where(t=>Math.Abs(t.Coefficient)>1e-12).All(t=>t.Dimension==expected);
        return new DiscoveryCandidate(target,c[0],terms,training,holdout,p,solved.Identifiable,valid,data.Fingerprint,valid?"candidate":"dimensionally-invalid");
    }
    public static DiscoveryCandidate DiscoverOde(DiscoveryDataset samples,string time,string state,IReadOnlyList<(string Feature,int Power)> library,double ridge=0)
    {
        // Central differences need a neighbour on each side, so the first and last samples produce
        // no derivative row.
        int t=Column(samples,time),s=Column(samples,state); if(samples.RowCount<5) throw new DiscoveryException("SS5005","ODE discovery requires at least five ordered samples.");
        // Each new row copies every original column, then appends the derivative; e.g. t=0,1,2 and
        // s=0,1,4 give (4-0)/(2-0)=2 at the middle sample.
        var rows=new List<double>(); for(int i=1;i<samples.RowCount-1;i++){double dt=samples[i+1,t]-samples[i-1,t]; if(!(dt>0) || !(samples[i,t]>samples[i-1,t]) || !(samples[i+1,t]>samples[i,t])) throw new DiscoveryException("SS5005","ODE sample coordinates must be strictly increasing."); rows.AddRange(Enumerable.Range(0,samples.Columns.Count).Select(c=>samples[i,c])); rows.Add((samples[i+1,s]-samples[i-1,s])/dt);} 
        var derivative=new DiscoveryColumn($"d{state}/d{time}",samples.Columns[s].Unit+"/"+samples.Columns[t].Unit,samples.Columns[s].Dimension.Divide(samples.Columns[t].Dimension));
        // The derived dataset has RowCount-2 rows, and its lineage records the differencing step.
        return DiscoverAlgebraic(new DiscoveryDataset(samples.Columns.Concat(new[]{derivative}).ToArray(),rows,samples.RowCount-2,samples.Lineage+":central-difference"),derivative.Name,library,ridge);
    }
    public static DiffusionCandidate DiscoverDiffusion1D(double[] times,double[] positions,double[] rowMajorField,string lineage)
    {
        // The field is time-major: the value at time i and position j sits at index
        // i*positions.Length+j.
        if(times.Length<3 || positions.Length<3 || rowMajorField.Length!=times.Length*positions.Length || times.Any(v=>!double.IsFinite(v)) || positions.Any(v=>!double.IsFinite(v)) || rowMajorField.Any(v=>!double.IsFinite(v)) || string.IsNullOrWhiteSpace(lineage)) throw new DiscoveryException("SS5009","Diffusion discovery requires a finite rectangular structured field and lineage.");
        // Every step must match the first within a relative tolerance of 1e-10*max(1,step).
        double dt=times[1]-times[0],dx=positions[1]-positions[0]; if(!(dt>0)||!(dx>0)||times.Zip(times.Skip(1),(a,b)=>b-a).Any(step=>Math.Abs(step-dt)>1e-10*Math.Max(1,dt))||positions.Zip(positions.Skip(1),(a,b)=>b-a).Any(step=>Math.Abs(step-dx)>1e-10*Math.Max(1,dx))) throw new DiscoveryException("SS5009","Diffusion discovery currently requires strictly increasing uniform coordinates.");
        double sum=0,den=0; var samples=new List<(double Dt,double Lap)>();
        // At each interior grid point, pairs the central time derivative with the
        // second-difference spatial Laplacian.
        for(int i=1;i<times.Length-1;i++) for(int j=1;j<positions.Length-1;j++){double value=(rowMajorField[(i+1)*positions.Length+j]-rowMajorField[(i-1)*positions.Length+j])/(2*dt); double lap=(rowMajorField[i*positions.Length+j+1]-2*rowMajorField[i*positions.Length+j]+rowMajorField[i*positions.Length+j-1])/(dx*dx); sum+=value*lap; den+=lap*lap; samples.Add((value,lap));}
        if(den<1e-20) throw new DiscoveryException("SS5006","The field does not identify a diffusion coefficient.");
        // Least squares through the origin: D = Σ(u_t·lap)/Σ(lap²) minimises Σ(u_t − D·lap)²; if
        // u_t equals 2·lap everywhere, D is 2 and the RMSE is 0.
        double coefficient=sum/den; double rmse=Math.Sqrt(samples.Sum(s=>Math.Pow(s.Dt-coefficient*s.Lap,2))/samples.Count);
        // Hashes the lineage and round-trip field values in invariant culture, so the fingerprint
        // does not vary with the machine's locale; times and positions are not included.
        string fp=Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(lineage+"|"+string.Join(';',rowMajorField.Select(v=>v.ToString("R",CultureInfo.InvariantCulture)))))).ToLowerInvariant();
        return new DiffusionCandidate(coefficient,rmse,samples.Count,fp,"candidate-not-law");
    }
    public static DiscoveryCandidate RequirePromotable(DiscoveryCandidate candidate,double maximumHoldoutRmse)
    {
        if(!candidate.Identifiable) throw new DiscoveryException("SS5006","A nonidentifiable candidate cannot be promoted.");
        if(!candidate.DimensionallyValid) throw new DiscoveryException("SS5007","A dimensionally invalid candidate cannot be promoted.");
        // The threshold must be finite and nonnegative, so an infinite holdout RMSE always fails
        // here.
        if(!double.IsFinite(maximumHoldoutRmse) || maximumHoldoutRmse<0 || candidate.HoldoutRmse>maximumHoldoutRmse) throw new DiscoveryException("SS5008","Candidate holdout error exceeds the declared promotion threshold.");
        return candidate with{Status="validated-candidate"};
    }
    public static ScientificEquationContract Promote(DiscoveryCandidate candidate,string id)
    {
        // Only the status set by RequirePromotable passes this gate.
        if(candidate.Status!="validated-candidate") throw new DiscoveryException("SS5008","Only independently validated candidates may be promoted.");
        string sign=string.Join(" + ",candidate.Terms.Select(t=>$"{t.Coefficient:R}*{t.Feature}^{t.Power}"));
        // Writes e.g. "y=1.5 + 2*x^2"; with no terms the right-hand side is just the intercept.
        return new ScientificEquationContract(id,$"{candidate.Target}={candidate.Intercept:R}"+(sign.Length==0?"":" + "+sign),ScientificRelationshipStatus.GraphAvailable,"Discovered candidate; dataset SHA-256 "+candidate.DatasetFingerprint+"; not proof of a physical law.");
    }
    /// <summary>
    /// Returns the first column whose name matches exactly and case-sensitively.
    /// </summary>
    private static int Column(DiscoveryDataset data,string name){int i=data.Columns.ToList().FindIndex(c=>c.Name==name); if(i<0) throw new DiscoveryException("SS5003","Unknown discovery column '"+name+"'."); return i;}
    private static double Rmse(DiscoveryDataset d,IReadOnlyList<int> rows,int y,double[] c,IReadOnlyList<(string,int)> terms,int[] f)
    {
        // Prediction uses the same intercept-plus-powered-terms form that built the normal
        // equations.
        double total=0; foreach(var r in rows){double pred=c[0]; for(int i=0;i<terms.Count;i++) pred+=c[i+1]*Math.Pow(d[r,f[i]],terms[i].Item2); double e=pred-d[r,y]; total+=e*e;} return Math.Sqrt(total/rows.Count);
    }
    private static (double[] Coefficients,bool Identifiable) Solve(double[,] matrix,double[] rhs)
    {
        // Copies the system into an augmented n×(n+1) matrix so the caller's arrays are left
        // unchanged.
        int n=rhs.Length; var a=new double[n,n+1]; for(int r=0;r<n;r++){for(int c=0;c<n;c++)a[r,c]=matrix[r,c];a[r,n]=rhs[r];}
        for(int col=0;col<n;col++)
        {
            // Partial pivoting picks the largest remaining entry in the column to limit rounding
            // error.
            int pivot=col; for(int r=col+1;r<n;r++) if(Math.Abs(a[r,col])>Math.Abs(a[pivot,col])) pivot=r;
            if(Math.Abs(a[pivot,col])<1e-12) return (new double[n],false);
            for(int c=col;c<=n;c++){(a[col,c],a[pivot,c])=(a[pivot,c],a[col,c]);}
            double scale=a[col,col]; for(int c=col;c<=n;c++)a[col,c]/=scale;
            // Eliminates above and below the pivot, so the left block becomes the identity and the
            // last column holds the solution.
            for(int r=0;r<n;r++) if(r!=col){double f=a[r,col]; for(int c=col;c<=n;c++)a[r,c]-=f*a[col,c];}
        }
        return (Enumerable.Range(0,n).Select(i=>a[i,n]).ToArray(),true);
    }
}
