/*
 * Adapts a SAP Business One DI API WebClientFormSettingParams COM object to the
 * CylaLia.BaseLayer.DI interface by forwarding calls to the wrapped object held in one field. Guid
 * and the XML methods go straight to that object, while Token lives only in this wrapper. The
 * methods that write a file or load XML also pass the wrapped object and the method name to the
 * base class Execute after the COM call. DisposeImp releases the COM object and clears the
 * reference, so member calls made after it hit a null field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientFormSettingParams))]
    class WebClientFormSettingParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientFormSettingParams
    {
        #region Constructors
        public WebClientFormSettingParamsSap(SAPbobsCOM.WebClientFormSettingParams __webclientformsettingparams)
        {
            this.webclientformsettingparams = __webclientformsettingparams;
        }
        #endregion
        #region Properties
        private SAPbobsCOM.WebClientFormSettingParams webclientformsettingparams;
        public SAPbobsCOM.WebClientFormSettingParams OriginalSapObject
        {
            get
            {
                return this.webclientformsettingparams;
            }
            private set
            {
                this.webclientformsettingparams = value;
            }
        }
        public string Guid
        {
            get
            {
                return this.webclientformsettingparams.Guid;
            }
            set
            {
                this.webclientformsettingparams.Guid = value;
            }
        }
        /// <summary>
        /// Kept only in this wrapper; it is never copied to or read from the COM object.
        /// </summary>
        string token;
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

        #endregion

        #region Methods
        public void ToXMLFile(string bstrFileName)
        {
            this.webclientformsettingparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Returns the COM result directly; unlike the file and load methods it makes no Execute
        /// call.
        /// </summary>
        public string ToXMLString()
        {
            var result = this.webclientformsettingparams.ToXMLString();
            return result;
        }
        public string GetXMLSchema()
        {
            var result = this.webclientformsettingparams.GetXMLSchema();
            return result;
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.webclientformsettingparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.webclientformsettingparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Releases through the wrapped reference before nulling it; reversing the two steps
            // would pass null to the release helper.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.webclientformsettingparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that does not
            // convert to the SAP interface throws here rather than on a later call.
            this.webclientformsettingparams = (dynamic)newObject;
        }
        #endregion
    }
}
