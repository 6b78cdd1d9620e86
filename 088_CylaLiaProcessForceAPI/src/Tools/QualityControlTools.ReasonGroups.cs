/*
 * Looks up single values from user tables by a code column: a complaint's DocEntry, a reason
 * group's Code, name and remarks, and a test property group's Code. Each method builds its own
 * QueryManager, names one table, one result field and one where field, then runs the query with
 * the token and one parameter. The recordset is disposed after reading, and the first row's value
 * is returned, or a default when no row matches. No state is shared between calls, so they can be
 * made in any order.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using CylaLia.ProcessForce.Scheduling;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Contexts;
using SAPbobsCOM;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools
{
    partial class QualityControlTools
    {
       /// <summary>
       /// Returns 0 both when no complaint matches and when anything in the lookup throws, so a
       /// caller cannot tell a missing complaint from a failed query.
       /// </summary>
       public static int GetComplaintDocEntry(string token, int complaintNo)
        {
            try
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OCPL";
                qm.SetSimpleResultFields(new string[] { "DocEntry" });
                qm.SetSimpleWhereFields(new string[] { "U_ComplaintNo" });

                // Only the first row is read, so any further rows with the same complaint number
                // are ignored; the cast needs the field value to be a boxed int.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { complaintNo })) {
                    if (rs.RecordCount == 0) return 0;
                    return (int) rs.Fields.Item("DocEntry").Value;
                }
            }
            catch
            {
                return 0;
            }
        }

       /// <summary>
       /// Unlike GetComplaintDocEntry, this has no try/catch, so query exceptions reach the caller,
       /// and "" means no reason group matched.
       /// </summary>
       public static string GetReasonGroupTableCode(string token, string groupCode)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSG";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_RsnGrpCode" });

            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { groupCode }))
            {
                if (rs.RecordCount == 0) return "";
                return (string)rs.Fields.Item("Code").Value;
            }
        }


       public static string GetReasonGroupName(string token, string groupCode)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSG";
            qm.SetSimpleResultFields(new string[] { "U_RsnGrpName" });
            qm.SetSimpleWhereFields(new string[] { "U_RsnGrpCode" });

            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { groupCode }))
            {
                if (rs.RecordCount == 0) return "";
                return (string)rs.Fields.Item("U_RsnGrpName").Value;
            }
        }

       public static string GetReasonGroupRemarks(string token, string groupCode)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSG";
            qm.SetSimpleResultFields(new string[] { "U_RsnGrpRemarks" });
            qm.SetSimpleWhereFields(new string[] { "U_RsnGrpCode" });

            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { groupCode }))
            {
                if (rs.RecordCount == 0) return "";
                return (string)rs.Fields.Item("U_RsnGrpRemarks").Value;
            }
        }

       public static string GetTestPropertyGroupTableCode(string token, string groupCode)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OTPG";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_TestPrpGrpCode" });

            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { groupCode }))
            {
                if (rs.RecordCount == 0) return "";
                return (string)rs.Fields.Item("Code").Value;
            }
        }

    }
}
