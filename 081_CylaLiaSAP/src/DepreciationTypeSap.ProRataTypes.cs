/*
 * Exposes the pro-rata and period-control settings of a depreciation type as BaseLayer.DI enums,
 * backed by the SAPbobsCOM object in depreciationtype. Each getter reads the COM value and
 * converts it with Wrapper.Wrapper.ConvertEnum. Each setter converts the other way and assigns it
 * directly, so nothing is cached here and every read returns the COM object's current value.
 */
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class DepreciationTypeSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.DepreciationType
    {
        public BaseLayer.DI.SubsequentAcquisitionPeriodControlEnum SubsequentAcquisitionPeriodControl
        {
            get
            {
                // The generic argument picks the target enum. This getter does no validation of
                // its own, so how an unmappable COM value is handled is left entirely to
                // ConvertEnum.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.SubsequentAcquisitionPeriodControlEnum>(depreciationtype.SubsequentAcquisitionPeriodControl);
            }
            set
            {
                // The value is passed on unchecked and assigned to the COM object as converted.
                // Nothing here persists the change to the database.
                depreciationtype.SubsequentAcquisitionPeriodControl = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SubsequentAcquisitionPeriodControlEnum>(value);
            }
        }

        public BaseLayer.DI.RetirementPeriodControlEnum RetirementPeriodControl
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.RetirementPeriodControlEnum>(depreciationtype.RetirementPeriodControl);
            }
            set
            {
                depreciationtype.RetirementPeriodControl = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RetirementPeriodControlEnum>(value);
            }
        }

        /// <summary>
        /// Acquisition, subsequent acquisition and retirement each have a separate pro-rata type.
        /// Setting one leaves the other two unchanged.
        /// </summary>
        public BaseLayer.DI.AcquisitionProRataTypeEnum AcquisitionProRataType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.AcquisitionProRataTypeEnum>(depreciationtype.AcquisitionProRataType);
            }
            set
            {
                depreciationtype.AcquisitionProRataType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AcquisitionProRataTypeEnum>(value);
            }
        }

        public BaseLayer.DI.SubsequentAcquisitionProRataTypeEnum SubsequentAcquisitionProRataType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.SubsequentAcquisitionProRataTypeEnum>(depreciationtype.SubsequentAcquisitionProRataType);
            }
            set
            {
                depreciationtype.SubsequentAcquisitionProRataType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SubsequentAcquisitionProRataTypeEnum>(value);
            }
        }

        public BaseLayer.DI.RetirementProRataTypeEnum RetirementProRataType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.RetirementProRataTypeEnum>(depreciationtype.RetirementProRataType);
            }
            set
            {
                // Like the other setters, this replaces the COM field at once with no side effects
                // beyond the assignment.
                depreciationtype.RetirementProRataType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RetirementProRataTypeEnum>(value);
            }
        }
    }
}
