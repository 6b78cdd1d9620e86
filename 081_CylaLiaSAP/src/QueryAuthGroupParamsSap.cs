/*
 * Adapts an SAPbobsCOM QueryAuthGroupParams COM object to the CylaLia QueryAuthGroupParams
 * interface by passing each property and XML method through to the wrapped instance held in one
 * field. Only the constructor, SetOriginalSapObject and DisposeImp change that field, and every
 * pass-through member reads it, so those calls must come before disposal. After their SAP call,
 * the XML file-export and the two import methods also call the base class's Execute.
 */
using System;
using SapCommon = CylaLia.SAP.Common;

using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.QueryAuthGroupParams))]
    class QueryAuthGroupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.QueryAuthGroupParams, IBaseSap
    {
        private SAPbobsCOM.QueryAuthGroupParams queryauthgroupparams;
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the wrapped SAP object.
        /// </summary>
        private string token;
        public SAPbobsCOM.QueryAuthGroupParams OriginalSapObject { get { return queryauthgroupparams; } private set { queryauthgroupparams = value; } }

        public QueryAuthGroupParamsSap(SAPbobsCOM.QueryAuthGroupParams __queryauthgroupparams)
        {
            queryauthgroupparams = __queryauthgroupparams;
        }

        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }

        public int AuthGroupId
        {
            get { return queryauthgroupparams.AuthGroupId; }
            set { queryauthgroupparams.AuthGroupId = value; }
        }

        public string AuthGroupCode
        {
            get { return queryauthgroupparams.AuthGroupCode; }
            set { queryauthgroupparams.AuthGroupCode = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            queryauthgroupparams.ToXMLFile(bstrFileName);
            // Execute runs after the SAP call returns and receives the wrapped object and the
            // method name; ToXMLString and GetXMLSchema skip it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return queryauthgroupparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return queryauthgroupparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            queryauthgroupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            queryauthgroupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Once the field is null, any later property or XML call on this wrapper dereferences
            // null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return queryauthgroupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an incompatible object fails
            // here rather than at compile time.
            queryauthgroupparams = (dynamic)newObject;
        }
    }
}
