/*
 * Declares a collection of BankStatement entries. It offers a Count, an enumerator, lookup by an
 * object index, Add, and export to XML as a file, a string or a schema.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatements : System.IDisposable, IBaseSap
    {
        int Count { get; }
        
        System.Collections.IEnumerator GetEnumerator();

        BankStatement Item(object vtIndex);

        BankStatement Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
    }
}
