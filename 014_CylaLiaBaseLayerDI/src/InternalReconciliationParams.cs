/*
 * A key object holding a settable ReconNum, the same number that InternalReconciliation exposes
 * read-only, plus XML conversion.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationParams : System.IDisposable, IBaseSap
    {
        int ReconNum { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
