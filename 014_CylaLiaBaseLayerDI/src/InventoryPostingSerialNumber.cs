/*
 * One serial-number record attached to an inventory posting line through
 * InventoryPostingSerialNumbers. It carries manufacturer and internal serial numbers, five dates,
 * a location, notes, a batch ID, a system serial number, a base line number, a quantity and a
 * tracking-note pair. Every member is writable except DocumentEntry.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingSerialNumber : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int DocumentEntry { get; }
        string ManufacturerSerialNumber {get; set; }
        string InternalSerialNumber {get; set; }
        System.DateTime ExpiryDate {get; set; }
        System.DateTime ManufactureDate {get; set; }
        System.DateTime ReceptionDate {get; set; }
        System.DateTime WarrantyStart {get; set; }
        System.DateTime WarrantyEnd {get; set; }
        string Location {get; set; }
        string Notes {get; set; }
        string BatchID {get; set; }
        int SystemSerialNumber {get; set; }
        int BaseLineNumber {get; set; }
        double Quantity {get; set; }
        /// <summary>
        /// The same tracking-note pair appears on InventoryPostingCCDNumber.
        /// </summary>
        int TrackingNote {get; set; }
        int TrackingNoteLine {get; set; }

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
