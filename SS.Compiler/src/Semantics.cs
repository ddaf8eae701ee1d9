/*
 * Declares access levels for declarations and binding kinds for variables.
 */
namespace SS.Compiler;

public enum AccessModifier
{
    Private=0,Internal=1,Protected=2,ProtectedInternal=3,PrivateProtected=4,Public=5
}

public enum BindingKind
{
    Mutable=0,ReadOnly=1,Constant=2
}
