/*
 * One entry keyed by Code, holding debit and credit amounts in three pairs along with a due date,
 * foreign currency and control account; it converts to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPCode : System.IDisposable, IBaseSap
    {
        string Code { get; set; }
        System.DateTime DueDate { get; set; }
        /// <summary>
        /// The three debit and credit pairs are plain, System and Foreign, and ForeignCurrency goes
        /// with the Foreign pair.
        /// </summary>
        double Debit { get; set; }
        double Credit { get; set; }
        double SystemDebit { get; set; }
        double SystemCredit { get; set; }
        double ForeignDebit { get; set; }
        double ForeignCredit { get; set; }
        string ForeignCurrency { get; set; }
        string BpCtrlAcct { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
