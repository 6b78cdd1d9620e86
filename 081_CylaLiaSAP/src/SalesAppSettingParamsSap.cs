/*
 * Wraps an SAPbobsCOM SalesAppSettingParams COM object behind the BaseLayer DI interface and
 * forwards Code, Name and the XML calls to it. ToXMLFile, FromXMLFile and FromXMLString pass the
 * wrapped object and the operation name to the inherited Execute after the SAP call returns, while
 * ToXMLString and GetXMLSchema return the SAP result directly.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesAppSettingParams))]
    class SalesAppSettingParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesAppSettingParams
    {
        private SAPbobsCOM.SalesAppSettingParams salesappsettingparams;
        public SAPbobsCOM.SalesAppSettingParams OriginalSapObject { get { return salesappsettingparams; } private set { salesappsettingparams = value; } }

        public SalesAppSettingParamsSap(SAPbobsCOM.SalesAppSettingParams __salesappsettingparams)
        {
            this.salesappsettingparams = __salesappsettingparams;

        }

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token { get { return token; } set { token = value; } }
        public int Code { get { return this.salesappsettingparams.Code; } set { this.salesappsettingparams.Code = value; } }
        public string Name { get { return this.salesappsettingparams.Name; } set { this.salesappsettingparams.Name = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            this.salesappsettingparams.ToXMLFile(bstrFileName);
            // If the SAP call throws, Execute is not reached.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.salesappsettingparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.salesappsettingparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.salesappsettingparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.salesappsettingparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // OriginalSapObject reads and writes the same field as salesappsettingparams, so the
            // forwarding members use the null reference after disposal and throw.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.salesappsettingparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to runtime, so a wrong object type throws here
            // on assignment.
            this.salesappsettingparams = (dynamic)newObject;
        }
    }
}
