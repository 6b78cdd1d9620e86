/*
 * Answers item, warehouse and bin questions against the SAP Business One company tied to a session
 * token. Most lookups go through QueryManager or a query helper, while GetIssuePrimaryByForItem
 * runs its own recordset and releases it afterwards.
 */
using CylaLia.Core.DI.Database;
using SAPbobsCOM;
using System;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        public static string GetBranchName(string Token, string WhsCode)
        {
            using (var recordset = CylaLia.Core.DI.Queries.Query.Queries.GetBranchData(Token, WhsCode))
            {
                // A warehouse with no branch row yields an empty string.
                if (recordset.RecordCount > 0)
                    return recordset.Fields.Item("Name").Value;
                else
                    return string.Empty;
            }
        }

        public static bool BrancheEnabled(string Token)
        {
            // Only an exact, case-sensitive "Y" in OADM.MltpBrnchs counts as enabled.
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "MltpBrnchs").Equals("Y");
        }

        public static SAPbobsCOM.IssuePrimarilyByEnum GetIssuePrimaryByForItem(string token, string itemCode)
        {
            // This default stays when the item is missing or IssuePriBy is neither 0 nor 1.
            SAPbobsCOM.IssuePrimarilyByEnum issueBy = SAPbobsCOM.IssuePrimarilyByEnum.ipbSerialAndBatchNumbers;

            Recordset oRecordset = CylaLia.Core.Connection.ConnectionHolder.GetCompany(token).GetBusinessObject(BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;

            try
            {
                // Single quotes are doubled so the item code cannot end the literal, and a null
                // code formats as an empty string.
                oRecordset.DoQuery(
                               string.Format(@"SELECT t0.""IssuePriBy"" FROM OITM t0
where t0.""ItemCode"" = N'{0}'",
                                             itemCode?.Replace("'", "''")));
                if (oRecordset.RecordCount> 0)
                {
                    int ipb = oRecordset.Fields.Item(0).Value;

                    if (ipb == 0)
                    {
                        issueBy = SAPbobsCOM.IssuePrimarilyByEnum.ipbSerialAndBatchNumbers;
                    }
                    if (ipb == 1)
                    {
                        issueBy = SAPbobsCOM.IssuePrimarilyByEnum.ipbBinLocations;
                    }
                }

            }
            catch (Exception ex)
            {
                // The message is rethrown with the original kept as the inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs in finally so the COM recordset is released even when the query throws.
                Memory.ReleaseComObject(oRecordset);
            }

            return issueBy;
        }

		public static bool CkeckBinEbabledWarehouse(string Token, string WhsCode)
		{
			string isWarehouseAllowed = QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "BinActivat", "WhsCode", WhsCode);
			// Null or empty means disabled, and "y" is accepted as well as "Y".
			return string.IsNullOrEmpty(isWarehouseAllowed) == false && isWarehouseAllowed.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool BinLocationExists(string Token, string whsCode, string binCode) 
		{			
			try
			{
				// True only when the returned BinCode equals binCode exactly, and any query
				// exception gives false.
				return  binCode  == QueryManager.ExecuteSimpleQuery<string>(Token,  "OBIN", "BinCode", new[] { "WhsCode", "BinCode" }, whsCode, binCode);
			}
			catch (Exception)
			{
				return false;
			}						
		}
	}
}
