/*
 * Exposes the VAT fields and system-currency amounts of a journal entry line through the BaseLayer
 * JournalEntries_Lines interface, with each getter and setter here reading or writing the
 * same-named property of the wrapped journalentries_lines object. Nothing is cached or checked, so
 * each read shows the wrapped object's current state and each write goes straight to it.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer.DI;
    using System;
    using PostSharp.Patterns.Diagnostics;
    
    
    internal partial class JournalEntries_LinesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries_Lines
    {
        
        /// <summary>
        /// Doubles pass through unchanged in both directions, with no rounding or currency
        /// conversion applied here.
        /// </summary>
        public double CreditSys
        {
            get
            {
                return this.journalentries_lines.CreditSys;
            }
            set
            {
                this.journalentries_lines.CreditSys = value;
            }
        }
        
        public System.DateTime VatDate
        {
            get
            {
                return this.journalentries_lines.VatDate;
            }
            set
            {
                this.journalentries_lines.VatDate = value;
            }
        }
        
        /// <summary>
        /// The two BoYesNoEnum types are distinct, so both directions go through
        /// Wrapper.ConvertEnum: to the BaseLayer enum on read and to the SAPbobsCOM enum on write.
        /// </summary>
        public BoYesNoEnum VatLine
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.journalentries_lines.VatLine);
            }
            set
            {
                this.journalentries_lines.VatLine = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        
        public double SystemBaseAmount
        {
            get
            {
                return this.journalentries_lines.SystemBaseAmount;
            }
            set
            {
                this.journalentries_lines.SystemBaseAmount = value;
            }
        }
        
        public double VatAmount
        {
            get
            {
                return this.journalentries_lines.VatAmount;
            }
            set
            {
                this.journalentries_lines.VatAmount = value;
            }
        }
        
        public double SystemVatAmount
        {
            get
            {
                return this.journalentries_lines.SystemVatAmount;
            }
            set
            {
                this.journalentries_lines.SystemVatAmount = value;
            }
        }
    }
}
