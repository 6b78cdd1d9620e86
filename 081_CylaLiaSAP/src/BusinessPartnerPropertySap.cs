/*
 * Adapts an SAP Business One business partner property COM object to the CylaLia
 * BusinessPartnerProperty interface by forwarding each property and XML call to the wrapped
 * object. The constructor stores that object, and every member reads the same field, which the
 * bridge overrides can fetch or replace. UserFields is wrapped lazily and registered with the
 * inherited disposables list. The XML load and file-save calls are followed by Execute with the
 * method name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPartnerProperty))]
    class BusinessPartnerPropertySap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartnerProperty
    {
        /// <summary>
        /// Shared by every member and by the Get/SetOriginalSapObject overrides, so replacing it
        /// redirects all later calls.
        /// </summary>
        private SAPbobsCOM.BusinessPartnerProperty businesspartnerproperty;
        public SAPbobsCOM.BusinessPartnerProperty OriginalSapObject
        {
            get { return businesspartnerproperty; }
            private set { businesspartnerproperty = value; }
        }
        public BusinessPartnerPropertySap(SAPbobsCOM.BusinessPartnerProperty __businesspartnerproperty)
        {
            OriginalSapObject = __businesspartnerproperty;
        }
        /// <summary>
        /// Held only here, and nothing in this class reads it.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }

        }
        public int PropertyCode
        {
            get
            {
                return businesspartnerproperty.PropertyCode;
            }
        }

        public string PropertyName
        {
            get
            {
                return businesspartnerproperty.PropertyName;
            }
            set
            {
                businesspartnerproperty.PropertyName = value;

            }

        }


        /// <summary>
        /// Cached wrapper, null until UserFields is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.Fields userfields;
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // Built once per instance; the descriptor's delegate reads the field when invoked,
                // so it returns the COM object that SetOriginalSapObject last stored.
                if (userfields == null)
                {
                    userfields = businesspartnerproperty.UserFields.GetWrapper<SAPbobsCOM.Fields>(this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = delegate () { return businesspartnerproperty.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            businesspartnerproperty.ToXMLFile(bstrFileName);

            // Receives the COM object and the method name after the write has finished.
            Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {
            string tmp = businesspartnerproperty.ToXMLString();

            return tmp;
        }

        public string GetXMLSchema()
        {
            string tmp = businesspartnerproperty.GetXMLSchema();

            return tmp;
        }

        public void FromXMLFile(string bstrFileName)
        {
            businesspartnerproperty.FromXMLFile(bstrFileName);

            Execute(OriginalSapObject, "FromXMLFile");

        }

        public void FromXMLString(string bstrXML)
        {
            businesspartnerproperty.FromXMLString(bstrXML);

            Execute(OriginalSapObject, "FromXMLString");

        }
        public override void DisposeImp()
        {
            // After this the field is null, so any later member call dereferences null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return businesspartnerproperty;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A wrong type throws InvalidCastException, and the cached userfields wrapper is kept.
            businesspartnerproperty = (SAPbobsCOM.BusinessPartnerProperty)newObject;
        }

    }
}
