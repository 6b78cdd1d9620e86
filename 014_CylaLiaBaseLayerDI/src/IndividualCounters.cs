/*
 * A collection of IndividualCounter items. Item and Remove take the same object index, Add returns
 * the new counter, and it also offers Count, enumeration and XML export.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IndividualCounters : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.IndividualCounter Item(object vtIndex);


        DI.IndividualCounter Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
