/*
 * Exposes the straight-line period control, declining-balance and special-calculation settings of
 * a depreciation type by forwarding each property to the SAPbobsCOM object held in the shared
 * depreciationtype field. Enum properties are mapped between the wrapper's enums and SAPbobsCOM
 * enums through Wrapper.ConvertEnum in both directions. Numbers and strings pass through
 * unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class DepreciationTypeSap : BaseCOMBridge, DepreciationType
    {
        public StraightLinePeriodControlDepreciationPeriodsEnum StraightLinePeriodControlDepreciationPeriods
        {
            get
            {
                // Maps the COM enum to the wrapper's enum, so callers never handle SAPbobsCOM
                // types.
                return Wrapper.Wrapper.ConvertEnum<StraightLinePeriodControlDepreciationPeriodsEnum>(depreciationtype.StraightLinePeriodControlDepreciationPeriods);
            }

            set
            {
                // Writes map the other way, back to the SAPbobsCOM enum the COM object holds.
                depreciationtype.StraightLinePeriodControlDepreciationPeriods = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.StraightLinePeriodControlDepreciationPeriodsEnum>(value);
            }
        }

        /// <summary>
        /// Numeric settings are forwarded with no range check or conversion here.
        /// </summary>
        public double StraightLinePeriodControlFactor
        {
            get
            {
                return depreciationtype.StraightLinePeriodControlFactor;
            }

            set
            {
                depreciationtype.StraightLinePeriodControlFactor = value;
            }
        }

        public double DecliningPercentage
        {
            get
            {
                return depreciationtype.DecliningPercentage;
            }

            set
            {
                depreciationtype.DecliningPercentage = value;
            }
        }

        public double DecliningFactor
        {
            get
            {
                return depreciationtype.DecliningFactor;
            }

            set
            {
                depreciationtype.DecliningFactor = value;
            }
        }

        public string DecliningChangeTo
        {
            get
            {
                return depreciationtype.DecliningChangeTo;
            }

            set
            {
                depreciationtype.DecliningChangeTo = value;
            }
        }

        /// <summary>
        /// Getter only, so this setting can be read but not changed through this type.
        /// </summary>
        public SpecialDepreciationCalculationMethodEnum SpecialDepreciationCalculationMethod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<SpecialDepreciationCalculationMethodEnum>(depreciationtype.SpecialDepreciationCalculationMethod);
            }
        }
    }
}
