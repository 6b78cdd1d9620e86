/*
 * Wraps an SAP Business One DI API ReportTypesParams COM collection behind the
 * CylaLia.BaseLayer.DI interface. Item and Add each wrap the returned element, record a descriptor
 * holding that wrapper and a lambda that repeats the SAP call, then call Execute with the method
 * name. The XML methods pass straight to the COM object, and DisposeImp releases that object and
 * clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReportTypesParams))]
    internal class ReportTypesParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ReportTypesParams, IBaseSap
    {
        private SAPbobsCOM.ReportTypesParams reporttypesparams;
        private string token;

        public SAPbobsCOM.ReportTypesParams OriginalSapObject { get => reporttypesparams; private set => reporttypesparams = value; }

        public ReportTypesParamsSap(SAPbobsCOM.ReportTypesParams __reporttypesparams)
        {
            reporttypesparams = __reporttypesparams;
        }

        public string Token { get => token; set => token = value; }

        public int Count => reporttypesparams.Count;

        public CylaLia.BaseLayer.DI.ReportTypeParams Item(object vtIndex)
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportTypeParams>(reporttypesparams.Item(vtIndex), this);
            // The lambda captures vtIndex and calls Item again when invoked, so it fetches
            // whatever element sits at that index at that moment.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => reporttypesparams.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(OriginalSapObject, nameof(Item));
            return wrapper;
        }

        public CylaLia.BaseLayer.DI.ReportTypeParams Add()
        {
            var reporttypeparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportTypeParams>(reporttypesparams.Add(), this);
            // Invoking this lambda runs Add on the collection again rather than returning the
            // element created above.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = reporttypeparams, GetOriginSAPValueMethod = () => reporttypesparams.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return reporttypeparams;
        }

        public void ToXMLFile(string bstrFileName)
        {
            reporttypesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema do not call Execute after the SAP call.
        /// </summary>
        public string ToXMLString()
        {
            var retStr = reporttypesparams.ToXMLString();

            return retStr;
        }

        public string GetXMLSchema()
        {
            var retStr = reporttypesparams.GetXMLSchema();

            return retStr;
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return reporttypesparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // throws here instead of at compile time.
            this.reporttypesparams = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not available, so callers loop from 0 to Count and call Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
