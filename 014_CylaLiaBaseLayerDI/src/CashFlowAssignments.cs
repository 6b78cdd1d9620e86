#pragma warning disable 1591
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The IBO CashFlowAssignments is an associated IBO from the CashFlow module with the CashFlowLineItems IBO.
    /// </summary>
    [SAP]
    public interface CashFlowAssignments : IDisposable, IBaseSap
    {
        //Gets the number of items in the collection
        int Count { get; }
        //Gets the Absolute Code of the CashFlowLineItem that has been assigned
        int CashFlowAssignmentsID { get; }
        //Sets or Gets the Line Number of the CashFlowLineItem that has been assigned
        int CashFlowLineItemID { get; set; }
        //Sets or Gets the Paymentmeans that have been linked 
        PaymentMeansTypeEnum PaymentMeans { get; set; }
        //Gets or Sets the Check Number that have been linked when the PaymentsMean = Check
        string CheckNumber { get; set; }
        //Gets or Sets the System Currency Amount
        double AmountLC { get; set; }
        //Gets or Sets the Foreign Currency Amount
        double AmountFC { get; set; }
        //Gets or Sets the JDT Line ID that may have been linked with the CashFlowAssignment
        int JDTLineId { get; set; }
        //Adds an Association between the selected CashFlowLineItem.AbsEntry and the transaction
        void Add();
        //Removes the Association between the selected CashFlowLineItem.AbsEntry and the transaction
        void Delete();
        //Sets the current line of the CashFlowAssignment IBO
        void SetCurrentLine(int LineNum);
    }
}
