/*
 * Wraps an SAP ReportLayoutsParams COM collection behind the CylaLia ReportLayoutsParams
 * interface, forwarding each member to the held COM object. Item and Add wrap the element they
 * return through Wrapper.GetWrapper with this instance as parent. They then record a descriptor in
 * disposables and call Execute with the member name. DisposeImp releases the COM object and clears
 * the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.ReportLayoutsParams))]
    internal class ReportLayoutsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayoutsParams
    {
        private SAPbobsCOM.ReportLayoutsParams reportlayoutsparams;
        /// <summary>
        /// Only stored and returned by Token; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.ReportLayoutsParams OriginalSapObject
        {
            get { return reportlayoutsparams; }
            private set { reportlayoutsparams = value; }
        }

        public ReportLayoutsParamsSap(SAPbobsCOM.ReportLayoutsParams __reportlayoutsparams)
            {reportlayoutsparams = __reportlayoutsparams;}

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return reportlayoutsparams.Count; }
        }

        public ReportLayoutParams Item(object vtIndex)
        {
            // The wrapper receives this instance as its parent, tying the element to this
            // collection.
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutParams>(reportlayoutsparams.Item(vtIndex),
                this);
            
            // The descriptor keeps a lambda that calls Item again with the same vtIndex, so the
            // raw SAP element can be fetched anew from the collection.
            disposables.Add(new DisposeDecriptor() {BaseObject = retVal, GetOriginSAPValueMethod = () => reportlayoutsparams.Item(vtIndex), NameMethod =  "Item"});
            
            Execute(OriginalSapObject, "Item");

            return retVal;
        }

        public ReportLayoutParams Add()
        {
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutParams>(
                reportlayoutsparams.Add(), this);
            disposables.Add(new DisposeDecriptor() {BaseObject = retVal, GetOriginSAPValueMethod = () => reportlayoutsparams.Add(), NameMethod =  "Add"});
            Execute(OriginalSapObject, "Add");
            return retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            reportlayoutsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this does not call Execute afterwards.
            string retVal = reportlayoutsparams.ToXMLString();
            return retVal;
        }

        public string GetXMLSchema()
        {
            string retVal = reportlayoutsparams.GetXMLSchema();
            return retVal;
        }


        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any member that touches the COM object fails with
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object retVal = OriginalSapObject;
            return retVal;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Any object that is not an SAP ReportLayoutsParams makes the cast throw
            // InvalidCastException.
            reportlayoutsparams = (SAPbobsCOM.ReportLayoutsParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
