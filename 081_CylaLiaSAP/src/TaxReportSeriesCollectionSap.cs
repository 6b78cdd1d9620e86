/*
 * Wraps a SAP Business One DI API tax report series collection behind the CylaLia interface,
 * passing each call through to the held COM object. Item and Add wrap the returned series with
 * this instance as owner, record a dispose descriptor that can fetch the SAP value again, then
 * call Execute with the method name. DisposeImp releases the COM object, and SetOriginalSapObject
 * can swap in a new one.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using System;

namespace CylaLia.SAP
{
    
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportSeriesCollection))]
    internal class TaxReportSeriesCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportSeriesCollection
    {
        
        /// <summary>
        /// The wrapped COM collection that every member delegates to; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.TaxReportSeriesCollection taxreportseriescollection;
        
        /// <summary>
        /// Backing field for Token; this class only stores and returns it.
        /// </summary>
        private string rsy;
        
        public SAPbobsCOM.TaxReportSeriesCollection OriginalSapObject
        {
            get
            {
                return this.taxreportseriescollection;
            }
            private set
            {
                this.taxreportseriescollection = value;
            }
        }
        
        public TaxReportSeriesCollectionSap(SAPbobsCOM.TaxReportSeriesCollection __taxreportseriescollection)
        {
            this.taxreportseriescollection = __taxreportseriescollection;
        }
        
        public string Token
        {
            get
            {
                return this.rsy;
            }
            set
            {
                this.rsy = value;
            }
        }
        
        public int Count
        {
            get
            {
                return this.taxreportseriescollection.Count;
            }
        }
        
        /// <summary>
        /// The lambda in the descriptor reads the collection field when it runs, not when it is
        /// created, so it uses whatever object SetOriginalSapObject last set, with the same
        /// vtIndex.
        /// </summary>
        public CylaLia.BaseLayer.DI.TaxReportSeries Item(object vtIndex)
        {
            object wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportSeries>(taxreportseriescollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = new Func<object>(() =>
                {
                    return taxreportseriescollection.Item(vtIndex);
                }),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return ((CylaLia.BaseLayer.DI.TaxReportSeries)(wrapper));
            
        }
        
        /// <summary>
        /// The child wrapper gets this instance as owner; the descriptor's lambda calls Add on the
        /// collection again each time it is run.
        /// </summary>
        public CylaLia.BaseLayer.DI.TaxReportSeries Add()
        {
            object wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportSeries>(taxreportseriescollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = new Func<object>(() =>
                {
                    return taxreportseriescollection.Add();
                }),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return ((CylaLia.BaseLayer.DI.TaxReportSeries)(wrapper));
            
        }
        
        public void ToXMLFile(string bstrFileName)
        {
            taxreportseriescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
            
        }
        
        public string ToXMLString()
        {
            string result = taxreportseriescollection.ToXMLString();
            return result;
        }
        
        public string GetXMLSchema()
        {
            string result = taxreportseriescollection.GetXMLSchema();
            return result;
        }
        
        /// <summary>
        /// After this, OriginalSapObject is null, so members that use the collection cannot work on
        /// this instance until SetOriginalSapObject is called.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            return taxreportseriescollection;
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the object is not a TaxReportSeriesCollection.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.taxreportseriescollection = ((SAPbobsCOM.TaxReportSeriesCollection)(newObject));
        }

        /// <summary>
        /// foreach over this wrapper throws NotSupportedException; loop with Count and Item
        /// instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
