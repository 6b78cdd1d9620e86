/*
 * Wraps a contract templates COM object so that its Update and Remove run under the transaction
 * handling tied to Token. Inside an open transaction the call runs directly. Otherwise it goes
 * through a single execution without a transaction. Both paths call Execute after the object call
 * and return the object's result.
 */
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.Connection.Transactions;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    internal partial class ContractTemplatesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ContractTemplates
    {
        #region Methods

        public int Update()
        {
            // Both branches run the same body and only the wrapping differs, so a change to one
            // body must be copied to the other.
            if (TransactionManager.InTransaction(Token))
            {
                var result = (this.contracttemplates.Update());
                Execute(this.OriginalSapObject, "Update");
                return result;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var result = (this.contracttemplates.Update());
                Execute(this.OriginalSapObject, "Update");
                return result;
            }, Token);
        }

        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = (this.contracttemplates.Remove());
                Execute(this.OriginalSapObject, "Remove");
                return result;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var result = (this.contracttemplates.Remove());
                Execute(this.OriginalSapObject, "Remove");
                return result;
            }, Token);
        }
        #endregion Methods

/// <summary>
/// Releases the COM object first, then clears the reference.
/// </summary>
public override void DisposeImp()
{try{Memory.ReleaseCOMObject(this.OriginalSapObject);this.OriginalSapObject = null;
}catch(Exception){throw;}}

        public override object GetOriginalSapObject()
        {try{return (this.contracttemplates) as object;
}catch(Exception){throw;}}

        /// <summary>
        /// The dynamic cast accepts any object, and member calls on it bind only at run time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {try{this.contracttemplates = (dynamic)newObject;
}catch(Exception){throw;}}

    }
}
