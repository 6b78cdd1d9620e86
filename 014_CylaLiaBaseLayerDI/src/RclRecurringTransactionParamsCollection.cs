/*
 * List of recurring transaction keys passed to DeleteRecurringTransactions and
 * ExecuteRecurringTransactions. Add returns an RclRecurringTransactionParams for the caller to
 * fill with a TransactionID and PlannedDate.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RclRecurringTransactionParamsCollection : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        RclRecurringTransactionParams Item(object vtIndex);
        RclRecurringTransactionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// Status codes start at 1, so a default value of 0 names no status.
    /// </summary>
    public enum RclRecurringTransactionStatusEnum : int
    {
        rtsNotExecuted = 1,
        rtsExecuted = 2,
        rtsRemoved = 3,
    }
    #endregion

}
