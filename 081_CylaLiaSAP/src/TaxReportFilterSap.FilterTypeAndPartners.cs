/*
 * Exposes five tax report filter settings by reading and writing the same-named members of the
 * held taxreportfilter COM object. Each getter passes the COM value through ConvertEnum to this
 * layer's enum type, and each setter converts back to the SAPbobsCOM enum, so nothing is cached
 * here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class TaxReportFilterSap : BaseCOMBridge, TaxReportFilter
    {
        public TaxReportFilterDeclarationType DeclarationType
        {
            get
            {
                // A read after a write returns whatever the COM object now holds, converted back,
                // not the value that was passed in.
                return taxreportfilter.DeclarationType.ConvertEnum<TaxReportFilterDeclarationType>();
            }
            set
            {
                taxreportfilter.DeclarationType = value.ConvertEnum<SAPbobsCOM.TaxReportFilterDeclarationType>();
            }
        }
        public TaxReportFilterType FilterType
        {
            get
            {
                return taxreportfilter.FilterType.ConvertEnum<TaxReportFilterType>();
            }
            set
            {
                taxreportfilter.FilterType = value.ConvertEnum<SAPbobsCOM.TaxReportFilterType>();
            }
        }
        public BoYesNoEnum ExcludeWT
        {
            get
            {
                return taxreportfilter.ExcludeWT.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                // The qualified name selects the COM enum, because the unqualified BoYesNoEnum in
                // this file is this layer's type, not the one in SAPbobsCOM.
                taxreportfilter.ExcludeWT = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }
        public BoYesNoEnum IncludeCustomers
        {
            get
            {
                return taxreportfilter.IncludeCustomers.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                taxreportfilter.IncludeCustomers = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }
        public BoYesNoEnum IncludeVendors
        {
            get
            {
                return taxreportfilter.IncludeVendors.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                taxreportfilter.IncludeVendors = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }
    }
}
