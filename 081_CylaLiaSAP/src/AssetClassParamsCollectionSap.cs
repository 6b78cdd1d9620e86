/*
 * Wraps a SAP Business One asset class parameters collection and forwards each call to the
 * underlying COM object. Elements returned by Item or Add are wrapped with this object as their
 * parent and recorded in disposables, along with a delegate that fetches their COM value again.
 * DisposeImp releases the COM object and clears the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetClassParamsCollection))]
class AssetClassParamsCollectionSap : BaseCOMBridge, AssetClassParamsCollection, IBaseSap
    {
        private SAPbobsCOM.AssetClassParamsCollection assetclassparamscollection;
        public SAPbobsCOM.AssetClassParamsCollection OriginalSapObject { get => assetclassparamscollection; private set => assetclassparamscollection = value; }
        public AssetClassParamsCollectionSap(SAPbobsCOM.AssetClassParamsCollection __assetclassparamscollection)
        {
            assetclassparamscollection = __assetclassparamscollection;
        }
        private string imc;
        public string Token { get => imc; set => imc = value; }

        public int Count => assetclassparamscollection.Count;

        /// <summary>
        /// Each call makes a new wrapper and a new disposables entry, even when the same index is
        /// asked for twice.
        /// </summary>
        public AssetClassParams Item(object vtIndex)
        {
            var dynamicValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetClassParams>(assetclassparamscollection.Item(vtIndex), this);
            // The delegate keeps vtIndex so the element's COM value can be fetched again by the
            // same index later.
            disposables.Add(new DisposeDecriptor() { BaseObject = dynamicValue, GetOriginSAPValueMethod = () => assetclassparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return dynamicValue;
        }

        public AssetClassParams Add()
        {
            var dynamicValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetClassParams>(assetclassparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = dynamicValue, GetOriginSAPValueMethod = () => assetclassparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return dynamicValue;
        }

        public void ToXMLFile(string bstrFileName)
        {
            assetclassparamscollection.ToXMLFile(bstrFileName);
            // ToXMLString and GetXMLSchema below return without calling Execute, unlike this
            // method.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return assetclassparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return assetclassparamscollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // After this the field is null, so any later call such as Count throws
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return assetclassparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type fails
            // here rather than at compile time.
            assetclassparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
                // foreach over this collection fails; loop with Count and Item instead.
                throw new System.NotSupportedException();
        }
    }
}
