/*
 * Wraps an SAP Business One PM_TimeSheetParams COM object, forwarding AbsEntry and the XML calls
 * to it. The three void XML methods then pass the object and method name to the inherited Execute;
 * the two string-returning ones do not.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_TimeSheetParams))]
    [Log]
    internal class PM_TimeSheetParamsSap : BaseCOMBridge, BaseLayer.DI.PM_TimeSheetParams, BaseLayer.IBaseSap
    {
        private SAPbobsCOM.PM_TimeSheetParams pm_timesheetparams;
        /// <summary>
        /// Held only by this wrapper; nothing here passes it to the SAP object.
        /// </summary>
        private string token;

        public SAPbobsCOM.PM_TimeSheetParams OriginalSapObject { get => pm_timesheetparams; private set => pm_timesheetparams = value; }

        public PM_TimeSheetParamsSap(SAPbobsCOM.PM_TimeSheetParams __pm_timesheetparams)
        {
            this.pm_timesheetparams = __pm_timesheetparams;
        }

        public string Token { get => token; set => token = value; }

        public int AbsEntry { get => pm_timesheetparams.AbsEntry; set => pm_timesheetparams.AbsEntry = value; }

        public void ToXMLFile(string bstrFileName)
        {
            pm_timesheetparams.ToXMLFile(bstrFileName);
            // Execute runs only after the export returns; if the SAP call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return pm_timesheetparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_timesheetparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            pm_timesheetparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            pm_timesheetparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After this, every forwarded member dereferences null, so the wrapper must not be
            // used once disposed.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return pm_timesheetparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an unconvertible object throws
            // RuntimeBinderException.
            pm_timesheetparams = (dynamic)newObject;
        }
    }
}
