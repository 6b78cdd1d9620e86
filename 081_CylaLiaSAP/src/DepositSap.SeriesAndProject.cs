/*
 * Exposes the reconciliation flag, voucher account, entry number, series, project and distribution
 * rules of the wrapped deposit object as properties. Each accessor reads or writes the matching
 * member of the deposit field directly, so values pass through without validation or caching.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class DepositSap : BaseCOMBridge, Deposit
    {
        /// <summary>
        /// Converts between the wrapper's yes/no enum and the SAPbobsCOM enum on every get and set,
        /// so callers of this property work only with the wrapper enum.
        /// </summary>
        public BoYesNoEnum ReconcileAfterDeposit
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(deposit.ReconcileAfterDeposit);
            }
            set
            {
                deposit.ReconcileAfterDeposit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string VoucherAccount
        {
            get
            {
                return deposit.VoucherAccount;
            }
            set
            {
                deposit.VoucherAccount = value;
            }
        }

        /// <summary>
        /// Has only a getter, so this type offers no way to change the entry number.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return deposit.AbsEntry;
            }
        }

        public int Series
        {
            get
            {
                return deposit.Series;
            }
            set
            {
                deposit.Series = value;
            }
        }
        public string Project
        {
            get
            {
                return deposit.Project;
            }
            set
            {
                deposit.Project = value;
            }
        }
        /// <summary>
        /// The first and second distribution rules map to separate deposit members, and each setter
        /// writes only its own member.
        /// </summary>
        public string DistributionRule
        {
            get
            {
                return deposit.DistributionRule;
            }
            set
            {
                deposit.DistributionRule = value;
            }
        }
        public string DistributionRule2
        {
            get
            {
                return deposit.DistributionRule2;
            }
            set
            {
                deposit.DistributionRule2 = value;
            }
        }
    }
}
