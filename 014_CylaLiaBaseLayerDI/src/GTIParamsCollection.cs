/*
 * An enumerable, indexable list of GTIParams that GTIsService.Import returns, with Count, Item,
 * Add and XML export.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GTIParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Item takes object, so the interface does not fix the index type.
        /// </summary>
        DI.GTIParams Item(object vtIndex);


        DI.GTIParams Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
