/*
 * Exposes the string-length, filler, related-field, next-segment and height-adjustment settings of
 * a report layout item by passing each read and write straight to the wrapped reportlayoutitem
 * object, so no value is held here.
 */
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem
    {
        #region ReportLayoutItem Members

        /// <summary>
        /// Get and set go directly to the underlying object, so any range check or rejection of a
        /// value happens there, not in this wrapper.
        /// </summary>
        public int StringLength
        {
            get
            {
                return reportlayoutitem.StringLength;
            }
            set
            {
                reportlayoutitem.StringLength = value;
            }
        }

        public string StringFiller
        {
            get
            {
                return reportlayoutitem.StringFiller;
            }
            set
            {
                reportlayoutitem.StringFiller = value;
            }
        }

        public string RelateToField
        {
            get
            {
                return reportlayoutitem.RelateToField;
            }
            set
            {
                reportlayoutitem.RelateToField = value;
            }
        }

        public string NextSegmentItemNumber
        {
            get
            {
                return reportlayoutitem.NextSegmentItemNumber;
            }
            set
            {
                reportlayoutitem.NextSegmentItemNumber = value;
            }
        }

        public BoYesNoEnum HeightAdjustments
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayoutitem.HeightAdjustments);
            }
            set
            {
                // Both accessors translate through Wrapper.Wrapper.ConvertEnum, because this
                // property uses the wrapper's BoYesNoEnum while the underlying object takes the
                // SAPbobsCOM type.
                reportlayoutitem.HeightAdjustments = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        #endregion
    }
}
