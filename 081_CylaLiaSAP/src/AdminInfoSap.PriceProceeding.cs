/*
 * Exposes price-proceeding and company-identifier settings of the SAP Business One administration
 * object by forwarding each property to the shared admininfo instance, translating enum values
 * between the library's own enums and the SAPbobsCOM ones through Wrapper.Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using BO=SAPbobsCOM;
namespace CylaLia.SAP
{
    /// <summary>
    /// Class respresents administration definition document.
    /// </summary>
    partial class AdminInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge, AdminInfo
    {
        public PriceProceedMethodEnum PriceProceedMethod
        {
            get
            {
                // Nothing is cached here, so each read converts whatever admininfo currently
                // holds.
                return Wrapper.Wrapper.ConvertEnum<PriceProceedMethodEnum>(admininfo.PriceProceedMethod);
            }
            set
            {
                // The value is converted back to the SAPbobsCOM enum type before assignment,
                // because admininfo only accepts BO enums.
                admininfo.PriceProceedMethod = Wrapper.Wrapper.ConvertEnum<BO.PriceProceedMethodEnum>(value);
            }
        }

        public BoYesNoEnum RemoveUpdatePricesBasedOnNonStandardPriceLists
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.RemoveUpdatePricesBasedOnNonStandardPriceLists);
            }
            set
            {
                admininfo.RemoveUpdatePricesBasedOnNonStandardPriceLists = Wrapper.Wrapper.ConvertEnum<BO.BoYesNoEnum>(value);
            }
        }

        public string InstitutionCode
        {
            get
            {
                // Strings pass through unchanged with no check here, so any validation is left to
                // admininfo.
                return admininfo.InstitutionCode;
            }
            set
            {
                admininfo.InstitutionCode = value;
            }
        }

        public string SirenNo
        {
            get
            {
                return admininfo.SirenNo;
            }
            set
            {
                admininfo.SirenNo = value;
            }
        }

        public BoYesNoEnum AllowInBoundPostingWithZeroPrice
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.AllowInBoundPostingWithZeroPrice);
            }
            set
            {
                // Uses the same two-way conversion as the other yes/no setting, into
                // BO.BoYesNoEnum.
                admininfo.AllowInBoundPostingWithZeroPrice = Wrapper.Wrapper.ConvertEnum<BO.BoYesNoEnum>(value);
            }
        }
    }
}
