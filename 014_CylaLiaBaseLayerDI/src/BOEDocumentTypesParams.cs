/*
 * Collection of BOEDocumentTypeParams keys, the type GetBOEDocumentTypeList returns; it offers
 * Count, enumeration, lookup by untyped index, Add and XML export.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEDocumentTypesParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEDocumentTypeParams Item(object vtIndex);
        BOEDocumentTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
