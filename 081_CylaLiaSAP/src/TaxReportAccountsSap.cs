/*
 * Wraps a SAPbobsCOM TaxReportAccounts COM collection behind the TaxReportAccounts interface,
 * forwarding each call to the held COM object. Item and Add wrap the returned element with this
 * bridge as parent and record a descriptor that can fetch that element again from the current COM
 * object. Most calls then report their method name to Execute. DisposeImp releases the COM object,
 * after which forwarded calls hit a null reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportAccounts))]
    internal partial class TaxReportAccountsSap : BaseCOMBridge, TaxReportAccounts
    {
        #region Members
        /// <summary>
        /// Replaced through OriginalSapObject or SetOriginalSapObject; the delegates in the
        /// descriptors below read this field only when they are invoked.
        /// </summary>
        private SAPbobsCOM.TaxReportAccounts taxreportaccounts;
        private string token;
        #endregion

        public SAPbobsCOM.TaxReportAccounts OriginalSapObject
        {
            get { return taxreportaccounts; }
            private set { taxreportaccounts = value; }
        }
        public TaxReportAccountsSap(SAPbobsCOM.TaxReportAccounts __taxreportaccounts)
        {
            taxreportaccounts = __taxreportaccounts;
        }
        #region Implementation of TaxReportAccounts

        public string Token { get { return token; } set { token = value; } }

        public int Count
        {
            get { return taxreportaccounts.Count; }
        }

        public TaxReportAccount Item(object vtIndex)
        {
            var result =  taxreportaccounts.Item(vtIndex).GetWrapper<SAPbobsCOM.TaxReportAccount>(this);
            // The lambda captures vtIndex and the field, not the current object, so after
            // SetOriginalSapObject it re-reads the item from the new COM object.
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => taxreportaccounts.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(this.OriginalSapObject, "Item");
            return result;
        }

        public TaxReportAccount Add()
        {
            var result = taxreportaccounts.Add().GetWrapper<SAPbobsCOM.TaxReportAccount>(this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => taxreportaccounts.Add(),
                NameMethod = "Add"
            });
            Execute(this.OriginalSapObject, "Add");
            return result;
        }


        public void ToXMLFile(String bstrFileName)
        {
            taxreportaccounts.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public String ToXMLString()
        {
            var toret = taxreportaccounts.ToXMLString();
            return toret;
        }

        public String GetXMLSchema()
        {
            var toret = taxreportaccounts.GetXMLSchema();
            return toret;
        }
        public override void DisposeImp()
        {
            // Nulling after release makes GetOriginalSapObject return null once the bridge is
            // disposed.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws a
            // RuntimeBinderException here instead of failing to compile.
            this.OriginalSapObject = (dynamic)newObject;
        }
        #endregion


        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers must loop with Count and Item, since foreach over this wrapper throws.
            throw new System.NotSupportedException();
        }
    }
}
