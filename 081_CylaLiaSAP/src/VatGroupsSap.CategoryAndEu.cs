/*
 * Exposes a VAT group's category, tax account, EU flag, triangular-deal value and
 * acquisition-reverse flag through the base-layer VatGroups interface by reading and writing the
 * vatgroups object. Enum values go through Wrapper.ConvertEnum in both directions, while strings
 * pass through unchanged.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class VatGroupsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.VatGroups
    {
        public CylaLia.BaseLayer.DI.BoVatCategoryEnum Category
        {
            get
            {
                // Each read converts the current SAPbobsCOM value to the base-layer enum, with
                // nothing cached.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoVatCategoryEnum>(vatgroups.Category);
            }

            set
            {
                // Writes convert the other way, to SAPbobsCOM.BoVatCategoryEnum, before assigning.
                vatgroups.Category = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoVatCategoryEnum>(value);
            }
        }

        public string TaxAccount
        {
            get
            {
                return vatgroups.TaxAccount;
            }

            set
            {
                // Assigned as given, with no null or empty check here.
                vatgroups.TaxAccount = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum EU
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(vatgroups.EU);
            }

            set
            {
                // EU and AcquisitionReverse both map through the shared BoYesNoEnum pair of types.
                vatgroups.EU = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string TriangularDeal
        {
            get
            {
                return vatgroups.TriangularDeal;
            }

            set
            {
                // Like TaxAccount, this string is stored as given.
                vatgroups.TriangularDeal = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum AcquisitionReverse
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(vatgroups.AcquisitionReverse);
            }

            set
            {
                vatgroups.AcquisitionReverse = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
