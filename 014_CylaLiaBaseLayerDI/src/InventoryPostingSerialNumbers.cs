/*
 * Collection of the serial-number records of one inventory posting line, reached through
 * InventoryPostingLine.InventoryPostingSerialNumbers. Count, Item with an object-typed index and
 * an argument-free Add give access to the records. The non-generic GetEnumerator makes foreach
 * yield plain objects.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingSerialNumbers : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }

        #endregion
        #region Class Functions


        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.InventoryPostingSerialNumber Item(object vtIndex);
        CylaLia.BaseLayer.DI.InventoryPostingSerialNumber Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion
    }//class
}//namespace
