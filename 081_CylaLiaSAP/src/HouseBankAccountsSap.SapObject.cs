/*
 * Wraps an SAPbobsCOM HouseBankAccounts object behind the HouseBankAccounts interface. Update and
 * Remove each call the wrapped object, pass OriginalSapObject and the operation name to Execute,
 * and return the wrapped call's result. The housebankaccounts field, read and written through the
 * original-object accessors, is the state all members share.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using Newtonsoft.Json.Linq;
using CylaLia.SAP.BaseCom;
using static CylaLia.BaseLayer.Connection.Transactions.TransactionManager;
namespace CylaLia.SAP
{
    internal partial class HouseBankAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.HouseBankAccounts
    {
        public int Update()
        {
            // When Token already belongs to an open transaction the steps run inline; otherwise
            // the same steps go to SingleExecutionWithoutTransaction along with Token.
            if (InTransaction(Token))
            {
                int result = this.housebankaccounts.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            return SingleExecutionWithoutTransaction(() =>
            {
                int result = this.housebankaccounts.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }, Token);
        }

        public int Remove()
        {
            if (InTransaction(Token))
            {
                int result = this.housebankaccounts.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            return SingleExecutionWithoutTransaction(() =>
            {
                int result = this.housebankaccounts.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }, Token);
        }

        #region Base com object
        /// <summary>
        /// Releases the COM object, then clears the reference.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override Object GetOriginalSapObject()
        {
            return this.housebankaccounts;
        }
        public override void SetOriginalSapObject(Object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a HouseBankAccounts object.
            this.housebankaccounts = (SAPbobsCOM.HouseBankAccounts)newObject;
        }
        #endregion
    }
}
