/*
 * Exposes five business-partner settings of the CylaLia DI interface by forwarding each property
 * to the businesspartners field. Enum-typed properties cross between the CylaLia.BaseLayer.DI
 * enums and the SAPbobsCOM enums through Wrapper.ConvertEnum on every get and set. Nothing is
 * cached here, so reads return the field's current values.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP {
    internal partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners {
        public CylaLia.BaseLayer.DI.AssesseeTypeEnum TypeReport {
            get {
                // The generic argument picks the target type: the CylaLia enum when reading, the
                // SAPbobsCOM enum in the setter.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AssesseeTypeEnum>(businesspartners.TypeReport);
            }
            set {
                businesspartners.TypeReport = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssesseeTypeEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ThresholdOverlook {
            get {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(businesspartners.ThresholdOverlook);
            }
            set {
                businesspartners.ThresholdOverlook = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum SurchargeOverlook {
            get {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(businesspartners.SurchargeOverlook);
            }
            set {
                businesspartners.SurchargeOverlook = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The account string passes through unchanged both ways, with no conversion or checking
        /// here.
        /// </summary>
        public String DownPaymentInterimAccount {
            get {
                return businesspartners.DownPaymentInterimAccount;
            }
            set {
                businesspartners.DownPaymentInterimAccount = value;
            }
        }

        /// <summary>
        /// Uses the same yes/no conversion as the two overlook flags above.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum HierarchicalDeduction {
            get {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(businesspartners.HierarchicalDeduction);
            }
            set {
                businesspartners.HierarchicalDeduction = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

    }
}
