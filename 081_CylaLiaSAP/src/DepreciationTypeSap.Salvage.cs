/*
 * Exposes the salvage and year-end settings of a depreciation type by forwarding each property to
 * the wrapped depreciationtype object, keeping no state of its own. Double values pass straight
 * through. Enum values go through Wrapper.ConvertEnum in both directions, so callers see only
 * BaseLayer.DI enums and the SAPbobsCOM object receives only its own enum types.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DepreciationTypeSap : BaseCOMBridge, BaseLayer.DI.DepreciationType
    {
        #region Properties

        /// <summary>
        /// The PostSharp Log aspect traces every get and set call on these properties.
        /// </summary>
        [Log]
        public double MinimumDepreciatedValue
        {
            get => depreciationtype.MinimumDepreciatedValue;
            set => depreciationtype.MinimumDepreciatedValue = value;
        }

        [Log]
        public BaseLayer.DI.BoYesNoEnum RoundYearEndBookValue
        {
            // The getter converts from the SAPbobsCOM enum and the setter converts back to it, as
            // the other enum properties below also do.
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(depreciationtype.RoundYearEndBookValue);
            set => depreciationtype.RoundYearEndBookValue = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        [Log]
        public BaseLayer.DI.BoYesNoEnum IncludeSalvageInDepreciation
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(depreciationtype.IncludeSalvageInDepreciation);
            set => depreciationtype.IncludeSalvageInDepreciation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        [Log]
        public double SalvagePercentage
        {
            get => depreciationtype.SalvagePercentage;
            set => depreciationtype.SalvagePercentage = value;
        }

        [Log]
        public BaseLayer.DI.AcquisitionPeriodControlEnum AcquisitionPeriodControl
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.AcquisitionPeriodControlEnum>(depreciationtype.AcquisitionPeriodControl);

            set => depreciationtype.AcquisitionPeriodControl = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AcquisitionPeriodControlEnum>(value);
        }

#endregion
    }
}
