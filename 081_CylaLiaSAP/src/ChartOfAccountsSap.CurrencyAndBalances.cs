/*
 * Exposes the account currency, balances, foreign name and three yes/no flags of the wrapped
 * chartofaccounts object through the BaseLayer.DI.ChartOfAccounts interface. Every property reads
 * or writes straight through to that object and keeps no state of its own, so each access reflects
 * the object's current value. Yes/no flags pass through Wrapper.ConvertEnum in both directions, so
 * callers see only the BaseLayer enum and never the SAPbobsCOM one.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ChartOfAccountsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ChartOfAccounts
    {
        #region Field implementation
           
     
        /// <summary>
        /// Plain string pass-through; the value is neither checked nor converted before it is
        /// handed on.
        /// </summary>
        public string AcctCurrency
        {
            get
            {
                return chartofaccounts.AcctCurrency;
            }

            set
            {
                chartofaccounts.AcctCurrency = value; 
            }
        }

             
     
        /// <summary>
        /// Read-only, with no setter, so the balance can only be taken from the wrapped object,
        /// never set here.
        /// </summary>
        public double Balance_syscurr
        {
            get
            {
                return chartofaccounts.Balance_syscurr;
            }
        }

             
     
        public double Balance_FrgnCurr
        {
            get
            {
                return chartofaccounts.Balance_FrgnCurr;
            }
        }

             
     
        /// <summary>
        /// The getter converts the SAPbobsCOM value to the BaseLayer enum and the setter converts
        /// back, so both mappings must agree for a value to survive a round trip.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum Protected
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(chartofaccounts.Protected);
            }

            set
            {
                chartofaccounts.Protected = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); 
            }
        }

             
     
        public BaseLayer.DI.BoYesNoEnum ReconciledAccount
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(chartofaccounts.ReconciledAccount);
            }

            set
            {
                chartofaccounts.ReconciledAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); 
            }
        }

             
     
        /// <summary>
        /// Uses the same two-way conversion as Protected, and the setter writes to the wrapped
        /// object at once rather than holding the value here.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum LiableForAdvances
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(chartofaccounts.LiableForAdvances);
            }

            set
            {
                chartofaccounts.LiableForAdvances = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); 
            }
        }

             
     
        public string ForeignName
        {
            get
            {
                return chartofaccounts.ForeignName;
            }

            set
            {
                chartofaccounts.ForeignName = value; 
            }
        }

        #endregion

    }
}
