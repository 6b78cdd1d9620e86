/*
 * Wraps an SAP DI API ItemProperties COM object behind the base layer's ItemProperties interface,
 * passing property reads and writes straight through to it. Child objects (Browser, UserFields)
 * are wrapped lazily on first access and registered in the disposables list together with a
 * delegate that can read them again from the SAP object. After each save, load or update call,
 * Execute is called with the method's name. GetByKey and Update run directly when
 * TransactionManager reports an open transaction for Token, and otherwise run inside
 * SingleExecutionWithoutTransaction. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.Connection.Transactions;
    using System;

    [LogException]
    [Wraps(WrapperType = typeof(ItemProperties))]
    internal class ItemPropertiesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemProperties
    {
        /// <summary>
        /// Backing field for OriginalSapObject. It is replaced through SetOriginalSapObject and set
        /// to null by DisposeImp.
        /// </summary>
        private ItemProperties itemproperties;

        public ItemProperties OriginalSapObject
        {
            get
            {
                return itemproperties;
            }
            private set
            {
                itemproperties = value;
            }
        }

        public ItemPropertiesSap(ItemProperties __itemproperties)
        {
            this.itemproperties = __itemproperties;
        }

        /// <summary>
        /// Passed to TransactionManager to decide how GetByKey and Update are executed.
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

        CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {

            get
            {
                // The wrapper is created only once and then cached. The registered lambda reads
                // itemproperties when it is invoked, so it follows any object later set through
                // SetOriginalSapObject.
                if (browser == null)
                {
                    this.browser = Wrapper.Wrapper.GetWrapper<DataBrowser>(itemproperties.Browser, this);
                    this.disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => itemproperties.Browser, NameProperty = nameof(Browser) });
                }
                return browser;
            }
        }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Same lazy wrap-and-register pattern as Browser.
                if (userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<UserFields>(itemproperties.UserFields, this);
                    this.disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => itemproperties.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }

        public int Number
        {
            get { return itemproperties.Number; }
        }

        public string PropertyName
        {
            get
            {
                return itemproperties.PropertyName;
            }

            set
            {
                itemproperties.PropertyName = value;
            }
        }

        public void SaveToFile(string bstrFileName)
        {
            itemproperties.SaveToFile(bstrFileName);
            // Execute runs only after the SAP call returns, so it is skipped if SaveToFile throws.
            this.Execute(OriginalSapObject, nameof(SaveToFile));
        }

        public void SaveXML(ref string pbstrFileName)
        {
            itemproperties.SaveXML(ref pbstrFileName);
            this.Execute(OriginalSapObject, nameof(SaveXML));
        }

        /// <summary>
        /// Unlike the save methods, this does not call Execute.
        /// </summary>
        public string GetAsXML()
        {
            return itemproperties.GetAsXML();
        }

        public bool GetByKey(int lGroupCode)
        {
            // Inside an open transaction the call runs directly; outside one, the same work runs
            // through SingleExecutionWithoutTransaction.
            if (TransactionManager.InTransaction(Token))
            {
                var q = itemproperties.GetByKey(lGroupCode);
                this.Execute(OriginalSapObject, nameof(GetByKey));
                return q;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var q = itemproperties.GetByKey(lGroupCode);
                    this.Execute(OriginalSapObject, nameof(GetByKey));
                    return q;
                }, Token);
            }
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // The SAP integer result code is returned unchanged and not checked here.
                var q = itemproperties.Update();
                this.Execute(OriginalSapObject, nameof(Update));
                return q;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(()=>
                {
                    var q = itemproperties.Update();
                    this.Execute(OriginalSapObject, nameof(Update));
                    return q;
                }, Token);
            }
        }


        public override void DisposeImp()
        {
            
            // After release the reference is nulled, so GetOriginalSapObject returns null from
            // then on.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if the object is not an ItemProperties.
            this.OriginalSapObject = (ItemProperties)newObject;
        }
    }
}
