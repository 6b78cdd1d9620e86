/*
 * Wraps a userdefaultgroups object so that each call is forwarded to it and then reported through
 * the inherited Execute with the wrapped OriginalSapObject and the method's name. File export
 * members call the wrapped object directly. GetByKey, Add and Update first ask TransactionManager
 * whether the instance's Token is inside a transaction, and either run directly or through
 * SingleExecutionWithoutTransaction. Every member rethrows any exception unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class UserDefaultGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserDefaultGroups, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public void SaveToFile(string bstrFileName)
        {
            try
            {
                userdefaultgroups.SaveToFile(bstrFileName);
                // Execute runs only after the wrapped call returns, so a failed save never reaches
                // it.
                Execute(OriginalSapObject, "SaveToFile");
            }
            catch (System.Exception ex)
            {

                // A bare throw rethrows the caught exception with its original stack trace, so
                // callers see the wrapped object's failure as is.
                throw;
            }
        }

        public void SaveXML(ref string pbstrFileName)
        {
            try
            {
                // The file name is passed by reference, so any change the wrapped call makes to it
                // reaches the caller.
                userdefaultgroups.SaveXML(ref pbstrFileName);
                Execute(OriginalSapObject, "SaveXML");
            }
            catch (System.Exception ex)
            {

                throw;
            }
        }

        public string GetAsXML()
        {
            try
            {
                // Unlike the other members here, this returns the wrapped result directly with no
                // Execute call afterwards.
                return userdefaultgroups.GetAsXML();
            }
            catch (System.Exception ex)
            {

                throw;
            }
        }

        public bool GetByKey(string bstrCode)
        {
            try
            {
                // The lambda below captures this local rather than the parameter.
                string _bstrCode = bstrCode;
                // With a transaction already open for this Token, the call runs immediately in the
                // current context; otherwise it is handed to SingleExecutionWithoutTransaction
                // with the same Token.
                if (TransactionManager.InTransaction(Token))
                {
                    bool _result = userdefaultgroups.GetByKey(_bstrCode);
                    Execute(OriginalSapObject, "GetByKey");

                    return _result;
                }
                else
                {
                    // The lambda repeats the direct branch step for step, and its return value
                    // becomes GetByKey's result, so edits to one branch must be mirrored in the
                    // other.
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        bool _result = userdefaultgroups.GetByKey(_bstrCode);
                        Execute(OriginalSapObject, "GetByKey");

                        return _result;
                    }, this.Token);
                }

            }
            catch (System.Exception ex)
            {

                throw;
            }
        }


        public int Add()
        {
            try
            {
                // Add uses the same transaction split as GetByKey and returns the wrapped object's
                // integer result unchanged.
                if (TransactionManager.InTransaction(Token))
                {
                    int _result = userdefaultgroups.Add();
                    Execute(OriginalSapObject, "Add");

                    return _result;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int _result = userdefaultgroups.Add();
                        Execute(OriginalSapObject, "Add");

                        return _result;
                    }, this.Token);
                }

            }
            catch (System.Exception ex)
            {

                throw;
            }
        }


        public int Update()
        {
            try
            {
                // Update follows the same pattern as Add, with Execute reporting it as "Update".
                if (TransactionManager.InTransaction(Token))
                {
                    int _result = userdefaultgroups.Update();
                    Execute(OriginalSapObject, "Update");

                    return _result;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int _result = userdefaultgroups.Update();
                        Execute(OriginalSapObject, "Update");

                        return _result;
                    }, this.Token);
                }

            }
            catch (System.Exception ex)
            {

                throw;
            }
        }

    }
}
