/*
 * Declares the deposit part of a bill of exchange transaction. It holds a deposit norm, a
 * BoDepositPostingTypes posting type, and the bank country, account, deposit account and branch.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BillOfExchangeTrans_Deposits : System.IDisposable, IBaseSap
    {
        string DepositNorm { get; set; }
        
        BoDepositPostingTypes PostingType { get; set; }
        
        string BankCountry { get; set; }
        
        string BankAccount { get; set; }
        
        string BankDepositAccount { get; set; }
        
        string BankBranch { get; set; }

        UserFields UserFields { get; }


    }
}
