/*
 * Declares the check lines of a payment, managed like the other payment line collections with Add,
 * Count and SetCurrentLine; each line holds a due date, a number, bank data and an amount.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Payments_Checks : IDisposable, IBaseSap
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        DateTime DueDate { get; set; }
        int CheckNumber { get; set; }
        string BankCode { get; set; }
        string Branch { get; set; }
        string AccounttNum { get; set; }
        string Details { get; set; }
        BoYesNoEnum Trnsfrable { get; set; }
        double CheckSum { get; set; }
        string CountryCode { get; set; }
        /// <summary>
        /// CheckAbsEntry and LineNum are read-only; the other scalar check fields are settable.
        /// </summary>
        int CheckAbsEntry { get; }
        string CheckAccount { get; set; }
        BoYesNoEnum ManualCheck { get; set; }
        string FiscalID { get; set; }
        string OriginallyIssuedBy { get; set; }
        BoYesNoEnum Endorse { get; set; }
        int EndorsableCheckNo { get; set; }
    }
}
