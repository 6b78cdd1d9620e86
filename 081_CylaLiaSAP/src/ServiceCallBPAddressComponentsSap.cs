/*
 * Wraps one SAPbobsCOM.ServiceCallBPAddressComponents COM object behind the
 * ServiceCallBPAddressComponents interface, forwarding each ship-to and bill-to address field
 * straight to it. The constructor stores the COM object in a single field. Every address getter
 * and setter then reads or writes that object directly, with no caching, validation or conversion,
 * so callers always see the live COM values. Token is the one value kept only in the wrapper.
 * DisposeImp releases the COM object and clears the field, so the wrapper must not be used for
 * address access afterwards. GetOriginalSapObject and SetOriginalSapObject expose the same field
 * as an untyped object for the base bridge.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;

    /// <summary>
    /// The Wraps attribute names SAPbobsCOM.ServiceCallBPAddressComponents as the wrapped type,
    /// matching the field type and the casts in the constructor and SetOriginalSapObject.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallBPAddressComponents))]
    internal class ServiceCallBPAddressComponentsSap : BaseCOMBridge, ServiceCallBPAddressComponents
    {
        /// <summary>
        /// Sole reference to the COM object; it backs OriginalSapObject, every forwarding property
        /// and both Get/SetOriginalSapObject methods, and is null once DisposeImp has run.
        /// </summary>
        private SAPbobsCOM.ServiceCallBPAddressComponents servicecallbpaddresscomponents;
        /// <summary>
        /// Backing store for Token; it is never passed to the COM object and stays null until a
        /// caller sets it.
        /// </summary>
        private string balTokId;

        /// <summary>
        /// Reads the same field that GetOriginalSapObject returns, but typed; the private setter is
        /// used only by DisposeImp to clear the reference.
        /// </summary>
        public SAPbobsCOM.ServiceCallBPAddressComponents OriginalSapObject
        {
            get
            {
                return this.servicecallbpaddresscomponents;
            }
            private set
            {
                this.servicecallbpaddresscomponents = value;
            }
        }


        /// <summary>
        /// Stores the given COM object as is; the cast is to its own declared type, so it converts
        /// nothing, and a null argument is stored without a check, making later property access
        /// throw NullReferenceException.
        /// </summary>
        public ServiceCallBPAddressComponentsSap(SAPbobsCOM.ServiceCallBPAddressComponents __servicecallbpaddresscomponents)
        {
            this.servicecallbpaddresscomponents = (SAPbobsCOM.ServiceCallBPAddressComponents)__servicecallbpaddresscomponents;
        }

        /// <summary>
        /// Plain get/set over balTokId, independent of the COM object, so it keeps its value even
        /// after DisposeImp has cleared the wrapped object.
        /// </summary>
        public string Token
        {
            get
            {
                return this.balTokId;
            }
            set
            {
                this.balTokId = value;
            }
        }

        /// <summary>
        /// Each ShipTo property follows one pattern: the getter copies the COM property into a
        /// local and returns it, and the setter assigns the value straight to the COM property, so
        /// any handling of null, empty or overlong strings is whatever the COM object does.
        /// </summary>
        public string ShipToStreet
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToStreet;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToStreet = value;
            }
        }
		
        /// <summary>
        /// Street number is kept apart from ShipToStreet; setting one does not touch the other in
        /// this wrapper.
        /// </summary>
        public string ShipToStreetNo
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToStreetNo;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToStreetNo = value;
            }
        }
		
        public string ShipToBlock
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToBlock;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToBlock = value;
            }
        }
		
        public string ShipToBuilding
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToBuilding;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToBuilding = value;
            }
        }
		
        public string ShipToCity
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToCity;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToCity = value;
            }
        }
		
        /// <summary>
        /// Zip code is a string here, so leading zeros and letters pass through to the COM object
        /// unchanged.
        /// </summary>
        public string ShipToZipCode
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToZipCode;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToZipCode = value;
            }
        }
		
        public string ShipToState
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToState;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToState = value;
            }
        }
		
        public string ShipToCounty
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToCounty;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToCounty = value;
            }
        }
		
        public string ShipToCountry
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToCountry;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToCountry = value;
            }
        }
		
        /// <summary>
        /// Address type is passed through as a plain string; this wrapper does not check it against
        /// any list of allowed values.
        /// </summary>
        public string ShipToAddressType
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToAddressType;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToAddressType = value;
            }
        }
		
        /// <summary>
        /// ShipToAddress2 and ShipToAddress3 forward to separate COM properties, each read and
        /// written on its own.
        /// </summary>
        public string ShipToAddress2
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToAddress2;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToAddress2 = value;
            }
        }
		
        public string ShipToAddress3
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToAddress3;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToAddress3 = value;
            }
        }
		
        /// <summary>
        /// The global location number is also a string pass-through, not parsed or checked as a
        /// number here.
        /// </summary>
        public string ShipToGlobalLocationNumber
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.ShipToGlobalLocationNumber;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.ShipToGlobalLocationNumber = value;
            }
        }
		
        /// <summary>
        /// The BillTo properties mirror the ShipTo group one for one, using the same
        /// read-into-local and write-through pattern against the BillTo members of the COM object.
        /// </summary>
        public string BillToStreet
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToStreet;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToStreet = value;
            }
        }
		
        public string BillToStreetNo
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToStreetNo;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToStreetNo = value;
            }
        }
		
        public string BillToBlock
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToBlock;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToBlock = value;
            }
        }
		
        public string BillToBuilding
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToBuilding;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToBuilding = value;
            }
        }
		
        public string BillToCity
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToCity;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToCity = value;
            }
        }
		
        /// <summary>
        /// Like ShipToZipCode, the value reaches the COM object exactly as given, with no trimming
        /// or formatting.
        /// </summary>
        public string BillToZipCode
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToZipCode;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToZipCode = value;
            }
        }
		
        public string BillToState
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToState;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToState = value;
            }
        }
		
        public string BillToCounty
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToCounty;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToCounty = value;
            }
        }
		
        public string BillToCountry
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToCountry;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToCountry = value;
            }
        }
		
        /// <summary>
        /// Forwarded unchanged, as with ShipToAddressType.
        /// </summary>
        public string BillToAddressType
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToAddressType;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToAddressType = value;
            }
        }
		
        public string BillToAddress2
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToAddress2;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToAddress2 = value;
            }
        }
		
        public string BillToAddress3
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToAddress3;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToAddress3 = value;
            }
        }
		
        /// <summary>
        /// Bill-to counterpart of ShipToGlobalLocationNumber, forwarded without parsing.
        /// </summary>
        public string BillToGlobalLocationNumber
        {
            get
            {
                var property_value = servicecallbpaddresscomponents.BillToGlobalLocationNumber;
                return property_value;
            }
            set
            {
                servicecallbpaddresscomponents.BillToGlobalLocationNumber = value;
            }
        }

        /// <summary>
        /// Release must come before clearing the field, since the release call needs the reference;
        /// clearing it afterwards means Get/OriginalSapObject return null instead of a released COM
        /// object.
        /// </summary>
        public override void DisposeImp()
        {
            // The object cast matches the object parameter of Memory.ReleaseCOMObject; the value
            // is read through OriginalSapObject, which returns the same field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject((object)this.OriginalSapObject);
            this.OriginalSapObject = (SAPbobsCOM.ServiceCallBPAddressComponents)null;
        }

        /// <summary>
        /// Returns the typed field boxed as object for the base bridge, giving null after
        /// DisposeImp.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return this.servicecallbpaddresscomponents;
        }

        /// <summary>
        /// Replaces the wrapped object, so every property call after this forwards to newObject;
        /// the cast throws InvalidCastException for any other type, while null is accepted and
        /// stored.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.servicecallbpaddresscomponents = (SAPbobsCOM.ServiceCallBPAddressComponents)newObject;
        }
    }

}
