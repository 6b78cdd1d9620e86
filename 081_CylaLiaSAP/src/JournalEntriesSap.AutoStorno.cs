/*
 * Exposes journal-entry header fields through the CylaLia journal entries interface by reading and
 * writing them directly on the wrapped `journalentries` SAPbobsCOM object held elsewhere in this
 * partial class. The yes/no fields pass through Wrapper.ConvertEnum in both directions, so callers
 * only see the BaseLayer enum and the COM object only receives its own enum type.
 */
namespace CylaLia.SAP
{
    using System;

    using global::SAPbobsCOM;

    using global::CylaLia.BaseLayer;
    using global::CylaLia.BaseLayer.DI;
    using global::CylaLia.SAP.BaseCom;
    using global::CylaLia.SAP.Wrapper;

    using JournalEntriesSapInterface = global::CylaLia.BaseLayer.DI.JournalEntries;

    partial class JournalEntriesSap : BaseCOMBridge, JournalEntriesSapInterface
    {
        #region Wrapped Properties

        public string Indicator
        {
            get
            {
                return this.journalentries.Indicator;
            }
            set
            {
                this.journalentries.Indicator = value;
            }
        }

        public global::CylaLia.BaseLayer.DI.BoYesNoEnum UseAutoStorno
        {
            get
            {
                // The COM value is boxed to object so the generic ConvertEnum can accept it, and
                // the type argument names the BaseLayer enum to return.
                return Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.journalentries.UseAutoStorno);
            }
            set
            {
                // Setting converts the other way, to the SAPbobsCOM enum, before assigning;
                // StampTax repeats this same pattern.
                this.journalentries.UseAutoStorno = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }

        public DateTime StornoDate
        {
            get
            {
                return this.journalentries.StornoDate;
            }
            set
            {
                this.journalentries.StornoDate = value;
            }
        }

        /// <summary>
        /// There is no setter, so callers can only read whatever count the wrapped object reports.
        /// </summary>
        public int Count
        {
            get
            {
                return this.journalentries.Count;
            }
        }

        public DateTime VatDate
        {
            get
            {
                return this.journalentries.VatDate;
            }
            set
            {
                this.journalentries.VatDate = value;
            }
        }

        public int Series
        {
            get
            {
                return this.journalentries.Series;
            }
            set
            {
                this.journalentries.Series = value;
            }
        }

        public global::CylaLia.BaseLayer.DI.BoYesNoEnum StampTax
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.journalentries.StampTax);
            }
            set
            {
                this.journalentries.StampTax = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }


        #endregion
    }
}
