/*
 * Declares the line list of a transaction, where SetCurrentLine selects a line and Add appends
 * one. Each line's bill number and type are settable, but its due date is read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BillOfExchangeTransaction_Lines : System.IDisposable, IBaseSap
    {
        int Count { get; }

        void SetCurrentLine(int LineNum);
        
        void Add();

        int BillOfExchangeNo { get; set; }
        
        BoBOETypes BillOfExchangeType { get; set; }
        
        System.DateTime BillOfExchangeDueDate { get; }

        UserFields UserFields { get; }


    }
}
