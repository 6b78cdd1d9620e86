/*
 * Declares previous-employment rows for an employee: a date range, employer, position and remarks
 * per row. The row properties take no index, and SetCurrentLine(int) is the only member that takes
 * one.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmployeePrevEmploymentInfo", "Employees Info")]
    public interface EmployeePrevEmpoymentInfo : IDisposable, IBaseSap 
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime FromDtae { get; set; }
        DateTime ToDate { get; set; }
        string Employer { get; set; }
        string Position { get; set; }
        string Remarks { get; set; }
        int EmployeeNo { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
