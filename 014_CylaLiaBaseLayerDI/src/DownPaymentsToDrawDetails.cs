/*
 * Holds the detail rows under one down payment to draw, moving through them with Count,
 * SetCurrentLine and Add. Unlike the parent, it lets each row's tax amounts be set directly along
 * with the net and gross amounts. SeqNum, DocEntry and VatPercent are only read.
 */
using System;
namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DownPaymentsToDrawDetails : IDisposable, IBaseSap {
        /// <summary>
        /// RowNum can be set here, but in DownPaymentsToDraw it can only be read.
        /// </summary>
        int RowNum { get; set; }
        int SeqNum { get; }
        int DocEntry { get; }
        string VatGroupCode { get; set; }
        double VatPercent { get; }
        double AmountToDraw { get; set; }
        double AmountToDrawFC { get; set; }
        double AmountToDrawSC { get; set; }
        /// <summary>
        /// Tax, TaxFC and TaxSC are settable on a detail row, so a row's tax can be entered without
        /// going through VatPercent.
        /// </summary>
        double Tax { get; set; }
        double TaxFC { get; set; }
        double TaxSC { get; set; }
        BoYesNoEnum IsGrossLine { get; }
        double GrossAmountToDraw { get; set; }
        double GrossAmountToDrawFC { get; set; }
        double GrossAmountToDrawSC { get; set; }
        LineTypeEnum LineType { get; set; }
        int Count { get; }
        int DocInternalID { get; }
        BoYesNoEnum TaxAdjust { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
