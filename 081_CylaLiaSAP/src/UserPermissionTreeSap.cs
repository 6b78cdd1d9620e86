/*
 * Wraps a SAPbobsCOM user permission tree COM object behind the library's UserPermissionTree
 * interface. Scalar properties forward straight to the COM object, and enum properties convert
 * between the COM and library enum types. Child collections are wrapped lazily on first access and
 * registered in the inherited disposables list. Add, GetByKey, Update and Remove run the COM call
 * directly when Token is already in a transaction, otherwise inside TransactionManager's single
 * non-transactional execution, and each calls Execute afterwards. DisposeImp releases the COM
 * object and nulls the field, so later property or method calls throw until SetOriginalSapObject
 * supplies a new object.
 */
namespace CylaLia.SAP
{
    using System;

    using CylaLia.BaseLayer.Connection.Transactions;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;

    /// <summary>
    /// The Wraps attribute records which SAPbobsCOM type this class stands for.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserPermissionTree))]
    internal class UserPermissionTreeSap : BaseCOMBridge, UserPermissionTree
    {
        #region private members

        /// <summary>SAPbobsCOM user permission tree.</summary>
        private SAPbobsCOM.UserPermissionTree userpermissiontree;

        /// <summary>
        /// Add, GetByKey, Update and Remove pass this token to TransactionManager to decide whether
        /// they run inside an existing transaction; this class never sets it itself.
        /// </summary>
        private string token;

        /// <summary>
        /// Cached child wrappers stay null until their getter first runs, then the same instance is
        /// returned on every later call.
        /// </summary>
        private UserPermissionForms userpermissionforms;

        private UserFields userfields;

        private DataBrowser browser;

        #endregion

        #region private properties

        /// <summary>comp object</summary>
        public SAPbobsCOM.UserPermissionTree OriginalSapObject
        {
            get
            {
                return this.userpermissiontree;
            }

            private set
            {
                this.userpermissiontree = value;
            }
        }

        #endregion

        #region Construction

        /// <summary>Initializes a new instance of the UserPermissionTreeSap class.</summary>
        /// <param name="__userpermissiontree">The __userpermissiontree.</param>
        public UserPermissionTreeSap(SAPbobsCOM.UserPermissionTree __userpermissiontree)
        {
            // Only the COM reference is stored, with no null check; child wrappers are built on
            // demand, not here.
            this.userpermissiontree = __userpermissiontree;
        }

        #endregion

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

        public int UserSignature
        {
            get
            {
                return this.userpermissiontree.UserSignature;
            }

            set
            {
                this.userpermissiontree.UserSignature = value;
            }
        }

        /// <summary>
        /// DisplayOrder and Levels have no setter here, so callers can only read them from the COM
        /// object.
        /// </summary>
        public int DisplayOrder
        {
            get
            {
                return this.userpermissiontree.DisplayOrder;
            }
        }

        public string PermissionID
        {
            get
            {
                return this.userpermissiontree.PermissionID;
            }

            set
            {
                this.userpermissiontree.PermissionID = value;
            }
        }

        public BoUPTOptions Options
        {
            get
            {
                // The type argument of ConvertEnum selects the direction: the library enum when
                // reading, the SAPbobsCOM enum when writing.
                return Wrapper.Wrapper.ConvertEnum<BoUPTOptions>(this.userpermissiontree.Options);
            }

            set
            {
                this.userpermissiontree.Options = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoUPTOptions>(value);
            }
        }

        public string Name
        {
            get
            {
                return this.userpermissiontree.Name;
            }

            set
            {
                this.userpermissiontree.Name = value;
            }
        }

        public int Levels
        {
            get
            {
                return this.userpermissiontree.Levels;
            }
        }

        public BoYesNoEnum IsItem
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.userpermissiontree.IsItem);
            }

            set
            {
                this.userpermissiontree.IsItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string ParentID
        {
            get
            {
                return this.userpermissiontree.ParentID;
            }

            set
            {
                this.userpermissiontree.ParentID = value;
            }
        }

        public UserPermissionForms UserPermissionForms
        {
            get
            {
                if (null == userpermissionforms)
                {
                    // The wrapper is built from the COM collection, with this object passed as its
                    // parent.
                    userpermissionforms = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserPermissionForms>(userpermissiontree.UserPermissionForms, this);
                    // The registered lambda reads userpermissiontree when it is invoked, not when
                    // it is registered, so it also sees an object swapped in through
                    // SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userpermissionforms, GetOriginSAPValueMethod = () => { return userpermissiontree.UserPermissionForms; }, NameProperty = "UserPermissionForms" });
                }
                return userpermissionforms;
            }
        }

        public UserFields UserFields
        {
            get
            {
                if (null == userfields)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(userpermissiontree.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return userpermissiontree.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public DataBrowser Browser
        {
            get
            {
                if (null == browser)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(userpermissiontree.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return userpermissiontree.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public int Add()
        {
            // Both branches perform the same call followed by Execute; they differ only in whether
            // TransactionManager wraps them in a single execution.
            if (TransactionManager.InTransaction(Token))
            {
                // The COM result code is captured before Execute runs, and that captured value is
                // what Add returns.
                var toReturn = userpermissiontree.Add();
                Execute(OriginalSapObject, "Add");
                return toReturn;
            }
            else
            {
                // The lambda's return value passes back through SingleExecutionWithoutTransaction
                // together with Token, so callers get the same result code either way.
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var toReturn = userpermissiontree.Add();
                    Execute(OriginalSapObject, "Add");
                    return toReturn;
                }, Token);
            }
        }

        /// <summary>
        /// The parameter shadows the PermissionID property, so inside this method PermissionID
        /// means the argument, not the COM field.
        /// </summary>
        public bool GetByKey(string PermissionID)
        {
            if (TransactionManager.InTransaction(Token))
            {
                var toReturn = userpermissiontree.GetByKey(PermissionID);
                Execute(OriginalSapObject, "GetByKey");
                return toReturn;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var toReturn = userpermissiontree.GetByKey(PermissionID);
                    Execute(OriginalSapObject, "GetByKey");
                    return toReturn;
                }, Token);
            }
        }

        /// <summary>
        /// No transaction check is made here, and the COM call can replace FileName through the ref
        /// parameter before Execute runs.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            userpermissiontree.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var toReturn = userpermissiontree.Update();
                Execute(OriginalSapObject, "Update");
                return toReturn;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var toReturn = userpermissiontree.Update();
                    Execute(OriginalSapObject, "Update");
                    return toReturn;
                }, Token);
            }
        }

        public string GetAsXML()
        {
            // Unlike the other COM calls in this class, GetAsXML is not followed by Execute.
            return userpermissiontree.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            userpermissiontree.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        /// <summary>
        /// Remove follows the same transaction branching as Add and Update and returns the COM
        /// result code.
        /// </summary>
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var toReturn = userpermissiontree.Remove();
                Execute(OriginalSapObject, "Remove");
                return toReturn;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var toReturn = userpermissiontree.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return toReturn;
                }, Token);
            }
        }

        public override void DisposeImp()
        {
            // The COM object is released first, and the reference is then cleared through the
            // private setter so no code keeps using it.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return userpermissiontree;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning through dynamic checks the conversion to SAPbobsCOM.UserPermissionTree at
            // run time, and a wrong type throws a RuntimeBinderException. Cached child wrappers
            // are not rebuilt here.
            this.userpermissiontree = (dynamic)newObject;
        }
    }
}
