/*
 * Wraps an SAPbobsCOM.InventoryPostingBatchNumber COM object so callers work through the
 * InventoryPostingBatchNumber interface. Every property reads or writes straight through to the
 * held COM object. That object arrives through the constructor and can be replaced with
 * SetOriginalSapObject. DisposeImp releases it and clears the reference, so it has to be the last
 * call on an instance. File export and both XML imports call the COM method first and then hand
 * the object to the base class's Execute with the method name, while ToXMLString and GetXMLSchema
 * return the COM result without that step.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingBatchNumber))]
    class InventoryPostingBatchNumberSap : BaseCOMBridge, InventoryPostingBatchNumber
    {
        /// <summary>
        /// The single COM object behind the wrapper: OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this same field, and every member below
        /// delegates to it.
        /// </summary>
        SAPbobsCOM.InventoryPostingBatchNumber inventorypostingbatchnumber;
        /// <summary>
        /// Only stored and returned through Token; nothing else in this class reads it.
        /// </summary>
        string token;

        // Returning reference to original SAP's object from outside assembly.
        public new SAPbobsCOM.InventoryPostingBatchNumber OriginalSapObject
        {
            get { return inventorypostingbatchnumber; }
            private set { inventorypostingbatchnumber = value; }
        }

        public InventoryPostingBatchNumberSap(SAPbobsCOM.InventoryPostingBatchNumber __inventorypostingbatchnumber)
        {
            // The reference is stored as given with no null check, so a null argument only fails
            // at the first member access.
            inventorypostingbatchnumber = __inventorypostingbatchnumber;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// The only property with just a getter, so it stays read-only through this wrapper.
        /// </summary>
        public int DocumentEntry
        {
            get { return inventorypostingbatchnumber.DocumentEntry; }
        }

        public string BatchNumber
        {
            get { return inventorypostingbatchnumber.BatchNumber; }
            set { inventorypostingbatchnumber.BatchNumber = value; }
        }

        public string ManufacturerSerialNumber
        {
            get { return inventorypostingbatchnumber.ManufacturerSerialNumber; }
            set { inventorypostingbatchnumber.ManufacturerSerialNumber = value; }
        }

        public string InternalSerialNumber
        {
            get { return inventorypostingbatchnumber.InternalSerialNumber; }
            set { inventorypostingbatchnumber.InternalSerialNumber = value; }
        }

        public System.DateTime ExpiryDate
        {
            get { return inventorypostingbatchnumber.ExpiryDate; }
            set { inventorypostingbatchnumber.ExpiryDate = value; }
        }

        public System.DateTime ManufactureDate
        {
            get { return inventorypostingbatchnumber.ManufactureDate; }
            set { inventorypostingbatchnumber.ManufactureDate = value; }
        }

        public System.DateTime AddmisionDate
        {
            get { return inventorypostingbatchnumber.AddmisionDate; }
            set { inventorypostingbatchnumber.AddmisionDate = value; }
        }

        public string Location
        {
            get { return inventorypostingbatchnumber.Location; }
            set { inventorypostingbatchnumber.Location = value; }
        }

        public string Notes
        {
            get { return inventorypostingbatchnumber.Notes; }
            set { inventorypostingbatchnumber.Notes = value; }
        }

        public double Quantity
        {
            get { return inventorypostingbatchnumber.Quantity; }
            set { inventorypostingbatchnumber.Quantity = value; }
        }

        public int BaseLineNumber
        {
            get { return inventorypostingbatchnumber.BaseLineNumber; }
            set { inventorypostingbatchnumber.BaseLineNumber = value; }
        }

        public int TrackingNote
        {
            get { return inventorypostingbatchnumber.TrackingNote; }
            set { inventorypostingbatchnumber.TrackingNote = value; }
        }

        public int TrackingNoteLine
        {
            get { return inventorypostingbatchnumber.TrackingNoteLine; }
            set { inventorypostingbatchnumber.TrackingNoteLine = value; }
        }



        public void ToXMLFile(string bstrFileName)
        {
            inventorypostingbatchnumber.ToXMLFile(bstrFileName);
            // The COM call runs before Execute, so if the COM method throws, Execute is never
            // reached for this call.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns the COM string directly and, unlike the import and file export methods, does
            // not call Execute.
            return inventorypostingbatchnumber.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventorypostingbatchnumber.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            inventorypostingbatchnumber.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            inventorypostingbatchnumber.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object through the shared Memory helper, then clears the field
            // through the private setter, so GetOriginalSapObject afterwards returns null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return inventorypostingbatchnumber;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time: null is stored as null, and an
            // object that can't convert to the COM interface throws at this assignment.
            inventorypostingbatchnumber = (dynamic)newObject;
        }
    }
}
