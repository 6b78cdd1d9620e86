/*
 * Adapts an SAPbobsCOM report layout item to the base layer's ReportLayoutItem interface.
 * ParentType and Type reads and writes go straight to the wrapped object, with Type converted
 * between the two enum types, while Token is held only here.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReportLayoutItem))]
    partial class ReportLayoutItemSap : BaseCOMBridge, BaseLayer.DI.ReportLayoutItem, IBaseSap
    {
        /// <summary>
        /// The wrapped item, set by the constructor and returned by OriginalSapObject.
        /// </summary>
        private SAPbobsCOM.ReportLayoutItem reportlayoutitem;

        public SAPbobsCOM.ReportLayoutItem OriginalSapObject
        {
            get
            {
                return reportlayoutitem;
            }
            private set
            {
                reportlayoutitem = value;
            }
        }

        public ReportLayoutItemSap(SAPbobsCOM.ReportLayoutItem __reportlayoutitem)
        {
            reportlayoutitem = __reportlayoutitem;
        }
        /// <summary>
        /// Token is never passed to the wrapped item.
        /// </summary>
        public string Token { get => token; set => token = value; }
        public int ParentType { get => reportlayoutitem.ParentType; set => reportlayoutitem.ParentType = value; }
        /// <summary>
        /// ConvertEnum maps each direction, so callers only see the base-layer enum.
        /// </summary>
        public BaseLayer.DI.BoReportLayoutItemTypeEnum Type { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoReportLayoutItemTypeEnum>(reportlayoutitem.Type); set => reportlayoutitem.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoReportLayoutItemTypeEnum>(value); }
        private string token;
    }
}
