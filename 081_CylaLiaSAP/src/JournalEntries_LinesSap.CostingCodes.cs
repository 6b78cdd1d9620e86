/*
 * Exposes journal-line values by forwarding each property to the same-named member of the object
 * held in journalentries_lines. Getters read and setters write that object directly, with no
 * checks, conversion or caching, so a value read back is whatever the wrapped object holds at that
 * moment.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;

    internal partial class JournalEntries_LinesSap : BaseCOMBridge, JournalEntries_Lines
    {
        public double GrossValue
        {
            get => this.journalentries_lines.GrossValue; set
            {
                this.journalentries_lines.GrossValue = value;
            }
        }

        public string AdditionalReference
        {
            get => this.journalentries_lines.AdditionalReference; set
            {
                this.journalentries_lines.AdditionalReference = value;
            }
        }

        /// <summary>
        /// CheckAbs has only a getter, so callers can read it but cannot assign it through this
        /// wrapper.
        /// </summary>
        public int CheckAbs => this.journalentries_lines.CheckAbs;

        /// <summary>
        /// CostingCode2 through CostingCode4 pass strings through unchanged, so a null or empty
        /// value is handed to the wrapped object as it is.
        /// </summary>
        public string CostingCode2
        {
            get => this.journalentries_lines.CostingCode2; set
            {
                this.journalentries_lines.CostingCode2 = value;
            }
        }

        public string CostingCode3
        {
            get => this.journalentries_lines.CostingCode3; set
            {
                this.journalentries_lines.CostingCode3 = value;
            }
        }

        public string CostingCode4
        {
            get => this.journalentries_lines.CostingCode4; set
            {
                this.journalentries_lines.CostingCode4 = value;
            }
        }

        public string TaxCode
        {
            get => this.journalentries_lines.TaxCode; set
            {
                this.journalentries_lines.TaxCode = value;
            }
        }
    }
}
