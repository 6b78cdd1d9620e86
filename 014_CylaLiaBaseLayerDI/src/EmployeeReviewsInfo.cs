/*
 * Declares review rows: a date, a description, an int Manager, a string Grade, remarks and an
 * EmployeeNo. SetCurrentLine(int) is the only member that takes a row number.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeReviewsInfo", "Employees Info")]
    public interface EmployeeReviewsInfo : IDisposable, IBaseSap 
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime Date { get; set; }
        string ReviewDescription { get; set; }
        int Manager { get; set; }
        string Grade { get; set; }
        string Remarks { get; set; }
        int EmployeeNo { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
