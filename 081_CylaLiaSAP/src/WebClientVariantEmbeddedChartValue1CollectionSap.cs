/*
 * Exposes a SAPbobsCOM collection of web client variant embedded chart values through the CylaLia
 * DI interface by forwarding each call to one held COM object. Item and Add wrap the returned COM
 * element with Wrapper.GetWrapper, using this collection as parent. They then record a descriptor
 * of that wrapper plus a delegate that repeats the call, and pass the method name to Execute.
 * DisposeImp releases the COM object and clears the reference, which later calls would otherwise
 * forward to.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this bridge to the SAPbobsCOM type it wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChartValue1Collection))]
    internal class WebClientVariantEmbeddedChartValue1CollectionSap : BaseCOMBridge,CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue1Collection
    {
        #region Original Sap Object

        /// <summary>
        /// Set by the constructor or SetOriginalSapObject and cleared by DisposeImp; every
        /// forwarding member reads it.
        /// </summary>
        private SAPbobsCOM.WebClientVariantEmbeddedChartValue1Collection webclientvariantembeddedchartvalue1collection;

        public SAPbobsCOM.WebClientVariantEmbeddedChartValue1Collection OriginalSapObject
        {
            get
            {
                return webclientvariantembeddedchartvalue1collection;
            }
            private set
            {
                webclientvariantembeddedchartvalue1collection = value;
            }
        }
        #endregion
        public WebClientVariantEmbeddedChartValue1CollectionSap(SAPbobsCOM.WebClientVariantEmbeddedChartValue1Collection __webclientvariantembeddedchartvalue1collection)
        {
            webclientvariantembeddedchartvalue1collection = __webclientvariantembeddedchartvalue1collection;
        }
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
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



        public int Count{
            get { return webclientvariantembeddedchartvalue1collection.Count; }
        }

        /// <summary>
        /// vtIndex is passed unchanged to the COM Item call, and the descriptor's delegate captures
        /// the same vtIndex so it repeats this exact lookup.
        /// </summary>
        public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue1 Item(Object vtIndex)
        {
            dynamic __webclientvariantembeddedchartvalue1=null;
            __webclientvariantembeddedchartvalue1 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartValue1>(webclientvariantembeddedchartvalue1collection.Item(vtIndex),this);
            disposables.Add(new DisposeDecriptor { BaseObject = __webclientvariantembeddedchartvalue1, GetOriginSAPValueMethod = () =>{ return webclientvariantembeddedchartvalue1collection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return __webclientvariantembeddedchartvalue1;
        }

        /// <summary>
        /// The descriptor's delegate calls the COM Add itself, not a lookup of the element returned
        /// here.
        /// </summary>
        public  CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue1 Add(){
            dynamic __webclientvariantembeddedchartvalue1=null;
            __webclientvariantembeddedchartvalue1 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChartValue1>(webclientvariantembeddedchartvalue1collection.Add(),this);
            disposables.Add(new DisposeDecriptor { BaseObject = __webclientvariantembeddedchartvalue1, GetOriginSAPValueMethod = () =>{ return webclientvariantembeddedchartvalue1collection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return __webclientvariantembeddedchartvalue1;
        }

        public  void ToXMLFile(string bstrFileName){
            webclientvariantembeddedchartvalue1collection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile and Remove, this and GetXMLSchema return the COM result without calling
        /// Execute.
        /// </summary>
        public  string ToXMLString(){
            return webclientvariantembeddedchartvalue1collection.ToXMLString();
        }

        public  string GetXMLSchema(){
            return webclientvariantembeddedchartvalue1collection.GetXMLSchema();
        }

        public  void Remove(Object vtIndex){
            webclientvariantembeddedchartvalue1collection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        /// <summary>
        /// The COM object is released before the field is nulled, since releasing needs the live
        /// reference.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return webclientvariantembeddedchartvalue1collection;
        }
        /// <summary>
        /// The dynamic cast converts at runtime on assignment, so an object of another type fails
        /// here rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            webclientvariantembeddedchartvalue1collection=(dynamic)newObject;
        }

        /// <summary>
        /// foreach over this collection throws; iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
