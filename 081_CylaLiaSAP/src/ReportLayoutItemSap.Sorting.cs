/*
 * Exposes a report layout item's number, vertical alignment and sort settings by reading and
 * writing the same properties on the wrapped reportlayoutitem object, so each getter and setter
 * passes straight through without keeping a copy here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem
    {

        /// <summary>
        /// The int properties, ItemNumber and SortLevel, need no conversion and hand values across
        /// unchanged.
        /// </summary>
        public int ItemNumber
        {
            get
            {
                return reportlayoutitem.ItemNumber;
            }
            set
            {

                reportlayoutitem.ItemNumber = value;
            }
        }

        /// <summary>
        /// Enum properties translate both ways through Wrapper.ConvertEnum: getters produce this
        /// namespace's enum, and setters name the SAPbobsCOM enum type as the target before
        /// assigning.
        /// </summary>
        public BoVerticalAlignmentEnum VerticalAlignment
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoVerticalAlignmentEnum>( reportlayoutitem.VerticalAlignment );
            }
            set
            {

                reportlayoutitem.VerticalAlignment = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoVerticalAlignmentEnum>(value);
            }
        }

        public int SortLevel
        {
            get
            {
                return reportlayoutitem.SortLevel;
            }
            set
            {

                reportlayoutitem.SortLevel = value;
            }
        }

        /// <summary>
        /// ReverseSort is a yes/no enum rather than a bool, because the setter assigns a
        /// SAPbobsCOM.BoYesNoEnum value to the wrapped property.
        /// </summary>
        public BoYesNoEnum ReverseSort
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>( reportlayoutitem.ReverseSort );
            }
            set
            {

                reportlayoutitem.ReverseSort = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoSortTypeEnum SortType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoSortTypeEnum>( reportlayoutitem.SortType );
            }
            set
            {

                reportlayoutitem.SortType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSortTypeEnum>(value);
            }
        }
    }
}
