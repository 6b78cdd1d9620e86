/*
 * Describes one additional-expense line of a document, together with the calls that move between
 * lines and append them. Each money figure comes in a plain form, an FC form and a Sys form. Of
 * these, only the plain LineTotal, TaxSum, DeductibleTaxSum and LineGross can be set, and every FC
 * and Sys variant is read-only. The settable fields cover the base-document link, VatGroup and
 * TaxCode, the distribution rules and Project, while tax percentages, totals, paid-to-date figures
 * and target links are only read. Because the type is IDisposable, the holder should dispose it
 * when done.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DocumentsAdditionalExpenses : IDisposable, IBaseSap {
        /// <summary>
        /// Number of expense lines reachable through SetCurrentLine; with an index from 0, valid
        /// positions run from 0 to Count - 1.
        /// </summary>
        int Count { get; }
        int ExpenseCode { get; set; }
        double LineTotal { get; set; }
        double LineTotalFC { get; }
        double LineTotalSys { get; }
        double PaidToDate { get; }
        double PaidToDateFC { get; }
        double PaidToDateSys { get; }
        string Remarks { get; set; }
        BoAdEpnsDistribMethods DistributionMethod { get; set; }
        BoYesNoEnum TaxLiable { get; }
        string VatGroup { get; set; }
        /// <summary>
        /// Read-only, so the rate can only be changed indirectly, through the settable VatGroup or
        /// TaxCode.
        /// </summary>
        double TaxPercent { get; }
        double TaxSum { get; set; }
        double TaxSumFC { get; }
        double TaxSumSys { get; }
        double DeductibleTaxSum { get; set; }
        double DeductibleTaxSumFC { get; }
        double DeductibleTaxSumSys { get; }
        BoYesNoEnum AquisitionTax { get; }
        string TaxCode { get; set; }
        BoAdEpnsTaxTypes TaxType { get; }
        double TaxPaid { get; }
        double TaxPaidFC { get; }
        double TaxPaidSys { get; }
        double EqualizationTaxPercent { get; }
        double EqualizationTaxSum { get; }
        double EqualizationTaxFC { get; }
        double EqualizationTaxSys { get; }
        double TaxTotalSum { get; }
        double TaxTotalSumFC { get; }
        double TaxTotalSumSys { get; }
        UserFields UserFields { get; }
        /// <summary>
        /// BaseDocEntry, BaseDocLine and BaseDocType are the three settable parts of the link to a
        /// source line, while BaseDocumentReference stays read-only.
        /// </summary>
        int BaseDocEntry { get; set; }
        int BaseDocLine { get; set; }
        int BaseDocType { get; set; }
        int BaseDocumentReference { get; }
        int LineNum { get; }
        BoYesNoEnum LastPurchasePrice { get; set; }
        BoStatus Status { get; }
        BoYesNoEnum Stock { get; set; }
        /// <summary>
        /// The target link, made of TargetAbsEntry and TargetType, can only be read, unlike the
        /// settable base link above.
        /// </summary>
        int TargetAbsEntry { get; }
        int TargetType { get; }
        BoYesNoEnum WTLiable { get; set; }
        /// <summary>
        /// DistributionRule through DistributionRule5 are five separate settable strings, each set
        /// on its own.
        /// </summary>
        string DistributionRule { get; set; }
        TaxJurisdictions TaxJurisdictions { get; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        double LineGross { get; set; }
        double LineGrossSys { get; }
        double LineGrossFC { get; }
        /// <summary>
        /// Chooses which line the properties of this object read and write, as later calls act on
        /// the line last selected here.
        /// </summary>
        void SetCurrentLine(int LineNum);
        /// <summary>
        /// Takes no arguments and returns nothing, so the line it appends has to be reached again
        /// through SetCurrentLine and Count.
        /// </summary>
        void Add();
    }
}
