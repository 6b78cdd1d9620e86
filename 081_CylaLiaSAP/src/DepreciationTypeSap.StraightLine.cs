/*
 * Exposes a depreciation type's straight-line and validity settings by passing each get and set
 * straight through to the wrapped depreciationtype object, with no checks or caching, so a read
 * returns that object's current value. Only the calculation method is translated, between the
 * base-layer enum and the SAPbobsCOM enum.
 */
using System;
using WrapTypes = SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class DepreciationTypeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DepreciationType
    {
        public double PercentageOfDepreciationReversedInRetirementYear
        {
            get { return depreciationtype.PercentageOfDepreciationReversedInRetirementYear; }
            set { depreciationtype.PercentageOfDepreciationReversedInRetirementYear = value; }
        }

        public DateTime ValidFrom
        {
            get { return depreciationtype.ValidFrom; }
            set { depreciationtype.ValidFrom = value; }
        }

        public DateTime ValidTo
        {
            get { return depreciationtype.ValidTo; }
            set { depreciationtype.ValidTo = value; }
        }

        public CylaLia.BaseLayer.DI.StraightLineCalculationMethodEnum StraightLineCalculationMethod
        {
            // Reading converts the SAPbobsCOM value into the base-layer enum, and the setter below
            // converts back, so both directions depend on Wrapper.ConvertEnum.
            get { return Wrapper.Wrapper.ConvertEnum<StraightLineCalculationMethodEnum>(depreciationtype.StraightLineCalculationMethod); }
            set { depreciationtype.StraightLineCalculationMethod = Wrapper.Wrapper.ConvertEnum<WrapTypes.StraightLineCalculationMethodEnum>(value); }
        }

        public double StraightLinePercentage
        {
            get { return depreciationtype.StraightLinePercentage; }
            set { depreciationtype.StraightLinePercentage = value; }
        }
    }
}
