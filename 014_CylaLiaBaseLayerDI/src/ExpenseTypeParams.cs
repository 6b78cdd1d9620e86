/*
 * Serves as the key object for expense types and holds only the settable ExpenseType string; Get
 * takes it and Add returns it.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IExpenseTypeParams", "N/A", "BO_ExpenseTypeParams")]
    public interface ExpenseTypeParams : IDisposable, IBaseSap 
    {
        string ExpenseType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
