/*
 * Exposes one SAPbobsCOM InventoryOpeningBalanceBatchNumber COM object through the
 * CylaLia.BaseLayer.DI interface by passing each property read and write straight to the held
 * object. Apart from Token, no value is kept here, so reads always show the COM object's current
 * state. After the XML file calls and FromXMLString, Execute from BaseCOMBridge is called with the
 * object and the method name. DisposeImp releases the COM object and clears the field, and
 * SetOriginalSapObject can swap in another object, which every member then uses.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceBatchNumber))]
    class InventoryOpeningBalanceBatchNumberSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryOpeningBalanceBatchNumber
    {
        /// <summary>
        /// The only link to the COM object; every property and method reads this field, so
        /// replacing or clearing it changes the target of all of them at once.
        /// </summary>
        private SAPbobsCOM.InventoryOpeningBalanceBatchNumber inventoryopeningbalancebatchnumber;
        public SAPbobsCOM.InventoryOpeningBalanceBatchNumber OriginalSapObject
        {
            get { return this.inventoryopeningbalancebatchnumber; }
            private set { this.inventoryopeningbalancebatchnumber = value; }
        }
        /// <summary>
        /// Stores the argument as given, with no null check; a null object only fails later, with a
        /// NullReferenceException on the first property or method call.
        /// </summary>
        public InventoryOpeningBalanceBatchNumberSap(
            SAPbobsCOM.InventoryOpeningBalanceBatchNumber __inventoryopeningbalancebatchnumber)
        {
            this.inventoryopeningbalancebatchnumber = __inventoryopeningbalancebatchnumber;
        }
        
        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object, so it is not
        /// part of the XML that ToXMLFile or ToXMLString produce.
        /// </summary>
        string token;
		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}

        /// <summary>
        /// Has no setter here, so callers can only read the entry number the COM object already
        /// holds.
        /// </summary>
        public int DocumentEntry
        {
            get { return inventoryopeningbalancebatchnumber.DocumentEntry; }
        }

        public string BatchNumber
        {
            get { return inventoryopeningbalancebatchnumber.BatchNumber; }
            set { inventoryopeningbalancebatchnumber.BatchNumber = value; }
        }

        public string ManufacturerSerialNumber
        {
            get { return inventoryopeningbalancebatchnumber.ManufacturerSerialNumber; }
            set { inventoryopeningbalancebatchnumber.ManufacturerSerialNumber = value; }
        }

        public string InternalSerialNumber
        {
            get { return inventoryopeningbalancebatchnumber.InternalSerialNumber; }
            set { inventoryopeningbalancebatchnumber.InternalSerialNumber = value; }
        }

        public DateTime ExpiryDate
        {
            get { return inventoryopeningbalancebatchnumber.ExpiryDate; }
            set { inventoryopeningbalancebatchnumber.ExpiryDate = value; }
        }

        public DateTime ManufactureDate
        {
            get { return inventoryopeningbalancebatchnumber.ManufactureDate; }
            set { inventoryopeningbalancebatchnumber.ManufactureDate = value; }
        }

        public DateTime AddmisionDate
        {
            get { return inventoryopeningbalancebatchnumber.AddmisionDate; }
            set { inventoryopeningbalancebatchnumber.AddmisionDate = value; }
        }

        public string Location
        {
            get { return inventoryopeningbalancebatchnumber.Location; }
            set { inventoryopeningbalancebatchnumber.Location = value; }
        }

        public string Notes
        {
            get { return inventoryopeningbalancebatchnumber.Notes; }
            set { inventoryopeningbalancebatchnumber.Notes = value; }
        }

        public double Quantity
        {
            get { return inventoryopeningbalancebatchnumber.Quantity; }
            set { inventoryopeningbalancebatchnumber.Quantity = value; }
        }

        public int BaseLineNumber
        {
            get { return inventoryopeningbalancebatchnumber.BaseLineNumber; }
            set { inventoryopeningbalancebatchnumber.BaseLineNumber = value; }
        }

        public int TrackingNote
        {
            get { return inventoryopeningbalancebatchnumber.TrackingNote; }
            set { inventoryopeningbalancebatchnumber.TrackingNote = value; }
        }

        public int TrackingNoteLine
        {
            get { return inventoryopeningbalancebatchnumber.TrackingNoteLine; }
            set { inventoryopeningbalancebatchnumber.TrackingNoteLine = value; }
        }
        /// <summary>
        /// The COM call runs first and Execute runs second; if ToXMLFile throws, Execute is never
        /// reached for that call.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            inventoryopeningbalancebatchnumber.ToXMLFile((bstrFileName));
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Returns the COM object's string directly, and no Execute call follows it.
        /// </summary>
        public string ToXMLString()
        {
            return inventoryopeningbalancebatchnumber.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return inventoryopeningbalancebatchnumber.GetXMLSchema();
        }
        /// <summary>
        /// Loads values into the held COM object, so later property reads on this wrapper show the
        /// loaded data; Execute follows only if the load does not throw.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            inventoryopeningbalancebatchnumber.FromXMLFile((bstrFileName));
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            inventoryopeningbalancebatchnumber.FromXMLString((bstrXML));
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Releases the COM object through OriginalSapObject before the setter clears it, because
        /// the getter would return null afterwards; after this, any property access throws a
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.inventoryopeningbalancebatchnumber;
        }
        /// <summary>
        /// The conversion to dynamic moves the cast to run time, so an object that cannot be
        /// converted fails only when this setter runs, not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {this.inventoryopeningbalancebatchnumber = (SAPbobsCOM.InventoryOpeningBalanceBatchNumber)(dynamic)newObject;}
    }
}
