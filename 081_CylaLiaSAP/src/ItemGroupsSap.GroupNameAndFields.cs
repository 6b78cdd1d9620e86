/*
 * Exposes item-group properties over an underlying SAPbobsCOM object held in itemgroups, so that
 * string values are read and written straight through to it. The UserFields and Browser
 * sub-objects are instead wrapped on first use, cached in fields and recorded in the shared
 * disposables list, so that later reads hand back the same wrapper.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;

    internal partial class ItemGroupsSap : BaseCOMBridge, ItemGroups
    {
        /// <summary>
        /// The getter and setter forward directly to itemgroups with no local copy, so each read
        /// reflects the current value of the underlying object.
        /// </summary>
        public string PAReturnAccount
        {
            get
            {
                return this.itemgroups.PAReturnAccount;
            }
            set
            {
                this.itemgroups.PAReturnAccount = value;
            }
        }

        public string GroupName
        {
            get
            {
                return this.itemgroups.GroupName;
            }
            set
            {
                this.itemgroups.GroupName = value;
            }
        }

        public UserFields UserFields
        {
            get
            {
                // Because of this null check, the wrapper and its descriptor are created only
                // once; repeated reads return the cached instance and add nothing more to
                // disposables.
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.itemgroups.UserFields, this);
                    // The descriptor keeps the wrapper, a lambda that reads UserFields again from
                    // itemgroups, and the property name.
                    this.disposables.Add(new DisposeDecriptor { BaseObject = this.userfields, GetOriginSAPValueMethod = () => this.itemgroups.UserFields, NameProperty = "UserFields" });
                }
                return this.userfields;
            }
        }

        public DataBrowser Browser
        {
            get
            {
                if (this.browser == null)
                {
                    // This follows the same lazy pattern as UserFields, with "Browser" as the name
                    // recorded in the descriptor.
                    this.browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(this.itemgroups.Browser, this);
                    this.disposables.Add(new DisposeDecriptor { BaseObject = this.browser, GetOriginSAPValueMethod = () => this.itemgroups.Browser, NameProperty = "Browser" });
                }
                return this.browser;
            }
        }

        public string ExpenseClearingAct
        {
            get
            {
                return this.itemgroups.ExpenseClearingAct;
            }
            set
            {
                this.itemgroups.ExpenseClearingAct = value;
            }
        }

        public string PurchaseCreditAcc
        {
            get
            {
                return this.itemgroups.PurchaseCreditAcc;
            }
            set
            {
                this.itemgroups.PurchaseCreditAcc = value;
            }
        }

        public string EUPurchaseCreditAcc
        {
            get
            {
                return this.itemgroups.EUPurchaseCreditAcc;
            }
            set
            {
                this.itemgroups.EUPurchaseCreditAcc = value;
            }
        }
    }
}
