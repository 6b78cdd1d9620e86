/*
 * Exposes the house bank, bank country, ship-to default and dunning fields of the wrapped
 * businesspartners object, forwarding each get and set straight to it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCom.BaseCOMBridge, BusinessPartners
    {
        /// <summary>
        /// Values pass through ConvertEnum in both directions, mapping between the interface's
        /// BoYesNoEnum and SAPbobsCOM.BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum BlockDunning
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.BlockDunning);
            set => businesspartners.BlockDunning = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string BankCountry { get => businesspartners.BankCountry; set => businesspartners.BankCountry = value; }
        public string HouseBank { get => businesspartners.HouseBank; set => businesspartners.HouseBank = value; }
        public string HouseBankCountry { get => businesspartners.HouseBankCountry; set => businesspartners.HouseBankCountry = value; }
        public string HouseBankAccount { get => businesspartners.HouseBankAccount; set => businesspartners.HouseBankAccount = value; }
        public string ShipToDefault { get => businesspartners.ShipToDefault; set => businesspartners.ShipToDefault = value; }
        /// <summary>
        /// Dunning level and date have no setters, so callers can only read what the wrapped object
        /// reports.
        /// </summary>
        public int DunningLevel => businesspartners.DunningLevel;
        public DateTime DunningDate => businesspartners.DunningDate;
    }
}
