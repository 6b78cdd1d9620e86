/*
 * Static helpers that each read one planning field of an item from the OITM table, matched on
 * ItemCode. Each helper builds a QueryManager, executes it with the caller's token and the item
 * code, and reads the first result field. A default is returned when no row matches. The order
 * interval name is the exception: it comes from a shared query method instead.
 */
using System;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Returns the ToleranDay value for the item, or 0 when no row matches.
        /// </summary>
        public static int GetToleranceDays(string token, string itemCode)
        {
            {
                // Each call builds its own QueryManager, so no query state is shared between
                // calls.
                var ct = new CylaLia.Core.DI.Database.QueryManager();
                ct.SimpleTableName = "OITM";
                ct.SetSimpleResultFields(new[] {"ToleranDay"});
                ct.SetSimpleWhereFields(new[] {  "ItemCode"});
                CylaLia.Core.DI.Database.CTRecordset rs;
                rs = ct.ExecuteSimpleParameters(token, new object[] { itemCode});
                // Both branches call CleanMemory before returning, so the recordset is released
                // whether or not a row was found.
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return 0;
                }
                else
                {
                    int ret = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    return ret;
                }
            }
        }
        /// <summary>
        /// Maps the item's IssueMthd column onto the SAP issue-method enum.
        /// </summary>
        public static SAPbobsCOM.BoIssueMethod GetItemIssueType(string token, string itemCode)
        {
            {
                // A null or empty code returns manual without running any query.
                if (string.IsNullOrEmpty(itemCode)) return SAPbobsCOM.BoIssueMethod.im_Manual;
                try
                {
                    var returnValue = SAPbobsCOM.BoIssueMethod.im_Manual;
                    var ct = new CylaLia.Core.DI.Database.QueryManager();
                    ct.SimpleTableName = "OITM";
                    ct.SetSimpleResultFields(new[] {"IssueMthd"});
                    ct.SetSimpleWhereFields(new[] {  "ItemCode" });
                    CylaLia.Core.DI.Database.CTRecordset rs;
                    rs = ct.ExecuteSimpleParameters(token, new object[] { itemCode });
                    if (rs.RecordCount > 0)
                    {
                        string val = rs.Fields.Item(0).Value;
                        // Only the exact value "B" becomes backflush. Any other value, such as "M"
                        // or an empty string, leaves the manual default in place.
                        if (val == "B")
                            returnValue = SAPbobsCOM.BoIssueMethod.im_Backflush;
                        rs.CleanMemory();
                    }
                    return returnValue;
                }
                catch (Exception e)
                {
                    // Rethrows as a plain Exception that keeps the original message and carries
                    // the original as its inner exception.
                    throw new Exception(e.Message, e);
                }

            }
        }

        /// <summary>
        /// Returns the raw PrcrmntMtd text for the item, or an empty string when no row matches.
        /// </summary>
        public static string GetProcurementMethod(string token, string itemCode)
        {
            {
                try
                {
                    string returnValue = string.Empty;
                    var ct = new CylaLia.Core.DI.Database.QueryManager();
                    ct.SimpleTableName = "OITM";
                    ct.SetSimpleResultFields(new[] { "PrcrmntMtd" });
                    ct.SetSimpleWhereFields(new[] { "ItemCode" });
                    CylaLia.Core.DI.Database.CTRecordset rs;
                    rs = ct.ExecuteSimpleParameters(token, new object[] { itemCode });
                    if (rs.RecordCount > 0)
                    {
                        returnValue = rs.Fields.Item(0).Value;
                        rs.CleanMemory();

                    }
                    return returnValue;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message, e);
                }

            }
        }

        public static string GetOrderIntervalNameForItemCode(string token, string itemCode)
        {
            {
                // Delegates to the shared query layer instead of building a QueryManager here.
                var ret = CylaLia.Core.DI.Queries.Query.Queries.GetOrderIntervalNameForItemCode(token, itemCode);
                return ret;
            }
        }

        /// <summary>
        /// Returns OrdrMulti as a double, or 0 when no row matches.
        /// </summary>
        public static double GetOrderMultiple(string token, string itemCode)
        {

            {
                try
                {
                    double returnValue = 0;
                    var ct = new CylaLia.Core.DI.Database.QueryManager();
                    ct.SimpleTableName = "OITM";
                    ct.SetSimpleResultFields(new[] { "OrdrMulti" });
                    ct.SetSimpleWhereFields(new[] { "ItemCode" });
                    CylaLia.Core.DI.Database.CTRecordset rs;
                    rs = ct.ExecuteSimpleParameters(token, new object[] { itemCode });

                    if (rs.RecordCount > 0)
                    {
                        returnValue = Convert.ToDouble(rs.Fields.Item(0).Value);
                        rs.CleanMemory();

                    }
                    return returnValue;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message, e);
                }

            }
        }
        
    }
}
