/*
 * Adapts an SAPbobsCOM.SerialNumbers COM object to the CylaLia DI SerialNumbers interface. Almost
 * every property reads or writes straight through to the wrapped object, so nothing is cached here
 * except the UserFields wrapper. SetCurrentLine and Add call the SAP method first, then pass the
 * same object and the method name to the base class's Execute. The base class can fetch or replace
 * the wrapped object through the overrides at the end, and DisposeImp releases it.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SerialNumbers))]
    internal class SerialNumbersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SerialNumbers
    {
        /// <summary>
        /// Every forwarding member dereferences this field, so once DisposeImp sets it to null, any
        /// property or method access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.SerialNumbers serialnumbers = null;
        public SAPbobsCOM.SerialNumbers OriginalSapObject
        {
            get
            {
                return serialnumbers;
            }
            private set
            {
                serialnumbers = value;
            }
        }

        public SerialNumbersSap(SAPbobsCOM.SerialNumbers __serialnumbers)
        {
            serialnumbers = __serialnumbers;
        }
        private string token;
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
        public int Count { get => serialnumbers.Count; }

        public string ManufacturerSerialNumber { get => serialnumbers.ManufacturerSerialNumber; set => serialnumbers.ManufacturerSerialNumber = value; }

        public string InternalSerialNumber { get => serialnumbers.InternalSerialNumber; set => serialnumbers.InternalSerialNumber = value; }

        public DateTime ExpiryDate { get => serialnumbers.ExpiryDate; set => serialnumbers.ExpiryDate = value; }

        public DateTime ManufactureDate { get => serialnumbers.ManufactureDate; set => serialnumbers.ManufactureDate = value; }

        public DateTime ReceptionDate { get => serialnumbers.ReceptionDate; set => serialnumbers.ReceptionDate = value; }

        public DateTime WarrantyStart { get => serialnumbers.WarrantyStart; set => serialnumbers.WarrantyStart = value; }

        public DateTime WarrantyEnd { get => serialnumbers.WarrantyEnd; set => serialnumbers.WarrantyEnd = value; }

        public string Location { get => serialnumbers.Location; set => serialnumbers.Location = value; }

        public string Notes { get => serialnumbers.Notes; set => serialnumbers.Notes = value; }

        public string BatchID { get => serialnumbers.BatchID; set => serialnumbers.BatchID = value; }

        public int SystemSerialNumber { get => serialnumbers.SystemSerialNumber; set => serialnumbers.SystemSerialNumber = value; }

        public int BaseLineNumber { get => serialnumbers.BaseLineNumber; set => serialnumbers.BaseLineNumber = value; }

        public CylaLia.BaseLayer.DI.UserFields UserFields { get {
                // The wrapper is built on the first read, and later reads return the same
                // instance. The registered descriptor's delegate reads this.serialnumbers when it
                // is invoked, not when it is created, so it follows any object installed later by
                // SetOriginalSapObject.
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(serialnumbers.UserFields, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return this.serialnumbers.UserFields; },
                        NameProperty = "UserFields"

                    });
                }
                return userfields;
            }
        }

        public double Quantity { get => serialnumbers.Quantity; set => serialnumbers.Quantity = value; }

        public int TrackingNote { get => serialnumbers.TrackingNote; set => serialnumbers.TrackingNote = value; }

        public int TrackingNoteLine { get => serialnumbers.TrackingNoteLine; set => serialnumbers.TrackingNoteLine = value; }


        /// <summary>
        /// The SAP call runs before Execute, so if the SAP call throws, Execute is never reached.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            serialnumbers.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            // The order is the same as in SetCurrentLine: the SAP Add runs first, and Execute only
            // receives "Add" after it returns.
            serialnumbers.Add();
            Execute(OriginalSapObject, "Add");

        }

        private CylaLia.BaseLayer.DI.UserFields userfields;

        public override void DisposeImp()
        {
            // The object is released through OriginalSapObject, and the field is then cleared
            // through its private setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return serialnumbers;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes through
            // and leaves the wrapper empty.
            serialnumbers = (SAPbobsCOM.SerialNumbers)newObject;

        }
    }
}
