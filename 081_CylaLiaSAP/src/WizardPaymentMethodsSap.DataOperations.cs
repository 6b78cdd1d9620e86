/*
 * Wraps an SAP DI API wizard payment methods object for the CylaLia base layer and forwards
 * GetByKey, Add, Update and Remove to it through the wizardpaymentmethods field. Each of these
 * operations first asks the transaction manager whether Token is inside a transaction. If it is,
 * the SAP call runs directly. If not, the call is wrapped in SingleExecutionWithoutTransaction
 * with the same Token. In both paths the SAP call is followed by Execute on OriginalSapObject,
 * given the operation's name. DisposeImp releases OriginalSapObject, and GetOriginalSapObject
 * returns the wizardpaymentmethods field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WizardPaymentMethods
    {
        /// <summary>
        /// Returns the bool from the SAP GetByKey unchanged, after Execute has run with the name
        /// "GetByKey".
        /// </summary>
        public bool GetByKey(string bstrCode)
        {

            string __detailedParam1 = bstrCode;
            bool getByKeyResult;


            // Inside an active transaction for Token, the call runs directly so that it takes part
            // in that transaction.
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                getByKeyResult = wizardpaymentmethods.GetByKey(__detailedParam1);
                this.Execute(OriginalSapObject, "GetByKey");
                return getByKeyResult;
            }


          // With no transaction, the SAP call and Execute run as one unit, and the lambda's result
          // becomes the method's result.
          getByKeyResult= CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
          {
              var __innerResult = wizardpaymentmethods.GetByKey(__detailedParam1);
              this.Execute(OriginalSapObject, "GetByKey");
              return __innerResult;
          }, Token);
            return getByKeyResult;

        }

        /// <summary>
        /// Returns the SAP int result code as is; no check or exception is raised here on a failing
        /// code.
        /// </summary>
        public int Add()

        {



            int addResult;


            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                addResult = wizardpaymentmethods.Add();
                this.Execute(OriginalSapObject, "Add");
                return addResult;
            }


            addResult = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
              {
                  var __innerResult = wizardpaymentmethods.Add();
                  this.Execute(OriginalSapObject, "Add");
                  return __innerResult;
              }, Token);
            return addResult;
        }

        /// <summary>
        /// Follows the same transaction check and Execute step as Add, passing "Update".
        /// </summary>
        public int Update()
        {



            int updateResult;


            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                updateResult = wizardpaymentmethods.Update();
                this.Execute(OriginalSapObject, "Update");
                return updateResult;
            }


            updateResult = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var __innerResult = wizardpaymentmethods.Update();
                this.Execute(OriginalSapObject, "Update");
                return __innerResult;
            }, Token);
            return updateResult;
        }

        /// <summary>
        /// Follows the same pattern, passing "Remove" to Execute.
        /// </summary>
        public int Remove()
        {



            int removeResult;


            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                removeResult = wizardpaymentmethods.Remove();
                this.Execute(OriginalSapObject, "Remove");
                return removeResult;
            }


            removeResult = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var __innerResult = wizardpaymentmethods.Remove();
                this.Execute(OriginalSapObject, "Remove");
                return __innerResult;
            }, Token);
            return removeResult;
        }



        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears the field so the released object is no
            // longer reachable through it.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object getOriginalSapObjectResult;

            // Returns the wizardpaymentmethods field, not OriginalSapObject.
            getOriginalSapObjectResult = wizardpaymentmethods;
            return getOriginalSapObjectResult;


        }
    }
}
