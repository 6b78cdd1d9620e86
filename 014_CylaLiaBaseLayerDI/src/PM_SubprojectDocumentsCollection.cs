/*
 * Collection whose Item and Add return PM_SubprojectDocumentParams, so each entry holds only an
 * AbsEntry key rather than full subproject data.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_SubprojectDocumentsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_SubprojectDocumentParams Item(object vtIndex);
        PM_SubprojectDocumentParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
