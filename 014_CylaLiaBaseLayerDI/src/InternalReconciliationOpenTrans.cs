/*
 * A reconciliation built from open transactions. ReconDate and CardOrAccount are settable. The
 * open-transaction rows and electronic protocols are get-only collections, so they cannot be
 * reassigned.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationOpenTrans : System.IDisposable, IBaseSap
    {
        System.DateTime ReconDate { get; set; }
        DI.CardOrAccountEnum CardOrAccount { get; set; }

        DI.InternalReconciliationOpenTransRows InternalReconciliationOpenTransRows { get; }
        DI.ElectronicProtocolCollection ElectronicProtocols { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
