/*
 * Wraps an SAP Business One DI collection of portfolio parameter objects behind the BaseLayer.DI
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned element
 * through Wrapper.GetWrapper with this object as parent. They then record a DisposeDecriptor with
 * the method name and a delegate that repeats the same SAP call, and report the call through
 * Execute. DisposeImp releases the held COM object and clears the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEPortfoliosParams))]
    internal class BOEPortfoliosParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BOEPortfoliosParams
    {
        private SAPbobsCOM.BOEPortfoliosParams boeportfoliosparams;

        public SAPbobsCOM.BOEPortfoliosParams OriginalSapObject
        {
            get => boeportfoliosparams; private set => boeportfoliosparams = value;
        }

        public BOEPortfoliosParamsSap(SAPbobsCOM.BOEPortfoliosParams __boeportfoliosparams)
        {
            boeportfoliosparams = __boeportfoliosparams;
        }

        private string token;
        public string Token
        {
            get => token; set => token = value;
        }

        public int Count => boeportfoliosparams.Count;

        public BaseLayer.DI.BOEPortfolioParams Item(object vtIndex)
        {
            var portfolioParams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEPortfolioParams>(boeportfoliosparams.Item(vtIndex), this);
            // The lambda captures vtIndex, so invoking it later repeats the lookup with the same
            // index.
            disposables.Add(new DisposeDecriptor() { BaseObject = portfolioParams, GetOriginSAPValueMethod = (() => boeportfoliosparams.Item(vtIndex)), NameMethod = "Item" });
            this.Execute(OriginalSapObject, nameof(this.Item));
            return portfolioParams;

        }

        public BaseLayer.DI.BOEPortfolioParams Add()
        {
            var portfolioParams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEPortfolioParams>(boeportfoliosparams.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = portfolioParams, GetOriginSAPValueMethod = (() => boeportfoliosparams.Add()), NameMethod = "Add" });
            this.Execute(OriginalSapObject, nameof(this.Add));
            return portfolioParams;
        }

        public void ToXMLFile(string bstrFileName)
        {
            boeportfoliosparams.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, nameof(this.ToXMLFile));
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the SAP result directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString() => boeportfoliosparams.ToXMLString();

        public string GetXMLSchema() => boeportfoliosparams.GetXMLSchema();

        public override void DisposeImp()
        {
            // The release comes before the field is nulled, because afterwards no reference to the
            // COM object remains to release.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => (object)boeportfoliosparams;

        /// <summary>
        /// An object that is not a BOEPortfoliosParams makes the cast throw InvalidCastException.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => boeportfoliosparams = (SAPbobsCOM.BOEPortfoliosParams)newObject;

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so elements are reachable only by index through Count and
            // Item.
            throw new System.NotSupportedException();
        }
    }
}
