/*
 * Declares the list returned by EmployeeIDTypeService.GetList(). Unlike the params object it has
 * no FromXML methods, so it can be exported as XML but not rebuilt from XML through this
 * interface.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeIDTypeParamsCollection", "N/A", "BO_EmployeeIDTypeParamsCollection")]
    public interface EmployeeIDTypeParamsCollection : IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeIDTypeParams Item(Object vtIndex);
        EmployeeIDTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
