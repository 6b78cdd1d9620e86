/*
 * Collection of the CCD number entries reached through
 * InventoryPostingLine.InventoryPostingCCDNumbers. Count gives its size, Item looks up an entry by
 * an object-typed index, and Add takes no arguments and returns an InventoryPostingCCDNumber.
 * GetEnumerator lets foreach run over the entries as plain objects.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingCCDNumbers : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }

        #endregion
        #region Class Functions


        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.InventoryPostingCCDNumber Item(object vtIndex);
        CylaLia.BaseLayer.DI.InventoryPostingCCDNumber Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion
    }//class
}//namespace
