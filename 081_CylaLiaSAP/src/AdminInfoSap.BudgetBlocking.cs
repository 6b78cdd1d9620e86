/*
 * Exposes budget-alert, purchase-order and bookkeeping blocking, default budget cost assessment
 * and continuous stock settings as AdminInfoSap properties. Each getter reads the admininfo object
 * and each setter writes straight to it, with no caching here. Enum settings pass through
 * Wrapper.Wrapper.ConvertEnum both ways, between the wrapper's enums and the SAPbobsCOM ones.
 */
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
 

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        public BoBudgetAlert BudgetAlert
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoBudgetAlert>(admininfo.BudgetAlert);

            }
            set
            {

                // The explicit SAPbobsCOM.BoBudgetAlert type argument is needed because the
                // wrapper's BoBudgetAlert shares its name but is a different type.
                admininfo.BudgetAlert = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBudgetAlert>(value);

            }
        }

        public BoYesNoEnum BlockPurchaseOrders
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BlockPurchaseOrders);

            }
            set
            {

                admininfo.BlockPurchaseOrders = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }
        public BoYesNoEnum BlockBookkeeping
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BlockBookkeeping);

            }
            set
            {

                admininfo.BlockBookkeeping = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        /// <summary>
        /// Unlike the enum-typed settings, this integer passes through unconverted in both
        /// directions.
        /// </summary>
        public int DefaultBudgetCostAssessMt
        {
            get
            {
                return admininfo.DefaultBudgetCostAssessMt;

            }
            set
            {

                admininfo.DefaultBudgetCostAssessMt = value;

            }
        }

        public BoYesNoEnum ContinuousStockManagement
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ContinuousStockManagement);

            }
            set
            {

                admininfo.ContinuousStockManagement = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }
    }
}
