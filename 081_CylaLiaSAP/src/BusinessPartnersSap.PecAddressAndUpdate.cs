/*
 * Exposes fields of the wrapped businesspartners object as properties of this partial class,
 * forwarding each get and set to it. String properties pass values through unchanged. Enum
 * properties convert between the CylaLia.BaseLayer.DI enum types and the SAPbobsCOM enum types
 * through Wrapper.ConvertEnum, in both directions. UpdateDate and UpdateTime can only be read.
 */
using System;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners, IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        /// <summary>
        /// No value is kept locally, so reads reflect the wrapped object's current field.
        /// </summary>
        public string EDocPECAddress
        {
            get
            {
                return businesspartners.EDocPECAddress;
            }

            set
            {
                businesspartners.EDocPECAddress = value;
            }
        }

        public string IPACodeForPA
        {
            get
            {
                return businesspartners.IPACodeForPA;
            }

            set
            {
                businesspartners.IPACodeForPA = value;
            }
        }

        /// <summary>
        /// There are no setters, so callers can read these values but cannot assign them through
        /// this class.
        /// </summary>
        public DateTime UpdateDate => businesspartners.UpdateDate;

        public DateTime UpdateTime => businesspartners.UpdateTime;

        public CylaLia.BaseLayer.DI.ExemptionMaxAmountValidationTypeEnum ExemptionMaxAmountValidationType
        {
            get
            {
                // The type argument names the target enum, here the base-layer type.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ExemptionMaxAmountValidationTypeEnum>(businesspartners.ExemptionMaxAmountValidationType);
            }

            set
            {
                // The value is converted back to the SAPbobsCOM enum before it is stored.
                businesspartners.ExemptionMaxAmountValidationType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ExemptionMaxAmountValidationTypeEnum>(value);
            }
        }

        public string ECommerceMerchantID
        {
            get
            {
                return businesspartners.ECommerceMerchantID;
            }

            set
            {
                businesspartners.ECommerceMerchantID = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum UseBillToAddrToDetermineTax
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(businesspartners.UseBillToAddrToDetermineTax);
            }

            set
            {
                businesspartners.UseBillToAddrToDetermineTax = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
