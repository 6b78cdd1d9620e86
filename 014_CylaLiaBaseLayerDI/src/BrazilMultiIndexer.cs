/*
 * Declares a multi indexer holding a type, a code, a description and three reference indexer
 * codes, with a read-only ID.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilMultiIndexer : IBaseSap, System.IDisposable
    {
        int ID { get; }
        BrazilMultiIndexerTypes IndexerType { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        string FirstRefIndexerCode { get; set; }
        string SecondRefIndexerCode { get; set; }
        string ThirdRefIndexerCode { get; set; }

        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
        /// <summary>
        /// Any implementation must assign both out parameters before it returns normally, so
        /// callers get values for them even when the bool result is false.
        /// </summary>
        bool GetReferencedIndexerType(int referenceIndex, out BrazilIndexerTypes penumRsltType, out int plRsltValue);
    }
}
