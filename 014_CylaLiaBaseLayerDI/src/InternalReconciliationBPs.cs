/*
 * The list of InternalReconciliationBP items reached from InternalReconciliationOpenTransParams,
 * with Count, enumeration, Item by object index, Add and XML export.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface InternalReconciliationBPs : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.InternalReconciliationBP Item(object vtIndex);


        DI.InternalReconciliationBP Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
