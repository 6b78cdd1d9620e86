/*
 * Exposes a contract template's renewal, reminder and coverage settings through the base-layer
 * interface, with every property reading and writing the contracttemplates object held by this
 * partial class. Enum-typed properties pass through Wrapper.Wrapper.ConvertEnum in both
 * directions, while integer properties are forwarded unchanged.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ContractTemplatesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ContractTemplates
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum TemplateIsRenewal
        {
            get
            {
                // The getter converts the SAP enum to the base-layer enum and the setter converts
                // back, so each direction names its own target type.
                return Wrapper.Wrapper.ConvertEnum< CylaLia.BaseLayer.DI.BoYesNoEnum>(contracttemplates.TemplateIsRenewal);
            }
            set
            {
                contracttemplates.TemplateIsRenewal = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int RemindBeforeRenewal
        {
            get
            {
                return contracttemplates.RemindBeforeRenewal;
            }
            set
            {
                // Stored as given; nothing here checks it against RemindUnit.
                contracttemplates.RemindBeforeRenewal = value;
            }
        }

        public  CylaLia.BaseLayer.DI.BoRemindUnits RemindUnit
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRemindUnits>(contracttemplates.RemindUnit);
            }
            set
            {
                contracttemplates.RemindUnit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRemindUnits>(value);
            }
        }

        public int DurationOfCoverage
        {
            get
            {
                return contracttemplates.DurationOfCoverage;
            }
            set
            {
                // Zero or negative values are passed on, not rejected here.
                contracttemplates.DurationOfCoverage = value;
            }
        }

        public int ResponseValue
        {
            get
            {
                return contracttemplates.ResponseValue;
            }
            set
            {
                contracttemplates.ResponseValue = value;
            }
        }

    }
}
