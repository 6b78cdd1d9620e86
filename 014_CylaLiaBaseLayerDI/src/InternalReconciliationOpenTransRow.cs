/*
 * One open transaction line. Selected, TransId, TransRowId, ReconcileAmount and CashDiscount are
 * settable, while ShortName, SrcObjTyp, SrcObjAbs and CreditOrDebit are get-only. Compare
 * InternalReconciliationRow, where every member is get-only.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationOpenTransRow : System.IDisposable, IBaseSap
    {
        DI.BoYesNoEnum Selected { get; set; }
        string ShortName { get; }
        int TransId { get; set; }
        int TransRowId { get; set; }
        string SrcObjTyp { get; }
        int SrcObjAbs { get; }
        DI.CreditOrDebitEnum CreditOrDebit { get; }
        double ReconcileAmount { get; set; }
        double CashDiscount { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
