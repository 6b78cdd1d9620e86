/*
 * Wraps a SAPbobsCOM.BPFiscalTaxID COM object behind the BPFiscalTaxID interface, passing almost
 * every property straight through to the held object on each read or write. The one cached member
 * is UserFields: its wrapper is built once and recorded in the base class's disposables list,
 * together with a delegate that re-reads the COM value. SetCurrentLine and Add first call the COM
 * method and then report the call by name through Execute. The base class gets and replaces the
 * COM object through GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BPFiscalTaxID))]
    [PostSharp.Patterns.Diagnostics.Log("detailed")]
    internal class BPFiscalTaxIDSap : BaseCOMBridge, BPFiscalTaxID
    {
        /// <summary>
        /// Every member reads and writes through this field. SetOriginalSapObject replaces it, and
        /// DisposeImp sets it to null.
        /// </summary>
        SAPbobsCOM.BPFiscalTaxID bpfiscaltaxid;
        string token;
        /// <summary>
        /// The setter is private and is only used by DisposeImp to clear the reference after
        /// release.
        /// </summary>
        public SAPbobsCOM.BPFiscalTaxID OriginalSapObject
        {
            get
            {
                return bpfiscaltaxid;
            }
            private set
            {
                bpfiscaltaxid = value;
            }
        }
        public BPFiscalTaxIDSap(SAPbobsCOM.BPFiscalTaxID __bpfiscaltaxid)
        {
            bpfiscaltaxid = __bpfiscaltaxid;
        }
        /// <summary>
        /// The class stores Token but never reads it itself.
        /// </summary>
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
        /// Null until UserFields is first read.
        /// </summary>
        UserFields userfields = null;
        public UserFields UserFields
        {
            get
            {
                // The wrapper is created on the first read only, so later reads return the same
                // instance. The descriptor's lambda reads bpfiscaltaxid at call time, so it
                // returns the UserFields of whatever object the field holds then. The cached
                // wrapper itself is not rebuilt when SetOriginalSapObject swaps the object.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(bpfiscaltaxid.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => bpfiscaltaxid.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        /// <summary>
        /// Read-only, and taken from the COM object on every access.
        /// </summary>
        public int Count
        {
            get { return bpfiscaltaxid.Count; }
        }
        /// <summary>
        /// Address and the TaxId properties below keep no local copy, so a read always reflects the
        /// COM object's current value.
        /// </summary>
        public string Address
        {
            get
            {
                return bpfiscaltaxid.Address;
            }
            set
            {
                bpfiscaltaxid.Address=value;
            }
        }
        public string TaxId0
        {
            get
            {
                return bpfiscaltaxid.TaxId0;
            }
            set
            {
                bpfiscaltaxid.TaxId0=value;
            }
        }
        public string TaxId1
        {
            get
            {
                return bpfiscaltaxid.TaxId1;
            }
            set
            {
                bpfiscaltaxid.TaxId1=value;
            }
        }
        public string TaxId2
        {
            get
            {
                return bpfiscaltaxid.TaxId2;
            }
            set
            {
                bpfiscaltaxid.TaxId2 = value;
            }
        }
        public string TaxId3
        {
            get
            {
                return bpfiscaltaxid.TaxId3;
            }
            set
            {
                bpfiscaltaxid.TaxId3 = value;
            }
        }
        public string TaxId4
        {
            get
            {
                return bpfiscaltaxid.TaxId4;
            }
            set
            {
                bpfiscaltaxid.TaxId4 = value;
            }
        }
        public string TaxId5
        {
            get
            {
                return bpfiscaltaxid.TaxId5;
            }
            set
            {
                bpfiscaltaxid.TaxId5 = value;
            }
        }
        public string TaxId6
        {
            get
            {
                return bpfiscaltaxid.TaxId6;
            }
            set
            {
                bpfiscaltaxid.TaxId6 = value;
            }
        }
        public string TaxId7
        {
            get
            {
                return bpfiscaltaxid.TaxId7;
            }
            set
            {
                bpfiscaltaxid.TaxId7 = value;
            }
        }
        public string TaxId8
        {
            get
            {
                return bpfiscaltaxid.TaxId8;
            }
            set
            {
                bpfiscaltaxid.TaxId8 = value;
            }
        }
        public string TaxId9
        {
            get
            {
                return bpfiscaltaxid.TaxId9;
            }
            set
            {
                bpfiscaltaxid.TaxId9 = value;
            }
        }
        public string TaxId10
        {
            get
            {
                return bpfiscaltaxid.TaxId10;
            }
            set
            {
                bpfiscaltaxid.TaxId10 = value;
            }
        }
        public string TaxId11
        {
            get
            {
                return bpfiscaltaxid.TaxId11;
            }
            set
            {
                bpfiscaltaxid.TaxId11 = value;
            }
        }
        public int CNAECode
        {
            get
            {
                return bpfiscaltaxid.CNAECode;
            }
            set
            {
                bpfiscaltaxid.CNAECode = value;
            }
        }
        /// <summary>
        /// BPCode and AddrType have getters only, so callers cannot set them through this wrapper.
        /// </summary>
        public string BPCode
        {
            get
            {
                return bpfiscaltaxid.BPCode;
            }
        }
        public BoAddressType AddrType
        {
            get
            {
                // The COM enum is converted to the wrapper's BoAddressType on every read rather
                // than cached.
                return Wrapper.Wrapper.ConvertEnum<BoAddressType>(bpfiscaltaxid.AddrType);
            }
        }
        public string TaxId12
        {
            get
            {
                return bpfiscaltaxid.TaxId12;
            }
            set
            {
                bpfiscaltaxid.TaxId12 = value;
            }
        }
        public string TaxId13
        {
            get
            {
                return bpfiscaltaxid.TaxId13;
            }
            set
            {
                bpfiscaltaxid.TaxId13 = value;
            }
        }
        /// <summary>
        /// The COM call runs first. If it throws, Execute is never reached, so only completed calls
        /// are reported.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            bpfiscaltaxid.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        /// <summary>
        /// Same order as SetCurrentLine: Add on the COM object, then Execute with the name "Add".
        /// </summary>
        public void Add()
        {
            bpfiscaltaxid.Add();
            Execute(OriginalSapObject, "Add");
        }
        /// <summary>
        /// Releases the COM object and then nulls the reference, so GetOriginalSapObject returns
        /// null afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            // Returns the raw field, which is the same object OriginalSapObject exposes.
            return bpfiscaltaxid;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a BPFiscalTaxID; a null
            // newObject passes the cast and leaves the field null.
            bpfiscaltaxid = (SAPbobsCOM.BPFiscalTaxID)newObject;
        }
    }
}
