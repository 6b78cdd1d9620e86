/*
 * Wraps a COM cash-discount-parameters collection behind the CashDiscountsParams interface and
 * forwards Count, Item, Add and XML export to the held object. Item and Add wrap each returned COM
 * line through Wrapper.GetWrapper with this object as parent, record a descriptor in the inherited
 * disposables list, then call Execute with the method name. The constructor or
 * SetOriginalSapObject sets the held COM reference, and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.CashDiscountsParams))]
    partial class CashDiscountsParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CashDiscountsParams
    {
        #region OriginalSAPObject

        /// <summary>
        /// Every member reads this field directly, and OriginalSapObject exposes the same
        /// reference.
        /// </summary>
        private global::SAPbobsCOM.CashDiscountsParams cashdiscountsparams;

        public global::SAPbobsCOM.CashDiscountsParams OriginalSapObject
        {
            get { return cashdiscountsparams; }
            private set { cashdiscountsparams = value; }
        }

        #endregion

        #region Contructors

        public CashDiscountsParamsSap(global::SAPbobsCOM.CashDiscountsParams __cashdiscountsparams)
        { cashdiscountsparams = __cashdiscountsparams; }

        #endregion

        #region CashDiscountsParams Implementation
        /// <summary>
        /// Token is kept only on this wrapper; nothing here passes it to the COM object.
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
        public int Count
        {
            get { return cashdiscountsparams.Count; }
        }
        public CylaLia.BaseLayer.DI.CashDiscountParams Item(object vtIndex)
        {
            dynamic sAPCash = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.CashDiscountParams>( cashdiscountsparams.Item(vtIndex), this);
            // The descriptor pairs the wrapper with the name Item and with a lambda that repeats
            // the COM Item call for the same vtIndex.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = sAPCash, GetOriginSAPValueMethod = () => cashdiscountsparams.Item(vtIndex), NameMethod = "Item" });
            this.Execute(OriginalSapObject, "Item");
            return sAPCash;
        }
        public CylaLia.BaseLayer.DI.CashDiscountParams Add()
        {
            dynamic sAPCash = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.CashDiscountParams>(cashdiscountsparams.Add(), this);
            // Unlike the one in Item, this lambda calls Add again rather than re-reading the line
            // just added.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = sAPCash, GetOriginSAPValueMethod = () => cashdiscountsparams.Add(), NameMethod = "Add" });
            this.Execute(OriginalSapObject, "Add");
            return sAPCash;
        }
        public void ToXMLFile(string bstrFileName)
        {
            cashdiscountsparams.ToXMLFile(bstrFileName);
            // Of the three XML methods, only ToXMLFile calls Execute; ToXMLString and GetXMLSchema
            // return the COM result directly.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string retVal = cashdiscountsparams.ToXMLString();
            return retVal;
        }
        public string GetXMLSchema()
        {
            string retVal = cashdiscountsparams.GetXMLSchema();
            return retVal;
        }
        #endregion
        #region IDisposable implemenmtation
        /// <summary>
        /// After this runs, the field is null, so GetOriginalSapObject returns null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return cashdiscountsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion happens through dynamic, so an object of another type is rejected
            // only at runtime.
            this.cashdiscountsparams = (dynamic)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration always throws NotSupportedException; use Count and Item to walk the lines.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
