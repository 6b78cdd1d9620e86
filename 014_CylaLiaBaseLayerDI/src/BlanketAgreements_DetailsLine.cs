/*
 * Declares one detail line of a blanket agreement. Its agreement number, row number and effective
 * row number are read-only. The frequency, From and To dates, release text, quantity, warehouse,
 * free text, forecast flag, and the PlannedAmountLC and PlannedAmountFC amounts are settable.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BlanketAgreements_DetailsLine : System.IDisposable, IBaseSap
    {
        int AgreementNo { get; }

        int AgreementRowNumber { get; }

        int AgreementEffectiveRowNumber { get; }

        BlanketAgreementDatePeriodsEnum Frequency { get; set; }

        DateTime From { get; set; }

        DateTime To { get; set; }

        string ReleaseInformation { get; set; }

        double Quantity { get; set; }

        string Warehouse { get; set; }

        string FreeText { get; set; }

        BoYesNoEnum ConsumeSalesForecast { get; set; }

        Fields UserFields { get; }

        double PlannedAmountLC { get; set; }

        double PlannedAmountFC { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
