/*
 * Adapts a COM asset depreciation group params object to a base-layer interface by keeping it in
 * one field and forwarding property and XML calls to it. Execute comes from the base COM bridge
 * class and runs after the three XML calls that take a file name or XML text, receiving the
 * wrapped object and the method name. The two XML calls that only return strings skip it. Disposal
 * releases the COM object and then clears the field.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{

    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetDepreciationGroupParams))]
    internal class AssetDepreciationGroupParamsSap :
             BaseCom.BaseCOMBridge,

                     CylaLia.BaseLayer.DI.AssetDepreciationGroupParams
    {
        /// <summary>
        /// The single field behind every member; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace it.
        /// </summary>
        private SAPbobsCOM.AssetDepreciationGroupParams assetdepreciationgroupparams;

        public SAPbobsCOM.AssetDepreciationGroupParams OriginalSapObject
        {
            get { return assetdepreciationgroupparams; }
            // Private, so within this class only DisposeImp writes through it.
            private set { assetdepreciationgroupparams = (SAPbobsCOM.AssetDepreciationGroupParams)value; }
        }

        public AssetDepreciationGroupParamsSap(SAPbobsCOM.AssetDepreciationGroupParams __assetdepreciationgroupparams)
        {
            assetdepreciationgroupparams = __assetdepreciationgroupparams;
        }

        /// <summary>
        /// Kept only on the wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = (string)value; }
        }

        public string Code
        {
            get { return assetdepreciationgroupparams.Code; }
            set { assetdepreciationgroupparams.Code = (string)value; }
        }

        /// <summary>
        /// Read-only here, because no setter forwards a value to the COM object.
        /// </summary>
        public string Description
        {
            get { return assetdepreciationgroupparams.Description; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            assetdepreciationgroupparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, and gets the same object through
            // OriginalSapObject.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return assetdepreciationgroupparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return assetdepreciationgroupparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            assetdepreciationgroupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            assetdepreciationgroupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The release happens before the reference is cleared, so it still receives the live
            // object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetdepreciationgroupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an incompatible object throws
            // when it is assigned to the field.
            assetdepreciationgroupparams = (dynamic)newObject;
        }
    }
}
