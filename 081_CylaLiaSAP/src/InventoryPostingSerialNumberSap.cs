/*
 * Wraps an SAP Business One DI API inventory posting serial number COM object behind the project's
 * InventoryPostingSerialNumber interface, so callers don't touch SAPbobsCOM types directly. Almost
 * every property reads or writes straight through to the wrapped object, so changes take effect on
 * the COM object at once. The one field kept locally is Token. The wrapped object is set in the
 * constructor or by SetOriginalSapObject, and DisposeImp releases it; after that, any property or
 * method that touches the field throws NullReferenceException.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer.DI;
    using Common;
    using Wrapper;
    using System;

    /// <summary>
    /// The attribute ties this bridge to the SAPbobsCOM type it wraps, so code working from that
    /// attribute can find the matching wrapper.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingSerialNumber))]
    class InventoryPostingSerialNumberSap : BaseCOMBridge, InventoryPostingSerialNumber
    {
        /// <summary>
        /// Held only in this wrapper and never copied to or from the COM object, so its value is
        /// lost when a new wrapper is made for the same SAP object.
        /// </summary>
        private string token;
        /// <summary>
        /// The one reference to the live COM object; every interface member reads it directly
        /// instead of going through OriginalSapObject.
        /// </summary>
        private SAPbobsCOM.InventoryPostingSerialNumber inventorypostingserialnumber;

        /// <summary>
        /// The setter is private, so outside code can swap the wrapped object only through
        /// SetOriginalSapObject.
        /// </summary>
        public SAPbobsCOM.InventoryPostingSerialNumber OriginalSapObject
        {
            get { return inventorypostingserialnumber;}
            private set { inventorypostingserialnumber = value;}
        }

        /// <summary>
        /// A null argument is accepted here, but the first member access will then throw.
        /// </summary>
        public InventoryPostingSerialNumberSap(SAPbobsCOM.InventoryPostingSerialNumber __inventorypostingserialnumber)
        {
           OriginalSapObject = __inventorypostingserialnumber;
        }

        #region Implementation of InventoryPostingSerialNumber

        public string Token
        {
            get { return token;}
            set { token = value;}
        }

        /// <summary>
        /// Read-only, because the interface exposes no setter for the document entry.
        /// </summary>
        public int DocumentEntry
        {
            get { return inventorypostingserialnumber.DocumentEntry; }
        }

        public string ManufacturerSerialNumber
        {
            get { return inventorypostingserialnumber.ManufacturerSerialNumber;}
            set { inventorypostingserialnumber.ManufacturerSerialNumber = value;}
        }

        public string InternalSerialNumber
        {
            get { return inventorypostingserialnumber.InternalSerialNumber;}
            set { inventorypostingserialnumber.InternalSerialNumber = value;}
        }

        public DateTime ExpiryDate
        {
            get { return inventorypostingserialnumber.ExpiryDate;}
            set { inventorypostingserialnumber.ExpiryDate = value;}
        }

        public DateTime ManufactureDate
        {
            get { return inventorypostingserialnumber.ManufactureDate;}
            set { inventorypostingserialnumber.ManufactureDate = value;}
        }

        public DateTime ReceptionDate
        {
            get { return inventorypostingserialnumber.ReceptionDate;}
            set { inventorypostingserialnumber.ReceptionDate = value;}
        }

        public DateTime WarrantyStart
        {
            get { return inventorypostingserialnumber.WarrantyStart;}
            set { inventorypostingserialnumber.WarrantyStart = value;}
        }

        public DateTime WarrantyEnd
        {
            get { return inventorypostingserialnumber.WarrantyEnd;}
            set { inventorypostingserialnumber.WarrantyEnd = value;}
        }

        public string Location
        {
            get { return inventorypostingserialnumber.Location;}
            set { inventorypostingserialnumber.Location = value;}
        }

        public string Notes
        {
            get { return inventorypostingserialnumber.Notes;}
            set { inventorypostingserialnumber.Notes = value;}
        }

        public string BatchID
        {
            get { return inventorypostingserialnumber.BatchID;}
            set { inventorypostingserialnumber.BatchID = value;}
        }

        public int SystemSerialNumber
        {
            get { return inventorypostingserialnumber.SystemSerialNumber;}
            set { inventorypostingserialnumber.SystemSerialNumber = value;}
        }

        public int BaseLineNumber
        {
            get { return inventorypostingserialnumber.BaseLineNumber;}
            set { inventorypostingserialnumber.BaseLineNumber = value;}
        }

        public double Quantity
        {
            get { return inventorypostingserialnumber.Quantity;}
            set { inventorypostingserialnumber.Quantity = value;}
        }

        public int TrackingNote
        {
            get { return inventorypostingserialnumber.TrackingNote;}
            set { inventorypostingserialnumber.TrackingNote = value;}
        }

        public int TrackingNoteLine
        {
            get { return inventorypostingserialnumber.TrackingNoteLine;}
            set { inventorypostingserialnumber.TrackingNoteLine = value;}
        }

        /// <summary>
        /// The SAP call runs first, and Execute is passed the wrapped object and the method name
        /// only after it returns without throwing.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            inventorypostingserialnumber.ToXMLFile(bstrFileName);

            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and string loaders, this and GetXMLSchema return the SAP result without
        /// calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return inventorypostingserialnumber.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventorypostingserialnumber.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            inventorypostingserialnumber.FromXMLFile(bstrFileName);

            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            inventorypostingserialnumber.FromXMLString(bstrXML);

            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        /// <summary>
        /// Release comes before clearing the reference, so the COM object is freed while the
        /// wrapper still holds it.
        /// </summary>
        public override void DisposeImp()
        {
             Memory.ReleaseCOMObject(OriginalSapObject);
             // Clearing the field makes later use fail with NullReferenceException instead of
             // calling into a released COM object.
             OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
           return inventorypostingserialnumber;
        }

        /// <summary>
        /// The dynamic conversion is checked at run time, so an object that can't convert to the
        /// SAP type throws at this assignment. A null argument is stored without error.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
           inventorypostingserialnumber = (dynamic)newObject;
        }
    }
}
