/*
 * Exposes administration settings as properties that read and write straight through to the
 * wrapped admininfo object, holding no state of their own. Yes/no values are converted in both
 * directions between the program's BoYesNoEnum and SAPbobsCOM's via Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        public double GrossProfitPercentForServiceDocuments
        {
            get => admininfo.GrossProfitPercentForServiceDocuments;

            set => admininfo.GrossProfitPercentForServiceDocuments = value;
        }

        public BoYesNoEnum PickList
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.PickList);

            // Converts back to the SAPbobsCOM enum before assigning, since admininfo takes that
            // type.
            set => admininfo.PickList = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        /// <summary>
        /// Read-only here: there is no setter to pass a value to admininfo.
        /// </summary>
        public int Code => admininfo.Code;

        public BoYesNoEnum CopyExchangeRateInCopyTo
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CopyExchangeRateInCopyTo);
            set => admininfo.CopyExchangeRateInCopyTo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string GTSOutboundFolder { get => admininfo.GTSOutboundFolder; set => admininfo.GTSOutboundFolder = value; }
        public string GTSInboundFolder { get => admininfo.GTSInboundFolder; set => admininfo.GTSInboundFolder = value; }
    }
}
