/*
 * Declares a bill of exchange with its number, due date, references, payment method, partner bank
 * details, payment engine statuses, stamp tax, folio numbering and charge amounts. Only ControlKey
 * and UserFields are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BillOfExchange : System.IDisposable, IBaseSap
    {
        string BillOfExchangeNo { get; set; }
        
        System.DateTime BillOfExchangeDueDate { get; set; }
        
        string Details { get; set; }
        
        string ReferenceNo { get; set; }
        
        string Remarks { get; set; }
        
        string PaymentMethodCode { get; set; }
        
        string BPBankCode { get; set; }
        
        string BPBankAct { get; set; }
        
        string BPBankCountry { get; set; }

        string ControlKey { get; }

        string PaymentEngineStatus1 { get; set; }
        
        string PaymentEngineStatus2 { get; set; }
        
        string PaymentEngineStatus3 { get; set; }
        
        UserFields UserFields { get; }

		string StampTaxCode { get; set; }
        
        double StampTaxAmount { get; set; }

		int FolioNumber { get; set; }	
        
        string FolioPrefixString { get; set; }

        /// <summary>
        /// Interest, discount and fine each pair an amount with a matching date property further
        /// down. The IOF, service fee, other expenses and other incomes amounts carry no date.
        /// </summary>
        double InterestAmount { get; set; }
        
        double DiscountAmount { get; set; }
        
        double FineAmount { get; set; }
        
        System.DateTime InterestDate { get; set; }
        
        System.DateTime DiscountDate { get; set; }
        
        System.DateTime FineDate { get; set; }

        double IOFAmount { get; set; }
        
        double ServiceFeeAmount { get; set; }
        
        double OtherExpensesAmount { get; set; }
        
        double OtherIncomesAmount { get; set; }


    }
}
