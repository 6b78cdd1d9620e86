/*
 * Wraps the data operations of a service-call object so that Add, Update, Remove and GetByKey run
 * directly when TransactionManager reports an open transaction for Token, and otherwise run
 * through SingleExecutionWithoutTransaction. Each of these four calls the underlying servicecalls
 * method first, then passes OriginalSapObject and the operation's name to Execute. SaveXML and
 * Close skip the transaction check, and Close does not call Execute.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    partial class ServiceCallsSap : BaseCOMBridge, ServiceCalls
    {
        #region Functions & Methods

        public int Add()
        {
            // Both branches do the same two steps in the same order. In the second branch the
            // lambda's result comes back as object and is cast to Int32, so the lambda must return
            // an int.
            if (TransactionManager.InTransaction(Token))
            {
                Int32 result = servicecalls.Add();
                // If servicecalls.Add throws, this line is never reached.
                Execute(OriginalSapObject, "Add");
                return (result);
            }
            else
                return (Int32)TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = servicecalls.Add();
                    Execute(OriginalSapObject, "Add");
                    return result;
                }, Token);
        }

        /// <summary>
        /// FileName is passed by ref, so any change servicecalls makes to it reaches the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            servicecalls.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                Int32 result = servicecalls.Update();
                Execute(OriginalSapObject, "Update");
                return (result);
            }
            else
                return (Int32)TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = servicecalls.Update();
                    Execute(OriginalSapObject, "Update");
                    return result;
                }, Token);
        }

        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                Int32 result = servicecalls.Remove();
                Execute(OriginalSapObject, "Remove");
                return (result);
            }
            else
                return (Int32)TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = servicecalls.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return result;
                }, Token);
        }

        public bool GetByKey(int ServiceCallID)
        {
            // The lambda below captures this local copy of the parameter.
            var _ServiceCallID =  ServiceCallID;
            if (TransactionManager.InTransaction(Token))
            {
                Boolean result = servicecalls.GetByKey(_ServiceCallID);
                Execute(OriginalSapObject, "GetByKey");
                return (result);
            }
            else
                return (Boolean)TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = servicecalls.GetByKey(_ServiceCallID);
                    Execute(OriginalSapObject, "GetByKey");
                    return result;
                }, Token);
        }

        /// <summary>
        /// Returns the underlying result without calling Execute or consulting TransactionManager.
        /// </summary>
        public int Close()
        {
            Int32 result = servicecalls.Close();
            return (result);
        }

        #endregion
    }
}
