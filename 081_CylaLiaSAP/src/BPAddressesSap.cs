/*
 * Adapts a SAPbobsCOM BPAddresses COM object to the CylaLia.BaseLayer.DI.BPAddresses interface.
 * Most properties read or write straight through to the wrapped object, and the two enum
 * properties are converted with Wrapper.ConvertEnum in each direction. UserFields is wrapped
 * lazily on first access and registered in the inherited disposables list. Add, SetCurrentLine and
 * Delete call the COM method first and then pass the wrapped object and the method name to
 * Execute. DisposeImp, GetOriginalSapObject and SetOriginalSapObject let the base class release
 * the wrapped object or swap it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAPbobsCOM type that this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.BPAddresses))]
    class BPAddressesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BPAddresses, IBaseSap
    {
        /// <summary>
        /// Every member dereferences this field. After DisposeImp sets it to null, any property or
        /// method call throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.BPAddresses bpaddresses;

        public SAPbobsCOM.BPAddresses OriginalSapObject { get { return bpaddresses; } private set { bpaddresses = value; } }

        /// <summary>
        /// The reference is stored without a null check, so a null argument only fails on the first
        /// member access.
        /// </summary>
        public BPAddressesSap(SAPbobsCOM.BPAddresses __bpaddresses)
        {
            bpaddresses = __bpaddresses;
        }


        /// <summary>
        /// The token is only stored here and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Count is read from the COM object on each call and is not cached, so it reflects rows
        /// added or deleted since the last read.
        /// </summary>
        public int Count
        {
            get { return bpaddresses.Count; }
        }

        public string AddressName
        {
            get { return bpaddresses.AddressName; }
            set { bpaddresses.AddressName = value; }
        }

        public string Street
        {
            get { return bpaddresses.Street; }
            set { bpaddresses.Street = value; }
        }

        public string Block
        {
            get { return bpaddresses.Block; }
            set { bpaddresses.Block = value; }
        }

        public string ZipCode
        {
            get { return bpaddresses.ZipCode; }
            set { bpaddresses.ZipCode = value; }
        }

        public string City
        {
            get { return bpaddresses.City; }
            set { bpaddresses.City = value; }
        }

        public string County
        {
            get { return bpaddresses.County; }
            set { bpaddresses.County = value; }
        }

        public string Country
        {
            get { return bpaddresses.Country; }
            set { bpaddresses.Country = value; }
        }

        public string State
        {
            get { return bpaddresses.State; }
            set { bpaddresses.State = value; }
        }

        public string FederalTaxID
        {
            get { return bpaddresses.FederalTaxID; }
            set { bpaddresses.FederalTaxID = value; }
        }

        public string TaxCode
        {
            get { return bpaddresses.TaxCode; }
            set { bpaddresses.TaxCode = value; }
        }

        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built once and then reused. If SetOriginalSapObject later
                // replaces bpaddresses, this getter still returns the old wrapper. The
                // descriptor's lambda, however, reads the field when it is invoked, so it sees the
                // current object.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(bpaddresses.UserFields, this);
                    // The descriptor pairs the wrapper with a getter for the underlying COM object
                    // and the property name "UserFields".
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return bpaddresses.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public string BuildingFloorRoom
        {
            get { return bpaddresses.BuildingFloorRoom; }
            set { bpaddresses.BuildingFloorRoom = value; }
        }

        public CylaLia.BaseLayer.DI.BoAddressType AddressType
        {
            // The getter converts the SAP enum to the base-layer enum, and the setter converts the
            // other way.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoAddressType>(bpaddresses.AddressType); }
            set { bpaddresses.AddressType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAddressType>(value); }
        }

        public string AddressName2
        {
            get { return bpaddresses.AddressName2; }
            set { bpaddresses.AddressName2 = value; }
        }

        public string AddressName3
        {
            get { return bpaddresses.AddressName3; }
            set { bpaddresses.AddressName3 = value; }
        }

        public string TypeOfAddress
        {
            get { return bpaddresses.TypeOfAddress; }
            set { bpaddresses.TypeOfAddress = value; }
        }

        public string StreetNo
        {
            get { return bpaddresses.StreetNo; }
            set { bpaddresses.StreetNo = value; }
        }

        /// <summary>
        /// BPCode has no setter, so it can only be read through this wrapper.
        /// </summary>
        public string BPCode
        {
            get { return bpaddresses.BPCode; }
        }

        /// <summary>
        /// RowNum is read-only, like BPCode, CreateDate and CreateTime.
        /// </summary>
        public int RowNum
        {
            get { return bpaddresses.RowNum; }
        }

        public string GlobalLocationNumber
        {
            get { return bpaddresses.GlobalLocationNumber; }
            set { bpaddresses.GlobalLocationNumber = value; }
        }

        public string Nationality
        {
            get { return bpaddresses.Nationality; }
            set { bpaddresses.Nationality = value; }
        }

        public string TaxOffice
        {
            get { return bpaddresses.TaxOffice; }
            set { bpaddresses.TaxOffice = value; }
        }

        public string GSTIN
        {
            get { return bpaddresses.GSTIN; }
            set { bpaddresses.GSTIN = value; }
        }

        public CylaLia.BaseLayer.DI.BoGSTRegnTypeEnum GstType
        {
            // This uses the same two-way ConvertEnum mapping as AddressType, for the GST
            // registration type.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoGSTRegnTypeEnum>(bpaddresses.GstType); }
            set { bpaddresses.GstType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoGSTRegnTypeEnum>(value); }
        }

        public DateTime CreateDate
        {
            get { return bpaddresses.CreateDate; }
        }

        public DateTime CreateTime
        {
            get { return bpaddresses.CreateTime; }
        }

        /// <summary>
        /// If the COM call throws, Execute is never reached.
        /// </summary>
        public void Add()
        { bpaddresses.Add(); Execute(OriginalSapObject, "Add"); }

        /// <summary>
        /// The index is passed through unchanged, and later property reads and writes act on the
        /// row it selects.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        { bpaddresses.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine"); }

        /// <summary>
        /// This follows the same order as Add: the COM call runs first, then Execute with the name
        /// "Delete".
        /// </summary>
        public void Delete()
        { bpaddresses.Delete(); Execute(OriginalSapObject, "Delete"); }

        /// <summary>
        /// Only the BPAddresses object is released here. The UserFields wrapper stays in the
        /// disposables list.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return bpaddresses;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails at runtime
            // rather than at compile time.
            bpaddresses = (dynamic)newObject;
        }
    }
}
