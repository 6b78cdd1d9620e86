/*
 * Exposes the business partner's bank, credit card, debtor account and validity values by passing
 * each get or set straight through to the businesspartners object, with no caching or checks in
 * between.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        public string IBAN { get { return businesspartners.IBAN; } set { businesspartners.IBAN = value; } }

        public int CreditCardCode { get { return businesspartners.CreditCardCode; } set { businesspartners.CreditCardCode = value; } }

        public string CreditCardNum { get { return businesspartners.CreditCardNum; } set { businesspartners.CreditCardNum = value; } }

        public DateTime CreditCardExpiration { get { return businesspartners.CreditCardExpiration; } set { businesspartners.CreditCardExpiration = value; } }

        public string DebitorAccount { get { return businesspartners.DebitorAccount; } set { businesspartners.DebitorAccount = value; } }

        /// <summary>
        /// Read-only here, with no setter, so callers can read this count but not change it through
        /// this class.
        /// </summary>
        public int OpenOpportunities { get { return businesspartners.OpenOpportunities; } }

        /// <summary>
        /// Wrapper.ConvertEnum maps between this layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum in
        /// both directions, so callers never handle the SAPbobsCOM type.
        /// </summary>
        public BoYesNoEnum Valid { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.Valid); } set { businesspartners.Valid = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
    }
}
