/*
 * Declares branch operations. Add and Update take a full Branch, while Get and Delete take a
 * BranchParams key. AddBranch returns the new key, and GetBranchList returns a BranchesParams. The
 * GetDataInterface methods return object, so callers must cast the result.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BranchesService : IBaseSap, System.IDisposable
    {
        object GetDataInterface(BranchesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        BranchParams AddBranch(Branch pIBranch);
        void UpdateBranch(Branch pIBranch);
        void DeleteBranch(BranchParams pIBranchParams);
        Branch GetBranch(BranchParams pIBranchParams);
        BranchesParams GetBranchList();
    }
}
