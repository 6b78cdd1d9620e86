/*
 * Looks up single values for ProcessForce work: a maintenance order's branch name, a business
 * partner contact's name, the auto-issue and auto-receipt flags in @CT_PF_CONFIG, and whether
 * given warehouse codes exist in OWHS. Each lookup runs one query and disposes its record set
 * before returning.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public static string GetMaintenanceOrderBranchName(string Token, int DocEntry)
        {
            using (var rs = Queries.Query.SystemQueries.GetMaintenanceOrderBranch(Token, DocEntry))
            {
                // Only the first record's Name is read; an order with no branch row gives an empty
                // string.
                return rs.RecordCount > 0 ? rs.Fields.Item("Name").Value : string.Empty;
            }
        }

        public static string GetBusinessPartnerContactName(string token, int contactId)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "OCPR";
            qm.SetSimpleResultFields("Name");
            qm.SetSimpleWhereFields("CntctCode");
            using (var res = qm.ExecuteSimpleParameters(token, contactId))
            {
                // A contact id with no matching row yields an empty string rather than an error.
                if (res.RecordCount == 0) return "";
                return res.Fields.Item("Name").Value;
            }
        }

        public static bool AutoIssue(string token)
        {
            // Only "Y", in any case, counts as on; any other stored value gives false.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AutoIssue").Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool AutoReceipt(string token)
        {
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AutoReceipt").Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }
        public static CylaLia.Core.Exceptions.Result ValidateWarehouses(string token, IEnumerable<string> whsList)
        {
            // An empty list returns an empty Result without touching the database.
            if (!whsList.Any()) return new Result();
            var qm = new QueryManager();
            qm.SimpleTableName = "OWHS";
            qm.SetSimpleResultFields("WhsCode");
            var whsCodes = new List<string>();
            // No where fields are set, so every warehouse code is loaded once and each requested
            // code is checked in memory.
            using (var rs = qm.ExecuteSimpleParameters(token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    whsCodes.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }
            var res = new Result();
            foreach (var Item in whsList)
            {
                // The match is case-sensitive, so "wh01" does not match "WH01"; a missing code
                // listed twice adds two errors.
                if (!whsCodes.Any(p => p.Equals(Item, StringComparison.InvariantCulture)))
                {
                    res.Add(new Error(Translation.GetTranslatedMessage("CT_PF_WhsCodeDoesNotExists", Item)));
                }
            }
            return res;
        }
    }
}
