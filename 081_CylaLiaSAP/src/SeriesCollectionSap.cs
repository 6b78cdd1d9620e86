/*
 * Exposes a COM series collection through the BaseLayer.DI.SeriesCollection interface by
 * forwarding each call to the held COM object. Item and Add wrap the returned series with
 * BridgeLayer.GetWrapper and record a dispose descriptor for it. They then call Execute with the
 * method name. ToXMLFile also calls Execute after forwarding, while the XML string and schema
 * getters only forward. DisposeImp releases the held COM object and clears the reference.
 */
using System;
using Common = CylaLia.SAP.Common;
using BridgeLayer = CylaLia.SAP.Wrapper.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SeriesCollection))]
    class SeriesCollectionSap : BaseCom.BaseCOMBridge, BaseLayer.DI.SeriesCollection
    {
        /// <summary>
        /// Backing field for all forwarding members; GetOriginalSapObject and SetOriginalSapObject
        /// read and replace it directly.
        /// </summary>
        private SAPbobsCOM.SeriesCollection seriescollection;
        public SAPbobsCOM.SeriesCollection OriginalSapObject
        {
            get { return seriescollection; }
            private set { seriescollection = value; }
        }
        public SeriesCollectionSap(SAPbobsCOM.SeriesCollection __seriescollection)
        {
            OriginalSapObject = __seriescollection;
        }
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int Count
        {
            get { return seriescollection.Count; }
        }
        public BaseLayer.DI.Series Item(object vtIndex)
        {
            dynamic wrapper = BridgeLayer.GetWrapper<SAPbobsCOM.Series>(seriescollection.Item(vtIndex), this);
            // The descriptor's delegate calls seriescollection.Item(vtIndex) again when invoked,
            // reading whatever object the field holds at that moment, so a replacement made
            // through SetOriginalSapObject is picked up.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => seriescollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }
        public BaseLayer.DI.Series Add()
        {
            dynamic wrapper = BridgeLayer.GetWrapper<SAPbobsCOM.Series>(seriescollection.Add(), this);
            // Invoking this delegate calls Add on the collection again rather than returning the
            // series created above.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => seriescollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }
        public void ToXMLFile(string bstrFileName)
        {
            seriescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return seriescollection.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return seriescollection.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // The object is released before the field is nulled; afterwards Count, Item and the
            // other forwarders dereference a null field and throw.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return seriescollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast accepts any object at compile time, so a wrong type only fails at
            // run time.
            this.seriescollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
