/*
 * Forwards deposit properties to the underlying deposit object held by this bridge class.
 * Distribution rules, commission currency and BPLID pass straight through in both directions,
 * while commission and tax amounts are read-only. UserFields is wrapped only on first access and
 * registered in the disposables list so it can be tracked alongside other wrapped objects.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class DepositSap : BaseCOMBridge, Deposit
    {
        public string DistributionRule3
        {
            get
            {
                return deposit.DistributionRule3;
            }
            set
            {
                deposit.DistributionRule3 = value;
            }
        }

        public string DistributionRule4
        {
            get
            {
                return deposit.DistributionRule4;
            }
            set
            {
                deposit.DistributionRule4 = value;
            }
        }

        public string DistributionRule5
        {
            get
            {
                return deposit.DistributionRule5;
            }
            set
            {
                deposit.DistributionRule5 = value;
            }
        }

        public string CommissionCurrency
        {
            get
            {
                return deposit.CommissionCurrency;
            }
            set
            {
                deposit.CommissionCurrency = value;
            }
        }

        /// <summary>
        /// These four amounts have no setter, so callers can read them through this class but never
        /// assign them.
        /// </summary>
        public double CommissionSC => deposit.CommissionSC;

        public double CommissionFC => deposit.CommissionFC;

        public double TaxAmountSC => deposit.TaxAmountSC;

        public double TaxAmountFC => deposit.TaxAmountFC;

        public int BPLID
        {
            get
            {
                return deposit.BPLID;
            }
            set
            {
                deposit.BPLID = value;
            }
        }

        public Fields UserFields
        {
            get
            {
                // The wrapper is created once and then cached; without this check every read would
                // wrap again and add another descriptor to disposables.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(deposit.UserFields, this);
                    // The lambda re-reads deposit.UserFields each time it is invoked instead of
                    // holding the value read at wrapping time.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => deposit.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
    }
}
