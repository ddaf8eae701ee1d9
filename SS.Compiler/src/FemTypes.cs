/*
 * Holds the weak-form description, a coded FEM exception, and a mesh record whose Validate checks
 * shape and orientation before the mesh is used. Validation covers 1D line elements and 2D
 * four-node quadrilaterals, and it returns the same mesh so the call can be chained.
 */
using System.Runtime.CompilerServices;
namespace SS.Compiler;

public enum StrongOperator { Poisson, Diffusion, AxialElasticity }

public sealed record WeakForm(StrongOperator Operator,string TrialSpace,string TestSpace,string BilinearForm,
    string LinearForm,string BoundaryTerm,string UnitSignature);
public sealed class FemException(string code,string message):Exception(message){public string Code{get;}=code;}
public sealed record FemMesh(double[][] Nodes,int[][] Elements,int SpatialDimension)
{
    public FemMesh Validate()
    {
        if(SpatialDimension is<1or>2||Nodes.Length==0||Elements.Length==0)
            throw new FemException("SS4801","FEM mesh requires nodes, elements and a one- or two-dimensional space.");
        // Every node must have exactly SpatialDimension finite coordinates.
        if(Nodes.Any(n=>n.Length!=SpatialDimension||n.Any(v=>!double.IsFinite(v))))
            throw new FemException("SS4801","FEM node coordinates have inconsistent dimensions or non-finite values.");
        foreach(var element in Elements)
        {
            // An element needs two or four distinct node indices, each within the node array.
            if((element.Length is not 2 and not 4)||element.Distinct().Count()!=element.Length||element.Any(n=>n<0||n>=Nodes.Length))
                throw new FemException("SS4802","Element connectivity is malformed.");
            // A line element is positively oriented only when its second node lies strictly right
            // of its first in x.
            if(element.Length==2&&Nodes[element[1]][0]<=Nodes[element[0]][0])
                throw new FemException("SS4803","Line elements must have positive orientation.");
            // The quadrilateral's Jacobian determinant at reference point (0,0) must be positive,
            // which rejects both reversed and degenerate node orderings.
            if(element.Length==4&&AutomaticFem.JacobianQ4(this,element,0,0).Determinant<=0)
                throw new FemException("SS4803","Quadrilateral elements must have positive nonsingular orientation.");
        }
        return this;
    }
}
public sealed record ShapeEvaluation(double[] Values,double[][] ReferenceGradients);
