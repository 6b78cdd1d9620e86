/*
 * Adapts an SAP Business One DI API collection of embedded chart values to the BaseLayer.DI
 * interface by forwarding calls to the held COM object. Item and Add wrap each returned COM
 * element through Wrapper.GetWrapper, with this instance as parent. They then record the element
 * in the inherited disposables list and pass the method name to Execute. A single field holds the
 * raw collection and is shared by the forwarding members, DisposeImp and the original-object
 * getter and setter, so replacing or releasing it affects every later call.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChartValue2Collection))]

    class WebClientVariantEmbeddedChartValue2CollectionSap : BaseCOMBridge, BaseLayer.DI.WebClientVariantEmbeddedChartValue2Collection
    {
        /// <summary>
        /// Raw COM collection read by every forwarding member; DisposeImp sets it to null.
        /// </summary>
        SAPbobsCOM.WebClientVariantEmbeddedChartValue2Collection webclientvariantembeddedchartvalue2collection;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM collection.
        /// </summary>
        string token;

        public WebClientVariantEmbeddedChartValue2CollectionSap(SAPbobsCOM.WebClientVariantEmbeddedChartValue2Collection __webclientvariantembeddedchartvalue2collection)
        {
            webclientvariantembeddedchartvalue2collection = __webclientvariantembeddedchartvalue2collection;
        }

        public SAPbobsCOM.WebClientVariantEmbeddedChartValue2Collection OriginalSapObject { get => webclientvariantembeddedchartvalue2collection; private set => webclientvariantembeddedchartvalue2collection = value; }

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
                return webclientvariantembeddedchartvalue2collection.Count;
            }
        }

        public BaseLayer.DI.WebClientVariantEmbeddedChartValue2 Item(object vtIndex)
        {
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartValue2>(webclientvariantembeddedchartvalue2collection.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex and re-reads Item at that same index, so
            // the base bridge can fetch the current raw element again when it invokes the lambda.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => webclientvariantembeddedchartvalue2collection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }
        public BaseLayer.DI.WebClientVariantEmbeddedChartValue2 Add()
        {
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartValue2>(webclientvariantembeddedchartvalue2collection.Add(), this);
            // The descriptor is tagged "Add", and its lambda calls Add on the raw collection each
            // time the base bridge invokes it.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => webclientvariantembeddedchartvalue2collection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantembeddedchartvalue2collection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike Item, Add, ToXMLFile and Remove, the two XML reading methods do not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            var result = webclientvariantembeddedchartvalue2collection.ToXMLString();
            return result;
        }
        public string GetXMLSchema()
        {
            var result = webclientvariantembeddedchartvalue2collection.GetXMLSchema();
            return result;
        }
        public void Remove(object vtIndex)
        {
            webclientvariantembeddedchartvalue2collection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so the wrapper no longer
            // points at the released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            var result = webclientvariantembeddedchartvalue2collection;

            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not this collection type
            // fails on assignment rather than at compile time.
            this.webclientvariantembeddedchartvalue2collection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not provided; reach the elements through Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
