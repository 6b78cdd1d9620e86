/*
 * Forwards five company-administration settings (default dunning term, default bank account key,
 * multi-language switch, future posting date switch and an additional ID number) to the wrapped
 * admininfo object, reading and writing it on every access with no local copy. The two yes/no
 * settings are translated between the BaseLayer.DI and SAPbobsCOM enum types in both directions.
 * Only the setters carry the PostSharp Log aspect, so writes are logged and reads are not.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, BaseLayer.DI.AdminInfo, IBaseSap
    {
        public string DefaultDunningTerm
        {
            get
            {
                return admininfo.DefaultDunningTerm;
            }

            [Log]
            set
            {
                admininfo.DefaultDunningTerm = value;
            }
        }

        public int DefaultBankAccountKey
        {
            get
            {
                return admininfo.DefaultBankAccountKey;
            }

            [Log]
            set
            {
                admininfo.DefaultBankAccountKey = value;
            }
        }

        public BaseLayer.DI.BoYesNoEnum MultiLanguageSupportEnable
        {
            get
            {
                // The getter converts the SAP enum value to the BaseLayer enum and the setter
                // converts back, so callers of this class work only with BaseLayer types.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.MultiLanguageSupportEnable);
            }

            [Log]
            set
            {
                admininfo.MultiLanguageSupportEnable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public BaseLayer.DI.BoYesNoEnum AllowFuturePostingDate
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.AllowFuturePostingDate);
            }

            [Log]
            set
            {
                // The generic type argument picks the direction of the conversion, here from
                // BaseLayer to SAPbobsCOM.
                admininfo.AllowFuturePostingDate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string AdditionalIdNumber
        {
            get
            {
                return admininfo.AdditionalIdNumber;
            }

            [Log]
            set
            {
                admininfo.AdditionalIdNumber = value;
            }
        }
    }
}
