/*
 * Presents journal entry header fields of a SAP Business One DI API object, held in the
 * journalentries field, through the base-layer JournalEntries interface. Plain-typed properties
 * read and write that object directly. The yes/no and print-status properties pass each value
 * through Wrapper.ConvertEnum: into the base-layer enum on get, and into the SAPbobsCOM enum on
 * set. Properties with only a getter expose values that callers cannot assign through this class.
 */
using System;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class JournalEntriesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries
    {
        public DateTime DueDate
        {
            get
            {
                return journalentries.DueDate;
            }
            set
            {
                journalentries.DueDate = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum AutoVAT
        {
            get
            {
                // Reads convert the COM enum into the base-layer enum, and the setter converts the
                // other way, so callers of the interface never handle SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(journalentries.AutoVAT);
            }
            set
            {
                journalentries.AutoVAT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// Has no setter, so the value always comes from the underlying object.
        /// </summary>
        public int Number
        {
            get
            {
                return journalentries.Number;
            }
        }
        public int FolioNumber
        {
            get
            {
                return journalentries.FolioNumber;
            }
        }
        public string FolioPrefixString
        {
            get
            {
                return journalentries.FolioPrefixString;
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum ReportEU
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(journalentries.ReportEU);
            }
            set
            {
                journalentries.ReportEU = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum Report347
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(journalentries.Report347);
            }
            set
            {
                journalentries.Report347 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public CylaLia.BaseLayer.DI.PrintStatusEnum Printed
        {
            get
            {
                // Printed has only a getter, so this class gives no way to change the print
                // status.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.PrintStatusEnum>(journalentries.Printed);
            }
        }
        public int LocationCode
        {
            get
            {
                // Passed through as a plain int in both directions, with no conversion or range
                // check here.
                return journalentries.LocationCode;
            }
            set
            {
                journalentries.LocationCode = value;
            }
        }
        public int Original
        {
            get
            {
                return journalentries.Original;
            }
        }
        public string BaseReference
        {
            get
            {
                return journalentries.BaseReference;
            }
        }
    }
}
