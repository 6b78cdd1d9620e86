/*
 * Wraps an SAP COM occurrence-code parameter collection behind the DI interface, forwarding each
 * call to the held COM object. Item and Add wrap the returned COM child with this object as
 * parent. They record a descriptor holding a lambda that fetches that child again, then report the
 * method name through Execute. DisposeImp releases the COM object; GetOriginalSapObject and
 * SetOriginalSapObject read and replace the same field.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.OccurenceCodeParamsCollection))]
    class OccurenceCodeParamsCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.OccurenceCodeParamsCollection, IDisposable, IBaseSap
    {
        /// <summary>
        /// Shares storage with the field below; the private setter lets DisposeImp clear it.
        /// </summary>
        public SAPbobsCOM.OccurenceCodeParamsCollection OriginalSapObject { get => occurencecodeparamscollection; private set => occurencecodeparamscollection = value; }
        private SAPbobsCOM.OccurenceCodeParamsCollection occurencecodeparamscollection;
        
        public OccurenceCodeParamsCollectionSap(SAPbobsCOM.OccurenceCodeParamsCollection __occurencecodeparamscollection)
        {
    		occurencecodeparamscollection = __occurencecodeparamscollection;
        }

        string token;
        public string Token { get => token; set => token = value; }
        public int Count { get => occurencecodeparamscollection.Count; }

        public OccurenceCodeParams Item(object vtIndex)
        {
// Copying the index into a local lets the descriptor's lambda reuse the same index when it runs
// later.
object p = vtIndex;
            var retVal = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.OccurenceCodeParams>(occurencecodeparamscollection.Item(p), this);
            // The descriptor ties the wrapper to a way of re-reading its underlying COM value,
            // tagged with the method name.
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => occurencecodeparamscollection.Item(p), NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return retVal;
        }

        public OccurenceCodeParams Add()
        {
            var retVal = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.OccurenceCodeParams>(occurencecodeparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => occurencecodeparamscollection.Add(), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            occurencecodeparamscollection.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            var retVal = occurencecodeparamscollection.ToXMLString();
            
            return retVal;
        }

        public string GetXMLSchema()
        {
            var retVal = occurencecodeparamscollection.GetXMLSchema();
            
            return retVal;
        }

        public override void DisposeImp()
        {
            // After this the field is null, so Count or any forwarding call throws
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
    
        public override object GetOriginalSapObject()
        {
           return occurencecodeparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion defers type checking, so an object of the wrong type fails
            // only at runtime.
            occurencecodeparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unavailable; callers iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
