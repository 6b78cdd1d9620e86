/*
 * Wraps an SAPbobsCOM BrazilFuelIndexersParams collection behind the CylaLia
 * BrazilFuelIndexersParams interface, forwarding each member to the held COM object. Item and Add
 * wrap the returned element with this bridge as parent. They record the wrapper in the inherited
 * disposables list with a lambda that repeats the SAP call, then call Execute with the method
 * name. After DisposeImp releases the COM object and nulls the field, forwarding members throw
 * NullReferenceException.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilFuelIndexersParams))]
    class BrazilFuelIndexersParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilFuelIndexersParams
    {
        /// <summary>
        /// Every member forwards to this COM object; GetOriginalSapObject and SetOriginalSapObject
        /// read and replace it, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.BrazilFuelIndexersParams brazilfuelindexersparams;
        public SAPbobsCOM.BrazilFuelIndexersParams OriginalSapObject
        {
            get
            { return brazilfuelindexersparams; }
            private set { brazilfuelindexersparams = value; }
        }

        public BrazilFuelIndexersParamsSap(SAPbobsCOM.BrazilFuelIndexersParams __brazilfuelindexersparams)
        {
            brazilfuelindexersparams = __brazilfuelindexersparams;
        }
        private string token;

        public string Token
        {
            get
            {
                return token;
            }

            set
            {
                token = value;
            }
        }

        public int Count
        { get { return brazilfuelindexersparams.Count; } }

        public BrazilFuelIndexerParams Item(object vtIndex)
        {

            var ret = Wrapper.Wrapper.GetWrapper(brazilfuelindexersparams.Item(vtIndex), this);
            // The lambda captures vtIndex, so each later call fetches the same element again from
            // the SAP collection under the name "Item".
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => brazilfuelindexersparams.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            BrazilFuelIndexerParams funcResult = ret;
            return funcResult;
        }

        public BrazilFuelIndexerParams Add()
        {
            var ret = Wrapper.Wrapper.GetWrapper(brazilfuelindexersparams.Add(), this);
            // Each call of this lambda runs Add on the SAP collection again.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => brazilfuelindexersparams.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            BrazilFuelIndexerParams funcResult = ret;
            return funcResult;
        }
        public void ToXMLFile(string bstrFileName)
        {
            brazilfuelindexersparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// ToXMLString and GetXMLSchema return the SAP result directly and, unlike ToXMLFile, do
        /// not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            var ret = brazilfuelindexersparams.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            var ret = brazilfuelindexersparams.GetXMLSchema();
            return ret;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            return brazilfuelindexersparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that is not a
            // BrazilFuelIndexersParams throws RuntimeBinderException here.
            brazilfuelindexersparams = (dynamic)newObject;
        }


        /// <summary>
        /// Enumeration always throws; walk the collection with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
