/*
 * Exposes border colour channels, a group number and font settings by passing every get and set
 * straight through to the wrapped reportlayoutitem object, so values always reflect that object's
 * current state and nothing is cached here.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem
    {
        #region Properties
        /// <summary>
        /// Each border channel is a separate property on the wrapped object, so changing the whole
        /// colour takes three setter calls, and no range check is made on any value passed in.
        /// </summary>
        public int BorderRed
        {
            get
            {
                return reportlayoutitem.BorderRed;
            }

            set
            {
                reportlayoutitem.BorderRed = value;
            }
        }

        public int BorderGreen
        {
            get
            {
                return reportlayoutitem.BorderGreen;
            }

            set
            {
                reportlayoutitem.BorderGreen = value;
            }
        }

        public int BorderBlue
        {
            get
            {
                return reportlayoutitem.BorderBlue;
            }

            set
            {
                reportlayoutitem.BorderBlue = value;
            }
        }

        /// <summary>
        /// GroupNumber is forwarded unchanged, with no validation in this wrapper.
        /// </summary>
        public int GroupNumber
        {
            get
            {
                return reportlayoutitem.GroupNumber;
            }

            set
            {
                reportlayoutitem.GroupNumber = value;
            }
        }

        /// <summary>
        /// A null or empty name is passed on as given, so any rejection comes from the wrapped
        /// object.
        /// </summary>
        public string FontName
        {
            get
            {
                return reportlayoutitem.FontName;
            }

            set
            {
                reportlayoutitem.FontName = value;
            }
        }

        public int FontSize
        {
            get
            {
                return reportlayoutitem.FontSize;
            }

            set
            {
                reportlayoutitem.FontSize = value;
            }
        }
        #endregion
    }
}
