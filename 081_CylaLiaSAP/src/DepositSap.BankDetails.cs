/*
 * Exposes a deposit's account, depositor and bank details on the DepositSap wrapper by passing
 * each get and set straight through to the wrapped deposit object, so the wrapper itself holds
 * none of these values.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class DepositSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Deposit
    {
        /// <summary>
        /// Nothing is cached or checked here: a set hands the value on unchanged, null or empty
        /// included, and a get returns whatever the wrapped object reports at that moment.
        /// </summary>
        public string DepositAccount { get => deposit.DepositAccount; set => deposit.DepositAccount = value; }
        public string DepositorName { get => deposit.DepositorName; set => deposit.DepositorName = value; }
        public string Bank { get => deposit.Bank; set => deposit.Bank = value; }
        public string BankAccountNum { get => deposit.BankAccountNum; set => deposit.BankAccountNum = value; }
        public string BankBranch { get => deposit.BankBranch; set => deposit.BankBranch = value; }
        public string BankReference { get => deposit.BankReference; set => deposit.BankReference = value; }
    }
}
