/*
 * Wraps an SAP Business One DI API user-table metadata COM object behind the
 * BaseLayer.DI.UserTablesMD interface, forwarding each property to the wrapped object and
 * converting enums between the two type families. Add, Update, Remove and GetByKey first ask
 * TransactionManager whether Token has an open transaction; if so they call the COM object
 * directly, otherwise the same body runs through SingleExecutionWithoutTransaction. After most COM
 * calls, the base bridge's Execute is called with the COM object and the name of the call. The
 * Browser wrapper is built lazily and registered in the inherited disposables list.
 */
using System;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    ///     User-defined table descriptor.
    /// </summary>
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.UserTablesMD))]
    internal class UserTablesMDSap : BaseCOMBridge, BaseLayer.DI.UserTablesMD
    {
        #region Properties

        public global::SAPbobsCOM.UserTablesMD OriginalSapObject
        {
            get { return this.usertablesmd; }
            private set { this.usertablesmd = value; }
        }

        #endregion

        /// <summary>
        /// Only stores the COM object; the Browser wrapper is not created until it is first read.
        /// </summary>
        public UserTablesMDSap(global::SAPbobsCOM.UserTablesMD __usertablesmd)
        {
            this.usertablesmd = __usertablesmd;
        }

        #region Methods & Fields

        private global::SAPbobsCOM.UserTablesMD usertablesmd;

        /// <summary>
        /// Key that TransactionManager uses to decide whether Add, Update, Remove and GetByKey run
        /// inside an open transaction.
        /// </summary>
        public string Token { get; set; }

        public string TableName
        {
            get { return this.usertablesmd.TableName; }
            set { this.usertablesmd.TableName = value; }
        }

        /// <summary>
        ///     UDT description.
        /// </summary>
        public string TableDescription
        {
            get { return this.usertablesmd.TableDescription; }
            set { this.usertablesmd.TableDescription = value; }
        }

        public BaseLayer.DI.BoUTBTableType TableType
        {
            // The getter converts the COM enum to the BaseLayer enum, and the setter converts in
            // the opposite direction.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoUTBTableType>(this.usertablesmd.TableType); }
            set { this.usertablesmd.TableType = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoUTBTableType>(value); }
        }

        private BaseLayer.DI.DataBrowser browser;

        public BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is cached, so repeated reads return the same instance and add only
                // one disposal descriptor.
                if (this.browser == null)
                {
                    this.browser = Wrapper.Wrapper.GetWrapper(this.usertablesmd.Browser, this);
                    // The descriptor holds a lambda instead of a captured value, so it reads
                    // whatever COM object usertablesmd refers to when evaluated, including one set
                    // later by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.browser,
                        GetOriginSAPValueMethod = () => this.usertablesmd.Browser,
                        NameProperty = "Browser"
                    });
                }

                return this.browser;
            }
        }

        public BaseLayer.DI.BoYesNoEnum Archivable
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.usertablesmd.Archivable); }
            set { this.usertablesmd.Archivable = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string ArchiveDateField
        {
            get { return this.usertablesmd.ArchiveDateField; }
            set { this.usertablesmd.ArchiveDateField = value; }
        }

        public int Add()
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                // The DI API return code is passed back unchanged and is not checked here; in the
                // DI API, 0 means success.
                int Errno = this.usertablesmd.Add();
                Execute(OriginalSapObject, "Add");
                return Errno;
            }

            // With no open transaction, the same body is passed to
            // SingleExecutionWithoutTransaction along with the token, and that call's result is
            // returned.
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int Errno = this.usertablesmd.Add();
                Execute(OriginalSapObject, "Add");
                return Errno;
            }, this.Token);
        }

        /// <summary>
        /// FileName is passed by reference straight through to the COM call, so any value the COM
        /// object writes back reaches the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            this.usertablesmd.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public int Update()
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                int Errno = this.usertablesmd.Update();
                Execute(OriginalSapObject, "Update");
                return Errno;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int Errno = this.usertablesmd.Update();
                Execute(OriginalSapObject, "Update");
                return Errno;
            }, this.Token);
        }

        public int Remove()
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                int Errno = this.usertablesmd.Remove();
                Execute(OriginalSapObject, "Remove");
                return Errno;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int Errno = this.usertablesmd.Remove();
                Execute(OriginalSapObject, "Remove");
                return Errno;
            }, this.Token);
        }

        public bool GetByKey(string TableName)
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                // On success this loads the definition of the named table into the wrapped object;
                // the returned bool shows whether it was found.
                bool Result = this.usertablesmd.GetByKey(TableName);
                Execute(OriginalSapObject, "GetByKey");
                return Result;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                bool Result = this.usertablesmd.GetByKey(TableName);
                Execute(OriginalSapObject, "GetByKey");
                return Result;
            }, this.Token);
        }

        /// <summary>
        /// Unlike the other calls, this is neither routed through the transaction check nor
        /// followed by Execute.
        /// </summary>
        public string GetAsXML()
        {
            return this.usertablesmd.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            this.usertablesmd.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        /// <summary>
        /// After this runs the field is null, so any later property or method call on this wrapper
        /// throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.usertablesmd;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion to the field's type is checked at run time, so passing an
            // object that is not a UserTablesMD throws RuntimeBinderException.
            this.usertablesmd = (dynamic)newObject;
        }

        #endregion
    }
}
