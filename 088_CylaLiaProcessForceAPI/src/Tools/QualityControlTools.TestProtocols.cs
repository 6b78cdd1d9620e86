/*
 * Looks up single values in three user tables. Each method builds a fresh QueryManager, names one
 * table, one result column and one filter column, then runs the query with the token and the given
 * code as parameters. It returns the result column from the recordset as a string, or an empty
 * string when no row matches. Nothing is shared between calls.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    internal partial class QualityControlTools
    {
        public static string GetTestProtocolTemplateTableCode(string token, string templateCode)
        {
            var mClass = new QueryManager();
            mClass.SimpleTableName = "@CT_PF_OTPT";
            mClass.SetSimpleResultFields("Code");
            mClass.SetSimpleWhereFields("U_TemplateCode");
            // The using block disposes the recordset on both return paths.
            using (var mRecordset = mClass.ExecuteSimpleParameters(token, templateCode))
            {
                // An empty result gives "", so callers cannot tell a missing template from a row
                // whose Code is empty.
                if (mRecordset.RecordCount == 0)
                    return "";
                else
                    return mRecordset.Fields.Item("Code").Value;
            }
        }

        /// <summary>
        /// Same table and filter as GetTestProtocolTemplateTableCode, but returns U_TemplateName
        /// instead of Code.
        /// </summary>
        public static string GetTestProtocolTemplateName(string token, string templateCode)
        {
            var mClass = new QueryManager();
            mClass.SimpleTableName = "@CT_PF_OTPT";
            mClass.SetSimpleResultFields("U_TemplateName");
            mClass.SetSimpleWhereFields("U_TemplateCode");
            using (var mRecordset = mClass.ExecuteSimpleParameters(token, templateCode))
            {
                if (mRecordset.RecordCount == 0)
                    return "";
                else
                    return mRecordset.Fields.Item("U_TemplateName").Value;
            }
        }

        public static string GetTestProtocolGroupTableCode(string token, string groupCode)
        {
            var mClass = new QueryManager();
            mClass.SimpleTableName = "@CT_PF_OTCG";
            mClass.SetSimpleResultFields("Code");
            mClass.SetSimpleWhereFields("U_GrpCode");
            using (var mRecordset = mClass.ExecuteSimpleParameters(token, groupCode))
            {
                if (mRecordset.RecordCount == 0)
                    return "";
                else
                    return mRecordset.Fields.Item("Code").Value;
            }
        }

        public static string GetTestProtocolGroupName(string token, string groupCode)
        {
            var mClass = new QueryManager();
            mClass.SimpleTableName = "@CT_PF_OTCG";
            mClass.SetSimpleResultFields("U_GrpName");
            mClass.SetSimpleWhereFields("U_GrpCode");
            using (var mRecordset = mClass.ExecuteSimpleParameters(token, groupCode))
            {
                if (mRecordset.RecordCount == 0)
                    return "";
                else
                    return mRecordset.Fields.Item("U_GrpName").Value;
            }
        }

        public static string GetTestProtocolTableCode(string token, string testProtocolNo)
        {
            var mClass = new QueryManager();
            mClass.SimpleTableName = "@CT_PF_OTCL";
            mClass.SetSimpleResultFields("Code");
            mClass.SetSimpleWhereFields("U_TestPrclCode");
            // If several rows match, the value comes from the recordset's current row, because the
            // count check only guards the empty case.
            using (var mRecordset = mClass.ExecuteSimpleParameters(token, testProtocolNo))
            {
                if (mRecordset.RecordCount == 0)
                    return "";
                else
                    return mRecordset.Fields.Item("Code").Value;
            }
        }
    }
}
