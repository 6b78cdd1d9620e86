/*
 * Exposes approval, quotation, delivery and printer settings by forwarding each property to the
 * admininfo object. Yes/no settings are converted between the wrapper's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum in both directions, so callers of these properties work only with the
 * wrapper enum.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        public int ReportAccordingTo
        {
            // The integer is passed straight through without conversion, unlike the yes/no
            // properties below.
            get => admininfo.ReportAccordingTo;
            set => admininfo.ReportAccordingTo = value;
        }

        public BoYesNoEnum CreateOnlineQuotation
        {
            // The getter converts from the SAPbobsCOM enum and the setter converts back to it; the
            // remaining yes/no properties repeat this pattern.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CreateOnlineQuotation);
            set => admininfo.CreateOnlineQuotation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum CopyOpenRowsToDelivery
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CopyOpenRowsToDelivery);
            set => admininfo.CopyOpenRowsToDelivery = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum EnableApprovalProcedureInDI
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnableApprovalProcedureInDI);
            set => admininfo.EnableApprovalProcedureInDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum IsPrinterConnected
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.IsPrinterConnected);
            set => admininfo.IsPrinterConnected = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
