/*
 * Wraps an SAP Business One DI API GovPayCodeParamsCollection COM object behind the CylaLia
 * GovPayCodeParamsCollection interface. Count and the XML methods forward straight to the wrapped
 * object. Item and Add wrap each returned element, log a descriptor that can fetch it again, and
 * then pass the method name to Execute. DisposeImp releases the COM object, and the get and set
 * overrides let the base class read or replace it.
 */
namespace CylaLia.SAP
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using CylaLia.BaseLayer;
    using SAPbobsCOM;
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.GovPayCodeParamsCollection))]
    class GovPayCodeParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GovPayCodeParamsCollection
    {
        public SAPbobsCOM.GovPayCodeParamsCollection OriginalSapObject { get; private set; }

        public GovPayCodeParamsCollectionSap(SAPbobsCOM.GovPayCodeParamsCollection __govpaycodeparamscollection)
        {
            OriginalSapObject = __govpaycodeparamscollection;
        }
        public string Token { get; set; }
        
        public int Count
        {
            get { return OriginalSapObject.Count; }
        }

        /// <summary>
        /// Enumeration is not supported, so callers must walk the collection with Count and Item.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            throw new NotSupportedException();
        }

        public CylaLia.BaseLayer.DI.GovPayCodeParams Item(object vtIndex)
        {
            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GovPayCodeParams>(OriginalSapObject.Item(vtIndex), this);
            // The lambda captures vtIndex and reads OriginalSapObject when it runs, so it fetches
            // from whatever object the property holds at that moment.
            this.disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        public CylaLia.BaseLayer.DI.GovPayCodeParams Add()
        {
            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GovPayCodeParams>(OriginalSapObject.Add(), this);
            // Running this lambda calls Add again on the current collection.
            this.disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
       }
			
		public string ToXMLString()
        {
            return OriginalSapObject.ToXMLString();				
        }
        
		public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }
               
                    
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once released, any later member call that goes through OriginalSapObject throws
            // NullReferenceException.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
           // The dynamic conversion is checked only at run time, so an object of the wrong type
           // fails here rather than at compile time.
           OriginalSapObject = (dynamic)newObject;
        }
    }
}
