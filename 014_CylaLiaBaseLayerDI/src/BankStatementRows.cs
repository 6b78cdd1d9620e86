/*
 * Collection of BankStatementRow lines for one statement: Count, enumeration, untyped index
 * lookup, Add and XML export, and unlike the other collection interfaces it also has Remove, which
 * takes an untyped index.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatementRows : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BankStatementRow Item(object vtIndex);
        BankStatementRow Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    /// <summary>
    /// Statement states read through BankStatement.Status: executed is zero, draft is one and old
    /// is two.
    /// </summary>
    public enum BankStatementStatusEnum
    {
        bssExecuted = 0,
        bssDraft = 1,
        bssOld = 2,
    }
}
