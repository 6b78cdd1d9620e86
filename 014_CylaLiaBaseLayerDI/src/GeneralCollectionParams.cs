/*
 * An enumerable, indexable list of GeneralDataParams that GeneralService.GetList returns. It
 * offers Count, Item, Add and XML export, but has no Remove.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GeneralCollectionParams : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.GeneralDataParams Item(object vtIndex);


        DI.GeneralDataParams Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
