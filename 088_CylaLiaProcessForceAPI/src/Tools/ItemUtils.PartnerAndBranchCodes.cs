/*
 * Looks up a business partner's name and branch codes or names for documents. Each method runs one
 * record-set query under the caller's token, reads a single field, and disposes the record set
 * through using. An empty result maps to an empty string or -1.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;

namespace CylaLia.ProcessForce.API.Tools
{
	public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
	{
		public static string GetBusinessPartnerName(string token, string bpCode)
		{
			QueryManager manager = new QueryManager();
			manager.SimpleTableName = "OCRD";
			manager.SetSimpleResultFields(new string[] { "CardName" });
			manager.SetSimpleWhereFields(new string[] { "CardCode" });
			// The partner code is bound as the parameter for the CardCode where field set just
			// above.
			using (CTRecordset RS = manager.ExecuteSimpleParameters(token, bpCode))
			{
				// The cast assumes CardName holds a string when a row exists.
				return RS.RecordCount == 0 ? "" : (string)RS.Fields.Item("CardName").Value;
			}
		}

		public static int GetMorBranchCode(string Token, int DocEntry)
		{
			// Code and name come from the same query, so a caller needing both runs it twice.
			using (var RS = SystemQueries.GetMorBranch(Token, DocEntry))
			{
				if (RS.RecordCount > 0)
					return RS.Fields.Item("Code").Value;
				// -1 tells callers that no branch row was found.
				return -1;
			}
		}

		public static string GetMorBranchName(string Token, int DocEntry)
        {
            using (var RS = SystemQueries.GetMorBranch(Token, DocEntry))
            {
                if (RS.RecordCount > 0)
                    return RS.Fields.Item("Name").Value;
                return string.Empty;
            }
        }

		/// <summary>
		/// Same lookup shape as GetMorBranchCode, but through the maintenance-order branch query.
		/// </summary>
		public static int GetMaintenanceOrderBranchCode(string Token, int DocEntry)
		{
			using (var RS = SystemQueries.GetMaintenanceOrderBranch(Token, DocEntry))
			{
				if (RS.RecordCount > 0)
					return RS.Fields.Item("Code").Value;
				return -1;
			}
		}
	}
}
