/*
 * Declares education rows for an employee, each with a date range, an int EducationType,
 * institute, major and diploma. As with the other row sets here, the properties take no index, and
 * SetCurrentLine(int) is the only member that takes one.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmployeeEducationInfo", "Employees Info")]
    public interface EmployeeEducationInfo : IDisposable, IBaseSap 
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        int EducationType { get; set; }
        string Institute { get; set; }
        string Major { get; set; }
        string Diploma { get; set; }
        /// <summary>
        /// Named EmployeeNo here, while the absence and branch rows use EmployeeID for the same int
        /// column.
        /// </summary>
        int EmployeeNo { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
