/*
 * Exposes the text and highlight colour channels of the wrapped report layout item as six integer
 * properties, each reading and writing the same-named property on the reportlayoutitem field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem
    {
        /// <summary>
        /// No clamping or conversion happens here: the values pass straight through in both
        /// directions.
        /// </summary>
        public int TextRed { get => reportlayoutitem.TextRed; set => reportlayoutitem.TextRed = value; }
        public int TextGreen { get => reportlayoutitem.TextGreen; set => reportlayoutitem.TextGreen = value; }
        public int TextBlue { get => reportlayoutitem.TextBlue; set => reportlayoutitem.TextBlue = value; }
        public int HighlightRed { get => reportlayoutitem.HighlightRed; set => reportlayoutitem.HighlightRed = value; }
        public int HighlightGreen { get => reportlayoutitem.HighlightGreen; set => reportlayoutitem.HighlightGreen = value; }
        public int HighlightBlue { get => reportlayoutitem.HighlightBlue; set => reportlayoutitem.HighlightBlue = value; }
    }
}
