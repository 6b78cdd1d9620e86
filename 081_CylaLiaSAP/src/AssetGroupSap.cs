/*
 * Wraps a SAP Business One asset group COM object behind the AssetGroup interface, forwarding
 * Code, Description and the XML methods to it. The file write and the two XML loads then call the
 * base bridge's Execute; ToXMLString and GetXMLSchema do not. Token is kept only in this wrapper.
 * DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetGroup))]
    class AssetGroupSap : BaseCOMBridge, AssetGroup
    {
        /// <summary>
        /// Shared by every forwarding member and by OriginalSapObject; after DisposeImp it is null,
        /// so any later member call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.AssetGroup assetgroup;
        public SAPbobsCOM.AssetGroup OriginalSapObject { get => assetgroup; private set => assetgroup = value; }
        public AssetGroupSap(SAPbobsCOM.AssetGroup __assetgroup)
        {
            assetgroup = __assetgroup;
        }
        /// <summary>
        /// Stored here only and never passed to the COM object.
        /// </summary>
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

        public string Code
        {
            get
            {
                return assetgroup.Code;
            }

            set
            {
                assetgroup.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return assetgroup.Description;
            }

            set
            {
                assetgroup.Description = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            assetgroup.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, passing the same wrapped object and this
            // method's name.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return assetgroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return assetgroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            assetgroup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            assetgroup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetgroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type at run time, so an object that is not an AssetGroup
            // throws RuntimeBinderException.
            assetgroup = (dynamic)newObject;
        }
    }
}
