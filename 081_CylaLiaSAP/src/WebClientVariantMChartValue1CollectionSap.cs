/*
 * Wraps a SAPbobsCOM chart-value collection behind the library's own interface, forwarding each
 * member to the held COM object. Item and Add wrap the returned element through GetWrapper with
 * this wrapper as parent, and record a dispose descriptor holding a callback that repeats the same
 * COM call. Item, Add, ToXMLFile and Remove then report the method name through Execute after the
 * COM call completes.
 */
using System;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;

    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantMChartValue1Collection))]
    internal partial class WebClientVariantMChartValue1CollectionSap : BaseCOMBridge, WebClientVariantMChartValue1Collection, IBaseSap
    {
        /// <summary>
        /// Every forwarding member reads this field directly, so it must be set by the constructor
        /// or by SetOriginalSapObject before use.
        /// </summary>
        private SAPbobsCOM.WebClientVariantMChartValue1Collection webclientvariantmchartvalue1collection;
        public SAPbobsCOM.WebClientVariantMChartValue1Collection OriginalSapObject
        {
            get
            {
                return this.webclientvariantmchartvalue1collection;
            }

            private set
            {
                this.webclientvariantmchartvalue1collection = value;
            }
        }

        public WebClientVariantMChartValue1CollectionSap(SAPbobsCOM.WebClientVariantMChartValue1Collection __webclientvariantmchartvalue1collection)  
        {
            this.OriginalSapObject = __webclientvariantmchartvalue1collection;
        }

        public string Token { get; set; }

        public int Count
        {
            get
            {
                return this.webclientvariantmchartvalue1collection.Count;
            }
        }
 
        public WebClientVariantMChartValue1 Item(object vtIndex)
        {
            var result = this.webclientvariantmchartvalue1collection.Item(vtIndex).GetWrapper<SAPbobsCOM.WebClientVariantMChartValue1>(this);
            // The callback repeats Item with the same vtIndex, so the raw element is fetched again
            // whenever the descriptor runs it instead of being stored here.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.webclientvariantmchartvalue1collection.Item(vtIndex), NameMethod = "Item" });
            // Execute runs only after the COM call succeeds, so a failing Item throws before
            // anything is reported.
            this.Execute(this.OriginalSapObject, "Item");

            return result;
        }
 
        public WebClientVariantMChartValue1 Add()
        {
            var result = this.webclientvariantmchartvalue1collection.Add().GetWrapper<SAPbobsCOM.WebClientVariantMChartValue1>(this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.webclientvariantmchartvalue1collection.Add(), NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return result;
        }
 
        public void ToXMLFile(string bstrFileName)
        {
            this.webclientvariantmchartvalue1collection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
   
        public string ToXMLString()
        {
            var result = this.webclientvariantmchartvalue1collection.ToXMLString();
            return result;
        }
  
        public string GetXMLSchema()
        {
            var result = this.webclientvariantmchartvalue1collection.GetXMLSchema();
            return result;
        }

        public void Remove(object vtIndex)
        {
            this.webclientvariantmchartvalue1collection.Remove(vtIndex);
            this.Execute(this.OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // After the release the field is null, so any later forwarding call throws
            // NullReferenceException.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.webclientvariantmchartvalue1collection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object of the wrong type fails here
            // rather than at compile time.
            this.webclientvariantmchartvalue1collection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered; callers walk the elements with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
