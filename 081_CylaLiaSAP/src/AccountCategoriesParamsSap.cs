/*
 * Wraps an SAPbobsCOM AccountCategoriesParams COM collection behind the BaseLayer.DI interface and
 * forwards count, item access, add and XML export to it. Item and Add wrap each child COM object
 * they return and record a descriptor in the inherited disposables list before calling Execute
 * with the method name. DisposeImp releases the COM object and clears the field, so any member
 * that reads it afterwards throws NullReferenceException. The base class reads and swaps the
 * wrapped instance through GetOriginalSapObject and SetOriginalSapObject.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AccountCategoriesParams))]
    class AccountCategoriesParamsSap : BaseCOMBridge, BaseLayer.DI.AccountCategoriesParams
    {
        SAPbobsCOM.AccountCategoriesParams accountcategoriesparams;
        /// <summary>
        /// Held only for callers; no code in this class reads it.
        /// </summary>
        string token;
        public SAPbobsCOM.AccountCategoriesParams OriginalSapObject
        {
            get
            {
                return this.accountcategoriesparams;
            }
            private set
            {
                this.accountcategoriesparams = value;
            }
        }

        public AccountCategoriesParamsSap(SAPbobsCOM.AccountCategoriesParams __accountcategoriesparams)
        {
            this.accountcategoriesparams = __accountcategoriesparams;
        }
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int Count
        {
            get
            {
                return accountcategoriesparams.Count;
            }
        }

        public BaseLayer.DI.AccountCategoryParams Item(object vtIndex)
        {
            // The parent wrapper is passed along with the child COM object.
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccountCategoryParams>(accountcategoriesparams.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex and reads the field when it runs, so it
            // re-fetches by index from whatever object the field holds at that time.
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => accountcategoriesparams.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        public BaseLayer.DI.AccountCategoryParams Add()
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccountCategoryParams>(accountcategoriesparams.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => accountcategoriesparams.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }


        public void ToXMLFile(string bstrFileName)
        {
            accountcategoriesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string retValue = accountcategoriesparams.ToXMLString();
            return retValue;
        }
        public string GetXMLSchema()
        {
            string retValue = accountcategoriesparams.GetXMLSchema();
            return retValue;
        }

        public override void DisposeImp()
        {
            // Must run before the field is nulled; after that the reference to release is gone.
            Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return accountcategoriesparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A cast to another type throws InvalidCastException, while null is stored as is.
            this.accountcategoriesparams = (SAPbobsCOM.AccountCategoriesParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers walk the collection with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
