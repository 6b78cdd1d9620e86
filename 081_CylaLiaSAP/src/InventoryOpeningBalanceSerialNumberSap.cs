/*
 * Wraps an SAPbobsCOM InventoryOpeningBalanceSerialNumber COM object behind the
 * CylaLia.BaseLayer.DI interface of the same name. Every property read and write passes straight
 * through to the held COM object, with no caching or conversion. The object is given to the
 * constructor, can be swapped through SetOriginalSapObject, and is released by DisposeImp. The XML
 * file and string import/export methods call the COM method first and then hand the object and the
 * method's name to the inherited Execute. Token is the only state kept in the wrapper itself.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAPbobsCOM type this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceSerialNumber))]
    class InventoryOpeningBalanceSerialNumberSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryOpeningBalanceSerialNumber
    {
        /// <summary>
        /// This field is the one reference every member uses. It is null until the constructor runs
        /// and null again after DisposeImp, and any property used in those states throws
        /// NullReferenceException.
        /// </summary>
        SAPbobsCOM.InventoryOpeningBalanceSerialNumber inventoryopeningbalanceserialnumber = null;
        public SAPbobsCOM.InventoryOpeningBalanceSerialNumber OriginalSapObject
        {
            get
            {
                return inventoryopeningbalanceserialnumber;
            }
            // The setter is private, so only code inside this class can replace the object through
            // this property. DisposeImp uses it to clear the reference.
            private set
            {
                inventoryopeningbalanceserialnumber = value;
            }
        }

        /// <summary>
        /// The reference is stored without a null check, so a null argument only fails when a
        /// member is first used.
        /// </summary>
        public InventoryOpeningBalanceSerialNumberSap(SAPbobsCOM.InventoryOpeningBalanceSerialNumber __inventoryopeningbalanceserialnumber)
        {
            inventoryopeningbalanceserialnumber = __inventoryopeningbalanceserialnumber;
        }

        /// <summary>
        /// Token lives only in this wrapper. It is never written to the COM object and DisposeImp
        /// does not clear it.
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
        /// Only a getter is exposed, so callers can read the document entry through this wrapper
        /// but not set it.
        /// </summary>
        public System.Int32 DocumentEntry
        {
            get
            {
                return inventoryopeningbalanceserialnumber.DocumentEntry;
            }
        }

        public System.String ManufacturerSerialNumber
        {
            get
            {
                return inventoryopeningbalanceserialnumber.ManufacturerSerialNumber;
            }
            set
            {
                inventoryopeningbalanceserialnumber.ManufacturerSerialNumber = value;
            }
        }

        public System.String InternalSerialNumber
        {
            get
            {
                return inventoryopeningbalanceserialnumber.InternalSerialNumber;
            }
            set
            {
                inventoryopeningbalanceserialnumber.InternalSerialNumber = value;
            }
        }

        /// <summary>
        /// Date values go to and from the COM object unchanged. Any handling of unset dates is left
        /// to the COM side.
        /// </summary>
        public System.DateTime ExpiryDate
        {
            get
            {
                return inventoryopeningbalanceserialnumber.ExpiryDate;
            }
            set
            {
                inventoryopeningbalanceserialnumber.ExpiryDate = value;
            }
        }

        public System.DateTime ManufactureDate
        {
            get
            {
                return inventoryopeningbalanceserialnumber.ManufactureDate;
            }
            set
            {
                inventoryopeningbalanceserialnumber.ManufactureDate = value;
            }
        }

        public System.DateTime ReceptionDate
        {
            get
            {
                return inventoryopeningbalanceserialnumber.ReceptionDate;
            }
            set
            {
                inventoryopeningbalanceserialnumber.ReceptionDate = value;
            }
        }

        public System.DateTime WarrantyStart
        {
            get
            {
                return inventoryopeningbalanceserialnumber.WarrantyStart;
            }
            set
            {
                inventoryopeningbalanceserialnumber.WarrantyStart = value;
            }
        }

        public System.DateTime WarrantyEnd
        {
            get
            {
                return inventoryopeningbalanceserialnumber.WarrantyEnd;
            }
            set
            {
                inventoryopeningbalanceserialnumber.WarrantyEnd = value;
            }
        }

        public System.String Location
        {
            get
            {
                return inventoryopeningbalanceserialnumber.Location;
            }
            set
            {
                inventoryopeningbalanceserialnumber.Location = value;
            }
        }

        public System.String Notes
        {
            get
            {
                return inventoryopeningbalanceserialnumber.Notes;
            }
            set
            {
                inventoryopeningbalanceserialnumber.Notes = value;
            }
        }

        public System.String BatchID
        {
            get
            {
                return inventoryopeningbalanceserialnumber.BatchID;
            }
            set
            {
                inventoryopeningbalanceserialnumber.BatchID = value;
            }
        }

        public System.Int32 SystemSerialNumber
        {
            get
            {
                return inventoryopeningbalanceserialnumber.SystemSerialNumber;
            }
            set
            {
                inventoryopeningbalanceserialnumber.SystemSerialNumber = value;
            }
        }

        public System.Int32 BaseLineNumber
        {
            get
            {
                return inventoryopeningbalanceserialnumber.BaseLineNumber;
            }
            set
            {
                inventoryopeningbalanceserialnumber.BaseLineNumber = value;
            }
        }

        /// <summary>
        /// Quantity is a double passed through unchanged, so this wrapper neither rounds it nor
        /// checks its range.
        /// </summary>
        public System.Double Quantity
        {
            get
            {
                return inventoryopeningbalanceserialnumber.Quantity;
            }
            set
            {
                inventoryopeningbalanceserialnumber.Quantity = value;
            }
        }

        public System.Int32 TrackingNote
        {
            get
            {
                return inventoryopeningbalanceserialnumber.TrackingNote;
            }
            set
            {
                inventoryopeningbalanceserialnumber.TrackingNote = value;
            }
        }

        public System.Int32 TrackingNoteLine
        {
            get
            {
                return inventoryopeningbalanceserialnumber.TrackingNoteLine;
            }
            set
            {
                inventoryopeningbalanceserialnumber.TrackingNoteLine = value;
            }
        }

        public void ToXMLFile(System.String bstrFileName)
        {
            // The COM call runs before Execute. If the export throws, Execute is never reached.
            inventoryopeningbalanceserialnumber.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public System.String ToXMLString()
        {
            // Unlike the file and import methods, this returns the COM result directly and does
            // not call Execute.
            return inventoryopeningbalanceserialnumber.ToXMLString();
        }

        public System.String GetXMLSchema()
        {
            // Like ToXMLString, this returns the COM result without calling Execute.
            return inventoryopeningbalanceserialnumber.GetXMLSchema();
        }

        public void FromXMLFile(System.String bstrFileName)
        {
            // Importing replaces the COM object's field values. Execute then runs with the same
            // object, reached through OriginalSapObject.
            inventoryopeningbalanceserialnumber.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(System.String bstrXML)
        {
            inventoryopeningbalanceserialnumber.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared. Calling this a second
            // time passes null to ReleaseCOMObject.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.inventoryopeningbalanceserialnumber;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic conversion, the check that newObject is the right type
            // happens only at run time. An object that cannot convert throws there, while null is
            // accepted. The object held before is overwritten without being released.
            dynamic newObj = newObject;
            this.inventoryopeningbalanceserialnumber = newObj;
        }

    }
}
