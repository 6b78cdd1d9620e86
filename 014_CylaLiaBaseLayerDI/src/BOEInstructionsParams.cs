/*
 * Collection of BOEInstructionParams keys, as GetBOEInstructionList returns them, with Count,
 * enumeration, untyped index lookup, Add and XML export.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEInstructionsParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEInstructionParams Item(object vtIndex);
        BOEInstructionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
