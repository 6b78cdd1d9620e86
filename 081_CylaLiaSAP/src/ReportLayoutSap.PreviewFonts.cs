/*
 * Exposes a report layout's follow-up report and its print-preview and e-mail font options by
 * forwarding each property to the reportlayout object. Strings and integers pass through
 * unchanged, while yes/no flags are converted between the base-layer BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum on each read and write.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayout
    {
        public string FollowUpReport
        {
            get => reportlayout.FollowUpReport;
            // Only the setters carry the PostSharp Log attribute, so writes are logged and reads
            // are not.
            [Log("detailed")]
            set => reportlayout.FollowUpReport = value;
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ConvertFontInPrintPreview
        {
            // The getter converts to the base-layer enum and the setter converts back, so callers
            // never handle the SAPbobsCOM type.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(reportlayout.ConvertFontInPrintPreview);
            [Log("detailed")]
            set => reportlayout.ConvertFontInPrintPreview = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string PreviewPrintingFont
        {
            get => reportlayout.PreviewPrintingFont;
            [Log("detailed")]
            set => reportlayout.PreviewPrintingFont = value;
        }

        public int ChangeFontSizeInPreview
        {
            get => reportlayout.ChangeFontSizeInPreview;
            [Log("detailed")]
            set => reportlayout.ChangeFontSizeInPreview = value;
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ConvertFontForEMail
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(reportlayout.ConvertFontForEMail);
            [Log("detailed")]
            set => reportlayout.ConvertFontForEMail = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
