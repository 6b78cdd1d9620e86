/*
 * Forwards payment operations to the wrapped payments object and returns its results unchanged.
 * The approval and cancellation calls forward directly. Add, Update and GetByKey first check
 * whether the instance's Token is in a transaction. If it is, they run inline; otherwise the same
 * work is handed to TransactionManager.SingleExecutionWithoutTransaction with that token. In both
 * paths the payments call runs first, and Execute is then called with OriginalSapObject and the
 * operation's name.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using System;
    using SAPbobsCOM;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;

    partial class PaymentsSap : BaseCOMBridge, BaseLayer.DI.Payments
    {
        #region Payments Members

        /// <summary>
        /// Forwards with no transaction check, unlike Add, Update and GetByKey below.
        /// </summary>
        public int GetApprovalTemplates()
        {
            int returnValue;
            returnValue = payments.GetApprovalTemplates();
            // return
            return returnValue;
        }

        public int CancelbyCurrentSystemDate()
        {
            int returnValue;
            returnValue = payments.CancelbyCurrentSystemDate();
            // return
            return returnValue;
        }

        public int RequestApproveCancellation()
        {
            int returnValue;
            returnValue = payments.RequestApproveCancellation();
            // return
            return returnValue;
        }

        public int Add()
        {
            int returnValue;

            // Inside a transaction the call runs inline, and the payments result is held and
            // returned only after Execute has run.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                returnValue = payments.Add();
                this.Execute(this.OriginalSapObject, "Add");
                return returnValue;
            }

            // Outside a transaction the same two steps are passed as a lambda together with the
            // token, and the lambda's result becomes the return value.
            returnValue = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var result = payments.Add();
                this.Execute(this.OriginalSapObject, "Add");
                return result;
            }, this.Token);


            // return
            return returnValue;
        }

        /// <summary>
        /// Follows the same two-path pattern as Add, with "Update" as the name passed to Execute.
        /// </summary>
        public int Update()
        {
            int returnValue;

            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                returnValue = payments.Update();
                this.Execute(this.OriginalSapObject, "Update");
                return returnValue;
            }

            returnValue = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var result = payments.Update();
                this.Execute(this.OriginalSapObject, "Update");
                return result;
            }, this.Token);



            // return
            return returnValue;
        }

        public Boolean GetByKey(int RctEntry)
        {
            Boolean returnValue;
            // The nullable is assigned from a non-null int, so each .Value below yields RctEntry.
            Nullable<int> RctEntryAsNullable = RctEntry;
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                returnValue = payments.GetByKey(RctEntryAsNullable.Value);
                this.Execute(this.OriginalSapObject, "GetByKey");
                return returnValue;
            }

            returnValue = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var result = payments.GetByKey(RctEntryAsNullable.Value);
                this.Execute(this.OriginalSapObject, "GetByKey");
                return result;
            }, this.Token);


            // return
            return returnValue;
        }

        #endregion
    }
}
