/*
 * Exposes a period category's exchange-rate, conversion-difference and cash-discount account
 * settings by passing each get and set straight to the wrapped periodcategory object, without
 * caching or checking values. The WIP mapping collection is the exception: it is wrapped on first
 * read and recorded in disposables.
 */
using SAPbobsCOM;
using BaseCom = CylaLia.SAP.BaseCom;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using Wrapper;

    internal partial class PeriodCategorySap : BaseCom.BaseCOMBridge, DI.PeriodCategory
    {
        /// <summary>
        /// Reads and writes go straight to periodcategory, so a value set here is visible at once
        /// through the underlying object.
        /// </summary>
        public string GLGainRealizedConversionDiff
        {
            get { return periodcategory.GLGainRealizedConversionDiff; }
            set { periodcategory.GLGainRealizedConversionDiff = value; }
        }

        public string GLLossRealizedConversionDiff
        {
            get { return periodcategory.GLLossRealizedConversionDiff; }
            set { periodcategory.GLLossRealizedConversionDiff = value; }
        }

        public DI.WIPMappingCollection WIPMappingCollection
        {
            get
            {
                // The null check creates the wrapper only once per instance, so later reads return
                // the same object and add no further disposables entries.
                if (wipmappingcollection == null)
                {
                    wipmappingcollection = SAP.Wrapper.Wrapper.GetWrapper<WIPMappingCollection>(periodcategory.WIPMappingCollection, this);
                    // The descriptor pairs the wrapper with a delegate that re-reads
                    // periodcategory.WIPMappingCollection and with the property name.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = wipmappingcollection, GetOriginSAPValueMethod = () => periodcategory.WIPMappingCollection, NameProperty = "WIPMappingCollection" });
                }
                return wipmappingcollection;
            }
        }

        public string ARExRateInterim
        {
            get { return periodcategory.ARExRateInterim; }
            set { periodcategory.ARExRateInterim = value; }
        }

        public string APExRateInterim
        {
            get { return periodcategory.APExRateInterim; }
            set { periodcategory.APExRateInterim = value; }
        }

        public string ARCashDiscountInterim
        {
            get { return periodcategory.ARCashDiscountInterim; }
            set { periodcategory.ARCashDiscountInterim = value; }
        }
    }
}
