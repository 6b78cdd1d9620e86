/*
 * Exposes the date range, first printed number and two yes/no flags of a tax report filter by
 * reading and writing them straight through to the wrapped `taxreportfilter` object, so no value
 * is cached here.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class TaxReportFilterSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportFilter
    {
        public int FirstPrintedNumber
        {
            get { return this.taxreportfilter.FirstPrintedNumber; }
            set { this.taxreportfilter.FirstPrintedNumber = value; }
        }

        /// <summary>
        /// FromDate and ToDate are passed through as given, with no check here that FromDate
        /// precedes ToDate.
        /// </summary>
        public DateTime FromDate
        {
            get { return this.taxreportfilter.FromDate; }
            set { this.taxreportfilter.FromDate = value; }
        }

        public DateTime ToDate
        {
            get { return this.taxreportfilter.ToDate; }
            set { this.taxreportfilter.ToDate = value; }
        }

        public BoYesNoEnum TaxDate
        {
            // Yes/no values cross between this layer's BoYesNoEnum and SAPbobsCOM's enum via
            // Wrapper.ConvertEnum in both directions.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.taxreportfilter.TaxDate); }
            set { this.taxreportfilter.TaxDate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum RoundAmount
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.taxreportfilter.RoundAmount); }
            set { this.taxreportfilter.RoundAmount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
