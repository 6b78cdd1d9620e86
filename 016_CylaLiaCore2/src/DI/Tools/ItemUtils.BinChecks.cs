/*
 * Answers item, warehouse, bin and account questions for the company session picked by a token,
 * each with one lookup query. The issue-priority lookup runs its own recordset and releases it
 * when done. The other methods go through a single-value query helper. The default-bin lookup
 * first checks that the warehouse has bins active.
 */
using CylaLia.BaseLayer.DI;
using System;
namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        public static IssuePrimarilyByEnum GetIssuePrimaryByForItem(string token,string itemCode)
        {
            
            // If the item has no row, or its stored value is neither 0 nor 1, the result stays
            // serial-and-batch.
            IssuePrimarilyByEnum retValue =IssuePrimarilyByEnum.ipbSerialAndBatchNumbers ;
            Recordset rcs=null;
            rcs = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(token).GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
            try
            {
                // Single quotes in the item code are doubled so the code stays inside the string
                // literal; a null code gives an empty literal.
                rcs.DoQuery($@"SELECT t0.""IssuePriBy"" FROM OITM t0
where t0.""ItemCode"" = N'{itemCode?.Replace("'", "''")}'");
                if (rcs.RecordCount > 0)
                {
                    int val =
                    (int)rcs.Fields.Item(0).Value;

                  
                    switch (val)
                    {
                        case 0:
                            retValue = IssuePrimarilyByEnum.ipbSerialAndBatchNumbers;
                            break;
                        case 1:
                            retValue =IssuePrimarilyByEnum.ipbBinLocations;
                            break;
                        default:
                            break;
                    }
                }
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                // This runs on both success and failure, so the COM recordset is released even
                // when the query throws.
                Memory.ReleaseComObject(rcs);
            }
            return retValue;
        }

        public static bool CkeckBinEbabledWarehouse(string Token, string WhsCode)
        {
            var sVal = Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "BinActivat", "WhsCode", WhsCode);
            // Only "Y", in any letter case, counts as enabled; a null or empty result gives false.
            return string.IsNullOrEmpty(sVal) ? false : sVal.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool BinLocationExists(string Token, string whsCode, string binCode)
        {
            try
            {
                // This is true only when the returned code equals binCode exactly; a query error
                // gives false rather than an exception.
                return binCode == Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OBIN", "BinCode", new string[] { "WhsCode", "BinCode" }, new string[] { whsCode, binCode });
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int GetDefaultItemBinLocationForWarehouse(string token, string whsCode, string itemCode)
        {
            int retValue = 0;
            // Warehouses without active bins are never queried and return 0.
            if (CkeckBinEbabledWarehouse(token, whsCode))
            {
                using (var recordset = CylaLia.Core2.DI.Queries.Query.Queries.GetDfltBinForItem(token, whsCode, itemCode))
                {
                    // When the item has no default bin row, 0 is returned as well; only the first
                    // field of the first row is read.
                    if (recordset.RecordCount > 0)
                        retValue = recordset.Fields.Item(0).Value;
                }
            }
            return retValue;
        }

        public static string GetAcctType(string token, string AcctCode)
        {
            return Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OACT", "ActType", "AcctCode", AcctCode);
        }

    }
}
