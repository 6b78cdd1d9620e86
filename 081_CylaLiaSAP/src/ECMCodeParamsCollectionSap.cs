/*
 * Wraps a COM collection of ECM code parameters behind the BaseLayer.DI interface and forwards
 * each call to the held SAPbobsCOM object. Item and Add wrap the returned COM element, record it
 * in the inherited disposables list, then call Execute with the method name. DisposeImp releases
 * the held COM object and clears the reference.
 */
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ECMCodeParamsCollection))]
    class ECMCodeParamsCollectionSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ECMCodeParamsCollection
    {

        /// <summary>
        /// Set by the constructor, replaced by SetOriginalSapObject and nulled by DisposeImp; every
        /// forwarding member reads it at call time.
        /// </summary>
        SAPbobsCOM.ECMCodeParamsCollection ecmcodeparamscollection;
        private string token;
        public SAPbobsCOM.ECMCodeParamsCollection OriginalSapObject
        {
            get
            {
                return ecmcodeparamscollection;
            }
            private set
            {
                ecmcodeparamscollection = value;
            }
        }

        public ECMCodeParamsCollectionSap(SAPbobsCOM.ECMCodeParamsCollection __ecmcodeparamscollection)
        {
            ecmcodeparamscollection = __ecmcodeparamscollection;
        }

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
        {
            get
            {
                return ecmcodeparamscollection.Count;
            }
        }

        public BaseLayer.DI.ECMCodeParams Item(object vtIndex)
        {
            var value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ECMCodeParams>(ecmcodeparamscollection.Item(vtIndex), this);
            // The lambda captures this, so it repeats Item(vtIndex) on whatever object the field
            // holds when it runs, including one swapped in by SetOriginalSapObject.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => ecmcodeparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return value;
        }

        public BaseLayer.DI.ECMCodeParams Add()
        {
            var value2 = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ECMCodeParams>(ecmcodeparamscollection.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = value2, GetOriginSAPValueMethod = () => ecmcodeparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return value2;
        }

        public void ToXMLFile(string bstrFileName)
        {
            ecmcodeparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            var value = ecmcodeparamscollection.ToXMLString();
            return value;
        }

        public string GetXMLSchema()
        {
            var value = ecmcodeparamscollection.GetXMLSchema();
            return value;
        }

        public override void DisposeImp()
        {
            // After this, Count and the other forwarding members dereference a null field and
            // throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            return ecmcodeparamscollection;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            ecmcodeparamscollection = newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers must loop from Count and call Item.
            throw new System.NotSupportedException();
        }
    }
}
