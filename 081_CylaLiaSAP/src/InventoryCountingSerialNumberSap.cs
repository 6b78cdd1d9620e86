/*
 * Adapts a SAPbobsCOM inventory counting serial number COM object to the CylaLia.BaseLayer.DI
 * interface. It holds one wrapped object and forwards each property read and write straight to it.
 * Two enum properties are translated between the BaseLayer and SAPbobsCOM enum types through
 * Wrapper.ConvertEnum. The XML load and save methods call the COM object, then pass it and the
 * method name to the inherited Execute. The wrapped reference must be set before any member is
 * used, and DisposeImp clears it.
 */
using System;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using BaseLayer;
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingSerialNumber))]
    [Log]
    class InventoryCountingSerialNumberSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingSerialNumber, IBaseSap
    {

        #region IBaseSap Members

        /// <summary>
        /// Single backing field that every property, XML method and SetOriginalSapObject works on;
        /// the OriginalSapObject property has a private setter, so outside code can replace the
        /// object only through SetOriginalSapObject.
        /// </summary>
        SAPbobsCOM.InventoryCountingSerialNumber inventorycountingserialnumber;
        public SAPbobsCOM.InventoryCountingSerialNumber OriginalSapObject
        {

            get { return inventorycountingserialnumber; }
            private set { inventorycountingserialnumber = value; }
        }

        /// <summary>
        /// No null check is made here, so a null argument only surfaces as a NullReferenceException
        /// on the first forwarded member.
        /// </summary>
        public InventoryCountingSerialNumberSap(SAPbobsCOM.InventoryCountingSerialNumber __inventorycountingserialnumber)
        {
            OriginalSapObject = __inventorycountingserialnumber;
        }


        #endregion

        #region InventoryCountingSerialNumber Members

        /// <summary>
        /// Unlike the other properties, Token is stored only in this wrapper and is never written
        /// to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string ManufacturerSerialNumber
        {
            get { return inventorycountingserialnumber.ManufacturerSerialNumber; }
            set { inventorycountingserialnumber.ManufacturerSerialNumber = value; }
        }

        public string InternalSerialNumber
        {
            get { return inventorycountingserialnumber.InternalSerialNumber; }
            set { inventorycountingserialnumber.InternalSerialNumber = value; }
        }

        public DateTime ExpiryDate
        {
            get { return inventorycountingserialnumber.ExpiryDate; }
            set { inventorycountingserialnumber.ExpiryDate = value; }
        }

        public DateTime ManufactureDate
        {
            get { return inventorycountingserialnumber.ManufactureDate; }
            set { inventorycountingserialnumber.ManufactureDate = value; }
        }

        public DateTime ReceptionDate
        {
            get { return inventorycountingserialnumber.ReceptionDate; }
            set { inventorycountingserialnumber.ReceptionDate = value; }
        }

        public DateTime WarrantyStart
        {
            get { return inventorycountingserialnumber.WarrantyStart; }
            set { inventorycountingserialnumber.WarrantyStart = value; }
        }

        public DateTime WarrantyEnd
        {
            get { return inventorycountingserialnumber.WarrantyEnd; }
            set { inventorycountingserialnumber.WarrantyEnd = value; }
        }

        public string Location
        {
            get { return inventorycountingserialnumber.Location; }
            set { inventorycountingserialnumber.Location = value; }
        }

        public string Notes
        {
            get { return inventorycountingserialnumber.Notes; }
            set { inventorycountingserialnumber.Notes = value; }
        }

        public string BatchID
        {
            get { return inventorycountingserialnumber.BatchID; }
            set { inventorycountingserialnumber.BatchID = value; }
        }

        public int SystemSerialNumber
        {
            get { return inventorycountingserialnumber.SystemSerialNumber; }
            set { inventorycountingserialnumber.SystemSerialNumber = value; }
        }

        public int BaseLineNumber
        {
            get { return inventorycountingserialnumber.BaseLineNumber; }
            set { inventorycountingserialnumber.BaseLineNumber = value; }
        }

        public double Quantity
        {
            get { return inventorycountingserialnumber.Quantity; }
            set { inventorycountingserialnumber.Quantity = value; }
        }

        /// <summary>
        /// Read-only here: there is no setter, so the entry number comes only from the COM object.
        /// </summary>
        public int DocumentEntry
        {
            get { return inventorycountingserialnumber.DocumentEntry; }
        }

        public CylaLia.BaseLayer.DI.CounterTypeEnum CounterType
        {
            // The getter converts the SAP enum to the BaseLayer enum, and the setter converts in
            // the opposite direction, so a value set and then read goes through ConvertEnum twice.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CounterTypeEnum>(inventorycountingserialnumber.CounterType); }
            set { inventorycountingserialnumber.CounterType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CounterTypeEnum>(value); }
        }

        public int CounterID
        {
            get { return inventorycountingserialnumber.CounterID; }
            set { inventorycountingserialnumber.CounterID = value; }
        }

        /// <summary>
        /// Uses the same two-way ConvertEnum pattern as CounterType, with the
        /// MultipleCounterRoleEnum types on each side.
        /// </summary>
        public CylaLia.BaseLayer.DI.MultipleCounterRoleEnum MultipleCounterRole
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.MultipleCounterRoleEnum>(inventorycountingserialnumber.MultipleCounterRole); }
            set { inventorycountingserialnumber.MultipleCounterRole = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MultipleCounterRoleEnum>(value); }
        }

        public int TrackingNote
        {
            get { return inventorycountingserialnumber.TrackingNote; }
            set { inventorycountingserialnumber.TrackingNote = value; }
        }

        public int TrackingNoteLine
        {
            get { return inventorycountingserialnumber.TrackingNoteLine; }
            set { inventorycountingserialnumber.TrackingNoteLine = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs first, and only then are the object and the method name handed to
            // Execute.
            inventorycountingserialnumber.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // The string-returning XML methods return the COM result directly and do not go
            // through Execute, unlike the file and string load methods.
            var ToXMLString = inventorycountingserialnumber.ToXMLString();

            return ToXMLString;
        }

        public string GetXMLSchema()
        {
            var GetXMLSchema = inventorycountingserialnumber.GetXMLSchema();

            return GetXMLSchema;
        }

        public void FromXMLFile(string bstrFileName)
        {
            // Loading replaces the wrapped object's field values from the file, so values set
            // earlier through the properties are overwritten by the file contents.
            inventorycountingserialnumber.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            inventorycountingserialnumber.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        /// <summary>
        /// The COM object is handed to the shared release helper before the reference is cleared;
        /// any property or method used afterwards dereferences a null field.
        /// </summary>
        public override void DisposeImp()
        {

            Common.Memory.ReleaseCOMObject(OriginalSapObject);

            OriginalSapObject = null;

        }

        #region ISapBase Members

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic defers the type conversion to run time, so an object that
            // cannot become an InventoryCountingSerialNumber fails at this assignment rather than
            // at compile time.
            inventorycountingserialnumber = (dynamic)newObject;
        }

        #endregion
    }
}
