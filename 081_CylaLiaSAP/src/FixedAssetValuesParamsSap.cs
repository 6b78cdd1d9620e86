/*
 * Wraps a SAP Business One DI API FixedAssetValuesParams COM object behind the
 * FixedAssetValuesParams interface, forwarding ItemCode, FiscalYear, DepreciationArea and the XML
 * calls to the held object. Token lives only on the wrapper and never reaches the COM object. The
 * two XML loads and the file save call the COM method first, then pass the object and method name
 * to the inherited Execute; the string and schema getters skip Execute. DisposeImp releases and
 * nulls the held object, so members must not be used after disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FixedAssetValuesParams))]
    class FixedAssetValuesParamsSap : BaseCOMBridge, FixedAssetValuesParams
    {
        SAPbobsCOM.FixedAssetValuesParams fixedassetvaluesparams;
        string token;
        public SAPbobsCOM.FixedAssetValuesParams OriginalSapObject { get => fixedassetvaluesparams; private set => fixedassetvaluesparams = value; }
        /// <summary>
        /// Token starts null until set by a caller.
        /// </summary>
        public FixedAssetValuesParamsSap(SAPbobsCOM.FixedAssetValuesParams __fixedassetvaluesparams) => fixedassetvaluesparams = __fixedassetvaluesparams;
        public string Token { get => this.token; set => this.token = value; }
        public string ItemCode { get => fixedassetvaluesparams.ItemCode; set => fixedassetvaluesparams.ItemCode = value; }
        public string FiscalYear { get => fixedassetvaluesparams.FiscalYear; set => fixedassetvaluesparams.FiscalYear = value; }
        public string DepreciationArea { get => fixedassetvaluesparams.DepreciationArea; set => fixedassetvaluesparams.DepreciationArea = value; }
        public void ToXMLFile(string bstrFileName)
        {
            fixedassetvaluesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return fixedassetvaluesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return fixedassetvaluesparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            fixedassetvaluesparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            fixedassetvaluesparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.fixedassetvaluesparams;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast defers the type check to run time, so an incompatible object throws
            // at this assignment.
            this.fixedassetvaluesparams = (dynamic)newObject;
        }
    }
}
