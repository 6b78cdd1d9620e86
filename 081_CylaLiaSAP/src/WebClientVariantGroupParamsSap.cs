/*
 * Wraps a SAPbobsCOM WebClientVariantGroupParams COM object behind the CylaLia DI interface by
 * forwarding Guid and the XML import and export calls to it. The wrapped object is held in a
 * single field that the constructor, OriginalSapObject and the Get/Set overrides all share. Token
 * lives only in the wrapper. DisposeImp ends the wrapped object's use, so no member should be
 * called after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantGroupParams))]
    class WebClientVariantGroupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantGroupParams, IDisposable, IBaseSap
    {
        public SAPbobsCOM.WebClientVariantGroupParams OriginalSapObject
        {
            get
            {
                return this.webclientvariantgroupparams;
            }
            private set
            {
                this.webclientvariantgroupparams = value;
            }
        }
        public WebClientVariantGroupParamsSap(SAPbobsCOM.WebClientVariantGroupParams __webclientvariantgroupparams)
        {
            webclientvariantgroupparams = __webclientvariantgroupparams;
        }

        private SAPbobsCOM.WebClientVariantGroupParams webclientvariantgroupparams;

        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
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

        public string Guid
        {
            get
            {
                return this.webclientvariantgroupparams.Guid;
            }
            set
            {
                this.webclientvariantgroupparams.Guid = value;
            }
        }


        public void ToXMLFile(string bstrFileName)
        {
            this.webclientvariantgroupparams.ToXMLFile(bstrFileName);
            // Execute runs after the COM call returns and receives the wrapped object and this
            // method's name. ToXMLString and GetXMLSchema return directly without this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.webclientvariantgroupparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.webclientvariantgroupparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.webclientvariantgroupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.webclientvariantgroupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM object and then clears the field, so any later member access throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantgroupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at runtime, so an object of another type throws
            // RuntimeBinderException here, while null is stored as is.
            this.webclientvariantgroupparams = (dynamic)newObject;
        }
    }
}
