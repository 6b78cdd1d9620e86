/*
 * Declares an expense type record in which every field is settable, including the ExpenseType
 * code, along with name, account, a PaidByCompany flag and a VatGroup. The record can be written
 * to or loaded from an XML file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI {

    [SAP("IExpenseTypeData", "N/A", "BO_ExpenseTypeData")]
    public interface ExpenseTypeData : IDisposable, IBaseSap 
    {
        string ExpenseType { get; set; }
        string ExpenseName { get; set; }
        string ExpenseAccount { get; set; }
        BoYesNoEnum PaidByCompany { get; set; }
        string VatGroup { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
