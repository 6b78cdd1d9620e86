/*
 * List of RclRecurringTransaction items, the type GetAvailableRecurringTransactions and
 * ExecuteRecurringTransactions return. Enumeration gives plain objects, so a foreach must name
 * RclRecurringTransaction as its variable type.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RclRecurringTransactionCollection : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        RclRecurringTransaction Item(object vtIndex);
        RclRecurringTransaction Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

}
