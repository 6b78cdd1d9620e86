/*
 * Adapts a COM collection of certificate series parameters to the layer's own collection interface
 * by forwarding each call to the COM object it holds. Item and Add pass each returned COM element
 * through the wrapper factory, with this collection as parent. They record each wrapper with a
 * lambda that can fetch the same element again. DisposeImp releases the COM object, after which
 * the members that use it fail.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CertificateSeriesParams = CylaLia.BaseLayer.DI.CertificateSeriesParams;
using CertificateSeriesParamsCollection = CylaLia.BaseLayer.DI.CertificateSeriesParamsCollection;

namespace CylaLia.SAP
{
    /// <summary>
    /// Ties this bridge to the COM type it wraps; it holds one such object at a time, and
    /// SetOriginalSapObject can replace it.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.CertificateSeriesParamsCollection))]
    internal class CertificateSeriesParamsCollectionSap : BaseCOMBridge, CertificateSeriesParamsCollection
    {

        /// <summary>
        /// Set by the constructor or SetOriginalSapObject, and set to null by DisposeImp.
        /// </summary>
        public SAPbobsCOM.CertificateSeriesParamsCollection OriginalSapObject { get; private set; }
        public CertificateSeriesParamsCollectionSap(SAPbobsCOM.CertificateSeriesParamsCollection __certificateseriesparamscollection)
        {
            OriginalSapObject = __certificateseriesparamscollection;
        }
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int Count
        {
            // Read from the COM object on every access rather than cached.
            get { return OriginalSapObject.Count; }
        }
        public CertificateSeriesParams Item(object vtIndex)
        {
            CertificateSeriesParams ReturnValue;
            ReturnValue = SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.Item(vtIndex), this);
            // Adds the wrapper to the base class's disposables list with a lambda that repeats
            // Item(vtIndex), so the element can be fetched from the COM side again under the name
            // Item.
            disposables.Add(new DisposeDecriptor() { BaseObject = ReturnValue, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return ReturnValue;

        }
        public CertificateSeriesParams Add()
        {
            CertificateSeriesParams ReturnValue;
            ReturnValue = SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.Add(), this);
            // As with Item, the descriptor's lambda repeats the call it was built from, here Add.
            disposables.Add(new DisposeDecriptor() { BaseObject = ReturnValue, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return ReturnValue;

        }
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

        }
        public string ToXMLString()
        {
            string ReturnValue;
            ReturnValue = OriginalSapObject.ToXMLString();

            return ReturnValue;
        }
        public string GetXMLSchema()
        {
            string ReturnValue;
            ReturnValue = OriginalSapObject.GetXMLSchema();

            return ReturnValue;
        }


        #region IBaseSap Members

        public override void DisposeImp()
        {
            // Releases the COM reference before dropping it, so later calls throw
            // NullReferenceException instead of reaching a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast: an object of another type throws InvalidCastException and leaves the
            // old reference in place.
            OriginalSapObject = (SAPbobsCOM.CertificateSeriesParamsCollection)newObject;
        }
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
