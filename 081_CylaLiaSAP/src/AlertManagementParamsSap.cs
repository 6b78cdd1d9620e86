  /*
   * Wraps a COM alert management parameters object behind the CylaLia AlertManagementParams
   * interface, forwarding each property and XML call to the held object. Type is mapped between
   * the two enum types with Wrapper.ConvertEnum in both directions. ToXMLFile, FromXMLFile and
   * FromXMLString call Execute after forwarding, while ToXMLString and GetXMLSchema return the
   * wrapped result directly. Disposal releases the COM object and clears the reference.
   */
  using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using SboCom = SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SboCom.AlertManagementParams))]
    class AlertManagementParamsSap : BaseCOMBridge, AlertManagementParams
    {
        /// <summary>
        /// Backs every forwarded member; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this one field.
        /// </summary>
        SboCom.AlertManagementParams alertmanagementparams;

        public SboCom.AlertManagementParams OriginalSapObject
        {
            get { return alertmanagementparams; }
            private set { alertmanagementparams = value; }
        }

        public AlertManagementParamsSap(SboCom.AlertManagementParams __alertmanagementparams)
        {
            alertmanagementparams = __alertmanagementparams;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the wrapped object.
        /// </summary>
        private string token;
        public string Token { get { return token; } set { token = value; } }
        public int Code { get { return alertmanagementparams.Code; } set { alertmanagementparams.Code = value; } }
        public CylaLia.BaseLayer.DI.AlertManagementTypeEnum Type { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AlertManagementTypeEnum>(alertmanagementparams.Type); } set { alertmanagementparams.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AlertManagementTypeEnum>(value); } }
        /// <summary>
        /// Exposed read-only here, with no setter.
        /// </summary>
        public string Name { get { return alertmanagementparams.Name; } }
        public void ToXMLFile(string bstrFileName)
        {
            alertmanagementparams.ToXMLFile(bstrFileName);
            // Execute runs only after the wrapped call returns, and it receives the wrapped object
            // and the method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string ret = alertmanagementparams.ToXMLString();
            return ret;
        }
        public string GetXMLSchema()
        {
            string ret = alertmanagementparams.GetXMLSchema();
            return ret;
        }
        public void FromXMLFile(string bstrFileName)
        {
            alertmanagementparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            alertmanagementparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing the field after release means GetOriginalSapObject returns null from then
            // on.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var obj = alertmanagementparams;
            return obj;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails only at run
            // time, when it is assigned to the field.
            alertmanagementparams = (dynamic)newObject;
        }
    }
}
