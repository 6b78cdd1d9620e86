/*
 * Exposes depreciation-type settings by forwarding each property to the depreciationtype field:
 * capitalization-period handling, a depreciable-value cap, a first-fiscal-year factor flag and
 * transfer period controls. Enum values pass through Wrapper.Wrapper.ConvertEnum in both
 * directions, so callers use this layer's enum types while the field holds the SAPbobsCOM ones.
 * Numeric values pass unchanged.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{
    internal partial class DepreciationTypeSap : BaseCOMBridge, DepreciationType
    {
        #region DepreciationType Members

        public BoYesNoEnum IncludePreviousDepreciationInCapitalizationPeriod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(depreciationtype.IncludePreviousDepreciationInCapitalizationPeriod);
            }
            set
            {
                // The conversion runs before the assignment, so the field only ever receives a
                // SAPbobsCOM.BoYesNoEnum and never this layer's type.
                depreciationtype.IncludePreviousDepreciationInCapitalizationPeriod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// No setter is declared, so this interface only lets callers read the value.
        /// </summary>
        public int DeltaCoefficient
        {
            get { return depreciationtype.DeltaCoefficient; }
        }

        /// <summary>
        /// The double passes straight through, with no range or sign check in this layer.
        /// </summary>
        public double MaximumDepreciableValue
        {
            get
            {
                return depreciationtype.MaximumDepreciableValue;
            }
            set
            {
                depreciationtype.MaximumDepreciableValue = value;
            }
        }

        public BoYesNoEnum FactorOnlyRelevantToFirstFiscalYear
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(depreciationtype.FactorOnlyRelevantToFirstFiscalYear);
            }
            set
            {
                depreciationtype.FactorOnlyRelevantToFirstFiscalYear = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The source and target period controls each have their own enum type, converted to and
        /// from its matching SAPbobsCOM counterpart.
        /// </summary>
        public TransferSourcePeriodControlEnum TransferSourcePeriodControl
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<TransferSourcePeriodControlEnum>(depreciationtype.TransferSourcePeriodControl);
            }
            set
            {
                depreciationtype.TransferSourcePeriodControl = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TransferSourcePeriodControlEnum>(value);
            }
        }

        public TransferTargetPeriodControlEnum TransferTargetPeriodControl
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<TransferTargetPeriodControlEnum>(depreciationtype.TransferTargetPeriodControl);
            }
            set
            {
                depreciationtype.TransferTargetPeriodControl = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TransferTargetPeriodControlEnum>(value);
            }
        }

        #endregion

    }
}
