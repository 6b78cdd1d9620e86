/*
 * Wraps a SAPbobsCOM BrazilBeverageIndexersParams COM collection behind the
 * BrazilBeverageIndexersParams interface, forwarding each member call to the held COM object. Item
 * and Add wrap the returned element through Wrapper.GetWrapper with this as parent. They record it
 * in the inherited disposables list, then call the inherited Execute with the member name.
 * DisposeImp releases the COM object and nulls the reference, so members that read it cannot be
 * used afterwards.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using PostSharp.Patterns.Diagnostics;


    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilBeverageIndexersParams))]
    class BrazilBeverageIndexersParamsSap : BaseCOMBridge, BrazilBeverageIndexersParams, IDisposable, IBaseSap
    {
        /// <summary>
        /// Held COM collection that most members read or call through; DisposeImp and
        /// SetOriginalSapObject replace it.
        /// </summary>
        private SAPbobsCOM.BrazilBeverageIndexersParams brazilbeverageindexersparams;
        /// <summary>
        /// Only stored and returned by Token; nothing else in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.BrazilBeverageIndexersParams OriginalSapObject
        {
            get
            {
                return brazilbeverageindexersparams;
            }
            private set
            {
                brazilbeverageindexersparams = value;
            }
        }

        public BrazilBeverageIndexersParamsSap(SAPbobsCOM.BrazilBeverageIndexersParams __brazilbeverageindexersparams)
        {
            brazilbeverageindexersparams = __brazilbeverageindexersparams;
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
                return brazilbeverageindexersparams.Count;
            }
        }

        public BrazilBeverageIndexerParams Item(object vtIndex)
        {
            object p;
            BrazilBeverageIndexerParams dyn;
            // The index is captured in p so the lambda recorded below repeats the same Item lookup
            // with the same key.
            p = vtIndex;
            dyn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilBeverageIndexerParams>(brazilbeverageindexersparams.Item(p), this);
            disposables.Add(new DisposeDecriptor { BaseObject = dyn, GetOriginSAPValueMethod = () => brazilbeverageindexersparams.Item(p), NameMethod = "Item" });

            this.Execute(OriginalSapObject, ("Item"));
            return dyn;
        }

        public BrazilBeverageIndexerParams Add()
        {
            var p = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilBeverageIndexerParams>(brazilbeverageindexersparams.Add(), this);
            // The descriptor names Add as its method, with a lambda that calls Add on the
            // collection.
            disposables.Add(new DisposeDecriptor { BaseObject = p, GetOriginSAPValueMethod = () => brazilbeverageindexersparams.Add(), NameMethod = "Add" });

            this.Execute(OriginalSapObject, ("Add"));
            return (BrazilBeverageIndexerParams)p;
        }

        public void ToXMLFile(string bstrFileName)
        {
            brazilbeverageindexersparams.ToXMLFile(bstrFileName);

            this.Execute(OriginalSapObject, ("ToXMLFile"));
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            string str;
            str = brazilbeverageindexersparams.ToXMLString();

            return str;
        }

        public string GetXMLSchema()
        {
            string str;
            str = brazilbeverageindexersparams.GetXMLSchema();

            return str;
        }


        public override void DisposeImp()
        {
            // Releases the COM object first, then clears the field, so GetOriginalSapObject
            // returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return brazilbeverageindexersparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, while null
            // passes through.
            brazilbeverageindexersparams = (SAPbobsCOM.BrazilBeverageIndexersParams)(newObject);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
