/*
 * Picks the work-in-process and expense accounts for a production component and its parent item.
 * Each public lookup first reads the company setting through
 * IsAdvancedAccountDeterminationEnabled. When that setting is on, accounts come from
 * GetAdvAccount, keyed by posting date and account type. Otherwise they come from the production
 * accounts query through GetProductionAccounts. The setting is queried again on every lookup.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Tools.Accounting
{
    [Log(AttributePriority = 1)]
    public partial class AccountPicker
    {
        private static bool? _isAdvancedAccoutnDeterminationEnabled = null;
        public static bool IsAdvancedAccountDeterminationEnabled(string Token)
        {
            var queryResult = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "NewAcctDe");
            // The match ignores case, so "y" also turns on advanced determination, and any other
            // value falls back to the production query.
            return queryResult.Equals("Y", StringComparison.OrdinalIgnoreCase);
        }
        public static AccountsData GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode)
        {
            using (CTRecordset rst = CylaLia.Core2.DI.Queries.Query.Queries.GetProductionAccounts(Token, ParentItemCode, ParentWhsCode, ComponentItemCode, ComponentWhsCode))
            {
                // When no row matches, an AccountsData with default members is returned instead of
                // an error.
                if (rst.RecordCount == 0)
                {
                    return new AccountsData();
                }
                // Columns are read by position: 0 is the WIP account, 1 the WIP variance account
                // and 2 the expense account.
                return new AccountsData
                {
                    VipAcct = rst.Fields.Item(0).Value,
                    VipVarianceAcct = rst.Fields.Item(1).Value,
                    ExpensesAct = rst.Fields.Item(2).Value
                };
            }
        }

        public static bool GetServiceAccts(string Token, string ItemCode, string ParentItemCode, string ParentWhs, string ItemWhsCode, DateTime postingDate, out string WIPAcct, out string ExpansesAcct)
        {
            // Both branches set both out values and return true, so the result never reports
            // failure.
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
                WIPAcct = GetAdvAccount(Token, ParentItemCode, ParentWhs, ItemCode, ItemWhsCode, postingDate, InventoryAccountTypeEnum.iatWip);
                // The cost account is looked up with the component and its warehouse as both the
                // parent pair and the item pair.
                ExpansesAcct = GetAdvAccount(Token, ItemCode, ItemWhsCode, ItemCode, ItemWhsCode, postingDate, InventoryAccountTypeEnum.iatExpenses);
                return true;
            }

            var accs = GetProductionAccounts(Token, ParentItemCode, ParentWhs, ItemCode, ItemWhsCode);
            // The variance account from the query is not passed back to the caller here.
            WIPAcct = accs.VipAcct;
            ExpansesAcct = accs.ExpensesAct;
            return true;
        }

       
        /// <summary>
        /// Returns the same WIP account that GetServiceAccts gives for the same item and warehouse
        /// pairs. Here Token comes after the codes rather than first.
        /// </summary>
        public static string GetIssueAccount(string masterItemCode, string masterWhsCode, string itemCode,
            string whsCode, string Token, DateTime postingDate)
        {
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
                return GetAdvAccount(Token, masterItemCode, masterWhsCode, itemCode, whsCode,
                    postingDate, InventoryAccountTypeEnum.iatWip);
            }
            else
            {
                var accts = GetProductionAccounts(Token, masterItemCode, masterWhsCode, itemCode, whsCode);
                return accts.VipAcct;
            }
        }
    }
}
