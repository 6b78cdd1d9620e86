/*
 * Wraps a SAPbobsCOM.KPIParams COM object behind the KPIParams interface and forwards each
 * property and XML call to it. ToXMLFile, FromXMLFile and FromXMLString then pass the wrapped
 * object and the method name to the inherited Execute. DisposeImp releases the COM object, so no
 * member may be used afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.KPIParams))]
    internal class KPIParamsSap : BaseCOMBridge, KPIParams
    {
        private SAPbobsCOM.KPIParams kpiparams;
        public SAPbobsCOM.KPIParams OriginalSapObject
        { 
            get { return kpiparams; }
            private set { kpiparams = value; }
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never written to the COM object.
        /// </summary>
        private string token;
        public KPIParamsSap(SAPbobsCOM.KPIParams __kpiparams)
        {
            kpiparams = __kpiparams;
        }
        public string Token { get => token; set => token = value; }
        public string KPICode { get => kpiparams.KPICode; set => kpiparams.KPICode = value; }
        public string KPIName => kpiparams.KPIName;

        public void ToXMLFile(string bstrFileName)
        {
            kpiparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result = kpiparams.ToXMLString(); ;

            return result;
        }

        public string GetXMLSchema()
        {
            string result = kpiparams.GetXMLSchema();

            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            kpiparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            kpiparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }



        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release makes later calls through kpiparams hit null
            // instead of a released COM object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object result = kpiparams;

            return result;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a KPIParams
            // throws here rather than failing to compile.
            kpiparams = (dynamic)newObject;
        }
    }
}
