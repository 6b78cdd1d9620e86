/*
 * Collection contract over PMC_TaskData: count, enumerate, look up an entry by untyped index,
 * append a new one, and export as XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMC_TaskCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        /// <summary>
        /// This method alone lets foreach walk the collection, because C# matches the GetEnumerator
        /// pattern even though IEnumerable is not implemented.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();
        PMC_TaskData Item(object vtIndex);
        PMC_TaskData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
