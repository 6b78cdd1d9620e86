/*
 * Exposes five business-partner settings of the base-layer BusinessPartners interface by reading
 * and writing the same-named members of the SAPbobsCOM object held in the businesspartners field.
 * Nothing is cached, so each get and set goes straight to that object. The two yes/no properties
 * convert between the base-layer and SAPbobsCOM BoYesNoEnum types on every access through
 * Wrapper.ConvertEnum, while the three string properties pass values through as they are.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer.DI;

    internal partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners
    {
        /// <summary>
        /// The getter and setter convert in opposite directions, so a value set here reads back
        /// through both conversions.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum AccrualCriteria
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.businesspartners.AccrualCriteria);
            }

            set
            {
                this.businesspartners.AccrualCriteria = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Strings, null included, reach the COM object unchanged, with no check made here.
        /// </summary>
        public string WTCode
        {
            get
            {
                return this.businesspartners.WTCode;
            }

            set
            {
                this.businesspartners.WTCode = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum DeferredTax
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.businesspartners.DeferredTax);
            }

            set
            {
                this.businesspartners.DeferredTax = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string BillToBuildingFloorRoom
        {
            get
            {
                return this.businesspartners.BillToBuildingFloorRoom;
            }

            set
            {
                this.businesspartners.BillToBuildingFloorRoom = value;
            }
        }

        public string DownPaymentClearAct
        {
            get
            {
                return this.businesspartners.DownPaymentClearAct;
            }

            set
            {
                this.businesspartners.DownPaymentClearAct = value;
            }
        }
    }

}
