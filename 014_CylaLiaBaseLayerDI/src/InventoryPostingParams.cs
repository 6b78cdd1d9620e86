/*
 * Key object for an inventory posting. The caller sets DocumentEntry before passing it to
 * InventoryPostingsService.Get, while DocumentNumber is read-only. The service's Add also returns
 * one of these.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingParams : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int DocumentEntry {get; set; }
        int DocumentNumber { get; }

        #endregion
        #region Class Functions


        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion
    }//class
}//namespace
