/*
 * Recurring transaction service contract. GetAvailableRecurringTransactions lists candidates, and
 * their TransactionID and PlannedDate fill an RclRecurringTransactionParamsCollection. That
 * collection is passed to DeleteRecurringTransactions, or to ExecuteRecurringTransactions together
 * with the OnError choice in RclRecurringExecutionParams. Execution returns
 * RclRecurringTransaction items whose Status, DocType and DocEntry can be read.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RecurringTransactionService : IDisposable, IBaseSap
    {
        #region Properties
        #endregion

        #region Methods
        object GetDataInterface(RecurringTransactionServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        RclRecurringTransaction GetRecurringTransaction(RclRecurringTransactionParams pIRclRecurringTransactionParams);
        void DeleteRecurringTransactions(RclRecurringTransactionParamsCollection pIRclRecurringTransactionParamsCollection);
        RclRecurringTransactionCollection GetAvailableRecurringTransactions();
        RclRecurringTransactionCollection ExecuteRecurringTransactions(RclRecurringTransactionParamsCollection pIRclRecurringTransactionParamsCollection, RclRecurringExecutionParams pIRclRecurringExecutionParams);
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// Codes 0 to 4 pick which of the five Rcl data types GetDataInterface returns; the caller
    /// casts the object to the matching interface.
    /// </summary>
    public enum RecurringTransactionServiceDataInterfaces : int
    {
        rtsRclRecurringTransactionParamsCollection = 0,
        rtsRclRecurringTransactionParams = 1,
        rtsRclRecurringTransactionCollection = 2,
        rtsRclRecurringTransaction = 3,
        rtsRclRecurringExecutionParams = 4,
    }
    #endregion

}
