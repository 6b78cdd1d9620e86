/*
 * Exposes the text and display settings of a report layout item by forwarding each property read
 * and write to the SAPbobsCOM object in reportlayoutitem. TextStyle passes its int through
 * unchanged. The four enum properties go through Wrapper.Wrapper.ConvertEnum: on get into the type
 * this class exposes, on set into the matching SAPbobsCOM enum. Nothing is cached, so every access
 * reaches the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayoutItem, IBaseSap
    {
        /// <summary>
        /// Passed through as a plain int with no range check, so any value goes straight to the COM
        /// object.
        /// </summary>
        public int TextStyle
        {
            get
            {
                return reportlayoutitem.TextStyle;
            }
            set
            {
                reportlayoutitem.TextStyle = value;
            }
        }

        public BoHorizontalAlignmentEnum HorizontalAlignment
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoHorizontalAlignmentEnum>(reportlayoutitem.HorizontalAlignment);
            }
            set
            {
                // The SAPbobsCOM prefix makes the COM enum the conversion target, while the
                // unqualified name is the type this property exposes.
                reportlayoutitem.HorizontalAlignment = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoHorizontalAlignmentEnum>(value);
            }
        }

        public BoLineBreakEnum LineBreak
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoLineBreakEnum>(reportlayoutitem.LineBreak);
            }
            set
            {
                reportlayoutitem.LineBreak = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoLineBreakEnum>(value);
            }
        }
        public BoPictureSizeEnum PictureSize
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoPictureSizeEnum>(reportlayoutitem.PictureSize);
            }
            set
            {
                reportlayoutitem.PictureSize = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPictureSizeEnum>(value);
            }
        }
        public BoDataSourceEnum DataSource
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoDataSourceEnum>(reportlayoutitem.DataSource);
            }
            set
            {
                reportlayoutitem.DataSource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataSourceEnum>(value);
            }
        }
    }
}
