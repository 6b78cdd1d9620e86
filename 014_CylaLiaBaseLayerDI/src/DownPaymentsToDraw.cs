/*
 * Lists down payments that can be drawn against a document, with one line selected through
 * SetCurrentLine and new lines appended with Add. The net and gross amounts to draw can be set in
 * three currency forms, while the tax amounts, dates, names and numbers can only be read.
 * Per-tax-group detail comes from the nested DownPaymentsToDrawDetails.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DownPaymentsToDraw : IDisposable, IBaseSap {
        int Count { get; }
        int DocEntry { get; set; }
        DateTime PostingDate { get; }
        DateTime DueDate { get; }
        string Name { get; }
        string Details { get; }
        /// <summary>
        /// AmountToDraw, AmountToDrawFC and AmountToDrawSC are settable side by side, and
        /// GrossAmountToDraw repeats that trio.
        /// </summary>
        double AmountToDraw { get; set; }
        DownPaymentTypeEnum DownPaymentType { get; }
        double AmountToDrawFC { get; set; }
        double AmountToDrawSC { get; set; }
        int RowNum { get; }
        int DocNumber { get; }
        /// <summary>
        /// Tax, TaxFC and TaxSC can only be read here, although the detail rows let them be set.
        /// </summary>
        double Tax { get; }
        double TaxFC { get; }
        double TaxSC { get; }
        double GrossAmountToDraw { get; set; }
        double GrossAmountToDrawFC { get; set; }
        double GrossAmountToDrawSC { get; set; }
        BoYesNoEnum IsGrossLine { get; }
        /// <summary>
        /// The getter has no setter, so the detail rows are changed through this object and cannot
        /// be swapped for another one.
        /// </summary>
        DownPaymentsToDrawDetails DownPaymentsToDrawDetails { get; }
        int DocInternalID { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
