/*
 * Adapts an SAPbobsCOM.DunningTermParams COM object to the CylaLia DunningTermParams interface by
 * forwarding Code, Name and the XML import and export calls to it. The one wrapped-object field is
 * read or replaced by OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject, and
 * DisposeImp releases it. After disposal the field is null, so forwarding members fail until
 * SetOriginalSapObject supplies a new object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DunningTermParams))]
    [Log]
    internal class DunningTermParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DunningTermParams
    {
        private SAPbobsCOM.DunningTermParams dunningtermparams;
        public SAPbobsCOM.DunningTermParams OriginalSapObject
        {
            get { return dunningtermparams; }
            private set { dunningtermparams = value; }
        }
        public DunningTermParamsSap(SAPbobsCOM.DunningTermParams __dunningtermparams)
        {
            dunningtermparams = __dunningtermparams;
        }

        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object, unlike Code.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }

            set { token = value; }
        }

        public string Code
        {
            get { return dunningtermparams.Code; }

            set { dunningtermparams.Code = value; }
        }

        public string Name
        {
            get { return dunningtermparams.Name; }
        }
        public void ToXMLFile(string bstrFileName)
        {
            dunningtermparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from that call skips
            // it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the other XML methods, the string-returning ones do not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            string strReturnValue = dunningtermparams.ToXMLString();
            return strReturnValue;
        }
        public string GetXMLSchema()
        {
            string strReturnValue = dunningtermparams.GetXMLSchema();
            return strReturnValue;
        }
        public void FromXMLFile(string bstrFileName)
        {
            dunningtermparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            dunningtermparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release makes later calls hit a null reference.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object OriginalObject = dunningtermparams;
            return OriginalObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type at run time, so an argument of another type throws
            // here.
            dunningtermparams = (dynamic)newObject;
        }
    }
}
