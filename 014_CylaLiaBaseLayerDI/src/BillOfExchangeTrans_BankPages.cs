/*
 * Declares the bank page part of a transaction: an account code, a sequence and user fields.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BillOfExchangeTrans_BankPages : System.IDisposable, IBaseSap
    {
        string AccountCode { get; set; }
        
        int Sequence { get; set; }

        UserFields UserFields { get; }


    }
}
