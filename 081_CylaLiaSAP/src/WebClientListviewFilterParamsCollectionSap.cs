/*
 * Wraps a SAPbobsCOM filter-parameters collection COM object behind the BaseLayer interface and
 * forwards each call to it. Item and Add wrap the returned element with Wrapper.GetWrapper, giving
 * this collection as parent. They also register a DisposeDecriptor in the inherited disposables
 * list, with a lambda that can fetch the element again. Item, Add and ToXMLFile then pass the COM
 * object and the method name to the inherited Execute. DisposeImp releases the COM object and
 * clears the field, so no member may be called after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientListviewFilterParamsCollection))]
    class WebClientListviewFilterParamsCollectionSap : BaseCOMBridge, BaseLayer.DI.WebClientListviewFilterParamsCollection, IDisposable, IBaseSap
    {
        //startwrapcode 
        private SAPbobsCOM.WebClientListviewFilterParamsCollection webclientlistviewfilterparamscollection;
        public SAPbobsCOM.WebClientListviewFilterParamsCollection OriginalSapObject
        {
            get { return webclientlistviewfilterparamscollection; }
            private set { webclientlistviewfilterparamscollection = value; }
        }

        public WebClientListviewFilterParamsCollectionSap(SAPbobsCOM.WebClientListviewFilterParamsCollection __webclientlistviewfilterparamscollection) {
            webclientlistviewfilterparamscollection = __webclientlistviewfilterparamscollection;
        }

        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return webclientlistviewfilterparamscollection.Count; }
        }

        public BaseLayer.DI.WebClientListviewFilterParams Item(object vtIndex)
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientListviewFilterParams>(webclientlistviewfilterparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex, so invoking it calls Item on the collection again with
            // the same index rather than reusing result.
            this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => webclientlistviewfilterparamscollection.Item(vtIndex), NameMethod="Item"});
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public BaseLayer.DI.WebClientListviewFilterParams Add()
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientListviewFilterParams>(webclientlistviewfilterparamscollection.Add(), this);
            this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => webclientlistviewfilterparamscollection.Add(), NameMethod="Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientlistviewfilterparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike Item, Add and ToXMLFile, this method and GetXMLSchema return the COM result
            // without calling Execute.
            var result = webclientlistviewfilterparamscollection.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = webclientlistviewfilterparamscollection.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears it through the private setter, which
            // writes the same backing field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var result = webclientlistviewfilterparamscollection;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object of another type
            // fails at this assignment.
            webclientlistviewfilterparamscollection = (dynamic)newObject;
        }
        //endwrapcode

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so the collection can only be walked through Count and
            // Item.
            throw new System.NotSupportedException();
        }
    }
}
