/*
 * Gathers data for an employee working on a manufacturing order line: which PDC settings apply,
 * which time entries are still open, and the item, quantity, booked time and downtime details of a
 * task. Each method runs its own queries through QueryManager with the company token, and records
 * are loaded by creating an object with CreatePFObject and calling GetByKey. GetTaskInformation is
 * the main entry for task details and fills one AdditionalTaskInformation from several helper
 * queries. No state is kept between calls.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using System.Collections.Generic;
using System.Linq;
using System;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// Picks the settings code in this priority: the employee's code when the U_PDWaySet config
        /// is "e" in any case and the employee has a code; then settingsCode unless it is empty or
        /// "Empty"; then the employee's code. For example, with U_PDWaySet "x", settingsCode
        /// "Empty" and employee code "A", the object loaded is "A". When no code applies, the
        /// object is returned without any GetByKey call.
        /// </summary>
        public IPDCSettings GetPDCSettingsForEmployee(int employeeID, string settingsCode, IProcessForceCompany Company)
        {
            var PDCWaySet = QueryManager.ExecuteSimpleQuery<string>(Company.Token, "@CT_PF_CONFIG", "U_PDWaySet");
            var codeForEmpliyee = QueryManager.ExecuteSimpleQuery<string>(Company.Token, "OHEM", "U_PDC_SETTINGS", "empID", employeeID);

            // Created before the branches so that every path returns this same instance, loaded or
            // not.
            var obj = Company.CreatePFObject(ObjectTypes.PDCSettings) as IPDCSettings;
            //code from employee
            if (PDCWaySet.Equals("e", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(codeForEmpliyee))
            {
                obj.GetByKey(codeForEmpliyee);
                return obj;
            }
            //selected code if Employee has no settings
            if (!string.IsNullOrEmpty(settingsCode) && !settingsCode.Equals("Empty"))
            {
                obj.GetByKey(settingsCode);
                return obj;
            }
            //not empty code from employee if selected is empty
            else if (!string.IsNullOrEmpty(codeForEmpliyee))
            {
                obj.GetByKey(codeForEmpliyee);
                return obj;
            }
            return obj;
        }

        /// <summary>
        /// Returns the time entries in status "O" for the employee, narrowed to one resource only
        /// when RscCode is neither empty nor "Empty".
        /// </summary>
        public List<ITimeTempRegEntry> GetTimeEntriesForEmployee(int employeeID, string RscCode, IProcessForceCompany company)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OTRT";
            // resOnly drives both the where fields and the parameter list below, so the two must
            // stay in step.
            var resOnly = !(string.IsNullOrEmpty(RscCode) || RscCode.Equals("Empty"));
            if (resOnly)
            {
                qm.SetSimpleWhereFields("U_Status", "U_EmplID", "U_RscCode");
            }
            else
            {
                qm.SetSimpleWhereFields("U_Status", "U_EmplID");
            }

            qm.SetSimpleResultFields("Code");
            var objs = new List<string>();
            // Parameter values bind in the order the where fields were set: status, employee, then
            // resource.
            using (var rs = resOnly ?
                qm.ExecuteSimpleParameters(company.Token, "O", employeeID, RscCode) :
                qm.ExecuteSimpleParameters(company.Token, "O", employeeID))
            {
                // Loops RecordCount times and calls MoveNext each time, so the first field of each
                // row is read exactly once.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    objs.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }
            var res = new List<ITimeTempRegEntry>();
            // Under 10 codes, each entry is loaded with its own GetByKey. From 10 codes up,
            // BulkUdoConverter loads them all in one call. For example, 3 codes give three
            // GetByKey calls.
            if (objs.Count < 10)
                foreach (var item in objs)
                {
                    ITimeTempRegEntry obj = company.CreatePFObject(ObjectTypes.TimeTempRegEntry);
                    obj.GetByKey(item);
                    res.Add(obj);
                }
            else
                res = BulkUdoConverter.GetBulkObjects<string, ITimeTempRegEntry>(company.Token, ObjectTypes.TimeTempRegEntry, objs);
            return res;
        }
        /// <summary>
        /// Runs three lookups in sequence: the order header by DocEntry, then the inventory UoM of
        /// the item found there, then the resource name. Any lookup that returns no row leaves its
        /// fields at their defaults.
        /// </summary>
        public BaseTaskInformation GetBaseTaskInformation(int morEntry, string rscCode, IProcessForceCompany company)
        {
            var result = new BaseTaskInformation();
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OMOR";
            qm.SetSimpleResultFields("U_Description", "U_ItemCode", "U_Quantity");
            qm.SetSimpleWhereFields("DocEntry");
            using (var rs = qm.ExecuteSimpleParameters(company.Token, morEntry))
                if (rs.RecordCount > 0)
                {
                    rs.MoveFirst();
                    result.ItemCode = rs.Fields.Item("U_ItemCode").Value;
                    result.ItemDescription = rs.Fields.Item("U_Description").Value;
                    result.Qty = rs.Fields.Item("U_Quantity").Value;
                }
            qm = new QueryManager();
            // This depends on the first query having set ItemCode. Single quotes are doubled so
            // the value stays inside the SQL string literal.
            qm.CommandText = $"SELECT \"InvntryUom\" FROM \"OITM\" WHERE \"ItemCode\" = '{result.ItemCode?.Replace("'", "''")}'";
            using (var rs = qm.Execute(company.Token))
                if (rs.RecordCount > 0)
                {
                    result.UOM = rs.Fields.Item("InvntryUom").Value;
                }
            qm = new QueryManager();
            // Quotes in rscCode are doubled here for the same reason.
            qm.CommandText = $"SELECT \"U_RscName\" FROM \"@CT_PF_ORSC\" WHERE \"U_RscCode\" = '{rscCode?.Replace("'", "''")}'";
            using (var rs = qm.Execute(company.Token))
                if (rs.RecordCount > 0)
                {
                    result.ResourceName = rs.Fields.Item("U_RscName").Value;
                }
            return result;
        }

        /// <summary>
        /// The order of steps matters. Quantity lines are read once, setup and run totals are
        /// summed from lines that have no reason code, and only then is the list cut down to lines
        /// with a reason code. For example, lines S 5 and R 10 without a reason and R 2 with a
        /// reason give SetupQuantity 5 and RunQuantity 10, and QuantityLines keeps only the R 2
        /// line.
        /// </summary>
        public AdditionalTaskInformation GetTaskInformation(int morEntry, int morLineNum, IProcessForceCompany company)
        {
            var result = new AdditionalTaskInformation();
            result.QuantityLines = GetQuantitiesLines(morEntry, morLineNum, company);
            result.SetupQuantity = result.QuantityLines.Where(l => l.TimeType == "S" && string.IsNullOrEmpty(l.ReasonCode)).Sum(l => l.Quantity); ;
            result.RunQuantity = result.QuantityLines.Where(l => l.TimeType == "R" && string.IsNullOrEmpty(l.ReasonCode)).Sum(l => l.Quantity);
            // Filtering before the two sums would drop every line they count and leave both totals
            // at zero.
            result.QuantityLines = result.QuantityLines.Where(l => !string.IsNullOrEmpty(l.ReasonCode)).ToList();
            TimeSpan runBooked, setupBooked;
            GetBookedTimes(morEntry, morLineNum, company, out runBooked, out setupBooked);
            result.RunBooked = runBooked;
            result.SetupBooked = setupBooked;
            result.DownTimeBooked = GetDownTimesBooked(company, morEntry, morLineNum);
            result.CanReceiptFromProduction = CanReceiptFromProduction(morEntry, morLineNum, company);
            result.CanIssueToProduction = CanIssueToProduction(morEntry, morLineNum, company);
            result.QCDocEntry = GetQCTestDocEntry(morEntry, morLineNum, company);
            GetMorLineInformation(morEntry, morLineNum, result, company);
            return result;
        }

        /// <summary>
        /// Reads every quantity row for the order and line, keeping reason code, reason type, time
        /// type and quantity as stored.
        /// </summary>
        private List<TimeRegisterLine> GetQuantitiesLines(int morEntry, int morLineNum, IProcessForceCompany company)
        {
            var resLines = new List<TimeRegisterLine>();
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OTQY";
            qm.SetSimpleResultFields("U_ReasonCode", "U_ReasonType", "U_Type", "U_Quantity");
            qm.SetSimpleWhereFields("U_BaseEntry", "U_BaseLine");
            using (var rs = qm.ExecuteSimpleParameters(company.Token, morEntry, morLineNum))
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    resLines.Add(new TimeRegisterLine
                    {
                        ReasonCode = rs.Fields.Item("U_ReasonCode").Value,
                        ReasonType = rs.Fields.Item("U_ReasonType").Value,
                        TimeType = rs.Fields.Item("U_Type").Value,
                        Quantity = rs.Fields.Item("U_Quantity").Value,
                    });
                    rs.MoveNext();
                }
            return resLines;
        }
        /// <summary>
        /// Combines effort rows from both tables with UNION ALL, so identical rows from the two
        /// tables are all counted. Type "S" adds to setup, and any other type adds to run. Effort
        /// is taken as seconds, so a total of 5400 becomes 1.5 hours.
        /// </summary>
        private void GetBookedTimes(int morEntry, int morLineNum, IProcessForceCompany company, out TimeSpan runBooked, out TimeSpan setupBooked)
        {
            var qm = new QueryManager();
            // morEntry and morLineNum are ints, so interpolating them puts only digits into the
            // SQL.
            qm.CommandText =
$@"select ""U_Effort"", ""U_TimeType"" from ""@CT_PF_ATR1"" where ""U_MORDocEntry"" = {morEntry} and ""U_MORLineNum"" = {morLineNum}
union all 
select ""U_Effort"", ""U_TimeType"" from ""@CT_PF_OTR1"" where ""U_BaseEntry"" = {morEntry} and ""U_BaseLineNum"" = {morLineNum}";
            int accRunBooked = 0, accSetupBooked = 0;
            using (var rs = qm.Execute(company.Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    if(rs.Fields.Item("U_TimeType").Value == "S")
                        accSetupBooked += rs.Fields.Item("U_Effort").Value;
                    else
                        accRunBooked += rs.Fields.Item("U_Effort").Value;
                    rs.MoveNext();
                }
                runBooked = TimeSpan.FromSeconds(accRunBooked);
                setupBooked = TimeSpan.FromSeconds(accSetupBooked);
            }
        }
        /// <summary>
        /// Adds up the span of each downtime row for the order and resource line.
        /// </summary>
        private TimeSpan GetDownTimesBooked(IProcessForceCompany company, int morEntry, int morLineNum)
        {
            var result = TimeSpan.Zero;
            try
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ODTM";
                qm.SetSimpleWhereFields("U_MorDE", "U_RscLine");
                qm.SetSimpleResultFields("U_StartDate", "U_StartTime", "U_EndDate", "U_EndTime");
                // Rows are read in a loop that calls MoveNext once per row.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(company.Token, morEntry, morLineNum))
                {
                    int accSTR = 0, accETR = 0;
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        var from = (DateTime)rs.Fields.Item("U_StartDate").Value;
                        var to = (DateTime)rs.Fields.Item("U_EndDate").Value;
                        accSTR = rs.Fields.Item("U_StartTime").Value;
                        accETR = rs.Fields.Item("U_EndTime").Value;
                        //prepare times
                        from = from.AddHours(Math.Floor(accSTR / (double)100)).AddMinutes((accSTR % 100) % 60);
                        to = to.AddHours(Math.Floor(accETR / (double)100)).AddMinutes((accETR % 100) % 60);
                        // A row whose end is not after its start adds nothing, so the total never
                        // goes down.
                        if (to > from)
                        {
                            result += (to - from);
                        }
                        rs.MoveNext();
                    }
                }
                return result;
            }
            catch (Exception)
            {
                // Any failure returns the total built up from the rows read before it.
                return result;
            }
        }
    }
}
