/*
 * Exposes five yes/no display switches of a tax report filter as properties that hold no state of
 * their own, so every read and write goes straight to the wrapped taxreportfilter object. Each
 * getter passes the COM value through Wrapper.Wrapper.ConvertEnum into the local BoYesNoEnum, and
 * each setter does the reverse into SAPbobsCOM.BoYesNoEnum.
 */
using PostSharp.Patterns.Diagnostics;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    partial class TaxReportFilterSap :
        BaseCOMBridge, TaxReportFilter, IBaseSap
    {
        /// <summary>
        /// The four properties after this one follow the same pattern, so a new switch needs only
        /// its member name changed in both accessors.
        /// </summary>
        public BoYesNoEnum Cancellation
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.Cancellation);
            // The setter asks for the SAPbobsCOM enum type because the COM member only accepts
            // that type, not the local one.
            set => taxreportfilter.Cancellation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum HideTaxWithoutTransaction
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.HideTaxWithoutTransaction);
            set => taxreportfilter.HideTaxWithoutTransaction = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum IncludeSeriesFilter
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.IncludeSeriesFilter);
            set => taxreportfilter.IncludeSeriesFilter = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum IncludeDocumentType
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.IncludeDocumentType);
            set => taxreportfilter.IncludeDocumentType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        /// <summary>
        /// The property name must match the COM member exactly, spelling included, because both
        /// accessors refer to it directly.
        /// </summary>
        public BoYesNoEnum DiplayCreditMemosInSeparateColumn
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.DiplayCreditMemosInSeparateColumn);
            set => taxreportfilter.DiplayCreditMemosInSeparateColumn = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
