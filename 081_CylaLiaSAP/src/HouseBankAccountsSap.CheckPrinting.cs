/*
 * Forwards a house bank account's check-printing settings straight to the wrapped
 * housebankaccounts object, which is the only state involved, so every read and write goes to that
 * object immediately.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    partial class HouseBankAccountsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, HouseBankAccounts
    {
        #region Properties
        public int BankKey { get => housebankaccounts.BankKey; set => housebankaccounts.BankKey = value; }
        /// <summary>
        /// The getter converts the SAP value to this layer's enum and the setter converts back to
        /// the SAPbobsCOM enum through Wrapper.ConvertEnum.
        /// </summary>
        public BoYesNoEnum LockChecksPrinting { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(housebankaccounts.LockChecksPrinting); set => housebankaccounts.LockChecksPrinting = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public string TemplateName { get => housebankaccounts.TemplateName; set => housebankaccounts.TemplateName = value; }
        public int MaximumLines { get => housebankaccounts.MaximumLines; set => housebankaccounts.MaximumLines = value; }
        /// <summary>
        /// Uses the same two-way ConvertEnum mapping between PrintOnEnum types.
        /// </summary>
        public PrintOnEnum PrintOn { get => Wrapper.Wrapper.ConvertEnum<PrintOnEnum>(housebankaccounts.PrintOn); set => housebankaccounts.PrintOn = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PrintOnEnum>(value); }
        public string CustomerIdNumber { get => housebankaccounts.CustomerIdNumber; set => housebankaccounts.CustomerIdNumber = value; }
        #endregion


    }
}
