/*
 * Adapts a SAPbobsCOM.AssetGroupParams COM object to the AssetGroupParams interface by forwarding
 * property reads and writes and XML import/export calls straight to the wrapped instance. The
 * instance comes in through the constructor or SetOriginalSapObject and is released by DisposeImp,
 * after which the forwarding members can no longer be used.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetGroupParams))]
    class AssetGroupParamsSap : BaseCOMBridge, AssetGroupParams
    {
        #region Variables
        SAPbobsCOM.AssetGroupParams assetgroupparams;
        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        string token;

        #endregion

        #region PropertiesMapping
        public SAPbobsCOM.AssetGroupParams OriginalSapObject
        {
            get { return assetgroupparams; }
            private set { assetgroupparams = (SAPbobsCOM.AssetGroupParams)value; }
        }


        #endregion

        #region Constructor
        public AssetGroupParamsSap(SAPbobsCOM.AssetGroupParams __assetgroupparams)
        {
            assetgroupparams = __assetgroupparams;
        }

        #endregion

        #region PropBridge

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string Code
        {
            get
            {
                return assetgroupparams.Code;
            }
            set
            {
                assetgroupparams.Code = value;
            }
        }

        /// <summary>
        /// Read-only here, because no setter forwards a value to the COM object.
        /// </summary>
        public string Description
        {
            get
            {
                return assetgroupparams.Description;
            }
        }


        #endregion

        #region FunctionsBridge


        /// <summary>
        /// The COM call runs first, then Execute receives the same object and the method name. All
        /// three void XML methods follow this order, while the two string-returning ones return the
        /// COM result directly.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            assetgroupparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString() { return assetgroupparams.ToXMLString(); }

        public string GetXMLSchema() { return assetgroupparams.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName)
        {
            assetgroupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            assetgroupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        #region Dispose
         
        /// <summary>
        /// Releases the COM object before clearing the field; once the field is null, any member
        /// that forwards to it throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return (assetgroupparams as object);
        }
        /// <summary>
        /// Only for internal use.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted to SAPbobsCOM.AssetGroupParams at runtime, so an
            // incompatible object fails at this assignment.
            assetgroupparams = newObject;
        }
        #endregion
    }
}
