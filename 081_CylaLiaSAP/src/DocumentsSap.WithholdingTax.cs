/*
 * Exposes the wrapped documents object's withholding tax, equalization tax, installment and VAT
 * date values through the base-layer Documents interface. Each property reads from or writes to
 * the shared documents field directly. Only the two yes/no properties convert a value: between the
 * base-layer BoYesNoEnum and SAPbobsCOM.BoYesNoEnum, via Wrapper.ConvertEnum. The computed amounts
 * have getters only, and every setter is marked with the Log attribute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        public string TaxExemptionLetterNum
        {
            get { return documents.TaxExemptionLetterNum; }
            // Log sits on the setter only, so writes are logged through PostSharp and reads are
            // not; every settable property in this file follows that pattern.
            [Log]
            set { documents.TaxExemptionLetterNum = value; }
        }

        /// <summary>
        /// There is no setter, so callers cannot write this amount through the interface; it is
        /// always read from the wrapped document.
        /// </summary>
        public double WTApplied
        {
            get { return documents.WTApplied; }
        }

        public double WTAppliedFC
        {
            get { return documents.WTAppliedFC; }
        }

        public BoYesNoEnum BillOfExchangeReserved
        {
            // ConvertEnum maps the wrapped object's yes/no value to the base-layer enum. This
            // property has no setter, so it cannot be changed here.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.BillOfExchangeReserved); }
        }

        public string AgentCode
        {
            get { return documents.AgentCode; }
            [Log]
            set { documents.AgentCode = value; }
        }

        public double WTAppliedSC
        {
            get { return documents.WTAppliedSC; }
        }

        public double TotalEqualizationTax
        {
            get { return documents.TotalEqualizationTax; }
        }

        public double TotalEqualizationTaxFC
        {
            get { return documents.TotalEqualizationTaxFC; }
        }

        public double TotalEqualizationTaxSC
        {
            get { return documents.TotalEqualizationTaxSC; }
        }

        /// <summary>
        /// The count is passed straight through with no range check; zero or negative values reach
        /// the wrapped object unchanged.
        /// </summary>
        public int NumberOfInstallments
        {
            get { return documents.NumberOfInstallments; }
            [Log]
            set { documents.NumberOfInstallments = value; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ApplyTaxOnFirstInstallment
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.ApplyTaxOnFirstInstallment); }
            // The setter converts in the opposite direction, to SAPbobsCOM.BoYesNoEnum, before
            // assigning, mirroring the getter.
            [Log]
            set { documents.ApplyTaxOnFirstInstallment = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public double WTNonSubjectAmount
        {
            get { return documents.WTNonSubjectAmount; }
        }

        public double WTNonSubjectAmountSC
        {
            get { return documents.WTNonSubjectAmountSC; }
        }

        public double WTNonSubjectAmountFC
        {
            get { return documents.WTNonSubjectAmountFC; }
        }

        public double WTExemptedAmount
        {
            get { return documents.WTExemptedAmount; }
        }

        public double WTExemptedAmountSC
        {
            get { return documents.WTExemptedAmountSC; }
        }

        public double WTExemptedAmountFC
        {
            get { return documents.WTExemptedAmountFC; }
        }

        public double BaseAmountSC
        {
            get { return documents.BaseAmountSC; }
        }

        public double BaseAmountFC
        {
            get { return documents.BaseAmountFC; }
        }

        public double WTAmountFC
        {
            get { return documents.WTAmountFC; }
        }

        public double WTAmountSC
        {
            get { return documents.WTAmountSC; }
        }

        public double BaseAmount
        {
            get { return documents.BaseAmount; }
        }

        public double WTAmount
        {
            get { return documents.WTAmount; }
        }

        /// <summary>
        /// The DateTime is passed through as is; its Kind and time zone are not converted in either
        /// direction.
        /// </summary>
        public DateTime VatDate
        {
            get { return documents.VatDate; }
            [Log]
            set { documents.VatDate = value; }
        }
    }
}
