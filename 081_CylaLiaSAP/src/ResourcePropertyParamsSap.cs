/*
 * Adapts an SAP Business One DI ResourcePropertyParams COM object to the CylaLia.BaseLayer.DI
 * interface. It does so by forwarding each property and XML method to the wrapped object, which is
 * held in one field. After the forwarded call, the XML imports and the file export also pass that
 * object and the method name to the inherited Execute. DisposeImp releases the COM object and
 * clears the field, after which the forwarding members have no object to call.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourcePropertyParams))]
    class ResourcePropertyParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourcePropertyParams
    {
        SAPbobsCOM.ResourcePropertyParams resourcepropertyparams;
        /// <summary>
        /// Held only in this wrapper; no member passes it to the SAP object.
        /// </summary>
        string token;
        public SAPbobsCOM.ResourcePropertyParams OriginalSapObject
        {
            get
            {
                return resourcepropertyparams;
            }
            private set { resourcepropertyparams = value; }
        }
        public ResourcePropertyParamsSap(SAPbobsCOM.ResourcePropertyParams __resourcepropertyparams)
        {
            this.resourcepropertyparams = __resourcepropertyparams;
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
        public int Code
        {
            get
            {

                return this.resourcepropertyparams.Code;
            }
            set
            {
                this.resourcepropertyparams.Code = value;
            }
        }
        public string Name
        {
            get
            {

                return this.resourcepropertyparams.Name;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.resourcepropertyparams.ToXMLFile(bstrFileName);
            // Runs only after the SAP call returns, so an exception from ToXMLFile skips it;
            // FromXMLFile and FromXMLString keep the same order.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {

            return this.resourcepropertyparams.ToXMLString();
        }

        public string GetXMLSchema()
        {

            return this.resourcepropertyparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.resourcepropertyparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.resourcepropertyparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Goes through the private setter, which writes the same field that every forwarding
            // member reads.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return this.resourcepropertyparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object that is not a
            // ResourcePropertyParams throws here rather than failing at compile time.
            this.resourcepropertyparams = (dynamic)newObject;
        }
    }
}
