/*
 * Looks up item price data and a warehouse's branch code, with each method running one recordset
 * query keyed by the token and a code and reading the first row's field. When no row comes back,
 * the methods return an empty string, zero or -1 instead. The item and price list lookups release
 * the recordset with CleanMemory on both paths, while the branch lookup disposes it through using.
 * Exceptions are rethrown unchanged.
 */
namespace CylaLia.Core.DI.Tools
{
    using System;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.DI.Queries;

    public partial class ItemUtils
    {
        public static string GetPriceFromOITT(string token, string ItemCode)
        {
            try
            {
                CTRecordset rs = Query.Queries.GetPriceFromOITT(token, ItemCode);

                if (rs.RecordCount > 0)
                {
                    // The value is read into a string before CleanMemory releases the recordset,
                    // so the result stays usable after cleanup.
                    dynamic Price = rs.Fields.Item(0).Value.ToString();
                    rs.CleanMemory();

                    return Price;
                }
                rs.CleanMemory();

                return "";

            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }

        public static string GetPriceListFromOITT(string token, string ItemCode)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                // Builds a lookup that selects PriceList from OITT where Code equals ItemCode.
                queryManager.SimpleTableName = "OITT";
                queryManager.SetSimpleResultFields(new string[] { "PriceList" });
                queryManager.SetSimpleWhereFields(new string[] { "Code" });
                CTRecordset rs = queryManager.ExecuteSimpleParameters(token, ItemCode);

                if (rs.RecordCount > 0)
                {
                    dynamic Price = rs.Fields.Item(0).Value.ToString();
                    rs.CleanMemory();

                    return Price;
                }
                rs.CleanMemory();

                return "";

            }
            catch (Exception)
            {
                throw;
            }
        }

        public static double GetPriceFormPriceList(string token, string ItemCode, string PriceList)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "CT_PF_Costing_PriceLists";
                queryManager.SetSimpleResultFields(new string[] { "Price" });
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode", "PriceListId" });
                // ItemCode and PriceList follow the token in the same order as the where fields
                // ItemCode and PriceListId.
                CTRecordset rs = queryManager.ExecuteSimpleParameters(token, ItemCode, PriceList);

                if (rs.RecordCount > 0)
                {
                    dynamic Price = Convert.ToDouble(rs.Fields.Item(0).Value);
                    rs.CleanMemory();

                    return Price;
                }
                rs.CleanMemory();

                return 0;
            }

            catch (Exception)
            {
                throw;
            }

        }

        public static int GetBranchCode(string Token, string WhsCode)
        {

            try
            {
                using (CTRecordset rs = Query.Queries.GetBranchData(Token, WhsCode))
                {
                    // A warehouse with no branch row yields -1, so callers must check for it
                    // before using the code.
                    if (rs.RecordCount > 0)
                    {
                        return rs.Fields.Item("Code").Value;
                    }
                    else
                        return -1;
                }
                
            }
            catch (Exception)
            {
                throw;
            }

           
        }

    }
}
