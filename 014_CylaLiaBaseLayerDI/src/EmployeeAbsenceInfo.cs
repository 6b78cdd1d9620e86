/*
 * Declares a set of absence rows for an employee, each with a date range, reason, approver and
 * confirmer number. The row properties take no index: SetCurrentLine(int) is the only member that
 * takes one, and Count and LineNum are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmployeeAbsenceInfo", "Employees Info")]
    public interface EmployeeAbsenceInfo : IDisposable, IBaseSap {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        string Reason { get; set; }
        string ApprovedBy { get; set; }
        int EmployeeID { get; set; }
        int ConfirmerNumber { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
