/*
 * Exposes extension, footer, category and item settings of a wrapped SAPbobsCOM report layout,
 * passing reads and writes through to the underlying COM object. Enum values are converted between
 * this layer's enum types and the SAPbobsCOM ones, and the items collection is wrapped on first
 * use.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ReportLayoutSap : BaseCom.BaseCOMBridge, ReportLayout
    {
        public string ExtensionName { get { return reportlayout.ExtensionName; } set { reportlayout.ExtensionName = value; } }

        /// <summary>
        /// The getter converts the SAP value into the wrapper's enum and the setter converts back.
        /// </summary>
        public BoExtensionErrorActionEnum ExtensionErrorAction { get { return Wrapper.Wrapper.ConvertEnum<BoExtensionErrorActionEnum>(reportlayout.ExtensionErrorAction); } set { reportlayout.ExtensionErrorAction = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoExtensionErrorActionEnum>(value); } }

        public int RepetitiveAreasNumber { get { return reportlayout.RepetitiveAreasNumber; } }

        public BoYesNoEnum AllignFooterToBottom { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayout.AllignFooterToBottom); } set { reportlayout.AllignFooterToBottom = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

        /// <summary>
        /// The first get wraps the COM collection once, caches it and registers it for disposal
        /// with a delegate that re-reads the raw property. The setter only replaces the cached
        /// wrapper.
        /// </summary>
        public ReportLayoutItems ReportLayoutItems { get { if (reportlayoutitems == null) { reportlayoutitems = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutItems>(reportlayout.ReportLayoutItems, this); disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = reportlayoutitems, GetOriginSAPValueMethod = () => { return reportlayout.ReportLayoutItems; }, NameProperty = "ReportLayoutItems" }); } return reportlayoutitems; } set { reportlayoutitems = value; } }

        public string LayoutCode { get { return reportlayout.LayoutCode; } }

        public ReportLayoutCategoryEnum Category { get { return Wrapper.Wrapper.ConvertEnum<ReportLayoutCategoryEnum>(reportlayout.Category); } set { reportlayout.Category = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReportLayoutCategoryEnum>(value); } }
    }
}
