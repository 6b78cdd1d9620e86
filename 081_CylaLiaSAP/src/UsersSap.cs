/*
 * Wraps a SAP Business One DI API Users COM object behind the CylaLia Users interface. Most
 * properties pass reads and writes straight to the COM object, and Wrapper.ConvertEnum maps enums
 * between SAPbobsCOM and CylaLia.BaseLayer.DI types. Sub-objects such as Browser and UserFields
 * are wrapped on first access, cached in fields and registered in the inherited disposables list.
 * Add, Update, Remove and GetByKey ask TransactionManager whether Token has an open transaction.
 * They call the COM method directly when it does and go through SingleExecutionWithoutTransaction
 * when it does not, and each calls Execute after the COM call. DisposeImp releases the COM object,
 * and GetOriginalSapObject and SetOriginalSapObject let the base class read or replace it.
 */
#region

using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

#endregion

namespace CylaLia.SAP
{
    /// <summary>
    /// Log adds PostSharp diagnostic logging to the members, and Wraps names SAPbobsCOM.Users as
    /// the COM type this class stands for.
    /// </summary>
    [PostSharp.Patterns.Diagnostics.Log]
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Users))]
    internal class UsersSap : BaseCOMBridge, Users
    {
        /// <summary>
        /// Every member reads or writes through this reference. After DisposeImp it is null, so any
        /// later property or method call throws NullReferenceException unless SetOriginalSapObject
        /// supplies a new object first.
        /// </summary>
        private SAPbobsCOM.Users users;
        /// <summary>
        /// Backing store for Token, which the transaction-aware methods hand to TransactionManager.
        /// </summary>
        private string sku;

        public SAPbobsCOM.Users OriginalSapObject
        {
            get { return users; }
            // Private, so only DisposeImp in this class clears the reference through it.
            private set { users = value; }
        }

        /// <summary>
        /// The argument is stored without a null check, so a null object fails only on the first
        /// member access.
        /// </summary>
        public UsersSap(SAPbobsCOM.Users __users)
        {
            users = __users;
        }

        /// <summary>
        /// Add, Update, Remove and GetByKey pass this value to TransactionManager to find the
        /// transaction context, so it should be set before they are called.
        /// </summary>
        public string Token
        {
            get { return sku; }
            set { sku = value; }
        }

        private DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                // The first call wraps users.Browser and caches the wrapper. Later calls return
                // the same wrapper, and nothing in this class clears the cache.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(users.Browser, this);
                    // The descriptor lets the base class dispose the wrapper along with this
                    // object. The lambda reads users.Browser only when it is invoked, so it sees
                    // the current users field, including one replaced by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => users.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public int InternalKey
        {
            get { return users.InternalKey; }
        }

        public string UserPassword
        {
            get { return (string)users.UserPassword; }
            set { users.UserPassword = value; }
        }

        public string UserCode
        {
            get { return (string)users.UserCode; }
            set { users.UserCode = value; }
        }

        public string UserName
        {
            get { return (string)users.UserName; }
            set { users.UserName = value; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Superuser
        {
            // The getter converts the SAPbobsCOM enum to the CylaLia enum, and the setter converts
            // in the opposite direction. Locked, CashLimit and LanguageCode follow the same
            // two-way pattern.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(users.Superuser); }
            set { users.Superuser = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string eMail
        {
            get { return (string)users.eMail; }
            set { users.eMail = value; }
        }

        public string MobilePhoneNumber
        {
            get { return (string)users.MobilePhoneNumber; }
            set { users.MobilePhoneNumber = value; }
        }

        public string Defaults
        {
            get { return (string)users.Defaults; }
            set { users.Defaults = value; }
        }

        public string FaxNumber
        {
            get { return (string)users.FaxNumber; }
            set { users.FaxNumber = value; }
        }

        public int Branch
        {
            get { return (int)users.Branch; }
            set { users.Branch = value; }
        }

        public int Department
        {
            get { return (int)users.Department; }
            set { users.Department = value; }
        }

        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // Wrapped lazily and registered for disposal in the same way as Browser.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(users.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => users.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        private UserPermission userpermission;
        public UserPermission UserPermission
        {
            get
            {
                // Wrapped lazily and cached. Repeated reads return one wrapper rather than a new
                // COM wrapper each time.
                if (userpermission == null)
                {
                    userpermission = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserPermission>(users.UserPermission, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userpermission, GetOriginSAPValueMethod = () => users.UserPermission, NameProperty = "UserPermission" });
                }
                return userpermission;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Locked
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(users.Locked); }
            set { users.Locked = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoUserGroup Group
        {
            // Read-only here: there is no setter, so the group cannot be changed through this
            // wrapper.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoUserGroup>(users.Group); }
        }

        public double MaxDiscountGeneral
        {
            get { return (double)users.MaxDiscountGeneral; }
            set { users.MaxDiscountGeneral = value; }
        }

        public double MaxDiscountSales
        {
            get { return (double)users.MaxDiscountSales; }
            set { users.MaxDiscountSales = value; }
        }

        public double MaxDiscountPurchase
        {
            get { return (double)users.MaxDiscountPurchase; }
            set { users.MaxDiscountPurchase = value; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum CashLimit
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(users.CashLimit); }
            set { users.CashLimit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public double MaxCashAmtForIncmngPayts
        {
            get { return (double)users.MaxCashAmtForIncmngPayts; }
            set { users.MaxCashAmtForIncmngPayts = value; }
        }

        public DateTime LastLogoutDate
        {
            // This and the following login and password fields have getters only, because they
            // report state kept by the server.
            get { return (DateTime)users.LastLogoutDate; }
        }

        public DateTime LastLoginTime
        {
            get { return (DateTime)users.LastLoginTime; }
        }

        public DateTime LastLogoutTime
        {
            get { return (DateTime)users.LastLogoutTime; }
        }

        public DateTime LastPasswordChangeTime
        {
            get { return (DateTime)users.LastPasswordChangeTime; }
        }

        public string LastPasswordChangedBy
        {
            get { return (string)users.LastPasswordChangedBy; }
        }

        private UserActionRecord useractionrecord;
        public UserActionRecord UserActionRecord
        {
            get
            {
                // Wrapped lazily like the other sub-objects, and its descriptor's lambda re-reads
                // users.UserActionRecord on demand.
                if (useractionrecord == null)
                {
                    useractionrecord = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserActionRecord>(users.UserActionRecord, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = useractionrecord, GetOriginSAPValueMethod = () => users.UserActionRecord, NameProperty = "UserActionRecord" });
                }
                return useractionrecord;
            }
        }

        private UserBranchAssignment userbranchassignment;
        public UserBranchAssignment UserBranchAssignment
        {
            get
            {
                // Wrapped on first access and added to disposables under the name
                // UserBranchAssignment.
                if (userbranchassignment == null)
                {
                    userbranchassignment = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserBranchAssignment>(users.UserBranchAssignment, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userbranchassignment, GetOriginSAPValueMethod = () => users.UserBranchAssignment, NameProperty = "UserBranchAssignment" });
                }
                return userbranchassignment;
            }
        }

        private UserGroupByUser usergroupbyuser;
        public UserGroupByUser UserGroupByUser
        {
            get
            {
                // Wrapped on first access and added to disposables under the name UserGroupByUser.
                if (usergroupbyuser == null)
                {
                    usergroupbyuser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserGroupByUser>(users.UserGroupByUser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = usergroupbyuser, GetOriginSAPValueMethod = () => users.UserGroupByUser, NameProperty = "UserGroupByUser" });
                }
                return usergroupbyuser;
            }
        }

        public CylaLia.BaseLayer.DI.BoSuppLangs LanguageCode
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoSuppLangs>(users.LanguageCode); }
            set { users.LanguageCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSuppLangs>(value); }
        }

        /// <summary>
        /// Returns the DI API result code unchanged, with zero meaning success, so callers must
        /// still check it. Execute runs after users.Add whatever that code is.
        /// </summary>
        public int Add()
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // Inside an open transaction the COM call runs directly, so it joins the
                // transaction that is already running.
                int ret = users.Add();
                Execute(this.OriginalSapObject, "Add");
                return ret;
            }
            else
            {
                // With no open transaction, the same two steps run inside
                // SingleExecutionWithoutTransaction for this Token, and the lambda's result code
                // is returned through it.
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    int ret = users.Add();
                    Execute(this.OriginalSapObject, "Add");
                    return ret;
                }, Token);
            }
        }

        /// <summary>
        /// There is no transaction check. FileName is passed by reference, so any value the COM
        /// method writes back reaches the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            users.SaveXML(ref FileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Uses the same two paths as Add, and the result code is passed back as is.
        /// </summary>
        public int Update()
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int ret = users.Update();
                Execute(this.OriginalSapObject, "Update");
                return ret;
            }
            else
            {
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    int ret = users.Update();
                    Execute(this.OriginalSapObject, "Update");
                    return ret;
                }, Token);
            }
        }

        /// <summary>
        /// Uses the same transaction split as Add. Execute is reported after the removal call
        /// whether it succeeded or not.
        /// </summary>
        public int Remove()
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int ret = users.Remove();
                Execute(this.OriginalSapObject, "Remove");
                return ret;
            }
            else
            {
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    int ret = users.Remove();
                    Execute(this.OriginalSapObject, "Remove");
                    return ret;
                }, Token);
            }
        }

        /// <summary>
        /// On success the COM object holds the user with this key, so later property reads return
        /// that user's values. It returns false when the load fails, and Execute still runs.
        /// </summary>
        public bool GetByKey(int InternalKey)
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                bool ret = users.GetByKey(InternalKey);
                Execute(this.OriginalSapObject, "GetByKey");
                return ret;
            }
            else
            {
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    bool ret = users.GetByKey(InternalKey);
                    Execute(this.OriginalSapObject, "GetByKey");
                    return ret;
                }, Token);
            }
        }

        /// <summary>
        /// Calls the COM method directly, with no transaction handling and no Execute call.
        /// </summary>
        public int Close()
        {
            return users.Close();
        }

        /// <summary>
        /// Returns the COM object's XML text as is, with no Execute call.
        /// </summary>
        public string GetAsXML()
        {
            return users.GetAsXML();
        }

        /// <summary>
        /// Unlike GetAsXML, this reports the call through Execute after writing the file.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            users.SaveToFile(FileName);
            Execute(this.OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared; after the field is
            // nulled, nothing here could release it. The cached sub-object wrappers are not
            // touched in this method.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return users;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object that is not a
            // SAPbobsCOM.Users fails here rather than at compile time. Cached sub-object wrappers
            // are not refreshed.
            users = (dynamic)newObject;
        }

    }
}
