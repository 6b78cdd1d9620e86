/*
 * Forwards each get and set of these properties to the underlying businesspartners object, so the
 * properties keep no state of their own.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners, IDisposable, IBaseSap
    {
        /// <summary>
        /// Enum values are mapped both ways through ConvertEnum: from the SAPbobsCOM enum on read,
        /// and back to it on write.
        /// </summary>
        public BoYesNoEnum CollectionAuthorization { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.CollectionAuthorization);
            set => businesspartners.CollectionAuthorization = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        /// <summary>
        /// String values pass straight through with no conversion or checks.
        /// </summary>
        public string DME { get => businesspartners.DME; set => businesspartners.DME = value; }
        public string InstructionKey { get => businesspartners.InstructionKey; set => businesspartners.InstructionKey = value; }
        public BoYesNoEnum SinglePayment { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.SinglePayment);
            set => businesspartners.SinglePayment = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public string ISRBillerID { get => businesspartners.ISRBillerID; set => businesspartners.ISRBillerID = value; }
    }

}
