/*
 * Recipient lines addressed one at a time, plus enums for reconciliation date choice,
 * reconciliation kind and account kind. The ten fields match Recipient, with Count added. With no
 * Item accessor, a given line is reached by SetCurrentLine and then these properties.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface Recipients : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        string UserCode { get; set; }
        string NameTo { get; set; }
        BoYesNoEnum SendEmail { get; set; }
        BoYesNoEnum SendSMS { get; set; }
        BoYesNoEnum SendFax { get; set; }
        string CellularNumber { get; set; }
        string EmailAddress { get; set; }
        string FaxNumber { get; set; }
        BoMsgRcpTypes UserType { get; set; }
        BoYesNoEnum SendInternal { get; set; }
        #endregion

        #region Methods
        void SetCurrentLine(int LineNum);
        void Add();
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// rsdtPostDate, 0, is the default when no date type is chosen.
    /// </summary>
    public enum ReconSelectDateTypeEnum : int
    {
        rsdtPostDate = 0,
        rsdtDueDate = 1,
        rsdtDocDate = 2,
    }
    /// <summary>
    /// The nineteen kinds run without gaps from 0 to 18, and an unset value reads as rtManual.
    /// </summary>
    public enum ReconTypeEnum : int
    {
        rtManual = 0,
        rtAutomatic = 1,
        rtSemiAutomatic = 2,
        rtPayment = 3,
        rtCreditMemo = 4,
        rtReversal = 5,
        rtZeroValue = 6,
        rtCancellation = 7,
        rtBoE = 8,
        rtDeposit = 9,
        rtBankStatementProcess = 10,
        rtPeriodClosing = 11,
        rtCorrectionInvoice = 12,
        rtInventoryOrExpenseAllocation = 13,
        rtWIP = 14,
        rtDeferredTaxInterimAccount = 15,
        rtDownPaymentAllocation = 16,
        rtAutoConversionDifference = 17,
        rtInterimDocument = 18,
    }
    /// <summary>
    /// An unset account type reads as rat_GLAccount, 0.
    /// </summary>
    public enum ReconciliationAccountTypeEnum : int
    {
        rat_GLAccount = 0,
        rat_BusinessPartner = 1,
    }
    #endregion

}
