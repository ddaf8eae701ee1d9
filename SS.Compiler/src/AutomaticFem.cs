/*
 * Maps three strong operators to fixed weak-form text, evaluates linear line and bilinear
 * quadrilateral shape functions, and builds element stiffness matrices and load vectors for bars,
 * Poisson lines, beams, plane-stress quadrilaterals and a cubic-hardening bar. PlaneStressQ4 calls
 * Quad4 and JacobianQ4 at every Gauss point. Element arrays then go to AssembleAndSolve, which
 * scatters them through degree maps, eliminates prescribed degrees and solves with the private
 * partial-pivot Solve. Convergence compares the errors from two refinements against an expected
 * order.
 */
namespace SS.Compiler;
/// <summary>Automatic finite-element weak forms, element kernels and a deterministic dense solver.</summary>
public static class AutomaticFem
{
    /// <summary>
    /// Every rule pairs an H1 trial space with an H1_0 test space and builds the unit signature as
    /// source, arrow, field, e.g. "N-&gt;m". Blank or whitespace units fail before the operator is
    /// examined.
    /// </summary>
    public static WeakForm ToWeakForm(StrongOperator strongOperator, string fieldUnit, string sourceUnit)
    {
        if (string.IsNullOrWhiteSpace(fieldUnit) || string.IsNullOrWhiteSpace(sourceUnit)) throw new FemException("SS4800","Weak-form unit metadata is required.");
        return strongOperator switch
        {
            StrongOperator.Poisson => new WeakForm(strongOperator,"H1","H1_0","integral(grad(v).grad(u),domain)","integral(v*f,domain)","-integral(v*normalGradient(u),boundary)",sourceUnit+"->"+fieldUnit),
            StrongOperator.Diffusion => new WeakForm(strongOperator,"H1","H1_0","integral(grad(v).D.grad(u),domain)","integral(v*f,domain)","-integral(v*normalFlux(u),boundary)",sourceUnit+"->"+fieldUnit),
            StrongOperator.AxialElasticity => new WeakForm(strongOperator,"H1","H1_0","integral(strain(v)*EA*strain(u),domain)","integral(v*f,domain)","-integral(v*traction,boundary)",sourceUnit+"->"+fieldUnit),
            _ => throw new FemException("SS4804","The strong-form operator has no qualified automatic weak-form rule.")
        };
    }
    /// <summary>
    /// Linear functions on the reference segment: xi = 1 gives values [0, 1], and the
    /// xi-derivatives are the constants -0.5 and 0.5. NaN is caught by IsFinite because comparisons
    /// with NaN are false.
    /// </summary>
    public static ShapeEvaluation Line2(double xi)
    {
        if(xi<-1||xi>1||!double.IsFinite(xi)) throw new FemException("SS4805","Line reference coordinate must lie in [-1,1].");
        return new ShapeEvaluation([0.5*(1-xi),0.5*(1+xi)],[[-0.5],[0.5]]);
    }
    /// <summary>
    /// Node order runs counterclockwise from (-1,-1) through (1,-1) and (1,1) to (-1,1), and each
    /// gradient row is [d/dxi, d/deta]. At the centre every value is 0.25, and the values always
    /// sum to 1.
    /// </summary>
    public static ShapeEvaluation Quad4(double xi,double eta)
    {
        if(xi<-1||xi>1||eta<-1||eta>1||!double.IsFinite(xi)||!double.IsFinite(eta)) throw new FemException("SS4805","Q4 reference coordinates must lie in [-1,1]^2.");
        double[] values=[0.25*(1-xi)*(1-eta),0.25*(1+xi)*(1-eta),0.25*(1+xi)*(1+eta),0.25*(1-xi)*(1+eta)];
        double[][] gradients=[[-0.25*(1-eta),-0.25*(1-xi)],[0.25*(1-eta),-0.25*(1+xi)],[0.25*(1+eta),0.25*(1+xi)],[-0.25*(1+eta),0.25*(1-xi)]];
        return new ShapeEvaluation(values,gradients);
    }
    public static FemJacobian JacobianQ4(FemMesh mesh,int[] element,double xi,double eta)
    {
        if(element.Length!=4||mesh.SpatialDimension!=2) throw new FemException("SS4806","Q4 mapping requires four planar nodes.");
        var shape=Quad4(xi,eta);var matrix=new double[2,2];
        for(int id=0;id<4;id++){var point=mesh.Nodes[element[id]];var gradient=shape.ReferenceGradients[id];matrix[0,0]+=point[0]*gradient[0];matrix[0,1]+=point[0]*gradient[1];matrix[1,0]+=point[1]*gradient[0];matrix[1,1]+=point[1]*gradient[1];}
        // The absolute floor of 1e-14 rejects inverted and degenerate elements before det is used
        // as a divisor.
        double det=matrix[0,0]*matrix[1,1]-matrix[0,1]*matrix[1,0];if(det<=1e-14) throw new FemException("SS4803","Element Jacobian is singular or inverted.");
        var inverse=new double[2,2];inverse[0,0]=matrix[1,1]/det;inverse[0,1]=-matrix[0,1]/det;inverse[1,0]=-matrix[1,0]/det;inverse[1,1]=matrix[0,0]/det;return new FemJacobian(matrix,inverse,det);
    }
    /// <summary>
    /// Stiffness is EA/L times [[1,-1],[-1,1]], and bodyForce*L is split equally between the two
    /// nodes. E = 200, A = 1 and L = 2 give a coefficient of 100, and a body force of 3 gives [3,
    /// 3].
    /// </summary>
    public static FemElementResult AxialBar(double x0,double x1,double youngModulus,double area,double bodyForce)
    {
        double length=x1-x0;if(length<=0||youngModulus<=0||area<=0||!double.IsFinite(bodyForce)) throw new FemException("SS4807","Bar geometry and material must be finite and positive.");
        double coefficient=youngModulus*area/length;double[,] gradient={{-1/length,1/length}};double[,] stiffness={{coefficient,-coefficient},{-coefficient,coefficient}};double[] force={bodyForce*length/2,bodyForce*length/2};
        return new FemElementResult([.5,.5],gradient,stiffness,force,length,"force/length");
    }
    public static FemElementResult PoissonLine(double x0,double x1,double conductivity,double source)
    {
        // Reuses the bar kernel with conductivity as the modulus and unit area, so the matrix is
        // k/L times [[1,-1],[-1,1]]. The with-expression replaces only the unit signature.
        if(conductivity<=0) throw new FemException("SS4807","Poisson conductivity must be positive.");return AxialBar(x0,x1,conductivity,1,source) with {UnitSignature="source*length/field"};
    }
    public static FemElementResult EulerBernoulliBeam(double length,double youngModulus,double secondMoment,double uniformLoad)
    {
        if(length<=0||youngModulus<=0||secondMoment<=0) throw new FemException("SS4807","Beam length and flexural rigidity must be positive.");
        // ei holds EI/L^3, so L = 2 and EI = 8 give ei = 1 and a leading entry of 12. The matrix
        // uses the usual layout of deflection and rotation at each end.
        double ei=youngModulus*secondMoment/(length*length*length);var kbase=new[,]{{12,6*length,-12,6*length},{6*length,4*length*length,-6*length,2*length*length},{-12,-6*length,12,-6*length},{6*length,2*length*length,-6*length,4*length*length}};var ke=new double[4,4];for(int i=0;i<4;i++)for(int j=0;j<4;j++)ke[i,j]=ei*kbase[i,j];
        // The uniform load gives qL/2 end forces and end moments of +qL^2/12 and -qL^2/12.
        var fe=new[]{uniformLoad*length/2,uniformLoad*length*length/12,uniformLoad*length/2,-uniformLoad*length*length/12};
        return new FemElementResult([.5,.5],new double[1,4],ke,fe,length,"force*length");
    }
    /// <summary>
    /// Integrates with 2x2 Gauss points at ±1/sqrt(3). Their weights are 1, so they are omitted.
    /// Degrees are interleaved as (x, y) per node, so node id owns columns 2id and 2id+1.
    /// </summary>
    public static FemElementResult PlaneStressQ4(FemMesh mesh,int[] element,double youngModulus,double poissonRatio,double thickness,double bodyForceX=0,double bodyForceY=0)
    {
        mesh.Validate();if(element.Length!=4||youngModulus<=0||poissonRatio<=-1||poissonRatio>=.5||thickness<=0) throw new FemException("SS4807","Plane-stress material or geometry is invalid.");
        // D rows are strain xx, strain yy and engineering shear. The shear entry
        // E/(1-nu^2)*(1-nu)/2 reduces to E/(2(1+nu)).
        double coefficient=youngModulus/(1-poissonRatio*poissonRatio);var d=new[,]{{coefficient,coefficient*poissonRatio,0},{coefficient*poissonRatio,coefficient,0},{0,0,coefficient*(1-poissonRatio)/2}};var stiffness=new double[8,8];var body=new double[8];var gradients=new double[3,8];double area=0;
        // Physical derivatives use the transpose of J^-1: dN/dx = inv[0,0]*dN/dxi +
        // inv[1,0]*dN/deta, and dN/dy uses the second column.
        double point=1/Math.Sqrt(3);foreach(double xi in(double[])[-point,point])foreach(double eta in(double[])[-point,point]){var shape=Quad4(xi,eta);var jac=JacobianQ4(mesh,element,xi,eta);var gradient=new double[3,8];for(int id=0;id<4;id++){double dx=jac.Inverse[0,0]*shape.ReferenceGradients[id][0]+jac.Inverse[1,0]*shape.ReferenceGradients[id][1];double dy=jac.Inverse[0,1]*shape.ReferenceGradients[id][0]+jac.Inverse[1,1]*shape.ReferenceGradients[id][1];gradient[0,2*id]=dx;gradient[1,2*id+1]=dy;gradient[2,2*id]=dy;gradient[2,2*id+1]=dx;body[2*id]+=shape.Values[id]*bodyForceX*thickness*jac.Determinant;body[2*id+1]+=shape.Values[id]*bodyForceY*thickness*jac.Determinant;}
            // Each point adds B^T D B t detJ. Area sums detJ, which gives 1 for the unit square.
            for(int i=0;i<8;i++)for(int j=0;j<8;j++)for(int a=0;a<3;a++)for(int b=0;b<3;b++)stiffness[i,j]+=gradient[a,i]*d[a,b]*gradient[b,j]*thickness*jac.Determinant;area+=jac.Determinant;}
        // The values and gradients that are returned are re-evaluated at the element centre, not
        // taken from a Gauss point.
        var center=Quad4(0,0);var centerJ=JacobianQ4(mesh,element,0,0);for(int id=0;id<4;id++){double dx=centerJ.Inverse[0,0]*center.ReferenceGradients[id][0]+centerJ.Inverse[1,0]*center.ReferenceGradients[id][1];double dy=centerJ.Inverse[0,1]*center.ReferenceGradients[id][0]+centerJ.Inverse[1,1]*center.ReferenceGradients[id][1];gradients[0,2*id]=dx;gradients[1,2*id+1]=dy;gradients[2,2*id]=dy;gradients[2,2*id+1]=dx;}
        return new FemElementResult(center.Values,gradients,stiffness,body,area,"force/length");
    }
    public static (double[] residual,double[,] tangent) NonlinearAxialBar(double[] displacement,double length,double area,double linearModulus,double cubicModulus,double[] externalLoad)
    {
        if(displacement.Length!=2||externalLoad.Length!=2||length<=0||area<=0||linearModulus<=0||cubicModulus<0) throw new FemException("SS4808","Nonlinear bar inputs are invalid.");
        // With L = 2, displacement [0, 0.02], E = 100 and C = 0, the strain is 0.01, the force is
        // area*1 and k = 50*area.
        double strain=(displacement[1]-displacement[0])/length;double stress=linearModulus*strain+cubicModulus*strain*strain*strain;double tangentModulus=linearModulus+3*cubicModulus*strain*strain;double force=area*stress;double k=area*tangentModulus/length;
        // The residual is internal minus external force, and the tangent is the derivative of the
        // internal force.
        return ([-force-externalLoad[0],force-externalLoad[1]],new[,]{{k,-k},{-k,k}});
    }
    public static FemSolution AssembleAndSolve(int degreeCount,IReadOnlyList<int[]> maps,IReadOnlyList<double[,]> matrices,IReadOnlyList<double[]> vectors,IReadOnlyDictionary<int,double> prescribed,double tolerance)
    {
        if(degreeCount<=0||maps.Count==0||maps.Count!=matrices.Count||maps.Count!=vectors.Count||tolerance<=0) throw new FemException("SS4809","Assembly dimensions and tolerance are invalid.");
        var k=new double[degreeCount,degreeCount];var f=new double[degreeCount];
        // Local entries are scatter-added through each map, so degrees shared by several elements
        // sum their contributions.
        for(int element=0;element<maps.Count;element++){int[] map=maps[element];if(map.Length==0||matrices[element].GetLength(0)!=map.Length||matrices[element].GetLength(1)!=map.Length||vectors[element].Length!=map.Length||map.Any(index=>index<0||index>=degreeCount)) throw new FemException("SS4809","Local FEM dimensions or degree map are invalid.");for(int i=0;i<map.Length;i++){f[map[i]]+=vectors[element][i];for(int j=0;j<map.Length;j++)k[map[i],map[j]]+=matrices[element][i,j];}}
        // Constraints are applied to copies, because the residual K*u - f is measured later on the
        // unconstrained k and f.
        var system=(double[,])k.Clone();var rhs=(double[])f.Clone();
        // Each prescribed degree moves its column times value to the right side, zeroes its row
        // and column, and sets a unit diagonal. Rows constrained earlier are already zero, so
        // their rhs stays unchanged. Sorting by key makes the floating-point order repeatable.
        foreach(var (degree,value) in prescribed.OrderBy(p=>p.Key)){if(degree<0||degree>=degreeCount||!double.IsFinite(value)) throw new FemException("SS4809","Prescribed degree is invalid.");for(int free=0;free<degreeCount;free++)if(free!=degree)rhs[free]-=system[free,degree]*value;for(int j=0;j<degreeCount;j++){system[degree,j]=0;system[j,degree]=0;}system[degree,degree]=1;rhs[degree]=value;}
        var displacement=Solve(system,rhs);var residual=new double[degreeCount];double norm=0;
        // Entries at prescribed degrees hold reactions, so they are left out of the norm that is
        // tested against tolerance.
        for(int i=0;i<degreeCount;i++){residual[i]=-f[i];for(int j=0;j<degreeCount;j++)residual[i]+=k[i,j]*displacement[j];if(!prescribed.ContainsKey(i))norm+=residual[i]*residual[i];}
        double freeNorm=Math.Sqrt(norm);return new FemSolution(displacement,residual,freeNorm,freeNorm<=tolerance,"deterministic-dense-pivot",freeNorm<=tolerance?"FEM free residual tolerance satisfied.":"FEM free residual tolerance not satisfied.");
    }
    public static FemConvergence Convergence(double coarseError,double fineError,double expectedOrder,double orderTolerance=.25)
    {
        // The base-2 log gives the order when the fine mesh halves the size. Errors of 0.04 and
        // 0.01 give a rate of 2. Only a lower bound is checked, so a rate of 1.8 passes an
        // expected order of 2 with a tolerance of 0.25.
        if(coarseError<=0||fineError<=0||expectedOrder<=0||orderTolerance<0) throw new FemException("SS4810","Convergence errors and expected order must be positive.");double rate=Math.Log(coarseError/fineError,2);return new FemConvergence(coarseError,fineError,rate,rate+orderTolerance>=expectedOrder);
    }
    public static bool IsElementKernelGpuEligible(string operation)=>operation is "shape" or "jacobian" or "element-stiffness" or "element-residual";
    /// <summary>
    /// Gaussian elimination with partial pivoting, done on copies. On ties the strict comparison
    /// keeps the earliest row. A pivot below 1e-14 occurs, for example, when nothing is prescribed.
    /// </summary>
    private static double[] Solve(double[,] matrix,double[] right)
    {
        int n=right.Length;var a=(double[,])matrix.Clone();var b=(double[])right.Clone();
        // Swaps start at column k because the entries to its left are already eliminated in both
        // rows.
        for(int k=0;k<n;k++){int pivot=k;for(int r=k+1;r<n;r++)if(Math.Abs(a[r,k])>Math.Abs(a[pivot,k]))pivot=r;if(Math.Abs(a[pivot,k])<1e-14)throw new FemException("SS4811","FEM system contains a singular mode or insufficient constraints.");if(pivot!=k){for(int j=k;j<n;j++)(a[k,j],a[pivot,j])=(a[pivot,j],a[k,j]);(b[k],b[pivot])=(b[pivot],b[k]);}for(int r=k+1;r<n;r++){double factor=a[r,k]/a[k,k];for(int j=k;j<n;j++)a[r,j]-=factor*a[k,j];b[r]-=factor*b[k];}}
        var x=new double[n];for(int r=n-1;r>=0;r--){double sum=b[r];for(int c=r+1;c<n;c++)sum-=a[r,c]*x[c];x[r]=sum/a[r,r];}return x;
    }
}
