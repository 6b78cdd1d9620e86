/*
 * Collection of the rows of an inventory posting. Item looks up an InventoryPostingLine by an
 * object-typed index, and Add takes no arguments and returns an InventoryPostingLine. Count and
 * GetEnumerator cover sizing and foreach, and the collection can export itself to XML.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingLines : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }

        #endregion
        #region Class Functions


        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.InventoryPostingLine Item(object vtIndex);
        CylaLia.BaseLayer.DI.InventoryPostingLine Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion
    }//class
}//namespace
