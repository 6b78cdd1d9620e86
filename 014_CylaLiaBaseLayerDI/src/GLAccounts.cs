/*
 * A counted, enumerable collection of GLAccount items with index access through Item(object), an
 * Add that returns the new item, and XML export; it has no Remove member.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GLAccounts : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.GLAccount Item(object vtIndex);


        DI.GLAccount Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
