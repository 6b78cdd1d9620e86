/*
 * Key object for a transaction code: Code is settable to select one, and Description is get-only
 * and read back.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TransactionCodeParams : IBaseSap, IDisposable
    {
        string Code { get; set; }

        string Description { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
