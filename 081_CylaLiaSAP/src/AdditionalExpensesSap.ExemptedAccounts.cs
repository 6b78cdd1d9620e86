/*
 * Exposes one slice of an additional-expense record by forwarding each property to the wrapped
 * SAPbobsCOM object held in the additionalexpenses field. Enum values are converted between the
 * CylaLia and SAPbobsCOM types on every read and write, while strings and numbers pass through
 * unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class AdditionalExpensesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdditionalExpenses, IBaseSap
    {
        /// <summary>
        /// Both accessors route through Wrapper.ConvertEnum, which maps between the
        /// CylaLia.BaseLayer.DI enum and the SAPbobsCOM enum of the same name, so the two layers'
        /// values must stay aligned.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoAeDistMthd DistributionMethod { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoAeDistMthd>(this.additionalexpenses.DistributionMethod); set => this.additionalexpenses.DistributionMethod = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAeDistMthd>(value); }
        /// <summary>
        /// The same two-way conversion applies here, so the BoYesNoEnum values must also match
        /// across both layers.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Includein1099 { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.additionalexpenses.Includein1099); set => this.additionalexpenses.Includein1099 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        /// <summary>
        /// Nothing is checked or converted; the assigned string goes straight to the COM object.
        /// </summary>
        public string FreightOffsetAccount { get => this.additionalexpenses.FreightOffsetAccount; set => additionalexpenses.FreightOffsetAccount = value; }

        /// <summary>
        /// Only getters are exposed for these two, so callers can read them but not assign them
        /// through this class.
        /// </summary>
        public string WTLiable => this.additionalexpenses.WTLiable;
        public int ExpensCode => this.additionalexpenses.ExpensCode;

        /// <summary>
        /// Both exempted-account strings are forwarded unchanged, without validation.
        /// </summary>
        public string ExpenseExemptedAccount { get => this.additionalexpenses.ExpenseExemptedAccount; set => this.additionalexpenses.ExpenseExemptedAccount = value; }
        public string RevenuesExemptedAccount { get => this.additionalexpenses.RevenuesExemptedAccount; set => this.additionalexpenses.RevenuesExemptedAccount = value; }
    }
}
