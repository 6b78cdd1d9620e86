/*
 * Pairs a settable int EmployeeID with a settable full-name string, and has no XML members.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeFullNamesParams", "Purchase Opertations Layer N/A")]
    public interface EmployeeFullNamesParams : IDisposable, IBaseSap 
    {
        int EmployeeID { get; set; }
        string EmployeeFullName { get; set; }
    }
}
