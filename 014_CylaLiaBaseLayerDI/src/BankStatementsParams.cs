/*
 * Declares a collection of BankStatementParams keys, the type that GetBankStatementList returns.
 * It supports counting, enumeration, indexed lookup, Add and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatementsParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        
        System.Collections.IEnumerator GetEnumerator();
        
        BankStatementParams Item(object vtIndex);

        BankStatementParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
    }
}
