/*
 * Looks up item price lists, item prices, branch data and a multiple-branches flag through
 * parameterized single-table queries run with the caller's token. Each method returns the first
 * row's value, or a fallback when nothing matches. The price methods free their recordset with
 * CleanMemory on both paths, while the branch methods dispose it through using.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using System;
using System.Runtime.CompilerServices;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        public static string GetPriceListFromOITT(string token, string ItemCode)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITT";
            qm.SetSimpleResultFields(new string[] { "PriceList" });
            qm.SetSimpleWhereFields(new string[] { "Code" });
            // ItemCode binds to the single where field Code, and only the first field of the first
            // row is read.
            CTRecordset rs = qm.ExecuteSimpleParameters(token, ItemCode);

            if (rs.RecordCount > 0)
            {
                string ret = rs.Fields.Item(0).Value.ToString();
                // The recordset is released before each return, so both paths must keep this call.
                rs.CleanMemory();
                return ret;
            }

            rs.CleanMemory();
            return "";
        }
        public static double GetPriceFormPriceList(string token, string ItemCode, string PriceList)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "ITM1";
            qm.SetSimpleResultFields(new string[] { "Price" });
            qm.SetSimpleWhereFields(new string[] { "ItemCode", "PriceList" });
            // Arguments bind in the order the where fields were set: ItemCode first, then
            // PriceList.
            CTRecordset rs = qm.ExecuteSimpleParameters(token, ItemCode, PriceList);

            if (rs.RecordCount > 0)
            {
                double ret = Convert.ToDouble(rs.Fields.Item(0).Value);
                rs.CleanMemory();
                return ret;
            }
            rs.CleanMemory();
            // A zero here cannot be told apart from a stored price of zero.
            return 0;
        }
        public static int GetBranchCode(string Token, string WhsCode)
        {
            int Code;
            // GetBranchName runs this same query, so fetching both values queries twice.
            using (CTRecordset rs = Queries.Query.Queries.GetBranchData(Token, WhsCode))
            {
                if (rs.RecordCount > 0)
                    Code = rs.Fields.Item("Code").Value;
                else
                    Code = -1;
            }
            return Code;
        }
        public static string GetBranchName(string Token, string WhsCode)
        {
            string Name;
            using (CTRecordset rs = Queries.Query.Queries.GetBranchData(Token, WhsCode))
            {
                if (rs.RecordCount > 0)
                    Name = rs.Fields.Item("Name").Value;
                else
                    Name = string.Empty;
            }
            return Name;
        }
        public static bool BrancheEnabled(string Token)
        {
            // The result is true only for an exact, case-sensitive "Y".
            bool brEnabled = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "MltpBrnchs").Equals("Y");

            return brEnabled;
        }
    }
}
