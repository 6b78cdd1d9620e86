/*
 * Exposes tax- and usage-related fields of the wrapped document_lines object through the
 * Document_Lines interface. String and double values pass straight through to document_lines,
 * while enum values are translated between the BaseLayer.DI enums and the SAPbobsCOM enums with
 * Wrapper.ConvertEnum.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines
    {
        public string CFOPCode
        {
            get { return document_lines.CFOPCode; }
            set { document_lines.CFOPCode = value; }
        }

        public string CSTCode
        {
            get { return document_lines.CSTCode; }
            set { document_lines.CSTCode = value; }
        }

        public string Usage
        {
            get { return document_lines.Usage; }
            set { document_lines.Usage = value; }
        }

        /// <summary>
        /// The getter and setter convert in opposite directions, so a value written and then read
        /// back passes through ConvertEnum twice.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum TaxOnly
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(document_lines.TaxOnly); }
            set { document_lines.TaxOnly = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// The three TaxBeforeDPM properties have no setter, so callers can only read these values
        /// from document_lines.
        /// </summary>
        public double TaxBeforeDPM
        {
            get { return document_lines.TaxBeforeDPM; }
        }

        public double TaxBeforeDPMFC
        {
            get { return document_lines.TaxBeforeDPMFC; }
        }

        public double TaxBeforeDPMSC
        {
            get { return document_lines.TaxBeforeDPMSC; }
        }

        /// <summary>
        /// Uses the same two-way ConvertEnum mapping as TaxOnly, applied to the transaction-type
        /// enums.
        /// </summary>
        public BaseLayer.DI.BoTransactionTypeEnum TransactionType
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoTransactionTypeEnum>(document_lines.TransactionType); }
            set { document_lines.TransactionType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTransactionTypeEnum>(value); }
        }
    }
}
