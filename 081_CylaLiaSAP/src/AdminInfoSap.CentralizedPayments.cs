/*
 * Exposes five settings of the wrapped admininfo object as properties typed with the wrapper's own
 * enums; each getter and setter converts the value through Wrapper.Wrapper.ConvertEnum, so callers
 * of these properties see no SAPbobsCOM enum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
	internal partial class AdminInfoSap :BaseCOMBridge, AdminInfo,IBaseSap
	{
        /// <summary>
        /// Gets and sets pass straight through to admininfo with no cached copy, so each read
        /// returns the wrapped object's current value.
        /// </summary>
        public BoYesNoEnum EnableCentralizedIncomingPayments
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnableCentralizedIncomingPayments);
            }

            set
            {
                // ConvertEnum's type argument names the target enum, so the setter passes the
                // SAPbobsCOM type and the getter passes the wrapper type.
                admininfo.EnableCentralizedIncomingPayments = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum EnableCentralizedOutgoingPayments
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnableCentralizedOutgoingPayments);
            }

            set
            {
                admininfo.EnableCentralizedOutgoingPayments = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Follows the same pattern, pairing TaxRateDeterminationEnum with its SAPbobsCOM
        /// counterpart instead of BoYesNoEnum.
        /// </summary>
        public TaxRateDeterminationEnum TaxRateDetermination
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<TaxRateDeterminationEnum>(admininfo.TaxRateDetermination);
            }

            set
            {
                admininfo.TaxRateDetermination = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxRateDeterminationEnum>(value);
            }
        }

        public BoYesNoEnum AllowMultipleBAOnSamePeriod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.AllowMultipleBAOnSamePeriod);
            }

            set
            {
                admininfo.AllowMultipleBAOnSamePeriod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Uses the same BoYesNoEnum conversion in both directions as the properties above.
        /// </summary>
        public BoYesNoEnum BlockMultipleBAOnSameAPDocument
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BlockMultipleBAOnSameAPDocument);
            }

            set
            {
                admininfo.BlockMultipleBAOnSameAPDocument = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
