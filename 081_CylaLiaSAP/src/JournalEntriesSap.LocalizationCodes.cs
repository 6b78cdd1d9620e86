/*
 * Exposes localization fields of the wrapped journalentries object as properties of
 * JournalEntriesSap. Each property reads and writes that object directly, so this part keeps no
 * state of its own. Enum values pass through Wrapper.ConvertEnum between the local enum types and
 * the SAPbobsCOM ones.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using System.Diagnostics.CodeAnalysis;
    using CylaLia.SAP;
    using static CylaLia.SAP.Wrapper.Wrapper;
    using CylaLia.BaseLayer.DI;

    partial class JournalEntriesSap
    {
        /// <summary>
        /// Each enum property converts in both directions: the getter converts to the local type,
        /// and the setter converts to the SAPbobsCOM type before assigning.
        /// </summary>
        public BoYesNoEnum DeferredTax { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries.DeferredTax); set => journalentries.DeferredTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public OperationCodeTypeEnum OperationCode { get => Wrapper.Wrapper.ConvertEnum<OperationCodeTypeEnum>(journalentries.OperationCode); set => journalentries.OperationCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.OperationCodeTypeEnum>(value); }
        public ResidenceNumberTypeEnum ResidenceNumberType { get => Wrapper.Wrapper.ConvertEnum<ResidenceNumberTypeEnum>(journalentries.ResidenceNumberType); set => journalentries.ResidenceNumberType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResidenceNumberTypeEnum>(value); }
        public ECDPostingTypeEnum ECDPostingType { get => Wrapper.Wrapper.ConvertEnum<ECDPostingTypeEnum>(journalentries.ECDPostingType); set => journalentries.ECDPostingType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ECDPostingTypeEnum>(value); }

        /// <summary>
        /// The int is passed through unchanged, with no conversion.
        /// </summary>
        public int ExposedTransNumber { get => journalentries.ExposedTransNumber; set => journalentries.ExposedTransNumber = value; }
        /// <summary>
        /// This property and the ones below have getters only, so they show what the underlying
        /// object holds and cannot be set through this class.
        /// </summary>
        public string PointOfIssueCode { get => journalentries.PointOfIssueCode; }
        public FolioLetterEnum Letter { get => Wrapper.Wrapper.ConvertEnum<FolioLetterEnum>(journalentries.Letter); }
        public int FolioNumberFrom { get => journalentries.FolioNumberFrom; }
        public int FolioNumberTo { get => journalentries.FolioNumberTo; }
    }
}
