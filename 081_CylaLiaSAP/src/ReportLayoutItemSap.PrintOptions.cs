/*
 * Exposes the print options of a wrapped SAP DI report layout item through the base-layer
 * ReportLayoutItem interface. Each property reads and writes straight through to the wrapped
 * reportlayoutitem object and keeps no value of its own.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap :BaseCOMBridge, BaseLayer.DI.ReportLayoutItem, BaseLayer.IBaseSap
    {
        public BaseLayer.DI.BoYesNoEnum Unique
        {
            // Wrapper.ConvertEnum maps the SAP yes/no value into the base-layer enum on reads, and
            // the setter below applies the reverse mapping, so callers never handle SAPbobsCOM
            // types.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(reportlayoutitem.Unique); }
            set { reportlayoutitem.Unique = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BaseLayer.DI.BoYesNoEnum SetAsGroup
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(reportlayoutitem.SetAsGroup); }
            set { reportlayoutitem.SetAsGroup = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BaseLayer.DI.BoYesNoEnum NewPage
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(reportlayoutitem.NewPage); }
            set { reportlayoutitem.NewPage = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BaseLayer.DI.BoYesNoEnum PrintAsBarCode
        {
            get 
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(reportlayoutitem.PrintAsBarCode);
            }
            set
            {
                reportlayoutitem.PrintAsBarCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string LinkToField
        {
            get
            {
                // Strings need no enum mapping, so this value passes through unchanged in both
                // directions.
                return reportlayoutitem.LinkToField;
            }
            set
            {
                reportlayoutitem.LinkToField = value;
            }
        }
    }
}
