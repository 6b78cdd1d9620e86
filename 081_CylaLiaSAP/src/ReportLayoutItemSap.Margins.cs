/*
 * Exposes a report layout item's four page margins and its left and right border line thicknesses
 * as read-write integer properties, each passing reads and writes straight through to the wrapped
 * reportlayoutitem object.
 */
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem
    {
        /// <summary>
        /// No range check is made here, so any Int32, including zero or negative values, is handed
        /// on unchanged.
        /// </summary>
        public Int32 LeftMargin
        {
            get { return reportlayoutitem.LeftMargin; }
            // No local copy is kept, so each later get reads the wrapped object's current value.
            set { reportlayoutitem.LeftMargin = value; }
        }
        public Int32 RightMargin
        {
            get { return reportlayoutitem.RightMargin; }
            set { reportlayoutitem.RightMargin = value; }
        }
        public Int32 TopMargin
        {
            get { return reportlayoutitem.TopMargin; }
            set { reportlayoutitem.TopMargin = value; }
        }
        public Int32 BottomMargin
        {
            get { return reportlayoutitem.BottomMargin; }
            set { reportlayoutitem.BottomMargin = value; }
        }
        /// <summary>
        /// The thickness is stored only on the wrapped object, like the margins above.
        /// </summary>
        public Int32 LeftBorderLineThickness
        {
            get { return reportlayoutitem.LeftBorderLineThickness; }
            set { reportlayoutitem.LeftBorderLineThickness = value; }
        }
        public Int32 RightBorderLineThickness
        {
            get { return reportlayoutitem.RightBorderLineThickness; }
            set { reportlayoutitem.RightBorderLineThickness = value; }
        }

    }
}
