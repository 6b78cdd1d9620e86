/*
 * Picks the general-ledger accounts for production postings, either through advanced account
 * determination or through a production accounts query. IsAdvancedAccountDeterminationEnabled
 * keeps one flag per token: true when the OADM value NewAcctDe equals "Y", ignoring case.
 * GetServiceAccts and GetIssueAccount branch on that flag. When it is false, they read the
 * accounts through GetProductionAccounts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using static CylaLia.Core.DI.Queries.Query;
using CylaLia.Core.DI.Database;
using CylaLia.BaseLayer.Tools;
namespace CylaLia.Core.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        /// <summary>
        /// Flag cache keyed by token, created on the first call to
        /// IsAdvancedAccountDeterminationEnabled.
        /// </summary>
        private static ThreadSafeInitializatorDictionary<string, bool> AdvAccountDictionary;
        public static bool IsAdvancedAccountDeterminationEnabled(string token)
        {
            if (AdvAccountDictionary == null)
            {
                AdvAccountDictionary = new ThreadSafeInitializatorDictionary<string, bool>();
            }
            //Preparing for Dictionary
            QueryManager.ExecuteSimpleQuery<string>(token, "OADM", "NewAcctDe");

            return AdvAccountDictionary.Get(token, () =>
            {
                // Any value other than "Y" or "y", such as "N", makes the flag false, so the
                // query-based accounts are used.
                return QueryManager.ExecuteSimpleQuery<string>(token,"OADM", "NewAcctDe").Equals("Y", StringComparison.OrdinalIgnoreCase);
            });
        }
        public static AccountsData GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode,
            string ComponentItemCode, string ComponentWhsCode)
        {
            using (var recordSet = CylaLia.Core.DI.Queries.Query.Queries.GetProductionAccounts(Token, ParentItemCode, ParentWhsCode, ComponentItemCode, ComponentWhsCode))
            {
                // With no matching row, callers get an AccountsData whose account fields were
                // never assigned.
                if (recordSet.RecordCount == 0)
                    return new AccountsData();

                AccountsData data = new AccountsData();

                // Only the first row is read: field 0 is the WIP account, field 1 the WIP variance
                // account, field 2 the expense account.
                data.VipAcct = recordSet.Fields.Item(0).Value;
                data.VipVarianceAcct = recordSet.Fields.Item(1).Value;
                data.ExpensesAct = recordSet.Fields.Item(2).Value;

                return data;
            }
        }
        public static bool GetServiceAccts(string Token, string ItemCode, string ParentItemCode, string ParentWhs, string ItemWhsCode,
            DateTime postingDate, out string WIPAcct, out string ExpansesAcct)
        {
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
                WIPAcct = GetAdvAccount(Token, ParentItemCode, ParentWhs, ItemCode, ItemWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWip);
                // The expense account is looked up with the component item and its warehouse in
                // the parent positions, unlike the WIP lookup above it.
                ExpansesAcct = GetAdvAccount(Token, ItemCode, ItemWhsCode, ItemCode, ItemWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatExpenses);

                return true;
            }
            // Both out values come from the same query row for this parent and component pair.
            AccountsData accounts = GetProductionAccounts(Token, ParentItemCode, ParentWhs, ItemCode, ItemWhsCode);

            WIPAcct = accounts.VipAcct;
            ExpansesAcct = accounts.ExpensesAct;

            return true;
        }
        public static string GetIssueAccount(string masterItemCode,
            string masterWhsCode, string itemCode, string whsCode,string Token,DateTime postingDate)
        {
            // The issue account is always the WIP account for the pair, whichever source is used;
            // note that Token is the fifth parameter here.
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
              return GetAdvAccount(Token, masterItemCode, masterWhsCode, itemCode, whsCode, postingDate, 
                  SAPbobsCOM.InventoryAccountTypeEnum.iatWip);                
            }
            var accouns = GetProductionAccounts(Token, masterItemCode, masterWhsCode, itemCode, whsCode);
            return accouns.VipAcct;
        }
    }
}
