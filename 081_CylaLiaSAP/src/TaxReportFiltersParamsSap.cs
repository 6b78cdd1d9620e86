using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Marks the SAP COM type that this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportFiltersParams))]
    internal class TaxReportFiltersParamsSap : BaseCom.BaseCOMBridge, TaxReportFiltersParams
    {
        /// <summary>
        /// The wrapped COM collection. Every member reads it live. It is null after DisposeImp, so
        /// any later call that uses it throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TaxReportFiltersParams taxreportfiltersparams;
        private string token;

        public SAPbobsCOM.TaxReportFiltersParams OriginalSapObject
        {
            get { return taxreportfiltersparams; }
            private set { taxreportfiltersparams = value; }
        }

        public TaxReportFiltersParamsSap(SAPbobsCOM.TaxReportFiltersParams __taxreportfiltersparams)
        {
            taxreportfiltersparams = __taxreportfiltersparams;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return taxreportfiltersparams.Count; }
        }

        /// <summary>
        /// Wraps the SAP entry at vtIndex with this object as parent. It then records a dispose
        /// descriptor whose delegate reads the same index again from the COM collection. Last, it
        /// calls Execute with the method name and returns the wrapper.
        /// </summary>
        public TaxReportFilterParams Item(object vtIndex)
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper(taxreportfiltersparams.Item(vtIndex), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
                            {
                                BaseObject = wrapper, GetOriginSAPValueMethod = () => taxreportfiltersparams.Item(vtIndex), NameMethod = "Item"
                            });
            Execute(OriginalSapObject,"Item");
            return wrapper;
        }

        /// <summary>
        /// Follows the same steps as Item, but for a new entry added to the COM collection. When
        /// invoked, the descriptor's delegate calls Add on the collection.
        /// </summary>
        public TaxReportFilterParams Add()
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper(taxreportfiltersparams.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
                            {
                                BaseObject = wrapper, GetOriginSAPValueMethod = () => taxreportfiltersparams.Add(), NameMethod = "Add"
                            });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        /// <summary>
        /// Writes the file first, then calls Execute. ToXMLString and GetXMLSchema below return
        /// directly, without Execute.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            taxreportfiltersparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            return taxreportfiltersparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return taxreportfiltersparams.GetXMLSchema();
        }

        /// <summary>
        /// Releases the COM object and clears the reference, so this wrapper cannot be used
        /// afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxreportfiltersparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time. An object that is not the SAP type fails here
            // with a binder exception.
            taxreportfiltersparams = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not supported, so callers iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
