/*
 * Exposes an SAP Business One NotaFiscalUsage COM object through the NotaFiscalUsage interface,
 * passing plain property reads and writes straight to the wrapped object. The UserFields and
 * Browser child objects are wrapped on first access, cached, and recorded in the inherited
 * disposables list. Add, Update, Remove and GetByKey first ask TransactionManager whether Token is
 * in a transaction. If it is, they call SAP directly; otherwise they run the same work through
 * SingleExecutionWithoutTransaction. Each of these calls reports its method name to base.Execute
 * afterwards, and DisposeImp releases the wrapped COM object.
 */
#region Using

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using System;
using CylaLia.BaseLayer.Connection.Transactions;
#endregion

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAPbobsCOM type that this bridge wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.NotaFiscalUsage))]
    internal class NotaFiscalUsageSap : BaseCOMBridge, NotaFiscalUsage
    {
        #region Variables
        /// <summary>
        /// Every property and method below reads and writes through this field, and DisposeImp sets
        /// it to null.
        /// </summary>
        private SAPbobsCOM.NotaFiscalUsage notafiscalusage;

        /// <summary>
        /// Cached wrapper; it stays null until UserFields is first read, so the child is wrapped
        /// only once.
        /// </summary>
        private UserFields userfields;

        /// <summary>
        /// Cached wrapper for Browser, filled lazily in the same way as userfields.
        /// </summary>
        private DataBrowser browser;
        #endregion

        #region Properties
        /// <summary>
        /// Hides the base member so it returns the typed SAP object; only DisposeImp uses the
        /// private setter.
        /// </summary>
        public new SAPbobsCOM.NotaFiscalUsage OriginalSapObject
        {
            get
            {
                return notafiscalusage;
            }
            private set
            {
                notafiscalusage = value;
            }
        }

        public NotaFiscalUsageSap(SAPbobsCOM.NotaFiscalUsage __notafiscalusage)
        {
            notafiscalusage = __notafiscalusage;
        }
        #endregion

        #region NotaFiscalUsage Properties

        /// <summary>
        /// Passed to TransactionManager by Add, Update, Remove and GetByKey to decide which
        /// execution path they take.
        /// </summary>
        public String Token { get; set; }

        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // The wrapper is built from the current SAP child, with this bridge passed in
                    // as its owner.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(notafiscalusage.UserFields, this);
                    // The descriptor keeps a delegate that reads the SAP value again and the
                    // property name, so the base class can later reach the live child object for
                    // this wrapper.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => notafiscalusage.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public Int32 ID
        {
            get
            {
                return notafiscalusage.ID;
            }
        }

        public String Usage
        {
            get
            {
                return notafiscalusage.Usage;
            }
            set
            {
                notafiscalusage.Usage = value;
            }
        }

        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(notafiscalusage.Browser, this);
                    // Same registration as UserFields, under the name "Browser".
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => notafiscalusage.Browser,
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }

        public String IncomingInStateCFOPCode
        {
            get
            {
                return notafiscalusage.IncomingInStateCFOPCode;
            }
            set
            {
                notafiscalusage.IncomingInStateCFOPCode = value;
            }
        }

        public String IncomingOutStateCFOPCode
        {
            get
            {
                return notafiscalusage.IncomingOutStateCFOPCode;
            }
            set
            {
                notafiscalusage.IncomingOutStateCFOPCode = value;
            }
        }

        public String IncomingImportCFOPCode
        {
            get
            {
                return notafiscalusage.IncomingImportCFOPCode;
            }
            set
            {
                notafiscalusage.IncomingImportCFOPCode = value;
            }
        }

        public String OutgoingInStateCFOPCode
        {
            get
            {
                return notafiscalusage.OutgoingInStateCFOPCode;
            }
            set
            {
                notafiscalusage.OutgoingInStateCFOPCode = value;
            }
        }

        public String OutgoingOutStateCFOPCode
        {
            get
            {
                return notafiscalusage.OutgoingOutStateCFOPCode;
            }
            set
            {
                notafiscalusage.OutgoingOutStateCFOPCode = value;
            }
        }

        public String OutgoingExportCFOPCode
        {
            get
            {
                return notafiscalusage.OutgoingExportCFOPCode;
            }
            set
            {
                notafiscalusage.OutgoingExportCFOPCode = value;
            }
        }

        public String Description
        {
            get
            {
                return notafiscalusage.Description;
            }
            set
            {
                notafiscalusage.Description = value;
            }
        }

        public BoYesNoEnum ThirdParty
        {
            get
            {
                // ConvertEnum maps the SAP enum to the wrapper's enum, and the setter maps it back
                // the other way.
                return (BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(notafiscalusage.ThirdParty);
            }
            set
            {
                notafiscalusage.ThirdParty = (SAPbobsCOM.BoYesNoEnum)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        #endregion

        #region NotaFiscalUsage Methods

        /// <summary>
        /// Returns the integer result of the SAP Add call. Inside a transaction the call runs
        /// directly in this method.
        /// </summary>
        public Int32 Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = notafiscalusage.Add();
                // Execute runs only after the SAP call returns, and the result is returned
                // whatever Execute does.
                base.Execute(OriginalSapObject, "Add");
                return result;
            }
            // Outside a transaction the same steps run inside a lambda. The object it returns is
            // unboxed with an int cast, so the lambda's result must stay an int.
            return (int)TransactionManager.SingleExecutionWithoutTransaction(() =>
            { var result = notafiscalusage.Add(); base.Execute(OriginalSapObject, "Add"); return result; }, Token);
        }

        /// <summary>
        /// Follows the same two paths as Add, using the SAP Update call.
        /// </summary>
        public Int32 Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = notafiscalusage.Update();
                base.Execute(OriginalSapObject, "Update");
                return result;
            }
            return (int)TransactionManager.SingleExecutionWithoutTransaction(() =>
            { var result = notafiscalusage.Update(); base.Execute(OriginalSapObject, "Update"); return result; }, Token);
        }

        /// <summary>
        /// Follows the same two paths as Add, using the SAP Remove call.
        /// </summary>
        public Int32 Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = notafiscalusage.Remove();
                base.Execute(OriginalSapObject, "Remove");
                return result;
            }
            return (int)TransactionManager.SingleExecutionWithoutTransaction(() =>
            { var result = notafiscalusage.Remove(); base.Execute(OriginalSapObject, "Remove"); return result; }, Token);
        }

        /// <summary>
        /// Loads the record with the given key into the wrapped object and returns SAP's success
        /// flag.
        /// </summary>
        public Boolean GetByKey(Int32 ID)
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = notafiscalusage.GetByKey((int)ID);
                base.Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            // The lambda returns a bool, which is unboxed here.
            return (bool)TransactionManager.SingleExecutionWithoutTransaction(() =>
                { var result = notafiscalusage.GetByKey((int)ID); base.Execute(OriginalSapObject, "GetByKey"); return result; }, Token);
        }

        /// <summary>
        /// Skips both the transaction check and the call to base.Execute.
        /// </summary>
        public String GetAsXML()
        {
            return notafiscalusage.GetAsXML();
        }

        /// <summary>
        /// FileName is passed by reference, so any change SAP makes to it reaches the caller.
        /// </summary>
        public void SaveXML(ref String FileName)
        {
            notafiscalusage.SaveXML(ref FileName);
            base.Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Runs outside TransactionManager, but still reports to base.Execute.
        /// </summary>
        public void SaveToFile(String FileName)
        {
            notafiscalusage.SaveToFile(FileName);
            base.Execute(OriginalSapObject, "SaveToFile");
        }
        #endregion

        #region BaseCOMBridge Methods

        /// <summary>
        /// The wrapped object goes to Memory.ReleaseCOMObject and is then cleared. Any property
        /// access after this works on a null field.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Gives the base class the raw object without any typing.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return notafiscalusage;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to runtime, so an object of the wrong type
            // fails when it is assigned rather than at compile time.
            notafiscalusage = (dynamic)newObject;
        }
        #endregion


    }
}
