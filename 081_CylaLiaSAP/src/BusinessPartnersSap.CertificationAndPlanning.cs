/*
 * Exposes a business partner's Shaam group, certification flags, planning group and affiliate flag
 * by reading and writing straight through to the wrapped businesspartners object. Enum values are
 * mapped with ConvertEnum in both directions: getters turn the SAP value into the BaseLayer enum,
 * setters turn it back into the SAPbobsCOM enum. Nothing is cached, so each get reflects the
 * object's current state.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using BoYesNoEnum = CylaLia.BaseLayer.DI.BoYesNoEnum;
using ShaamGroupEnum = CylaLia.BaseLayer.DI.ShaamGroupEnum;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        #region enums

        public ShaamGroupEnum ShaamGroup
        {
            get { return businesspartners.ShaamGroup.ConvertEnum<ShaamGroupEnum>(); }
            set { businesspartners.ShaamGroup = value.ConvertEnum<SAPbobsCOM.ShaamGroupEnum>(); }
        }

        public BoYesNoEnum WithholdingTaxCertified
        {
            get { return businesspartners.WithholdingTaxCertified.ConvertEnum<BoYesNoEnum>(); }
            set { businesspartners.WithholdingTaxCertified = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); }
        }
        public BoYesNoEnum BookkeepingCertified
        {
            get { return businesspartners.BookkeepingCertified.ConvertEnum<BoYesNoEnum>(); }
            set { businesspartners.BookkeepingCertified = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); }
        }
        public string PlanningGroup
        {
            // Unlike the enum properties, this string passes through unconverted, so a null or
            // empty value reaches the SAP object as given.
            get { return businesspartners.PlanningGroup; }
            set { businesspartners.PlanningGroup = value; }
        }

        public BoYesNoEnum Affiliate
        {
            get { return businesspartners.Affiliate.ConvertEnum<BoYesNoEnum>(); }
            set { businesspartners.Affiliate = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); }
        }
        #endregion

    }
}
