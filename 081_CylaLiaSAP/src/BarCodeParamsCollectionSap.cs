/*
 * Wraps a SAPbobsCOM barcode-parameters collection behind the library's BarCodeParamsCollection
 * interface and keeps the COM object in OriginalSapObject. Item and Add wrap each returned element
 * with the shared wrapper factory and record it in the base class's disposables list, along with a
 * callback that gets the value from the collection again. They then call Execute. DisposeImp
 * releases the COM object, so it must be the last call on an instance.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BarCodeParamsCollection))]
    class BarCodeParamsCollectionSap : BaseCOMBridge, BarCodeParamsCollection
    {
        public SAPbobsCOM.BarCodeParamsCollection OriginalSapObject { get; private set; }

        public  BarCodeParamsCollectionSap(SAPbobsCOM.BarCodeParamsCollection __barcodeparamscollection ) : base()
        {
            OriginalSapObject = __barcodeparamscollection;
        }

        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int Count
        {
            get { return OriginalSapObject.Count; }
        }

        public BarCodeParams Item(object vtIndex)
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BarCodeParams>(OriginalSapObject.Item(vtIndex), this);
            // The callback calls Item again with the same captured index, so it fetches that
            // element anew instead of reusing the first COM reference.
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(OriginalSapObject, nameof(Item));
            return ret;
        }

        public BarCodeParams Add()
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BarCodeParams>(OriginalSapObject.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema pass straight through with no Execute call.
            return OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is null, any later member call throws NullReferenceException rather
            // than touching the released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at run time, so an object that is not a
            // SAPbobsCOM.BarCodeParamsCollection fails here with a binder exception.
            OriginalSapObject = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unavailable, so callers walk the elements with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
