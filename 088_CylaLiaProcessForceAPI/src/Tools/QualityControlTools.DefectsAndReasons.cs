/*
 * Five static lookups, each reading one column from one user table for the row whose code field
 * matches the given code. Every method builds its own QueryManager, sets the table, the result
 * field and the where field, then runs ExecuteSimpleParameters with the token and the code. The
 * result is the first field of the first row, or an empty string when no row matches. No state is
 * shared between calls.
 */
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.ProcessForce.API.Tools
{
    internal partial class QualityControlTools
    {
        public static string GetComplaintReasonName(string token, string code)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OCRS";
            // The single result field is what lets the return read Item(0).
            qm.SetSimpleResultFields(new String[] { "U_RsnName" });
            qm.SetSimpleWhereFields(new String[] { "U_RsnCode" });
            // The using block disposes the record set even though the method returns from inside
            // it.
            using (var rs = qm.ExecuteSimpleParameters(token, code))
            {
                // A missing row and a stored empty name both come back as "".
                return (rs.RecordCount == 0) ? "" : rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Returns the row's Code key, not the name, so callers can reference the record itself.
        /// </summary>
        public static string GetDefectTableCode(string token, string code)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ODEF";
            qm.SetSimpleResultFields(new String[] { "Code" });
            qm.SetSimpleWhereFields(new String[] { "U_DefCode" });
            using (var rs = qm.ExecuteSimpleParameters(token, code))
            {
                return (rs.RecordCount == 0) ? "" : rs.Fields.Item(0).Value;
            }
        }

        public static string GetDefectName(string token, string code)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ODEF";
            qm.SetSimpleResultFields(new String[] { "U_DefName" });
            qm.SetSimpleWhereFields(new String[] { "U_DefCode" });
            using (var rs = qm.ExecuteSimpleParameters(token, code))
            {
                return (rs.RecordCount == 0) ? "" : rs.Fields.Item(0).Value;
            }
        }

        public static string GetNcmrReasonTableCode(string token, string code)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORNN";
            qm.SetSimpleResultFields(new String[] { "Code" });
            qm.SetSimpleWhereFields(new String[] { "U_RsnCode" });
            using (var rs = qm.ExecuteSimpleParameters(token, code))
            {
                return (rs.RecordCount == 0) ? "" : rs.Fields.Item(0).Value;
            }
        }

        public static string GetNcmrReasonName(string token, string code)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORNN";
            qm.SetSimpleResultFields(new String[] { "U_RsnName" });
            qm.SetSimpleWhereFields(new String[] { "U_RsnCode" });
            using (var rs = qm.ExecuteSimpleParameters(token, code))
            {
                return (rs.RecordCount == 0) ? "" : rs.Fields.Item(0).Value;
            }
        }
    }
}
