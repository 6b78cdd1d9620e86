/*
 * Wraps an SAP Business One UserTable COM object so the DI layer can read and write one row of a
 * user-defined table. Each data operation (Add, Update, Remove and GetByKey) calls the wrapped
 * object directly when Token is inside an open transaction. Otherwise it runs the same call
 * through TransactionManager.SingleExecutionWithoutTransaction. After the COM call, each operation
 * passes the object and the operation name to the base bridge's Execute. The usertable field is
 * the shared state: the constructor or SetOriginalSapObject sets it, and DisposeImp releases it.
 */
using CylaLia.BaseLayer;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System.Collections.Generic;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserTable))]
    internal class UserTableSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.UserTable
	{
        /// <summary>
        /// Hides the base property so callers get the typed COM object; the private setter exists
        /// so DisposeImp can clear the field.
        /// </summary>
        public new SAPbobsCOM.UserTable OriginalSapObject { get { return usertable; } private set { usertable = value; } }
        //==========================================================
        public UserTableSap(SAPbobsCOM.UserTable __usertable)
        {
            usertable = __usertable;
        }
        //==========================================================

		#region  DAO Properties & Methods
        string token;
        /// <summary>
        /// The transaction context that every data operation checks before deciding how to run.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }

		SAPbobsCOM.UserTable usertable;
        CylaLia.BaseLayer.DI.UserFields userfields;
        /// <summary>
        /// The wrapper is built only on first access and cached afterwards. Its descriptor stores a
        /// callback that reads the usertable field when invoked, so it returns whichever COM object
        /// is current at that moment, not the one seen at creation.
        /// </summary>
        public CylaLia.BaseLayer.DI.UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(usertable.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return usertable.UserFields; }, NameProperty = "UserFields" });} return userfields; } }
        public string TableName { get { return usertable.TableName; } }
        public string TableDescription { get { return usertable.TableDescription; } }
        public string Code 
        {
            get { return usertable.Code; }
            set { usertable.Code = value; }  
        }
        public string Name 
        {
            get { return usertable.Name; }
            set { usertable.Name = value; }  
        }
        public DateTime ArchiveDate 
        {
            get { return usertable.ArchiveDate; }
            set { usertable.ArchiveDate = value; }  
        }
        /// <summary>
        /// Returns the SAP result code unchanged. Execute runs after the call whatever that code
        /// is, so a failing Add with a nonzero code still triggers Execute and then returns the
        /// code.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = usertable.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }
            else
            {
                // Does the same work as the transactional branch; only the surrounding execution
                // wrapper differs.
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var result = usertable.Add();
                    Execute(OriginalSapObject, "Add");
                    return result;
                }, Token);
            }
        }
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = usertable.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var result = usertable.Update();
                    Execute(OriginalSapObject, "Update");
                    return result;
                }, Token);
            }
        }
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = usertable.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var result = usertable.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return result;
                }, Token);
            }
        }
        /// <summary>
        /// Returns whether SAP loaded the row for Key; Execute runs on both true and false.
        /// </summary>
        public bool GetByKey(string Key)
        {
            if (TransactionManager.InTransaction(Token))
            {
                bool result = usertable.GetByKey(Key);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    var result = usertable.GetByKey(Key);
                    Execute(OriginalSapObject, "GetByKey");
                    return result;
                }, Token);
            }
        }
        /// <summary>
        /// FileName is passed by reference to the COM call. Unlike the data operations, this path
        /// does not consult the TransactionManager.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            usertable.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        /// <summary>
        /// The only exported operation that skips Execute.
        /// </summary>
        public string GetAsXML()
        {
            return usertable.GetAsXML();
        }
        public void SaveToFile(string FileName)
        {
            usertable.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
		#endregion
		#region BaseObject Override

        /// <summary>
        /// After this runs, the field is null, so any later property or method that dereferences
        /// usertable throws NullReferenceException. The cached UserFields wrapper is not released
        /// here.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return usertable;
        }

        /// <summary>
        /// A value that is not a SAPbobsCOM.UserTable makes the cast throw InvalidCastException.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
		{
            usertable = (SAPbobsCOM.UserTable)newObject;
		}

		#endregion
    }
}
