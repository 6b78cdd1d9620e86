/*
 * Exposes pricing, creation-timestamp, shipped-goods-account and default-transporter values of the
 * wrapped `businesspartners` object as properties, reading and writing through to it on every
 * access rather than caching anything here. Enum-typed values go through
 * `Wrapper.Wrapper.ConvertEnum` in both directions, while the date and integer values pass through
 * unchanged.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.Diagnostics;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        /// <summary>
        /// The getter converts into this layer's `PriceModeEnum` and the setter into
        /// `SAPbobsCOM.PriceModeEnum`. The generic argument picks the target type, so each
        /// direction must name a different enum.
        /// </summary>
        public PriceModeEnum PriceMode
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<PriceModeEnum>(businesspartners.PriceMode);
            }
            set
            {
                businesspartners.PriceMode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PriceModeEnum>(value);
            }
        }
        public EffectivePriceEnum EffectivePrice
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<EffectivePriceEnum>(businesspartners.EffectivePrice);
            }
            set
            {
                businesspartners.EffectivePrice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EffectivePriceEnum>(value);
            }
        }
        /// <summary>
        /// There is no setter, so callers can only read the value the underlying object reports.
        /// The same holds for `CreateTime` below.
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                return businesspartners.CreateDate;
            }
        }
        public DateTime CreateTime
        {
            get
            {
                return businesspartners.CreateTime;
            }
        }
        public BoYesNoEnum UseShippedGoodsAccount
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.UseShippedGoodsAccount);
            }
            set
            {
                businesspartners.UseShippedGoodsAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The value is forwarded with no conversion or range check here.
        /// </summary>
        public int DefaultTransporterEntry
        {
            get
            {
                return businesspartners.DefaultTransporterEntry;
            }
            set
            {
                businesspartners.DefaultTransporterEntry = value;
            }
        }

        public int DefaultTransporterLineNumber
        {
            get
            {
                return businesspartners.DefaultTransporterLineNumber;
            }
            set
            {
                businesspartners.DefaultTransporterLineNumber = value;
            }
        }
    }
}
