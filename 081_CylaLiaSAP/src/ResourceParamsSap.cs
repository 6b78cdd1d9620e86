/*
 * Wraps a SAPbobsCOM.ResourceParams object behind the ResourceParams interface and forwards Code
 * and the XML import and export calls to it. The XML file export and both XML loads then pass the
 * wrapped object and the method's name to the inherited Execute. ToXMLString and GetXMLSchema
 * return their results without that step.
 */
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.SAP
{
    [Log]
[Wraps(WrapperType = typeof(SAPbobsCOM.ResourceParams))]
    internal class ResourceParamsSap : BaseCOMBridge, ResourceParams
    {
        SAPbobsCOM.ResourceParams resourceparams;
        /// <summary>
        /// Kept only in this wrapper and never passed to the wrapped object.
        /// </summary>
        string token;

        public SAPbobsCOM.ResourceParams OriginalSapObject { get => resourceparams; private set => resourceparams = value; }

        public ResourceParamsSap(SAPbobsCOM.ResourceParams __resourceparams)
        {
            resourceparams = __resourceparams;
        }

        public string Token { get => token; set => token = value; }

        public string Code { get => resourceparams.Code; set => resourceparams.Code = value; }



        public void ToXMLFile(string bstrFileName)
        {
            resourceparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so it is skipped if that call throws.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return resourceparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return resourceparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            resourceparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            resourceparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);

            // Once this is null, later member calls throw NullReferenceException rather than
            // reaching the COM object again.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return resourceparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that cannot convert to
            // ResourceParams fails here.
            this.resourceparams = (dynamic)newObject;
        }
    }
}
