/*
 * Presents a SAPbobsCOM.TaxReportFilter COM object through the BaseLayer.DI.TaxReportFilter
 * interface. Code and Name read and write the wrapped object directly, and ReportLayout converts
 * enum values in each direction. Token is held only in this wrapper.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportFilter))]
    internal partial class TaxReportFilterSap : BaseCOMBridge, BaseLayer.DI.TaxReportFilter
    {
        /// <summary>
        /// Every pass-through property dereferences this field, so a null given to the constructor
        /// makes Code, Name and ReportLayout throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TaxReportFilter taxreportfilter = null;

        public SAPbobsCOM.TaxReportFilter OriginalSapObject
        {
            get { return taxreportfilter; }
            private set { this.taxreportfilter = value; }
        }
        /// <summary>
        /// Stores the reference unchecked, so caller and wrapper share one COM object and see each
        /// other's changes.
        /// </summary>
        public TaxReportFilterSap(SAPbobsCOM.TaxReportFilter __taxreportfilter)
        {
            this.taxreportfilter = __taxreportfilter;
        }


        /// <summary>
        /// Never passed to the COM object; stays null until set.
        /// </summary>
        string tokenValue = null;

        public string Token
        {
            get
            {
                return this.tokenValue;
            }
            set
            {
                 this.tokenValue = value;

            }

        }

        /// <summary>
        /// Read-only here: callers cannot assign Code through this wrapper.
        /// </summary>
        public int Code
        {
            get
            {
                return this.taxreportfilter.Code;
             }
        }

        public string Name
        {
            get
            {
                return this.taxreportfilter.Name;
             }
            set
            {
                this.taxreportfilter.Name = value;
             }
        }



        /// <summary>
        /// Each get and set converts between the two like-named enum types through
        /// Wrapper.ConvertEnum.
        /// </summary>
        public BaseLayer.DI.TaxReportFilterReportLayoutType ReportLayout
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.TaxReportFilterReportLayoutType>(this.taxreportfilter.ReportLayout);
            }
            set
            {
                this.taxreportfilter.ReportLayout = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxReportFilterReportLayoutType>(value);
            }
        }




        private BaseLayer.DI.TaxReportGroups taxreportgroups = null;



        private BaseLayer.DI.TaxReportBusinessPartners taxreportbusinesspartners = null;



        private BaseLayer.DI.TaxReportDocuments taxreportdocuments = null;



        private BaseLayer.DI.TaxReportSeriesCollection taxreportseriescollection = null;



        private BaseLayer.DI.TaxReportAccounts taxreportaccounts = null;

    }
}
