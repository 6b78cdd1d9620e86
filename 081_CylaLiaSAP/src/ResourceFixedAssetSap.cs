/*
 * Adapts a SAPbobsCOM ResourceFixedAsset COM object to the CylaLia ResourceFixedAsset interface,
 * forwarding each property and XML call to that object. ToXMLFile, FromXMLFile and FromXMLString
 * are each followed by Execute with the object and the call's name, while ToXMLString and
 * GetXMLSchema return the COM result directly. Every member shares one wrapped reference, set by
 * the constructor or SetOriginalSapObject and released by DisposeImp.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(ResourceFixedAsset))]
    internal class ResourceFixedAssetSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceFixedAsset, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public ResourceFixedAsset OriginalSapObject {
            get { return resourcefixedasset; }
            private set { resourcefixedasset = value; }
        }
        public ResourceFixedAssetSap(ResourceFixedAsset __resourcefixedasset)
        {
            resourcefixedasset = __resourcefixedasset;
        }


        /// <summary>
        /// Token is kept only in this wrapper's qan field and is never passed to the COM object.
        /// </summary>
        public string Token {
            get { return qan; }
                set {qan = value; }
        }

        public string Code {
            get { return resourcefixedasset.Code; }
        }

        public string ItemCode {
            get { return resourcefixedasset.ItemCode; }
            set { resourcefixedasset.ItemCode = value; }
        }
        

        public void ToXMLFile(string bstrFileName)
        {
            resourcefixedasset.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var result = resourcefixedasset.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = resourcefixedasset.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            resourcefixedasset.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            resourcefixedasset.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Once this runs the wrapped reference is null, so any later forwarding call throws
            // NullReferenceException; dispose only after the last use.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return resourcefixedasset;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not a ResourceFixedAsset
            // fails here with a RuntimeBinderException rather than at compile time.
            this.resourcefixedasset = (dynamic)newObject;
        }


        private SAPbobsCOM.ResourceFixedAsset resourcefixedasset;
        private string qan;

    }
}
