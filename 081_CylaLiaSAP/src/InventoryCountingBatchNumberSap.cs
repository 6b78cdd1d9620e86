/*
 * Adapts a SAPbobsCOM InventoryCountingBatchNumber COM object to the CylaLia.BaseLayer.DI
 * interface by holding it in one field and forwarding each property read and write to it. Enum
 * properties pass through Wrapper.ConvertEnum in both directions, while Token lives only in this
 * wrapper. ToXMLFile and the two XML loaders call the COM method first and then pass the object
 * and method name to the inherited Execute. The string-returning XML methods skip that step.
 * DisposeImp releases the COM object and clears the field.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingBatchNumber))]
	internal class InventoryCountingBatchNumberSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingBatchNumber
    {
        #region InventoryCountingBatchNumber Members
        /// <summary>
        /// Reads and writes the same field the constructor sets. The private setter exists so
        /// DisposeImp can clear the reference.
        /// </summary>
        public SAPbobsCOM.InventoryCountingBatchNumber OriginalSapObject
        {
            get 
            {
                return inventorycountingbatchnumber;
            }
            private set
            {
                inventorycountingbatchnumber = value;

            }
        }
        private SAPbobsCOM.InventoryCountingBatchNumber inventorycountingbatchnumber;
        /// <summary>
        /// Stores the argument as is, with no null check, so a null object fails only when a member
        /// first uses it.
        /// </summary>
        public InventoryCountingBatchNumberSap(SAPbobsCOM.InventoryCountingBatchNumber __inventorycountingbatchnumber)
        {

             inventorycountingbatchnumber = __inventorycountingbatchnumber;
        }

        #region Properties
        /// <summary>
        /// Kept only in this wrapper and never written to the COM object, so it is absent from the
        /// XML output and from the COM object's state.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string BatchNumber
        {
            get { return inventorycountingbatchnumber.BatchNumber; }
            set { inventorycountingbatchnumber.BatchNumber = value; }
        }
        
        public string ManufacturerSerialNumber
        {
            get { return inventorycountingbatchnumber.ManufacturerSerialNumber; }
            set { inventorycountingbatchnumber.ManufacturerSerialNumber = value; }

        }

        public string InternalSerialNumber
        {
            get { return inventorycountingbatchnumber.InternalSerialNumber; }
            set { inventorycountingbatchnumber.InternalSerialNumber = value; }

        }

        public DateTime ExpiryDate
        {
            get { return inventorycountingbatchnumber.ExpiryDate; }
            set { inventorycountingbatchnumber.ExpiryDate = value; }

        }

        public DateTime ManufactureDate
        {
            get { return inventorycountingbatchnumber.ManufactureDate; }
            set { inventorycountingbatchnumber.ManufactureDate = value; }

        }

        public DateTime AddmisionDate
        {
            get { return inventorycountingbatchnumber.AddmisionDate; }
            set { inventorycountingbatchnumber.AddmisionDate = value; }

        }

        public string Location
        {
            get { return inventorycountingbatchnumber.Location; }
            set { inventorycountingbatchnumber.Location = value; }

        }

        public string Notes
        {
            get { return inventorycountingbatchnumber.Notes; }
            set { inventorycountingbatchnumber.Notes = value; }

        }

        public double Quantity
        {
            get { return inventorycountingbatchnumber.Quantity; }
            set { inventorycountingbatchnumber.Quantity = value; }

        }

        public int BaseLineNumber
        {
            get { return inventorycountingbatchnumber.BaseLineNumber; }
            set { inventorycountingbatchnumber.BaseLineNumber = value; }
        }

        /// <summary>
        /// Getter only, so callers have no way to set this value through the wrapper.
        /// </summary>
        public int DocumentEntry
        {
            get { return inventorycountingbatchnumber.DocumentEntry; }
           
        }

        public CylaLia.BaseLayer.DI.CounterTypeEnum CounterType
        {
            // Reading converts the SAPbobsCOM value to the CylaLia enum type. Writing converts
            // back before assigning to the COM object.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.CounterTypeEnum>(inventorycountingbatchnumber.CounterType); }
            set { inventorycountingbatchnumber.CounterType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CounterTypeEnum>(value); }

        }

        public int CounterID
        {
            get { return inventorycountingbatchnumber.CounterID; }
            set { inventorycountingbatchnumber.CounterID = value; }
        }

        public CylaLia.BaseLayer.DI.MultipleCounterRoleEnum MultipleCounterRole
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.MultipleCounterRoleEnum>(inventorycountingbatchnumber.MultipleCounterRole); }
            // Uses the same two-way ConvertEnum pattern as CounterType, with this property's own
            // enum types.
            set { inventorycountingbatchnumber.MultipleCounterRole = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MultipleCounterRoleEnum>(value); }

        }

        public int TrackingNote
        {
            get { return inventorycountingbatchnumber.TrackingNote; }
            set { inventorycountingbatchnumber.TrackingNote = value; }

        }

        public int TrackingNoteLine
        {
            get { return inventorycountingbatchnumber.TrackingNoteLine; }
            set { inventorycountingbatchnumber.TrackingNoteLine = value; }

        }

        #endregion
        #region Functions
        public void ToXMLFile(string bstrFileName)
        {
            inventorycountingbatchnumber.ToXMLFile(bstrFileName);
            // Runs only if the COM call above returned without throwing. It receives the method
            // name so the base class knows which call just ran.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Returns the COM result directly, without the Execute step that the void XML methods
            // take.
            return inventorycountingbatchnumber.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return inventorycountingbatchnumber.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            inventorycountingbatchnumber.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            inventorycountingbatchnumber.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion
        public override void DisposeImp()
        {
            // Releases the COM object, then nulls the field through the private setter. Any member
            // used afterwards dereferences null and throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return inventorycountingbatchnumber;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that isn't an
            // InventoryCountingBatchNumber throws here. The object being replaced is not released.
            inventorycountingbatchnumber = (dynamic)newObject;
        }

        #endregion
    }
}
