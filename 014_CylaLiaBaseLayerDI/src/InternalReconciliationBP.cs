/*
 * Holds one settable BPCode plus XML conversion; it is the item type of InternalReconciliationBPs.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationBP : System.IDisposable, IBaseSap
    {
        string BPCode { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
