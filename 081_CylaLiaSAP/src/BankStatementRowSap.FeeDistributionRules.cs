/*
 * Exposes a bank statement row's five fee distribution rule slots, its BP BIC/SWIFT code and its
 * source by passing every get and set straight to the bankstatementrow field of this partial
 * class. No value is checked, copied or cached here, so each access reads or writes the wrapped
 * row at that moment.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;

    internal partial class BankStatementRowSap : BaseCOMBridge, BankStatementRow
    {
        /// <summary>
        /// All five rule slots work the same way: a written string reaches the wrapped row
        /// unchanged by this code.
        /// </summary>
        public string FeeDistributionRule
        {
            get
            {
                return bankstatementrow.FeeDistributionRule;
            }

            set
            {
                bankstatementrow.FeeDistributionRule = value;
            }
        }

        public string FeeDistributionRule2
        {
            get
            {
                return bankstatementrow.FeeDistributionRule2;
            }

            set
            {
                bankstatementrow.FeeDistributionRule2 = value;
            }
        }

        public string FeeDistributionRule3
        {
            get
            {
                return bankstatementrow.FeeDistributionRule3;
            }

            set
            {
                bankstatementrow.FeeDistributionRule3 = value;
            }
        }

        public string FeeDistributionRule4
        {
            get
            {
                return bankstatementrow.FeeDistributionRule4;
            }

            set
            {
                bankstatementrow.FeeDistributionRule4 = value;
            }
        }

        public string FeeDistributionRule5
        {
            get
            {
                return bankstatementrow.FeeDistributionRule5;
            }

            set
            {
                bankstatementrow.FeeDistributionRule5 = value;
            }
        }

        /// <summary>
        /// No format check is made on the code here.
        /// </summary>
        public string BPBICSwiftCode
        {
            get
            {
                return bankstatementrow.BPBICSwiftCode;
            }

            set
            {
                bankstatementrow.BPBICSwiftCode = value;
            }
        }

        /// <summary>
        /// Read-only; the wrapped row's value is mapped through Wrapper.ConvertEnum, so callers
        /// always get BankStatementRowSourceEnum.
        /// </summary>
        public BankStatementRowSourceEnum Source
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BankStatementRowSourceEnum>(bankstatementrow.Source);
            }
        }
    }
}
