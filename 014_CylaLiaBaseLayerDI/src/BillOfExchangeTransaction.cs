/*
 * Declares a bill of exchange transaction that moves bills from a StatusFrom to a StatusTo. It
 * holds Lines, Deposits and BankPages sub-objects, and its transaction date, time, number and key
 * are read-only. It can be added, loaded by key and exported to XML, but declares no update or
 * remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BillOfExchangeTransaction : System.IDisposable, IBaseSap
    {
        BoBOTFromStatus StatusFrom { get; set; }
        
        BoBOTToStatus StatusTo { get; set; }
        
        System.DateTime TransactionDate { get; }
        
        System.DateTime TransactionTime { get; }
        
        BoYesNoEnum IsBoeReconciled { get; set; }

        int TransactionNumber { get; }
        
        System.DateTime PostingDate { get; set; }
		
		System.DateTime TaxDate { get; set; }

        BillOfExchangeTransaction_Lines Lines { get; }

        BillOfExchangeTrans_Deposits Deposits { get; }

        BillOfExchangeTrans_BankPages BankPages { get; }
    
        UserFields UserFields { get; }

        int BOETransactionkey { get; }
        
        DataBrowser Browser { get; }

        void SaveXML(ref string FileName);

        int Add();

        bool GetByKey(int InternalKey);

        string GetAsXML();

        void SaveToFile(string FileName);
    }
}
