/*
 * Exposes the currency, exchange rate, shipping, project and customer reference fields of the
 * wrapped blanketagreement object through the BaseLayer blanket agreement interface. Each property
 * passes reads and writes straight to the underlying field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class BlanketAgreementSap : BaseCOMBridge, BaseLayer.DI.BlanketAgreement
    {
        public double ExchangeRate { get => blanketagreement.ExchangeRate; set => blanketagreement.ExchangeRate = value; }
        public int ShippingType { get => blanketagreement.ShippingType; set => blanketagreement.ShippingType = value; }
        public string NumAtCard { get => blanketagreement.NumAtCard; set => blanketagreement.NumAtCard = value; }
        public string Project { get => blanketagreement.Project; set => blanketagreement.Project = value; }
        /// <summary>
        /// The two enum types differ, so Wrapper.ConvertEnum translates the value in each
        /// direction.
        /// </summary>
        public BaseLayer.DI.PriceModeEnum PriceMode { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.PriceModeEnum>(blanketagreement.PriceMode); set => blanketagreement.PriceMode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PriceModeEnum>(value); }
        public string BPCurrency { get => blanketagreement.BPCurrency; set => blanketagreement.BPCurrency = value; }
        /// <summary>
        /// Read-only: there is no setter.
        /// </summary>
        public string SAPPassport => blanketagreement.SAPPassport;

    }
}
