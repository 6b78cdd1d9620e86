/*
 * The list of GeneralData rows that GeneralData.Child returns. Besides Count, Item, Add and XML
 * export, it has Remove, which takes the same object index as Item.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GeneralDataCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.GeneralData Item(object vtIndex);


        DI.GeneralData Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
