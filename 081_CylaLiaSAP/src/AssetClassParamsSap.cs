/*
 * Wraps an SAPbobsCOM.AssetClassParams COM object behind the AssetClassParams interface and
 * forwards each property and XML call to it. The XML file export and the file and string imports
 * then pass the same object to the base class's Execute. DisposeImp releases the object and clears
 * the field, so forwarded members fail on a null reference until SetOriginalSapObject supplies a
 * new object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetClassParams))]
    internal class AssetClassParamsSap : BaseCOMBridge, AssetClassParams
    {
        private SAPbobsCOM.AssetClassParams assetclassparams;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.AssetClassParams OriginalSapObject
        {
            get => assetclassparams;
            private set
            {
                assetclassparams = value;
            }
        }

        /// <summary>
        /// No null check here, so a null argument surfaces only when a member is first forwarded.
        /// </summary>
        public AssetClassParamsSap(SAPbobsCOM.AssetClassParams __assetclassparams)
        {
            assetclassparams = __assetclassparams;
        }
        public string Token { get => token; set => token = value; }
        public string Code { get => assetclassparams.Code; set => assetclassparams.Code = value; }
        public string Description => assetclassparams.Description;

        public void ToXMLFile(string bstrFileName)
        {
            assetclassparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// The two string-returning XML calls skip Execute, unlike the loaders and the file export.
        /// </summary>
        public string ToXMLString()
        {
            return assetclassparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return assetclassparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            assetclassparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            assetclassparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The field is nulled after release, so GetOriginalSapObject returns null from then
            // on.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetclassparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // here.
            assetclassparams = (dynamic)newObject;
        }
    }
}
