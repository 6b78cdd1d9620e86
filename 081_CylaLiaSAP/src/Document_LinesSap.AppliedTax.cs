/*
 * Exposes correction-invoice, withholding and tax figures of a document line by forwarding each
 * property to the SAPbobsCOM line object held in document_lines. Enum properties are translated
 * through Wrapper.ConvertEnum in both directions between this layer's enums and the SAPbobsCOM
 * ones, while numeric values pass through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {
        /// <summary>
        /// Reads convert the COM enum into this layer's type, and writes convert back before
        /// assigning.
        /// </summary>
        public BoCorInvItemStatus CorrectionInvoiceItem
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoCorInvItemStatus>(document_lines.CorrectionInvoiceItem); }
            set
            {
                document_lines.CorrectionInvoiceItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCorInvItemStatus>(value);
            }
        }

        public double CorrInvAmountToStock
        {
            get { return document_lines.CorrInvAmountToStock; }
            set { document_lines.CorrInvAmountToStock = value; }
        }

        public double CorrInvAmountToDiffAcct
        {
            get { return document_lines.CorrInvAmountToDiffAcct; }
            set { document_lines.CorrInvAmountToDiffAcct = value; }
        }

        /// <summary>
        /// No setter, so applied tax in each currency variant can only be read through this
        /// wrapper.
        /// </summary>
        public double AppliedTax
        {
            get { return document_lines.AppliedTax; }
        }

        public double AppliedTaxFC
        {
            get { return document_lines.AppliedTaxFC; }
        }

        public double AppliedTaxSC
        {
            get { return document_lines.AppliedTaxSC; }
        }

        /// <summary>
        /// Same two-way enum conversion as CorrectionInvoiceItem, using the yes/no enum.
        /// </summary>
        public BoYesNoEnum WTLiable
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.WTLiable); }
            set { document_lines.WTLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// Equalization tax figures are read-only here.
        /// </summary>
        public double EqualizationTaxPercent
        {
            get { return document_lines.EqualizationTaxPercent; }
        }

        public double TotalEqualizationTaxFC
        {
            get { return document_lines.TotalEqualizationTaxFC; }
        }

        public double TotalEqualizationTaxSC
        {
            get { return document_lines.TotalEqualizationTaxSC; }
        }

        /// <summary>
        /// Unlike the other tax figures, the net tax amount can also be written.
        /// </summary>
        public double NetTaxAmount
        {
            get { return document_lines.NetTaxAmount; }
            set { document_lines.NetTaxAmount = value; }
        }
    }
}
