/*
 * Collection of full BOEInstruction records: Count, enumeration, untyped index lookup and Add,
 * plus export to XML only.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEInstructions : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEInstruction Item(object vtIndex);
        BOEInstruction Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
