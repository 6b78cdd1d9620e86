/*
 * Transaction code record with a settable Code and Description, plus XML members for
 * round-tripping as text or as a file.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TransactionCode : IBaseSap, IDisposable
    {
        string Code { get; set; }

        string Description { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
