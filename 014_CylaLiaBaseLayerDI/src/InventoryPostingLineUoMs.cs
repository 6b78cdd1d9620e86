/*
 * Collection of the UoM count rows of one inventory posting line, returned by
 * InventoryPostingLine.InventoryPostingLineUoMs. Count, Item with an object-typed index and an
 * argument-free Add give access to the rows. GetEnumerator supports foreach with items typed as
 * object.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingLineUoMs : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }

        #endregion
        #region Class Functions


        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.InventoryPostingLineUoM Item(object vtIndex);
        CylaLia.BaseLayer.DI.InventoryPostingLineUoM Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion
    }//class
}//namespace
