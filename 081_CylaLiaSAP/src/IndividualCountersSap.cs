/*
 * Wraps an SAPbobsCOM.IndividualCounters COM collection behind the
 * CylaLia.BaseLayer.DI.IndividualCounters interface by forwarding each call to the held COM
 * object. Item and Add wrap the counter that comes back, record it in the inherited disposables
 * list with a lambda that can fetch it again, and then call Execute with the method name. The held
 * object is shared by every member, so none should be used after DisposeImp has released it and
 * set it to null.
 */
using CylaLia.BaseLayer;
using System;
#pragma warning disable CS1591

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.IndividualCounters))]

    class IndividualCountersSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.IndividualCounters
    {
        /// <summary>
        /// The wrapped collection, replaced by SetOriginalSapObject and released by DisposeImp.
        /// </summary>
        private SAPbobsCOM.IndividualCounters individualcounters;
        /// <summary>
        /// Token is stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.IndividualCounters OriginalSapObject
        {
            get { return individualcounters; }
            private set { individualcounters = value; }
        }
        public IndividualCountersSap(SAPbobsCOM.IndividualCounters __individualcounters)
        {
            individualcounters = __individualcounters;
        }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public Int32 Count { get { return individualcounters.Count; } }
        public CylaLia.BaseLayer.DI.IndividualCounter Item(object vtIndex)
        {
            // The descriptor's lambda captures vtIndex and reads the field when it runs, so it
            // uses whatever collection the field holds at that time.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IndividualCounter>(individualcounters.Item(vtIndex), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => individualcounters.Item(vtIndex),
                NameMethod = "Item"
            });
            this.Execute(OriginalSapObject, "Item");
            return wrapper;
        }
        public CylaLia.BaseLayer.DI.IndividualCounter Add()
        {
            // The descriptor's lambda calls Add again, so invoking it appends another counter
            // rather than returning this one.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IndividualCounter>(individualcounters.Add(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => individualcounters.Add(),
                NameMethod = "Add"
            });
            this.Execute(OriginalSapObject, "Add");
            return wrapper;
        }
        public void ToXMLFile(String bstrFileName)
        {
            individualcounters.ToXMLFile(bstrFileName); this.Execute(OriginalSapObject, "ToXMLFile");
        }
        public String ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly and do not call Execute.
            var returnVal = individualcounters.ToXMLString();
            return returnVal;
        }
        public String GetXMLSchema()
        {
            var returnVal = individualcounters.GetXMLSchema();
            return returnVal;
        }
        public void Remove(object vtIndex)
        {
            individualcounters.Remove(vtIndex); this.Execute(OriginalSapObject, "Remove");
        }


        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return individualcounters;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A null passes this cast, while an object of any other type throws
            // InvalidCastException.
            individualcounters = (SAPbobsCOM.IndividualCounters)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
