/*
 * Wraps an SAP Business One COM settings object behind the MobileAddOnSettingParams interface,
 * forwarding the Code and Description properties and the XML import and export calls to the
 * wrapped object. After a file export or an XML import, the wrapped object and the method name are
 * handed to the inherited Execute. Disposal releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MobileAddOnSettingParams))]
    class MobileAddOnSettingParamsSap : BaseCom.BaseCOMBridge, MobileAddOnSettingParams
    {
        private SAPbobsCOM.MobileAddOnSettingParams mobileaddonsettingparams;
        /// <summary>
        /// Held only in this wrapper; it is never passed to the wrapped COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.MobileAddOnSettingParams OriginalSapObject
        {
            get
            {
                return this.mobileaddonsettingparams;
            }
            private set
            {
                this.mobileaddonsettingparams = value;
            }
        }

        /// <summary>
        /// No null check is made, so a null argument only fails when a member first dereferences
        /// the field.
        /// </summary>
        public MobileAddOnSettingParamsSap(SAPbobsCOM.MobileAddOnSettingParams __mobileaddonsettingparams)
        {
            this.mobileaddonsettingparams = __mobileaddonsettingparams;
        }

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public string Code
        {
            get
            {
                return this.mobileaddonsettingparams.Code;
            }
            set
            {
                this.mobileaddonsettingparams.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return this.mobileaddonsettingparams.Description;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.mobileaddonsettingparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, because an exception thrown by ToXMLFile skips
            // it.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return this.mobileaddonsettingparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.mobileaddonsettingparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.mobileaddonsettingparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            this.mobileaddonsettingparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            // After this, every forwarding member throws NullReferenceException, since the field
            // is now null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return mobileaddonsettingparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not the expected
            // COM type throws here.
            mobileaddonsettingparams = (dynamic)newObject;
        }
    }
}
