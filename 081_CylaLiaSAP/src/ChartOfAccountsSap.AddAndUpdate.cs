/*
 * Exposes a chart-of-accounts record's cost-element fields and its Add, GetByKey and Update
 * operations by forwarding each to the wrapped chartofaccounts object. Each operation first checks
 * whether Token is already in a transaction: if so it runs inline, otherwise the same work is
 * handed to SingleExecutionWithoutTransaction together with Token. In both branches the underlying
 * call runs before Execute is invoked with OriginalSapObject and the operation's name.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using BaseLayer;

    partial class ChartOfAccountsSap : BaseCOMBridge, ChartOfAccounts, IBaseSap
    {
        public BoYesNoEnum CostElementRelevant
        {
            // Both accessors convert between this layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum
            // through ConvertEnum, so this property's callers see only the wrapper's enum type.
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.CostElementRelevant);
            }
            set
            {
                chartofaccounts.CostElementRelevant = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }
        public string CostElementCode
        {
            get
            {
                return chartofaccounts.CostElementCode;
            }
            set
            {
                chartofaccounts.CostElementCode = value;

            }
        }
        public int Add()
        {
            // Inside an existing transaction the call runs directly, the integer from
            // chartofaccounts.Add is returned unchanged, and Execute is called whatever that value
            // is.
            if (TransactionManager.InTransaction(Token))
            {
                int ret = chartofaccounts.Add();
                Execute(OriginalSapObject, "Add");
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = chartofaccounts.Add();
                Execute(OriginalSapObject, "Add");
                return ret;
            }, Token);

        }

        public bool GetByKey(string AccountCode)
        {
            string pAccountCode = AccountCode;
            // In either branch the bool from the underlying lookup is returned as is, and Execute
            // runs even when the lookup returns false.
            if (TransactionManager.InTransaction(Token))
            {

                bool ret = chartofaccounts.GetByKey(pAccountCode);
                Execute(OriginalSapObject, "GetByKey");
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {

                bool ret = chartofaccounts.GetByKey(pAccountCode);
                Execute(OriginalSapObject, "GetByKey");
                return ret;
            }, Token);
        }

        public int Update()
        {
            // Follows the same two-branch pattern as Add, passing "Update" as the name given to
            // Execute.
            if (TransactionManager.InTransaction(Token))
            {
                int ret = chartofaccounts.Update();
                Execute(OriginalSapObject, "Update");
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = chartofaccounts.Update();
                Execute(OriginalSapObject, "Update");
                return ret;
            }, Token);

        }
    }
}
