/*
 * Exposes five administration settings as properties that read and write straight through to the
 * admininfo object this partial class holds. The two yes/no flags are converted with
 * Wrapper.ConvertEnum between the local BoYesNoEnum and SAPbobsCOM.BoYesNoEnum in both directions,
 * while the three strings pass through unchanged. All ten accessors carry trace-level logging.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        /// <summary>
        /// The local and SAPbobsCOM enums are distinct types, so each direction needs its own
        /// ConvertEnum call.
        /// </summary>
        public BoYesNoEnum BlockPostingDateEditing
        {
            [Log(LogLevel.Trace)]
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BlockPostingDateEditing);
            }
            [Log(LogLevel.Trace)]
            set
            {
                admininfo.BlockPostingDateEditing = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// No check is made here, so a null or empty value goes straight to admininfo.
        /// </summary>
        public string DefaultWarehouse
        {
            [Log(LogLevel.Trace)]
            get
            {
                return admininfo.DefaultWarehouse;
            }
            [Log(LogLevel.Trace)]
            set
            {
                admininfo.DefaultWarehouse = value;
            }

        }

        /// <summary>
        /// Uses the same two-way enum conversion as BlockPostingDateEditing.
        /// </summary>
        public BoYesNoEnum BlockTaxDate
        {
            [Log(LogLevel.Trace)]
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BlockTaxDate);
            }
            [Log(LogLevel.Trace)]
            set
            {
                admininfo.BlockTaxDate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// Both tax definition strings are forwarded as-is, with any format rules left to
        /// admininfo.
        /// </summary>
        public string TaxDefinitionforVatitem
        {
            [Log(LogLevel.Trace)]
            get
            {
                return admininfo.TaxDefinitionforVatitem;
            }
            [Log(LogLevel.Trace)]
            set
            {
                admininfo.TaxDefinitionforVatitem = value;
            }
        }
        public string TaxDefinitionforVatservice
        {
            [Log(LogLevel.Trace)]
            get
            {
                return admininfo.TaxDefinitionforVatservice;
            }
            [Log(LogLevel.Trace)]
            set
            {
                admininfo.TaxDefinitionforVatservice = value;
            }
        }
    }
}
