/*
 * Looks up single columns of complaint-group and defect-group rows by group code, returning an
 * empty string when no row matches. Each static method builds its own QueryManager naming one
 * table, one result field and one where field, runs it with the caller's token and the group code,
 * and reads that one field from the returned record set. The methods share no state, so they can
 * be called in any order.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    internal partial class QualityControlTools
    {
        #region Complaint Methods
        /// <summary>
        /// Log comes from the imported PostSharp diagnostics namespace; the method body itself does
        /// no logging.
        /// </summary>
        [Log()]
        public static string GetComplaintGroupTableCode(string token, string groupCode)
        {
            string result;

            // A fresh QueryManager per call keeps table and field settings from carrying over
            // between lookups.
            var oRs = new CylaLia.Core.DI.Database.QueryManager();
            oRs.SimpleTableName = "@CT_PF_OCGR";
            oRs.SetSimpleResultFields(new string[] { "Code" });
            oRs.SetSimpleWhereFields(new string[] { "U_GrpCode" });

            // The token and groupCode go to the query together; groupCode is the value for the
            // single where field set just above.
            var rs = oRs.ExecuteSimpleParameters(token, groupCode);
            // The using block disposes the record set on both exits, including the early return,
            // so the field is read before disposal.
            using (rs)
            {
                // No match gives "", which a caller cannot tell apart from a stored empty Code; if
                // several rows match, only one value is read.
                if (rs.RecordCount == 0)
                    return "";
                else
                    result = rs.Fields.Item("Code").Value;
            }

            return result;
        }

        [Log()]
        public static string GetComplaintGroupName(string token, string groupCode)
        {
            string result;

            var oRs = new CylaLia.Core.DI.Database.QueryManager();
            oRs.SimpleTableName = "@CT_PF_OCGR";
            oRs.SetSimpleResultFields(new string[] { "U_GrpName" });
            oRs.SetSimpleWhereFields(new string[] { "U_GrpCode" });

            var rs = oRs.ExecuteSimpleParameters(token, groupCode);
            using (rs)
            {
                if (rs.RecordCount == 0)
                    return "";
                else
                    result = rs.Fields.Item("U_GrpName").Value;
            }

            return result;
        }
        #endregion

        #region Defect Methods
        [Log()]
        public static string GetDefectGroupTableCode(string token, string groupCode)
        {
            string result;

            var oRs = new CylaLia.Core.DI.Database.QueryManager();
            oRs.SimpleTableName = "@CT_PF_ODEG";
            oRs.SetSimpleResultFields(new string[] { "Code" });
            oRs.SetSimpleWhereFields(new string[] { "U_DefGrpCode" });

            var rs = oRs.ExecuteSimpleParameters(token, groupCode);
            using (rs)
            {
                if (rs.RecordCount == 0)
                    return "";
                else
                    result = rs.Fields.Item("Code").Value;
            }

            return result;
        }

        [Log()]
        public static string GetDefectGroupName(string token, string groupCode)
        {
            string result;

            var oRs = new CylaLia.Core.DI.Database.QueryManager();
            oRs.SimpleTableName = "@CT_PF_ODEG";
            oRs.SetSimpleResultFields(new string[] { "U_DefGrpName" });
            oRs.SetSimpleWhereFields(new string[] { "U_DefGrpCode" });

            var rs = oRs.ExecuteSimpleParameters(token, groupCode);
            using (rs)
            {
                if (rs.RecordCount == 0)
                    return "";
                else
                    result = rs.Fields.Item("U_DefGrpName").Value;
            }

            return result;
        }

        /// <summary>
        /// A missing defect group and a group with blank remarks both return "".
        /// </summary>
        [Log()]
        public static string GetDefectGroupRemarks(string token, string groupCode)
        {
            string result;

            var oRs = new CylaLia.Core.DI.Database.QueryManager();
            oRs.SimpleTableName = "@CT_PF_ODEG";
            oRs.SetSimpleResultFields(new string[] { "U_DefGrpRemarks" });
            oRs.SetSimpleWhereFields(new string[] { "U_DefGrpCode" });

            var rs = oRs.ExecuteSimpleParameters(token, groupCode);
            using (rs)
            {
                if (rs.RecordCount == 0)
                    return "";
                else
                    result = rs.Fields.Item("U_DefGrpRemarks").Value;
            }

            return result;
        }
        #endregion
    }
}
