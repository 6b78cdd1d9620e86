/*
 * List of InventoryPostingParams keys, returned by InventoryPostingsService.GetList. Count, Item
 * with an object-typed index, Add and a non-generic GetEnumerator give access to the keys, and XML
 * export is available.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingParamsCollection : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }

        #endregion
        #region Class Functions


        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.InventoryPostingParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.InventoryPostingParams Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion
    }//class
}//namespace
