/*
 * Exposes part of a tax report filter as a wrapper around the SAPbobsCOM filter object held in
 * taxreportfilter. The enum properties keep no state of their own: each get and set converts
 * between this layer's enums and the COM enums through Wrapper.ConvertEnum. The collection
 * properties create a wrapper for a COM child collection on first access, cache it in a field and
 * register it in disposables. The XML methods hand the work to the COM object.
 */
using System;

namespace CylaLia.SAP
{
    using BaseLayer.DI;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    internal partial class TaxReportFilterSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportFilter, IDisposable, IBaseSap
    {
        /// <summary>
        /// Each get reads the COM property again and converts the result, so the value always
        /// reflects the current state of the underlying COM filter.
        /// </summary>
        public BoYesNoEnum ShowPaymentsWithDeferredTax
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(taxreportfilter.ShowPaymentsWithDeferredTax);
            }
            set
            {
                taxreportfilter.ShowPaymentsWithDeferredTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Uses the same two-way enum conversion as ShowPaymentsWithDeferredTax, this time against
        /// SAPbobsCOM.TaxReportFilterQuarterOrDates.
        /// </summary>
        public TaxReportFilterQuarterOrDates QuarterOrDates
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<TaxReportFilterQuarterOrDates>(taxreportfilter.QuarterOrDates);
            }
            set
            {
                taxreportfilter.QuarterOrDates = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxReportFilterQuarterOrDates>(value);
            }
        }

        public TaxReportGroups TaxReportGroups
        {
            get
            {
                // The null check builds the wrapper only once per filter instance, so every later
                // call returns that same cached object.
                if (taxreportgroups == null)
                {
                    taxreportgroups = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportGroups>(taxreportfilter.TaxReportGroups, this);

                    // The descriptor stores the wrapper, a lambda that reads the COM child
                    // property at the moment it is invoked rather than now, and the property name.
                    // The other collection getters register their wrappers the same way.
                    disposables.Add(new DisposeDecriptor() { BaseObject = taxreportgroups, GetOriginSAPValueMethod = () => {  return taxreportfilter.TaxReportGroups; }, NameProperty = "TaxReportGroups" });
                }
                return taxreportgroups;
            }
        }

        public TaxReportBusinessPartners TaxReportBusinessPartners
        {
            get
            {
                if (taxreportbusinesspartners == null)
                {
                    taxreportbusinesspartners = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportBusinessPartners>(taxreportfilter.TaxReportBusinessPartners, this);

                    disposables.Add(new DisposeDecriptor() { BaseObject = taxreportbusinesspartners, GetOriginSAPValueMethod = () => {  return taxreportfilter.TaxReportBusinessPartners; }, NameProperty = "TaxReportBusinessPartners" });
                }
                return taxreportbusinesspartners;
            }
        }

        public TaxReportDocuments TaxReportDocuments
        {
            get
            {
                if (taxreportdocuments == null)
                {
                    taxreportdocuments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportDocuments>(taxreportfilter.TaxReportDocuments, this);

                    disposables.Add(new DisposeDecriptor() { BaseObject = taxreportdocuments, GetOriginSAPValueMethod = () => {  return taxreportfilter.TaxReportDocuments; }, NameProperty = "TaxReportDocuments" });
                }
                return taxreportdocuments;
            }
        }

        public TaxReportSeriesCollection TaxReportSeriesCollection
        {
            get
            {
                if (taxreportseriescollection == null)
                {
                    // Passing this as the owner ties the series wrapper to this filter, the same
                    // as for the other four collections.
                    taxreportseriescollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportSeriesCollection>(taxreportfilter.TaxReportSeriesCollection, this);

                    disposables.Add(new DisposeDecriptor() { BaseObject = taxreportseriescollection, GetOriginSAPValueMethod = () => {  return taxreportfilter.TaxReportSeriesCollection; }, NameProperty = "TaxReportSeriesCollection" });
                }
                return taxreportseriescollection;
            }
        }

        public TaxReportAccounts TaxReportAccounts
        {
            get
            {
                if (taxreportaccounts == null)
                {
                    taxreportaccounts = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportAccounts>(taxreportfilter.TaxReportAccounts, this);

                    disposables.Add(new DisposeDecriptor() { BaseObject = taxreportaccounts, GetOriginSAPValueMethod = () => {  return taxreportfilter.TaxReportAccounts; }, NameProperty = "TaxReportAccounts" });
                }
                return taxreportaccounts;
            }
        }

        /// <summary>
        /// The file is written by the COM object first, and Execute is called only after that write
        /// returns.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            taxreportfilter.ToXMLFile(bstrFileName);

            // Execute receives the original SAP object and the method name as a string.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Returns the COM object's XML string directly; unlike ToXMLFile, no Execute call follows.
        /// </summary>
        public string ToXMLString()
        {
            string returnString;
            returnString = taxreportfilter.ToXMLString();
            return returnString;
        }
    }
}
