/*
 * Static lookups that each turn a single inspector or inspector-group code into one stored column
 * value. Every method builds its own QueryManager and sets a table, one result column and one
 * where column. It then runs the query with the token and the code as the only parameter. It
 * returns the field value when the recordset has rows, or an empty string when nothing matches.
 * The methods share no state and can be called in any order.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    partial class QualityControlTools
    {
        public static string GetInspectorGroupTableCode(string token, string groupCode)
        {
            QueryManager oQM = new QueryManager();
            oQM.SimpleTableName = "@CT_PF_OING";
            oQM.SetSimpleResultFields(new string[] { "Code" });
            oQM.SetSimpleWhereFields(new string[] { "U_InsGrpCode" });
            // The parameter array lines up by position with the where fields, so groupCode binds
            // to U_InsGrpCode; the using block disposes the recordset even when returning from
            // inside it.
            using (CTRecordset oRS = oQM.ExecuteSimpleParameters(token, new object[] { groupCode }))
            {
                return oRS.RecordCount > 0 ? oRS.Fields.Item("Code").Value : "";
            }
        }

        public static string GetInspectorGroupName(string token, string groupCode)
        {
            QueryManager oQM = new QueryManager();
            oQM.SimpleTableName = "@CT_PF_OING";
            oQM.SetSimpleResultFields(new string[] { "U_InsGrpName" });
            oQM.SetSimpleWhereFields(new string[] { "U_InsGrpCode" });
            using (CTRecordset oRS = oQM.ExecuteSimpleParameters(token, new object[] { groupCode }))
            {
                return oRS.RecordCount > 0 ? oRS.Fields.Item("U_InsGrpName").Value : "";
            }
        }

        /// <summary>
        /// Uses the same group filter as the name lookup but reads U_InsGrpRemarks instead.
        /// </summary>
        public static string GetInspectorGroupRemarks(string token, string groupCode)
        {
            QueryManager oQM = new QueryManager();
            oQM.SimpleTableName = "@CT_PF_OING";
            oQM.SetSimpleResultFields(new string[] { "U_InsGrpRemarks" });
            oQM.SetSimpleWhereFields(new string[] { "U_InsGrpCode" });
            using (CTRecordset oRS = oQM.ExecuteSimpleParameters(token, new object[] { groupCode }))
            {
                return oRS.RecordCount > 0 ? oRS.Fields.Item("U_InsGrpRemarks").Value : "";
            }
        }
        public static string GetInspectorTableCode(string token, string insCode)
        {
            QueryManager oQM = new QueryManager();
            oQM.SimpleTableName = "@CT_PF_OINS";
            oQM.SetSimpleResultFields(new string[] { "Code" });
            oQM.SetSimpleWhereFields(new string[] { "U_InsCode" });
            using (CTRecordset oRS = oQM.ExecuteSimpleParameters(token, new object[] { insCode }))
            {
                return oRS.RecordCount > 0 ? oRS.Fields.Item("Code").Value : "";
            }
        }

        public static string GetNcmrInspectorTableCode(string token, string insCode)
        {
            QueryManager oQM = new QueryManager();
            oQM.SimpleTableName = "@CT_PF_OINN";
            oQM.SetSimpleResultFields(new string[] { "Code" });
            oQM.SetSimpleWhereFields(new string[] { "U_InsCode" });
            using (CTRecordset oRS = oQM.ExecuteSimpleParameters(token, new object[] { insCode }))
            {
                return oRS.RecordCount > 0 ? oRS.Fields.Item("Code").Value : "";
            }
        }
    }
}
