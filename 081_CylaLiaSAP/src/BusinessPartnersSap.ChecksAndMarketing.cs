/*
 * Exposes check-endorsement, marketing-block, agent and e-document settings of a wrapped SAP
 * business partner. Enum values are converted between the wrapper's enums and the SAPbobsCOM ones
 * on each read and write. The marketing-contents collection is wrapped once and registered for
 * disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using System.Runtime.CompilerServices;

namespace CylaLia.SAP

{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BaseLayer.DI.BusinessPartners
    {
        /// <summary>
        /// Reads convert the COM value to the wrapper enum and writes convert back, with nothing
        /// cached.
        /// </summary>
        public BoYesNoEnum EndorsableChecksFromBP { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.EndorsableChecksFromBP); set => businesspartners.EndorsableChecksFromBP = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum AcceptsEndorsedChecks { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.AcceptsEndorsedChecks); set => businesspartners.AcceptsEndorsedChecks = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum BlockSendingMarketingContent { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.BlockSendingMarketingContent); set => businesspartners.BlockSendingMarketingContent = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// The wrapper is built only on first access and then cached in the field, so its disposal
        /// descriptor is added once. The descriptor's callback re-reads the underlying COM
        /// property.
        /// </summary>
        public BPBlockSendingMarketingContents BPBlockSendingMarketingContents { get { if (bpblocksendingmarketingcontents == null) { bpblocksendingmarketingcontents = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPBlockSendingMarketingContents>(businesspartners.BPBlockSendingMarketingContents, this); disposables.Add(new DisposeDecriptor() { BaseObject = bpblocksendingmarketingcontents, GetOriginSAPValueMethod = new Func<object>(() => { return businesspartners.BPBlockSendingMarketingContents; }), NameProperty = "BPBlockSendingMarketingContents" }); } return bpblocksendingmarketingcontents; } }
        public string AgentCode { get => businesspartners.AgentCode; set => businesspartners.AgentCode = value; }
        /// <summary>
        /// Uses the same two-way conversion as the check flags, applied to the e-document
        /// generation enum.
        /// </summary>
        public EDocGenerationTypeEnum EDocGenerationType { get => Wrapper.Wrapper.ConvertEnum<EDocGenerationTypeEnum>(businesspartners.EDocGenerationType); set => businesspartners.EDocGenerationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EDocGenerationTypeEnum>(value); }
    }
}
