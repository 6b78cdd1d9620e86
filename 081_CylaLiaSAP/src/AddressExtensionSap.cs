/*
 * Adapts an SAP Business One DI API AddressExtension COM object to the
 * CylaLia.BaseLayer.DI.AddressExtension interface. Apart from Token, every property getter and
 * setter reads or writes the wrapped object directly, so this class keeps no copy of the address
 * values. The COM object is passed in through the constructor and can later be replaced through
 * SetOriginalSapObject. DisposeImp hands it to the shared COM release helper and then clears the
 * reference, so after disposal the forwarding properties throw NullReferenceException.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute marks SAPbobsCOM.AddressExtension as the COM type this class stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.AddressExtension))]

    internal class AddressExtensionSap : global::CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AddressExtension
    {
		/// <summary>
		/// Holds the one wrapped COM object behind all forwarding properties, so it must be
		/// non-null before any of them is used.
		/// </summary>
		private SAPbobsCOM.AddressExtension addressextension;
        /// <summary>
        /// Token lives only on this wrapper and is never passed to the COM object; nothing in this
        /// class reads it.
        /// </summary>
        private string token;
        /// <summary>
        /// Gives typed access to the wrapped object, and its private setter lets DisposeImp clear
        /// the reference after release.
        /// </summary>
        public SAPbobsCOM.AddressExtension OriginalSapObject
        {
            get
            {
                return addressextension;
            }
            private set
            {
                addressextension = value;
            }
        }

        /// <summary>
        /// Stores the caller's reference as given, with no null check, so the wrapper and the
        /// caller share the same COM object.
        /// </summary>
        public AddressExtensionSap(SAPbobsCOM.AddressExtension __addressextension)
        {
            addressextension = __addressextension;
        }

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
        /// Each setter writes straight to the COM object, so a change shows up on the object at
        /// once and is not buffered here.
        /// </summary>
        public string ShipToStreet
        {
            get { return addressextension.ShipToStreet; }
            set { addressextension.ShipToStreet = value; }
        }

        public string ShipToStreetNo
        {
            get { return addressextension.ShipToStreetNo; }
            set { addressextension.ShipToStreetNo = value; }
        }

        public string ShipToBlock
        {
            get { return addressextension.ShipToBlock; }
            set { addressextension.ShipToBlock = value; }
        }

        public string ShipToBuilding
        {
            get { return addressextension.ShipToBuilding; }
            set { addressextension.ShipToBuilding = value; }
        }

        public string ShipToCity
        {
            get { return addressextension.ShipToCity; }
            set { addressextension.ShipToCity = value; }
        }

        public string ShipToZipCode
        {
            get { return addressextension.ShipToZipCode; }
            set { addressextension.ShipToZipCode = value; }
        }

        public string ShipToCounty
        {
            get { return addressextension.ShipToCounty; }
            set { addressextension.ShipToCounty = value; }
        }

        public string ShipToState
        {
            get { return addressextension.ShipToState; }
            set { addressextension.ShipToState = value; }
        }

        public string ShipToCountry
        {
            get { return addressextension.ShipToCountry; }
            set { addressextension.ShipToCountry = value; }
        }

        public string ShipToAddressType
        {
            get { return addressextension.ShipToAddressType; }
            set { addressextension.ShipToAddressType = value; }
        }


        public string BillToStreet
        {
            get { return addressextension.BillToStreet; }
            set { addressextension.BillToStreet = value; }
        }

        public string BillToStreetNo
        {
            get { return addressextension.BillToStreetNo; }
            set { addressextension.BillToStreetNo = value; }
        }

        public string BillToBlock
        {
            get { return addressextension.BillToBlock; }
            set { addressextension.BillToBlock = value; }
        }

        public string BillToBuilding
        {
            get { return addressextension.BillToBuilding; }
            set { addressextension.BillToBuilding = value; }
        }

        public string BillToCity
        {
            get { return addressextension.BillToCity; }
            set { addressextension.BillToCity = value; }
        }

        public string BillToZipCode
        {
            get { return addressextension.BillToZipCode; }
            set { addressextension.BillToZipCode = value; }
        }

        public string BillToCounty
        {
            get { return addressextension.BillToCounty; }
            set { addressextension.BillToCounty = value; }
        }

        public string BillToState
        {
            get { return addressextension.BillToState; }
            set { addressextension.BillToState = value; }
        }

        public string BillToCountry
        {
            get { return addressextension.BillToCountry; }
            set { addressextension.BillToCountry = value; }
        }

        public string BillToAddressType
        {
            get { return addressextension.BillToAddressType; }
            set { addressextension.BillToAddressType = value; }
        }

        /// <summary>
        /// The Global Location Number pair follows the same pass-through pattern for the ship-to
        /// and bill-to sides.
        /// </summary>
        public string ShipToGlobalLocationNumber
        {
            get { return addressextension.ShipToGlobalLocationNumber; }
            set { addressextension.ShipToGlobalLocationNumber = value; }
        }

        public string BillToGlobalLocationNumber
        {
            get { return addressextension.BillToGlobalLocationNumber; }
            set { addressextension.BillToGlobalLocationNumber = value; }
        }


        public string ShipToAddress2
        {
            get { return addressextension.ShipToAddress2; }
            set { addressextension.ShipToAddress2 = value; }
        }

        public string ShipToAddress3
        {
            get { return addressextension.ShipToAddress3; }
            set { addressextension.ShipToAddress3 = value; }
        }

        public string BillToAddress2
        {
            get { return addressextension.BillToAddress2; }
            set { addressextension.BillToAddress2 = value; }
        }

        public string BillToAddress3
        {
            get { return addressextension.BillToAddress3; }
            set { addressextension.BillToAddress3 = value; }
        }

        /// <summary>
        /// PlaceOfSupply and PurchasePlaceOfSupply are plain string pass-throughs with no checks or
        /// conversion.
        /// </summary>
        public string PlaceOfSupply
        {
            get { return addressextension.PlaceOfSupply; }
            set { addressextension.PlaceOfSupply = value; }
        }


        public string PurchasePlaceOfSupply
        {
            get { return addressextension.PurchasePlaceOfSupply; }
            set { addressextension.PurchasePlaceOfSupply = value; }
        }

        /// <summary>
        /// DocEntry is read-only through this wrapper because only a getter is exposed.
        /// </summary>
        public int DocEntry
        {
            get { return addressextension.DocEntry; }
        }

        /// <summary>
        /// Releases the COM object first and then nulls the field, because the getter must still
        /// return the live reference when it is passed to ReleaseCOMObject.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the wrapped object typed as object so base-class code can reach it without
        /// knowing the SAP type.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return addressextension;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is bound at run time, so a newObject of the wrong type throws
            // here rather than failing to compile. A null is stored as given, and the previous
            // object is dropped without being passed to ReleaseCOMObject.
            addressextension = (dynamic)newObject;
        }
    }
}
