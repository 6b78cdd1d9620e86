/*
 * Forwards tax, location, costing and withholding fields of a journal entry line to the wrapped
 * SAPbobsCOM line object in journalentries_lines, so callers work through the DI interface instead
 * of the COM type. Enum-typed properties pass through Wrapper.Wrapper.ConvertEnum on both get and
 * set.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class JournalEntries_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries_Lines
    {
        /// <summary>
        /// The getter converts to the interface enum and the setter to the SAPbobsCOM enum; the
        /// type argument picks the direction.
        /// </summary>
        public BoTaxPostAccEnum TaxPostAccount { get => Wrapper.Wrapper.ConvertEnum<BoTaxPostAccEnum>(journalentries_lines.TaxPostAccount); set => journalentries_lines.TaxPostAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTaxPostAccEnum>(value); }
        public int LocationCode { get => journalentries_lines.LocationCode; set => journalentries_lines.LocationCode = value; }
        public string CostingCode5 { get => journalentries_lines.CostingCode5; set => journalentries_lines.CostingCode5 = value; }
        /// <summary>
        /// These tax amounts have only getters, so callers can read them through this interface but
        /// never set them.
        /// </summary>
        public double EqualizationTaxAmount => journalentries_lines.EqualizationTaxAmount;
        public double SystemEqualizationTaxAmount => journalentries_lines.SystemEqualizationTaxAmount;
        public double TotalTax => journalentries_lines.TotalTax;
        public double SystemTotalTax => journalentries_lines.SystemTotalTax;
        public BoYesNoEnum WTLiable { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries_lines.WTLiable); set => journalentries_lines.WTLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum WTRow { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries_lines.WTRow); set => journalentries_lines.WTRow = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
