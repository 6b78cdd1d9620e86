/*
 * A recurring transaction as read back. Every property is get-only, so it can only be filled
 * through FromXMLFile or FromXMLString.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RclRecurringTransaction : IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// TransactionID and PlannedDate are the two fields RclRecurringTransactionParams also has,
        /// settable there, so they are what to copy when building params from one of these.
        /// </summary>
        int TransactionID { get; }
        int TemplateID { get; }
        int Instance { get; }
        DateTime PlannedDate { get; }

        RclRecurringTransactionStatusEnum Status { get; }
        string DocType { get; }
        int DocEntry { get; }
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
