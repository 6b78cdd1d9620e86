/*
 * Finds the ledger offset accounts used when posting resource and work-in-process costs.
 * GetResourceOffsetAccounts reads the resource's WIP and resource offset accounts from user
 * tables. When the company's UseProdWip flag is "Y", it replaces the WIP offset with one that
 * GetOffsetWIPPLAccount works out from the manufacturing order's item and warehouse. The same
 * token is passed to every query.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.Core.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        [Log]
        public static OffsetAccounts GetResourceOffsetAccounts(string rscCode, int morEntry, DateTime postingDate, string Token)
        {
            // The {0} placeholder receives rscCode with each single quote doubled, so a code
            // containing ' stays inside the string literal.
            string sql = @"SELECT t0.""U_WipOffPlAc"", t0.""U_ResOffPlAc"" FROM ""@CT_PF_RAC1"" t0 INNER JOIN ""@CT_PF_ORSC"" t1 on t1.""U_ResActCode"" = t0.""Code"" WHERE t1.""U_RscCode"" = '{0}'";
            OffsetAccounts oa = new OffsetAccounts();
            // A null or empty resource code goes to the else branch and throws instead of
            // returning empty accounts.
            if (!string.IsNullOrEmpty(rscCode))
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = string.Format(sql, rscCode.Replace("'", "''"));
                using (CTRecordset rst = qm.Execute(Token))
                {
                    // Both accounts start empty, so a resource with no linked account row returns
                    // empty strings rather than nulls.
                    oa.ResourceOffsetAccount = string.Empty;
                    oa.WIPOffsetAccount = string.Empty;
                    if (rst.RecordCount > 0)
                    {
                        rst.MoveFirst();
                        oa.WIPOffsetAccount = rst.Fields.Item("U_WipOffPlAc").Value;
                        oa.ResourceOffsetAccount = rst.Fields.Item("U_ResOffPlAc").Value;
                    }
                    // Only the WIP offset is replaced here; the resource offset read above is kept
                    // either way.
                    if (QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdWip").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        qm = new QueryManager();
                        qm.SimpleTableName = "@CT_PF_OMOR";
                        qm.SetSimpleResultFields(new string[] { "U_ItemCode", "U_Warehouse" });
                        qm.SetSimpleWhereFields(new string[] { "DocEntry" });

                        string ItemCode = string.Empty;
                        string WhsCode = string.Empty;

                        // morEntry is matched against DocEntry, and the fields are read by
                        // position in the order of the result fields: item first, then warehouse.
                        using (CTRecordset mst = qm.ExecuteSimpleParameters(Token, morEntry))
                        {
                            ItemCode = mst.Fields.Item(0).Value;
                            WhsCode = mst.Fields.Item(1).Value;
                        }
                        // The order's item and warehouse are passed as both parent and component.
                        oa.WIPOffsetAccount = GetOffsetWIPPLAccount(ItemCode, WhsCode, ItemCode, WhsCode, postingDate, Token);
                    }

                    return oa;
                }
            }
            else
                throw new Exception("Cannot get Offset Accounts for resource " + rscCode);
        }

        [Log]
        public static string GetOffsetWIPPLAccount(string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode, DateTime postingDate, string Token)
        {
            // This path uses only the parent item, the parent warehouse and the posting date; the
            // component arguments are ignored.
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
                return GetAdvAccount(Token, ParentItemCode, ParentWhsCode, postingDate, InventoryAccountTypeEnum.iatWipOffsetProfitAndLoss);
            }

            using (CTRecordset rst = Queries.Query.Queries.GetProductionAccounts(Token, ParentItemCode, ParentWhsCode, ComponentItemCode, ComponentWhsCode))
            {
                // With no matching production account row, an empty string is returned.
                if (rst.RecordCount > 0)
                {
                    return rst.Fields.Item("WipOffset").Value;
                }
                else
                    return string.Empty;
            }
        }

        [Log]
        public struct OffsetAccounts
        {
            public string WIPOffsetAccount;
            public string ResourceOffsetAccount;
        }
        public enum ProductionWipType
        {
            Component,
            MasterItem
        }
        [Log]
        public class AccountsData
        {
            public string VipAcct { get; set; }
            public string VipVarianceAcct { get; set; }
            public string ExpensesAct { get; set; }
        }
    }
}
