/*
 * Exposes an SAP approval template query through the CylaLia DI interface by holding the
 * SAPbobsCOM object and forwarding the query ID and the XML import and export calls to it. After
 * the file export and both import methods, the inherited Execute receives the wrapped object and
 * the method's name. XML string export and schema retrieval return the COM result directly. Once
 * disposed, the wrapper must not be used again.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateQuery))]
    internal class ApprovalTemplateQuerySap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalTemplateQuery, IBaseSap
    {
        private SAPbobsCOM.ApprovalTemplateQuery approvaltemplatequery;
        /// <summary>
        /// Only the Token property reads or writes this value.
        /// </summary>
        private string token;
        public SAPbobsCOM.ApprovalTemplateQuery OriginalSapObject
        {
            get { return approvaltemplatequery; }
            private set
            {
                approvaltemplatequery = value;
            }
        }

        public ApprovalTemplateQuerySap(SAPbobsCOM.ApprovalTemplateQuery __approvaltemplatequery)
        {
            approvaltemplatequery = __approvaltemplatequery;
        }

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

        public int QueryID
        {
            get
            {
                return approvaltemplatequery.QueryID;
            }
            set
            {
                approvaltemplatequery.QueryID = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            approvaltemplatequery.ToXMLFile(bstrFileName);
            // Runs only if the COM export returned without throwing, so a failed write skips this
            // step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var aths = approvaltemplatequery.ToXMLString();
            return aths;
        }

        public string GetXMLSchema()
        {
            var aths = approvaltemplatequery.GetXMLSchema();
            return aths;
        }

        public void FromXMLFile(string bstrFileName)
        {
            approvaltemplatequery.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            approvaltemplatequery.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes later calls to QueryID or the XML methods throw
            // NullReferenceException instead of reaching a released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return approvaltemplatequery;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is resolved at run time, so an incompatible object fails here
            // rather than at compile time.
            approvaltemplatequery = (dynamic)newObject;
        }
    }
}
