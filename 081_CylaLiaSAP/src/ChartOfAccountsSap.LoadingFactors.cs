/*
 * Forwards each loading-factor code and the planning level straight to the chartofaccounts field,
 * with no conversion, caching or validation. Nothing is stored here, so reads return what the
 * wrapped object currently holds and writes reach it at once.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ChartOfAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChartOfAccounts
    {
        /// <summary>
        /// One of five numbered slots, each mapped to the same-named member of chartofaccounts, so
        /// a value set through LoadingFactorCode2 is read back only there.
        /// </summary>
        public string LoadingFactorCode
        {
            get
            {
                return chartofaccounts.LoadingFactorCode;
            }

            set
            {
                // The value, null included, is passed on unchecked here; any check is left to the
                // wrapped object.
                chartofaccounts.LoadingFactorCode = value;
            }
        }

        public string LoadingFactorCode2
        {
            get
            {
                return chartofaccounts.LoadingFactorCode2;
            }

            set
            {
                chartofaccounts.LoadingFactorCode2 = value;
            }
        }

        public string LoadingFactorCode3
        {
            get
            {
                return chartofaccounts.LoadingFactorCode3;
            }

            set
            {
                chartofaccounts.LoadingFactorCode3 = value;
            }
        }

        public string LoadingFactorCode4
        {
            get
            {
                return chartofaccounts.LoadingFactorCode4;
            }

            set
            {
                chartofaccounts.LoadingFactorCode4 = value;
            }
        }

        public string LoadingFactorCode5
        {
            get
            {
                return chartofaccounts.LoadingFactorCode5;
            }

            set
            {
                chartofaccounts.LoadingFactorCode5 = value;
            }
        }

        /// <summary>
        /// Also a plain pass-through, separate from the loading-factor slots.
        /// </summary>
        public string PlanningLevel
        {
            get
            {
                return chartofaccounts.PlanningLevel;
            }

            set
            {
                chartofaccounts.PlanningLevel = value;
            }
        }
    }
}
