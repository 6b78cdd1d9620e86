/*
 * Adapts an SAPbobsCOM.SerialNumberDetail COM object to the SerialNumberDetail interface, and
 * every property and method reads or writes through the single wrapped reference. UserFields is
 * wrapped lazily on first read and then registered in the inherited disposables list. The file and
 * load XML methods call the COM object first and then pass it to Execute. DisposeImp releases the
 * COM object and clears the reference, and SetOriginalSapObject can swap in a different underlying
 * object.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using System;


namespace CylaLia.SAP
{
    #region Converter
    [Wraps(WrapperType = typeof(SAPbobsCOM.SerialNumberDetail))]
    class SerialNumberDetailSap : CylaLia.SAP.BaseCom.BaseCOMBridge, SerialNumberDetail
    {
        /// <summary>
        /// This is the one backing reference that every member uses. SetOriginalSapObject replaces
        /// it and DisposeImp sets it to null.
        /// </summary>
        SAPbobsCOM.SerialNumberDetail serialnumberdetail;
        public SAPbobsCOM.SerialNumberDetail OriginalSapObject { get { return serialnumberdetail; } private set { serialnumberdetail = value; } }
        public SerialNumberDetailSap(SAPbobsCOM.SerialNumberDetail __serialnumberdetail)
        {
            serialnumberdetail = __serialnumberdetail;
        }
        #region Token
        /// <summary>
        /// The token is kept only on the wrapper and is never passed to the COM object.
        /// </summary>
        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// DocEntry, ItemCode, ItemDescription and SystemNumber have getters only, so they cannot
        /// be written through this wrapper.
        /// </summary>
        public int DocEntry { get { return serialnumberdetail.DocEntry; } }
        public string ItemCode { get { return serialnumberdetail.ItemCode; } }
        public string ItemDescription { get { return serialnumberdetail.ItemDescription; } }
        public string MfrSerialNo
        {
            get { return serialnumberdetail.MfrSerialNo; }
            set { serialnumberdetail.MfrSerialNo = value; }
        }
        public string SerialNumber
        {
            get { return serialnumberdetail.SerialNumber; }
            set { serialnumberdetail.SerialNumber = value; }
        }
        public string LotNumber
        {
            get { return serialnumberdetail.LotNumber; }
            set { serialnumberdetail.LotNumber = value; }
        }
        public int SystemNumber { get { return serialnumberdetail.SystemNumber; } }
        public DateTime AdmissionDate
        {
            get { return serialnumberdetail.AdmissionDate; }
            set { serialnumberdetail.AdmissionDate = value; }
        }
        public DateTime ManufacturingDate
        {
            get { return serialnumberdetail.ManufacturingDate; }
            set { serialnumberdetail.ManufacturingDate = value; }
        }
        public DateTime ExpirationDate
        {
            get { return serialnumberdetail.ExpirationDate; }
            set { serialnumberdetail.ExpirationDate = value; }
        }
        public DateTime MfrWarrantyStart
        {
            get { return serialnumberdetail.MfrWarrantyStart; }
            set { serialnumberdetail.MfrWarrantyStart = value; }
        }
        public DateTime MFrWarrantyEnd
        {
            get { return serialnumberdetail.MFrWarrantyEnd; }
            set { serialnumberdetail.MFrWarrantyEnd = value; }
        }
        public string Location
        {
            get { return serialnumberdetail.Location; }
            set { serialnumberdetail.Location = value; }
        }

        public string Details { get { return serialnumberdetail.Details; } set { serialnumberdetail.Details = value; } }

        private CylaLia.BaseLayer.DI.Fields userfields;

        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The first read wraps and registers the field collection, and later reads return
                // the same cached wrapper. Without this check, each read would add a duplicate
                // descriptor to disposables.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(serialnumberdetail.UserFields, this);
                    // The lambda reads the field each time it is called, not once at registration.
                    // After SetOriginalSapObject, it therefore returns the new object's
                    // UserFields.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return serialnumberdetail.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        #endregion

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            serialnumberdetail.ToXMLFile(bstrFileName);

            // Execute runs after the COM call, with the wrapped object and the operation name.
            // ToXMLString and GetXMLSchema return the COM result without calling it.
            Execute(OriginalSapObject, "ToXMLFile");


         
        }
        public string ToXMLString()
        {
            return serialnumberdetail.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return serialnumberdetail.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            serialnumberdetail.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }


        public void FromXMLString(string bstrXML)
        {
            serialnumberdetail.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion

        #region Dispose

        public override void DisposeImp()
        {
            // After this, the property returns null, so any later member access throws
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion

        #region Convert Methods
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time. An object that does not convert fails
            // here and not at compile time.
            serialnumberdetail = (dynamic)newObject;
        }
        #endregion
    }
    #endregion
}
