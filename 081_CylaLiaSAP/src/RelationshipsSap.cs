/*
 * Wraps a SAPbobsCOM.Relationships COM object behind the library's Relationships interface and
 * forwards properties and operations to it. Add, Update, Remove and GetByKey call the COM object
 * directly when a transaction is open for Token, and otherwise run the same call through
 * TransactionManager.SingleExecutionWithoutTransaction. After each COM call the class passes the
 * operation name to Execute. The UserFields and Browser wrappers are built on first access and
 * registered in disposables, and DisposeImp releases the COM object.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.Connection.Transactions;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using System;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Relationships))]
    internal class RelationshipsSap : BaseCOMBridge, Relationships, IDisposable, IBaseSap
    {
        private SAPbobsCOM.Relationships relationships;
        /// <summary>
        /// Keys the transaction lookups in every data operation below and is passed on when no
        /// transaction is open.
        /// </summary>
        private string token;
        /// <summary>
        /// Cached wrapper that stays null until UserFields is first read, after which the same
        /// instance is returned.
        /// </summary>
        private UserFields userfields;
        private DataBrowser browser;

        public SAPbobsCOM.Relationships OriginalSapObject { get => relationships; private set => relationships = value; }

        public RelationshipsSap(SAPbobsCOM.Relationships __relationships)
        {
            relationships = __relationships;
        }


        public string Token { get => token; set => token = value; }

        public string RelationshipDescription { get => relationships.RelationshipDescription; set => relationships.RelationshipDescription = value; }

        public int RelationshipCode => relationships.RelationshipCode;

        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(relationships.UserFields, this);
                    // The descriptor pairs the cached wrapper with a delegate that reads
                    // relationships.UserFields again, so the current COM value can be fetched by
                    // the name "UserFields".
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => relationships.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper(relationships.Browser, this);
                    // Same registration as for UserFields, using the name "Browser" and a delegate
                    // that reads relationships.Browser.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => relationships.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public int Add()
        {
            // Inside an open transaction the COM call runs as is, with no extra wrapping.
            if (TransactionManager.InTransaction(Token))
            {
                var result = relationships.Add();
                // Execute runs only if Add returned without throwing. The SAP return code is
                // passed back unchanged, so a nonzero failure code also reaches Execute.
                Execute(OriginalSapObject, "Add");
                return result;
            }
            else
            {
                // With no open transaction the same steps run as a lambda, and its int result is
                // returned through the manager for this Token.
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = relationships.Add();
                    Execute(OriginalSapObject, "Add");
                    return result;
                }, Token);
            }
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = relationships.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = relationships.Update();
                    Execute(OriginalSapObject, "Update");
                    return result;
                }, Token);
            }
        }

        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = relationships.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = relationships.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return result;
                }, Token);
            }
        }

        /// <summary>
        /// Uses the same two branches as Add, but returns whether the record with key lID was
        /// loaded.
        /// </summary>
        public bool GetByKey(int lID)
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = relationships.GetByKey(lID);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = relationships.GetByKey(lID);
                    Execute(OriginalSapObject, "GetByKey");
                    return result;
                }, Token);
            }
        }

        /// <summary>
        /// SaveXML and SaveToFile skip the transaction check and run directly. FileName is passed
        /// by reference, so the COM call can change the caller's variable.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            relationships.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Unlike the save methods, this read makes no call to Execute.
        /// </summary>
        public string GetAsXML()
        {
            return relationships.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            relationships.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Setting the property also nulls the relationships field, so any later forwarded call
            // on this instance fails.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return relationships;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // An object that is not a SAPbobsCOM.Relationships throws InvalidCastException here
            // and leaves the field unchanged.
            relationships = (SAPbobsCOM.Relationships)newObject;
        }
    }
}
