/*
 * Selection criteria for open transactions: reconciliation date, card-or-account kind, account
 * number, and a date type with a From/To range. It also holds a get-only InternalReconciliationBPs
 * list of business partner codes, plus XML conversion.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationOpenTransParams : System.IDisposable, IBaseSap
    {
        System.DateTime ReconDate { get; set; }
        DI.CardOrAccountEnum CardOrAccount { get; set; }
        string AccountNo { get; set; }
        DI.ReconSelectDateTypeEnum DateType { get; set; }
        System.DateTime FromDate { get; set; }
        System.DateTime ToDate { get; set; }

        DI.InternalReconciliationBPs InternalReconciliationBPs { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
