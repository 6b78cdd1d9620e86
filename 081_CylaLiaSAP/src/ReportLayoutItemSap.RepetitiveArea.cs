/*
 * Exposes the repetitive-area settings of a report layout item by forwarding each property read
 * and write to the SAPbobsCOM report layout item held in reportlayoutitem. Yes/no flags are
 * translated between the DI-layer enum and the SAPbobsCOM enum through Wrapper.ConvertEnum, in
 * both directions. Integer and string values pass through unchanged. No state is kept here, so
 * every read returns the COM object's current value.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    internal partial class ReportLayoutItemSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayoutItem
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum DuplicateRepetitiveArea
        {
            get
            {
                // Converts the COM flag into the DI-layer enum so callers never see SAPbobsCOM
                // types.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(reportlayoutitem.DuplicateRepetitiveArea);
            }
            set
            {
                // Converts back to the SAPbobsCOM enum, because the COM property only accepts that
                // type.
                reportlayoutitem.DuplicateRepetitiveArea = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        
        public int NumberOfLinesInRepetitiveArea
        {
            get
            {
                return reportlayoutitem.NumberOfLinesInRepetitiveArea;
            }
            set
            {
                // No range check happens here, so any limits on the value are left to the COM
                // object.
                reportlayoutitem.NumberOfLinesInRepetitiveArea = value;
            }
        }
        
        public int DistanceToRepetitiveDuplicate
        {
            get
            {
                return reportlayoutitem.DistanceToRepetitiveDuplicate;
            }
            set
            {
                reportlayoutitem.DistanceToRepetitiveDuplicate = value;
            }
        }
        
        public string FieldIdentifier
        {
            get
            {
                return reportlayoutitem.FieldIdentifier;
            }
            set
            {
                reportlayoutitem.FieldIdentifier = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum HideRepetitiveAreaIfEmpty
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(reportlayoutitem.HideRepetitiveAreaIfEmpty);
            }
            set
            {
                // Uses the same two-way enum conversion as DuplicateRepetitiveArea.
                reportlayoutitem.HideRepetitiveAreaIfEmpty = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
