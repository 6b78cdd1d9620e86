/*
 * Exposes the deposit's journal remarks, totals, allocation account, document rate and tax fields
 * by passing each get and set straight to the wrapped deposit object, so no value is stored or
 * changed here.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class DepositSap : BaseCOMBridge, Deposit
    {
        public string JournalRemarks { get => deposit.JournalRemarks; set => deposit.JournalRemarks = value; }
        public double TotalLC { get => deposit.TotalLC; set => deposit.TotalLC = value; }
        /// <summary>
        /// TotalFC and TotalSC have only getters, so unlike TotalLC they cannot be assigned through
        /// this class.
        /// </summary>
        public double TotalFC { get => deposit.TotalFC; }
        public double TotalSC { get => deposit.TotalSC; }
        public string AllocationAccount { get => deposit.AllocationAccount; set => deposit.AllocationAccount = value; }
        public double DocRate { get => deposit.DocRate; set => deposit.DocRate = value; }
        public string TaxAccount { get => deposit.TaxAccount; set => deposit.TaxAccount = value; }
        public double TaxAmount { get => deposit.TaxAmount; set => deposit.TaxAmount = value; }
    }
}
