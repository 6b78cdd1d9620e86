#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A cursor-style collection: SetCurrentLine picks the row that the properties read and write.
    /// </summary>
    [SAP]
    public interface ChecksforPaymentLines : IDisposable, IBaseSap
    {

        // Gets user defined fields of the object.
        UserFields UserFields
        {
            // User fields of the current line.
            get;
        }

        // Gets the number of lines in the lines collection.
        int Count
        {
            // Number of lines; valid indexes for SetCurrentLine run below this count.
            get;
        }

        // Gets the number of the current line.
        int RowNumber
        {
            // Read-only; moved only through SetCurrentLine.
            get;
        }

        // Gets or sets the details of the check record.
        string RowDetails
        {
            get;
            // Applies to the line chosen by SetCurrentLine.
            set;
        }

        // Gets or sets the amount of the reconciled transaction.
        double RowTotal
        {
            get;
            // Amount of the current line, in RowCurrency.
            set;
        }

        // Gets or sets the currency of the row, such as EUR or USD or a null value for the local currency setting in the general settings.
        string RowCurrency
        {
            get;
            // Null selects the local currency from the general settings.
            set;
        }

        // Gets or sets the tax code that applies to the row.
        string TaxDefinition
        {
            get;
            // Tax code that sets the read-only TaxPercent.
            set;
        }

        // Gets the VAT rate that applies to the check line.
        double TaxPercent
        {
            // Follows from TaxDefinition and cannot be set directly.
            get;
        }

        // Gets or sets the G/L account that is credited to the outgoing payment.
        string CreditedAccount
        {
            get;
            // Account credited for the current line.
            set;
        }

        // Gets the total amount of the line.
        double LineTotal
        {
            // Read-only; the implementation works out this total.
            get;
        }

        // Indicates a change of the line number of the selected check line row.
        void SetCurrentLine(int LineNum);

        // Adds/inserts a line to the collection.
        void Add();

    }
}
