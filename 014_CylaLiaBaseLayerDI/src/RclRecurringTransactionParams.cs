/*
 * Key of one recurring transaction: its TransactionID and PlannedDate, both settable.
 * GetRecurringTransaction takes it directly, and it is collected in a params collection for the
 * delete and execute calls.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RclRecurringTransactionParams : IDisposable, IBaseSap
    {
        #region Properties
        int TransactionID { get; set; }
        DateTime PlannedDate { get; set; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

}
