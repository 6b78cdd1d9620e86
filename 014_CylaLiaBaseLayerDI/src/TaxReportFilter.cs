/*
 * Saved tax report filter made of a name, a layout and a report type, a date or period scope, many
 * yes/no switches, and five child collections: groups, partners, documents, series and accounts.
 * Code is get-only, so the implementation assigns it. The child collections are also get-only, so
 * entries are added through each collection's own Add instead of replacing the collection. The XML
 * members let the whole filter round-trip as text or as a file.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportFilter : IBaseSap, IDisposable
    {
        int Code { get; }

        string Name { get; set; }

        TaxReportFilterReportLayoutType ReportLayout { get; set; }

        int FirstPrintedNumber { get; set; }

        DateTime FromDate { get; set; }

        DateTime ToDate { get; set; }

        BoYesNoEnum TaxDate { get; set; }

        BoYesNoEnum RoundAmount { get; set; }

        TaxReportFilterDeclarationType DeclarationType { get; set; }

        TaxReportFilterType FilterType { get; set; }

        BoYesNoEnum ExcludeWT { get; set; }

        BoYesNoEnum IncludeCustomers { get; set; }

        BoYesNoEnum IncludeVendors { get; set; }

        TaxReportFilterPeriod Period { get; set; }

        /// <summary>
        /// Quarter and Year are plain ints, so their type enforces no range.
        /// </summary>
        int Quarter { get; set; }

        int Year { get; set; }

        TaxReportFilterApArDocumentType DocumentType { get; set; }

        int FirstRegisterNumber { get; set; }

        BoYesNoEnum IncludeGLAccounts { get; set; }

        BoYesNoEnum AppendixOorPSelection { get; set; }

        BoYesNoEnum OpeningAndClosingBalance { get; set; }

        /// <summary>
        /// FromSeries and ToSeries are plain ints, and IncludeSeriesFilter is a separate yes/no
        /// switch next to them.
        /// </summary>
        int FromSeries { get; set; }

        int ToSeries { get; set; }

        BoYesNoEnum Cancellation { get; set; }

        BoYesNoEnum HideTaxWithoutTransaction { get; set; }

        BoYesNoEnum IncludeSeriesFilter { get; set; }

        BoYesNoEnum IncludeDocumentType { get; set; }

        BoYesNoEnum DiplayCreditMemosInSeparateColumn { get; set; }

        BoYesNoEnum ShowPaymentsWithDeferredTax { get; set; }

        TaxReportFilterQuarterOrDates QuarterOrDates { get; set; }

        TaxReportGroups TaxReportGroups { get; }

        TaxReportBusinessPartners TaxReportBusinessPartners { get; }

        TaxReportDocuments TaxReportDocuments { get; }

        TaxReportSeriesCollection TaxReportSeriesCollection { get; }

        TaxReportAccounts TaxReportAccounts { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
