/*
 * Exposes a chart-of-accounts entry's flags and hierarchy fields by reading and writing the
 * wrapped chartofaccounts object directly, so nothing is cached here. Yes/no flags are translated
 * between the wrapper's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum with ConvertEnum on each get and
 * set.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ChartOfAccountsSap : BaseCOMBridge, ChartOfAccounts
    {
        public BoYesNoEnum CashAccount
        {
            get { return chartofaccounts.CashAccount.ConvertEnum<BoYesNoEnum>(); }
            // The setter converts back to the SAPbobsCOM enum before assigning, so the underlying
            // object receives its own enum type.
            set
            {
                chartofaccounts.CashAccount = ((BoYesNoEnum)value).ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public BoYesNoEnum BudgetAccount
        {
            get { return chartofaccounts.BudgetAccount.ConvertEnum<BoYesNoEnum>(); }
            set
            {
                chartofaccounts.BudgetAccount = ((BoYesNoEnum)value).ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public BoYesNoEnum ActiveAccount
        {
            get { return chartofaccounts.ActiveAccount.ConvertEnum<BoYesNoEnum>(); }
            set
            {
                chartofaccounts.ActiveAccount = ((BoYesNoEnum)value).ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        /// <summary>
        /// Only a getter is exposed, so this flag and AccountLevel below can be read but not set
        /// through this class.
        /// </summary>
        public BoYesNoEnum PrimaryAccount
        {
            get { return chartofaccounts.PrimaryAccount.ConvertEnum<BoYesNoEnum>(); }
        }

        public Int32 AccountLevel
        {
            get { return chartofaccounts.AccountLevel; }
        }

        public String DataExportCode
        {
            get { return chartofaccounts.DataExportCode; }
            set { chartofaccounts.DataExportCode = value; }
        }

        /// <summary>
        /// The key string is passed through unchanged, with no conversion or check here.
        /// </summary>
        public String FatherAccountKey
        {
            get { return chartofaccounts.FatherAccountKey; }
            set { chartofaccounts.FatherAccountKey = value; }
        }
    }
}
