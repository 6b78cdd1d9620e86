/*
 * Exposes part of an SAP depreciation type through the layer's own interface by passing each
 * property through to the wrapped `depreciationtype` COM object. Enum properties are translated
 * both ways with `Wrapper.ConvertEnum`, between the layer's enums and the matching `SAPbobsCOM`
 * enums. The level collection is wrapped lazily and recorded in the shared `disposables` list.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DepreciationTypeSap : BaseCOMBridge, DepreciationType, IBaseSap
    {
        /// <summary>
        /// The getter converts the COM yes/no value to the layer's enum, and the setter converts
        /// back, writing straight to the COM object with no caching.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum ManualDepreciationReduceDepreciationBase
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(depreciationtype.ManualDepreciationReduceDepreciationBase); }
            set { depreciationtype.ManualDepreciationReduceDepreciationBase = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public DepreciationLevelCollection DepreciationLevelCollection
        {
            get
            {
                // The wrapper is built on first access and cached, so repeated reads return the
                // same instance and add only one disposal entry.
                if (depreciationlevelcollection == null)
                {
                    depreciationlevelcollection = Wrapper.Wrapper.GetWrapper(depreciationtype.DepreciationLevelCollection, this);
                    // The descriptor pairs the wrapper with a delegate that re-reads the live COM
                    // collection and with the property name.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = depreciationlevelcollection,
                        GetOriginSAPValueMethod = () => depreciationtype.DepreciationLevelCollection,
                        NameProperty = "DepreciationLevelCollection"
                    }
                   );
                }
                return depreciationlevelcollection;
            }
        }

        /// <summary>
        /// A plain double pass-through with no conversion or range check.
        /// </summary>
        public double SpecialDepreciationMaximumAmount
        {
            get { return depreciationtype.SpecialDepreciationMaximumAmount; }
            set { depreciationtype.SpecialDepreciationMaximumAmount = value; }
        }

        /// <summary>
        /// Same two-way enum translation as the other enum properties.
        /// </summary>
        public SpecialDepreciationMaximumFlagEnum SpecialDepreciationMaximumFlag
        {
            get { return Wrapper.Wrapper.ConvertEnum<SpecialDepreciationMaximumFlagEnum>(depreciationtype.SpecialDepreciationMaximumFlag); }
            set { depreciationtype.SpecialDepreciationMaximumFlag = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SpecialDepreciationMaximumFlagEnum>(value); }
        }

        public CalculationBaseEnum CalculationBase
        {
            get { return Wrapper.Wrapper.ConvertEnum<CalculationBaseEnum>(depreciationtype.CalculationBase); }
            set { depreciationtype.CalculationBase = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CalculationBaseEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum DepreciationEndAtLastFullYear
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(depreciationtype.DepreciationEndAtLastFullYear); }
            set { depreciationtype.DepreciationEndAtLastFullYear = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
