/*
 * Wraps an SAPbobsCOM.BOEPortfolios collection behind the BOEPortfolios interface and forwards
 * each call to the held COM object. Item and Add wrap the element they return through
 * Wrapper.GetWrapper, with this object as parent. They record that wrapper in the inherited
 * disposables list, along with a delegate that repeats the call, and then report the method name
 * to base.Execute. DisposeImp releases the COM object, and the Get/SetOriginalSapObject overrides
 * let the base class read or swap it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEPortfolios))]
    class BOEPortfoliosSap : BaseCOMBridge, BOEPortfolios, IBaseSap
    {
        /// <summary>
        /// The wrapped COM object; every member reads this field, so replacing it through
        /// SetOriginalSapObject redirects all later calls.
        /// </summary>
        SAPbobsCOM.BOEPortfolios boeportfolios;

        public SAPbobsCOM.BOEPortfolios OriginalSapObject
        {
            get { return boeportfolios; }
            private set { boeportfolios = value; }
        }

        public BOEPortfoliosSap(SAPbobsCOM.BOEPortfolios __boeportfolios)
        {
            boeportfolios = __boeportfolios;
        }

        string token;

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
                return boeportfolios.Count;
            }


        }

        public BOEPortfolio Item(object vtIndex)
        {
            dynamic sapResult = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEPortfolio>(boeportfolios.Item(vtIndex), this);
            // The delegate captures vtIndex and calls Item again on whatever inner object is
            // current when it runs, rather than holding the first result.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = sapResult, GetOriginSAPValueMethod = () => boeportfolios.Item(vtIndex), NameMethod = "Item" });
            base.Execute(OriginalSapObject, "Item");
            return sapResult;

        }

        public BOEPortfolio Add()
        {
            dynamic sapResult = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEPortfolio>(boeportfolios.Add(), this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = sapResult, GetOriginSAPValueMethod = () => boeportfolios.Add(), NameMethod = "Add" });
            base.Execute(OriginalSapObject, "Add");
            return sapResult;

        }

        public void ToXMLFile(string bstrFileName)
        {
            boeportfolios.ToXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string sapResult = boeportfolios.ToXMLString();
            return sapResult;
        }

        public string GetXMLSchema()
        {
            string sapResult = boeportfolios.GetXMLSchema();
            return sapResult;
        }

        public override void DisposeImp()
        {
            // After release the field is null, so any later forwarded call throws
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override Object GetOriginalSapObject()
        {
            return boeportfolios;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The cast throws InvalidCastException for any object that is not a BOEPortfolios.
            boeportfolios = (SAPbobsCOM.BOEPortfolios)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is refused, so a foreach over this wrapper throws; callers iterate with
            // Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
