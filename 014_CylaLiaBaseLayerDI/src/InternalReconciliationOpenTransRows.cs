/*
 * The list of InternalReconciliationOpenTransRow items held by InternalReconciliationOpenTrans,
 * with Count, enumeration, Item by object index, Add and XML export, but no Remove.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationOpenTransRows : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.InternalReconciliationOpenTransRow Item(object vtIndex);


        DI.InternalReconciliationOpenTransRow Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
