/*
 * Builds code-to-label lookup tables for maintenance-order choices: a fixed set of schedule types,
 * plus users and employees read from database tables through QueryManager. Each database method
 * names its table and fields, runs the query, and copies the recordset row by row into a new
 * dictionary keyed by the ID as text.
 */
using CylaLia.Core.DI.Database;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {

        /// <summary>
        /// A new dictionary is built on every call, so callers may change it freely.
        /// </summary>
        internal static Dictionary<string,string> GetPMScheduleTypes()
        {
            return new Dictionary<string, string>() { { "F", "Fixed" }, { "D", "Fixed (Duplicate)" }, { "V", "Variable" } };
        }

        internal static Dictionary<string,string> GetUsers()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OUSR";
            qm.SetSimpleResultFields(new string[] { "USERID", "U_NAME" });
            using (CTRecordset rs = qm.ExecuteSimpleParameters(""))
            {
                var reVal = new Dictionary<string, string>();
                int n = rs.RecordCount;
                // With no rows, the empty dictionary is returned without reading any fields.
                if (n == 0) return reVal;
                for (int i = 0; i < n; i++)
                {
                    string uid = rs.Fields.Item("USERID").Value.ToString();
                    string uName = rs.Fields.Item("U_NAME").Value;
                    // Dictionary.Add throws on a repeated user ID rather than overwriting it.
                    reVal.Add(uid, uName);
                    rs.MoveNext();
                }
                return reVal;
            }
        }

        internal static Dictionary<string,string> GetEmployees(bool withSystemUser=false)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OHEM";
            qm.SetSimpleResultFields(new string[] { "empID", "firstName", "lastName" });
            using (CTRecordset rs = qm.ExecuteSimpleParameters(""))
            {
                var reVal = new Dictionary<string, string>();
                if (withSystemUser)
                    reVal.Add("0", "System");
                int n = rs.RecordCount;
                if (n == 0) return reVal;
                for (int i = 0; i < n; i++)
                {
                    string empId = rs.Fields.Item("empID").Value.ToString();
                    // Joins first and last name with one space, so Ana and Reyes give "Ana Reyes".
                    string name = string.Format("{0} {1}", rs.Fields.Item("firstName").Value, rs.Fields.Item("lastName").Value);
                    reVal.Add(empId, name);
                    rs.MoveNext();
                }
                return reVal;
            }
        }
    }
}
