/*
 * Exposes tax report filter settings as properties that read and write straight through to the
 * wrapped SAP COM filter held in taxreportfilter. Yes/no flags are converted between the local
 * BoYesNoEnum and SAPbobsCOM.BoYesNoEnum on each access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    internal partial class TaxReportFilterSap : BaseCOMBridge, TaxReportFilter
    {
        /// <summary>
        /// Nothing is cached locally, so every get returns the COM object's current value.
        /// </summary>
        public BoYesNoEnum IncludeGLAccounts { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.IncludeGLAccounts); set => taxreportfilter.IncludeGLAccounts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum AppendixOorPSelection { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.AppendixOorPSelection); set => taxreportfilter.AppendixOorPSelection = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum OpeningAndClosingBalance { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.OpeningAndClosingBalance); set => taxreportfilter.OpeningAndClosingBalance = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Series bounds are forwarded as given, and no ordering between FromSeries and ToSeries is
        /// enforced here.
        /// </summary>
        public int FromSeries { get => taxreportfilter.FromSeries; set => taxreportfilter.FromSeries = value; }
        public int ToSeries { get => taxreportfilter.ToSeries; set => taxreportfilter.ToSeries = value; }
    }
}
