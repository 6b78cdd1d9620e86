/*
 * Declares employee-to-branch rows. EmployeeID is read-only and BPLID is settable, and the only
 * methods are SetCurrentLine, Add and Delete.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmployeeBranchAssignment", "N/A")]
    public interface EmployeeBranchAssignment : IDisposable, IBaseSap {
        int Count { get; }
        int EmployeeID { get; }
        int BPLID { get; set;}
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }
}
