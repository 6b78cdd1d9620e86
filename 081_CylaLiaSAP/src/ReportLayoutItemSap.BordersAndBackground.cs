/*
 * Passes the border, shadow and background colour properties of a report layout item straight
 * through to the object held in the reportlayoutitem field. Every getter reads and every setter
 * writes the matching member of that object, with no conversion, caching or checks.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCOMBridge, BaseLayer.DI.ReportLayoutItem
    {
        /// <summary>
        /// Thickness values are plain ints that reach the underlying item unchanged, since no range
        /// check happens here.
        /// </summary>
        public int TopBorderLineThickness
        {
            get => this.reportlayoutitem.TopBorderLineThickness;
            set => this.reportlayoutitem.TopBorderLineThickness = value;
        }

        public int BottomBorderLineThickness
        {
            get => this.reportlayoutitem.BottomBorderLineThickness;
            set => this.reportlayoutitem.BottomBorderLineThickness = value;
        }

        public int ShadowThickness
        {
            get => this.reportlayoutitem.ShadowThickness;
            set => this.reportlayoutitem.ShadowThickness = value;
        }

        /// <summary>
        /// The background colour is split into three separate int channels. Setting one channel
        /// writes only that member and leaves the other two as they were.
        /// </summary>
        public int BackgroundRed
        {
            get => this.reportlayoutitem.BackgroundRed;
            set => this.reportlayoutitem.BackgroundRed = value;
        }

        public int BackgroundGreen
        {
            get => this.reportlayoutitem.BackgroundGreen;
            set => this.reportlayoutitem.BackgroundGreen = value;
        }

        public int BackgroundBlue
        {
            get => this.reportlayoutitem.BackgroundBlue;
            set => this.reportlayoutitem.BackgroundBlue = value;
        }
    }
}
