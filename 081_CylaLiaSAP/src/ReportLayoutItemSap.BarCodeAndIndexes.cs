/*
 * Exposes bar-code, total-as-word, font-lock and index settings of a report layout item by
 * forwarding each get and set to the wrapped reportlayoutitem object, which holds the state.
 * Enum-typed properties convert between this namespace's enums and the SAPbobsCOM ones in both
 * directions, while the integer indexes pass through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : BaseCOMBridge, ReportLayoutItem
    {
        public BoBarCodeStandardEnum BarCodeStandard
        {
            get
            {
                // Nothing is cached here; each read asks the wrapped object and converts its value
                // to the local enum type.
                return Wrapper.Wrapper.ConvertEnum<BoBarCodeStandardEnum>(reportlayoutitem.BarCodeStandard);
            }

            set
            {
                // The generic argument picks the SAPbobsCOM enum as the target type, so this
                // conversion runs in the opposite direction to the getter's.
                reportlayoutitem.BarCodeStandard = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBarCodeStandardEnum>(value);
            }
        }

        public BoYesNoEnum DisplayTotalAsAWord
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayoutitem.DisplayTotalAsAWord);
            }

            set
            {
                reportlayoutitem.DisplayTotalAsAWord = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum BlockFontChange
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayoutitem.BlockFontChange);
            }

            set
            {
                reportlayoutitem.BlockFontChange = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// No range check is made here; the value goes to the wrapped object exactly as given.
        /// </summary>
        public int ParentIndex
        {
            get
            {
                return reportlayoutitem.ParentIndex;
            }

            set
            {
                reportlayoutitem.ParentIndex = value;
            }
        }

        public int ItemIndex
        {
            get
            {
                return reportlayoutitem.ItemIndex;
            }

            set
            {
                reportlayoutitem.ItemIndex = value;
            }
        }
    }
}
