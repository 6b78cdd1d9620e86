/*
 * One line of a saved reconciliation. It has the same fields as
 * InternalReconciliationOpenTransRow, minus Selected and plus LineSeq. Every property is get-only,
 * so its rows cannot be edited through this interface.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationRow : System.IDisposable, IBaseSap
    {
        int LineSeq { get; }
        string ShortName { get; }
        int TransId { get; }
        int TransRowId { get; }
        string SrcObjTyp { get; }
        int SrcObjAbs { get; }
        DI.CreditOrDebitEnum CreditOrDebit { get; }
        double ReconcileAmount { get; }
        double CashDiscount { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
