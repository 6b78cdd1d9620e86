/*
 * Reads company data through QueryManager: a contact's name looked up by its code in OCPR, two Y/N
 * settings from the @CT_PF_CONFIG table, and a check that given warehouse codes exist in OWHS.
 * Each method takes the caller's token and builds and runs its own query, so the methods share no
 * state and can be called in any order.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public static string GetBusinessPartnerContactName(string token, int contactId)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "OCPR";
            qm.SetSimpleResultFields(new string[] { "Name" });
            qm.SetSimpleWhereFields(new string[] { "CntctCode" });
            var rs = qm.ExecuteSimpleParameters(token, new object[] { contactId });
            try
            {
                var nRecords = rs.RecordCount;
                // An unknown contact code yields an empty string rather than an error.
                if (nRecords == 0)
                    return "";
                string knutRes = rs.Fields.Item("Name").Value;

                return knutRes;
            }
            finally { rs?.Dispose(); }
        }

        public static bool AutoIssue(string token)
        {
            // Only a value equal to Y, ignoring case under the current culture, turns the setting
            // on; any other text reads as off.
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AutoIssue")
                .Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool AutoReceipt(string token)
        {
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AutoReceipt")
                .Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public static CylaLia.Core.Exceptions.Result ValidateWarehouses(string token, IEnumerable<string> whsList)
        {
            // An empty list returns an empty Result without touching the database.
            if (!whsList.Any())
                return new CylaLia.Core.Exceptions.Result();

            var qm = new QueryManager();
            qm.SimpleTableName = "OWHS";
            qm.SetSimpleResultFields(new string[] { "WhsCode" });

            var existsWhsCodes = new List<string>();

            // All WhsCode values of OWHS are read into a list once, so the requested codes are
            // then checked in memory rather than by one query each.
            using (var rs = qm.ExecuteSimpleParameters(token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    existsWhsCodes.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }

            var result = new CylaLia.Core.Exceptions.Result();

            foreach (var whsCode in whsList)
            {
                // Matching is case-sensitive, and each missing code adds its own translated error,
                // so ["01","x","x"] with only 01 existing gives two errors.
                if (!existsWhsCodes.Any(p => p.Equals(whsCode, StringComparison.InvariantCulture)))
                    result.Add(new CylaLia.Core.Exceptions.Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_WhsCodeDoesNotExists", whsCode)));
            }

            return result;
        }
    }
}
