/*
 * Exposes the currency-check, rounding-remark, system-currency and ISR settings of the wrapped
 * admininfo object through the base layer's AdminInfo interface. Each property reads and writes
 * admininfo directly, with no caching, so a set takes effect on that object at once. Enum-typed
 * properties pass through Wrapper.ConvertEnum in each direction, mapping between the base layer's
 * enums and the SAPbobsCOM ones.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.BaseLayer;
    using Wrapper;
    using SAPbobsCOM;

    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        #region variables

        public CylaLia.BaseLayer.DI.BoCurrencyCheck MultiCurrencyCheck { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoCurrencyCheck>(admininfo.MultiCurrencyCheck); set => admininfo.MultiCurrencyCheck = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCurrencyCheck>(value); }

        /// <summary>
        /// The int and string properties are passed through unchanged, with no range or null check
        /// at this layer.
        /// </summary>
        public int ISRType { get => admininfo.ISRType; set => admininfo.ISRType = value; }
        public CylaLia.BaseLayer.DI.BoYesNoEnum DisplayRoundingRemark { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(admininfo.DisplayRoundingRemark); set => admininfo.DisplayRoundingRemark = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public string ISRBillerID { get => admininfo.ISRBillerID; set => admininfo.ISRBillerID = value; }
        public CylaLia.BaseLayer.DI.BoYesNoEnum BlockSystemCurrencyEditing { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(admininfo.BlockSystemCurrencyEditing); set => admininfo.BlockSystemCurrencyEditing = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        #endregion variables
    }
}
