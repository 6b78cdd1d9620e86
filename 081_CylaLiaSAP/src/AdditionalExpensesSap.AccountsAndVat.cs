/*
 * Exposes the account, tax-liability, fixed-amount and tax-code values of an additional-expense
 * record through the AdditionalExpenses interface, each property reading or writing the same-named
 * member of the additionalexpenses field. Nothing is cached here, so every get reflects the
 * field's current state and every set goes straight to it. Only TaxLiable needs a conversion,
 * between the interface's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPCOMWrapper = SAPbobsCOM;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class AdditionalExpensesSap : BaseCOMBridge, AdditionalExpenses
    {
        /// <summary>
        /// Expense Account
        /// </summary>
        public string ExpenseAccount
        {
            get
            {
                return additionalexpenses.ExpenseAccount;
            }

            set
            {
                additionalexpenses.ExpenseAccount = value;
            }
        }
        /// <summary>
        /// Tax Liable
        /// </summary>
        public BoYesNoEnum TaxLiable
        {
            get
            {
                // ConvertEnum is given the field's value boxed as object and returns the
                // wrapper-side BoYesNoEnum; the setter uses the same helper for the opposite
                // direction.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)additionalexpenses.TaxLiable);
            }

            set
            {
                // The target type is written out in full because the unqualified BoYesNoEnum here
                // is the wrapper's own enum, not the SAPbobsCOM one.
                additionalexpenses.TaxLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }
        /// <summary>
        /// Fixed Amount (Revenues)
        /// </summary>
        public double FixedAmountRevenues
        {
            get
            {
                return additionalexpenses.FixedAmountRevenues;
            }

            set
            {
                // Amounts pass through unchecked, so negative or non-finite doubles reach the
                // field as given.
                additionalexpenses.FixedAmountRevenues = value;
            }
        }
        /// <summary>
        /// Fixed Amount (Expenses)
        /// </summary>
        public double FixedAmountExpenses
        {
            get
            {
                return additionalexpenses.FixedAmountExpenses;
            }

            set
            {
                additionalexpenses.FixedAmountExpenses = value;
            }
        }
        /// <summary>
        /// Tax Code - Revenues
        /// </summary>
        public string OutputVATGroup
        {
            get
            {
                return additionalexpenses.OutputVATGroup;
            }

            set
            {
                // Tax codes are stored as given, with no lookup against existing codes; null or
                // empty strings also pass through unchanged.
                additionalexpenses.OutputVATGroup = value;
            }
        }
        /// <summary>
        /// Tax Code - Expenses
        /// </summary>
        public string InputVATGroup
        {
            get
            {
                return additionalexpenses.InputVATGroup;
            }

            set
            {
                additionalexpenses.InputVATGroup = value;
            }
        }
    }
}
