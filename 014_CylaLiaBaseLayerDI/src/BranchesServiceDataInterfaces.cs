/*
 * Implicit values: bsBranch is 0, bsBranchesParams 1 and bsBranchParams 2. Reordering the members
 * renumbers them.
 */
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    public enum BranchesServiceDataInterfaces
    {
        bsBranch, bsBranchesParams, bsBranchParams
    }
}
