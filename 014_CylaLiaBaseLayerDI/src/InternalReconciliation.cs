/*
 * A completed internal reconciliation seen read-only. Number, date, card-or-account kind, rows,
 * type, total, CancelAbs and electronic protocols are all get-only. XML conversion methods sit
 * alongside them.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliation : System.IDisposable, IBaseSap
    {
        int ReconNum { get; }
        System.DateTime ReconDate { get; }
        DI.CardOrAccountEnum CardOrAccount { get; }
        DI.InternalReconciliationRows InternalReconciliationRows { get; }
        DI.ReconTypeEnum ReconType { get; }
        double Total { get; }
        int CancelAbs { get; }
        DI.ElectronicProtocolCollection ElectronicProtocols { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
