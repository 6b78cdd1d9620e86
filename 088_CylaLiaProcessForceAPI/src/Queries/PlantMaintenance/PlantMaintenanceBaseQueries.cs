/*
 * Runs the plant-maintenance database queries. Each method loads a named query text from
 * QueryResourceManager, binds parameters or formats values into it, and runs it through
 * QueryManager with the caller's token. Most methods hand the resulting CTRecordset back to the
 * caller, which must dispose it. The others read the recordset themselves inside a using block,
 * stepping through RecordCount rows with MoveNext, and return a bool, a list or tuples. The class
 * has no fields, so nothing carries over between calls, and two methods insert values into the SQL
 * text with string.Format instead of binding them as parameters.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static CylaLia.Core.Translations.Translation;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Resources.PlantMaintenance;

namespace CylaLia.ProcessForce.API.Queries.PlantMaintenance
{
    /// <summary>
    /// Method calls on this class go through the PostSharp Log aspect at attribute priority 2.
    /// </summary>
    [Log(AttributePriority = 2)]
    public class PlantMaintenanceBaseQueries
    {
        /// <summary>
        /// Returns true with an empty message when the query returns no rows or when every row's
        /// Count is 0. It stops at the first row whose Count is above 0 and returns false with a
        /// translated message naming that row's Type; for rows (A,0),(B,3) the result is false with
        /// B in the message.
        /// </summary>
        public bool CanDeleteMaintainableItem(string token, string code, out string message)
        {
            // The code is formatted straight into the query text, so single quotes are doubled to
            // keep it inside its SQL literal; a null code stays null and string.Format inserts
            // nothing for it.
            var safeCode = code?.Replace("'", "''");
            using (var rec = new QueryManager() { CommandText = string.Format(QueryResourceManager.GetResurce("CanDeleteMaintainableItem"), safeCode) }.Execute(token))
            {
                var count = rec.RecordCount;
                if (count == 0)
                {
                    message = "";
                    return true;
                }
                // The loop reads the current row and only then calls MoveNext, so RecordCount
                // alone bounds how many rows are visited.
                for (var i = 0; i < count; i++)
                {
                    // Type is read before the count check so the error message can name the kind
                    // of record that blocks the delete.
                    string type = rec.Fields.Item("Type").Value;
                    if (Convert.ToInt32(rec.Fields.Item("Count").Value) > 0)
                    {
                        message = GetTranslatedMessage("CT_PF_MaintainableItemCannotBeDeletedError", type);
                        return false;
                    }
                    rec.MoveNext();
                }
            }
            // Reached only when every row reported a zero count.
            message = "";
            return true;
        }

        /// <summary>
        /// The recordset is returned open; the caller owns it and must dispose it.
        /// </summary>
        public CTRecordset GetEquipmentCardItems(string token)
        {
            var query = QueryResourceManager.GetResurce("GetEquipmentCardItems");
            var rec = new QueryManager() { CommandText = query }.Execute(token);
            return rec;
        }

        /// <summary>
        /// Private helper whose recordset GetChooseFromListCategoryCodes reads and disposes.
        /// </summary>
        CTRecordset GetAvailableCategoryCodes(string token)
        {
            var query = QueryResourceManager.GetResurce("GetAvailableCategoryCodes");
            return new QueryManager() { CommandText = query }.Execute(token);
        }
        public List<string> GetChooseFromListCategoryCodes(string token)
        {
            // The list starts with capacity 1 and grows as rows are added; an empty result means
            // no category codes were found.
            var result = new List<string>(1);
            using (var rec = GetAvailableCategoryCodes(token))
            {
                var count = rec.RecordCount;
                if (count == 0)
                    return result;
                for (var i = 0; i < count; i++)
                {
                    // Each row's Code column is stored as a string in the same order the query
                    // returns the rows.
                    result.Add(rec.Fields.Item("Code").Value.ToString());
                    rec.MoveNext();
                }
            }
            return result;
        }

        /// <summary>
        /// Binds the source document entry as the DocEntry parameter and returns the open
        /// recordset; it differs from the next method only in the query resource it loads.
        /// </summary>
        public CTRecordset GetSourceMaintenenceOrderDocumentSeriesAndNumber(string token, string sourceDocEntry)
        {
            var query = QueryResourceManager.GetResurce("GetSourceMaintenenceOrderDocumentSeriesAndNumber");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("DocEntry", sourceDocEntry);
            var rec = qm.Execute(token);
            return rec;
        }
        public CTRecordset GetSourceManufacturingOrderDocumentSeriesAndNumber(string token, string sourceDocEntry)
        {
            var query = QueryResourceManager.GetResurce("GetSourceManufacturingOrderDocumentSeriesAndNumber");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("DocEntry", sourceDocEntry);
            var rec = qm.Execute(token);
            return rec;
        }

        /// <summary>
        /// Binds the maintainable item code as MiCode; the caller disposes the returned recordset.
        /// </summary>
        public CTRecordset GetParentMI(string token, string miCode)
        {
            var query = QueryResourceManager.GetResurce("GetParentMI");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MiCode", miCode);
            var rec = qm.Execute(token);
            return rec;
        }

        public CTRecordset GetMIForResource(string token, string resourceCode)
        {
            var query = QueryResourceManager.GetResurce("GetMIForResource");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("ResourceCode", resourceCode);
            var rec = qm.Execute(token);
            return rec;
        }

        public CTRecordset GetMESInspectionPointAssigment(string token, string mesIpCode)
        {
            var query = QueryResourceManager.GetResurce("GetMESInspectionPointAssigment");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MesIpCode", mesIpCode);
            var rec = qm.Execute(token);
            return rec;
        }

        /// <summary>
        /// Looks up empID in OHEM for the row whose userId equals the company connection's
        /// UserSignature, reads it as an int and returns it as text.
        /// </summary>
        public string GetCurrentEmployeeId(string token)
        {
            var scalarValue = QueryManager.ExecuteSimpleQuery<int>(token, "OHEM", "empID", "userId", ConnectionHolder.GetCompany(token).UserSignature);
            return scalarValue.ToString();
        }

        /// <summary>
        /// The expand flag selects the expanded or the plain variant of the check-point query, and
        /// both variants are given the same TaskCode parameter.
        /// </summary>
        public CTRecordset GetCheckPointsFromTask(string token, string taskCode, bool expand)
        {
            var query = QueryResourceManager.GetResurce(expand ? "GetCheckPointsFromTaskExpanded" : "GetCheckPointsFromTask");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("TaskCode", taskCode);
            var rec = qm.Execute(token);
            return rec;
        }

        public CTRecordset GetAspectPointDataFromMI(string token, string miCode, string aspect, string pointType)
        {
            var query = QueryResourceManager.GetResurce("GetAspectPointDataFromMI");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MICode", miCode);
            qm.AddParameter("Aspect", aspect);
            qm.AddParameter("PointType", pointType);
            var rec = qm.Execute(token);
            return rec;
        }

        /// <summary>
        /// With expand set, a lineNumber above 0 selects the MOT checklist query and 0 or less
        /// selects the expanded template query. Without expand, the plain template query is used
        /// whatever the line number. LineNumber is bound in every case.
        /// </summary>
        public CTRecordset GetCheckPointsFromCheckPointTemplate(string token, string code, int lineNumber, bool expand)
        {
            string query;
            if (expand)
                query = QueryResourceManager.GetResurce(lineNumber > 0 ? "GetCheckPointsFromMOTCheckListExpanded" : "GetCheckPointsFromCheckPointTemplateExpanded");
            else
                query = QueryResourceManager.GetResurce("GetCheckPointsFromCheckPointTemplate");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("Code", code);
            qm.AddParameter("LineNumber", lineNumber);
            var rec = qm.Execute(token);
            return rec;
        }

        public CTRecordset GetDataFromDocumentTable(string token, string tableName, List<int> docNumbers, List<string> fieldNames)
        {
            // Table and field names are identifiers, which cannot be bound as parameters, so
            // embedded double quotes are doubled before the names are formatted into the text.
            var safeTableName = tableName?.Replace("\"", "\"\"");
            var safeFieldNames = fieldNames.Select(f => f?.Replace("\"", "\"\""));
            // Field names are joined with a quote-comma-quote separator, so ["A","B"] becomes A",
            // "B and the outer quotes must come from the resource text. Document numbers are
            // joined with ", ", so [5,7] gives 5, 7, and an empty list gives an empty string.
            var query = string.Format(QueryResourceManager.GetResurce("GetDataFromDocumentTable"), safeTableName, string.Join("\", \"", safeFieldNames), string.Join(", ", docNumbers));
            var rec = new QueryManager() { CommandText = query }.Execute(token);
            return rec;
        }
        /// <summary>
        /// Returns one tuple per row as (EM type, code, inherited, direct). Rows with a blank
        /// U_EMType are skipped. Inherited is true when U_Inherited equals "Y", and direct is true
        /// when Parent is above 0.
        /// </summary>
        public List<Tuple<string, string, bool, bool>> GetEMTypesFromHierarchyMI(string token, string MICode, string parentMICode)
        {
            var result = new List<Tuple<string, string, bool, bool>>();
            var query = QueryResourceManager.GetResurce("GetEMTypesFromHierarchyMI");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MICode", MICode);
            qm.AddParameter("ParentMICode", parentMICode);
            using (var rec = qm.Execute(token))
            {
                var count = rec.RecordCount;
                if (count == 0)
                    return result;
                for (var i = 0; i < count; i++)
                {
                    // An exception while reading a row drops only that row. MoveNext sits outside
                    // the try block, so the loop still advances to the next row.
                    try
                    {
                        string type = rec.Fields.Item("U_EMType").Value.ToString();
                        if (!String.IsNullOrWhiteSpace(type))
                        {
                            string code = rec.Fields.Item("Code").Value.ToString();
                            bool inherited = rec.Fields.Item("U_Inherited").Value.Equals("Y");
                            bool direct = (rec.Fields.Item("Parent").Value > 0);
                            result.Add(Tuple.Create(type, code, inherited, direct));
                        }
                    }
                    catch (Exception)
                    {

                    }
                    rec.MoveNext();
                }
            }
            return result;
        }

        /// <summary>
        /// Get first MI to which item is assigned
        /// </summary>
        /// <param name="itemCode">Physical MI assigned to another MI</param>
        /// <returns>MI to which physical MI is assigned</returns>
        public CTRecordset GetMIToWhichImAssigned(string token, string itemCode)
        {
            var query = QueryResourceManager.GetResurce("GetMIToWhichImAssigned");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("PhysicalMICode", itemCode);
            var rec = qm.Execute(token);
            return rec;
        }

        /// <summary>
        /// Get all physical items which are serviced by PM Schedules which are time based or meter based and for which service date or reading date is met.
        /// </summary>
        public CTRecordset GetPMScheduleServicedMIs(string token, bool timeBased, bool meterBased, DateTime companyDateTime, string pmScheduleCode, bool manualTrigger, out string itemsSQLQuery)
        {
            // The time is encoded as an HHMM integer; 14:05 becomes 1405, and seconds are dropped.
            var date = companyDateTime.Date;
            var time = companyDateTime.Hour * 100 + companyDateTime.Minute;
            var qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetPMScheduleServicedMIs");
            // The time and meter flags are bound as 1 or 0, while ManualTrigger is bound as "Y" or
            // "N".
            qm.AddParameter("TimeBased", timeBased ? 1 : 0);
            qm.AddParameter("MeterBased", meterBased ? 1 : 0);
            qm.AddParameter("CompanyDate", date);
            qm.AddParameter("CompanyTime", time);
            qm.AddParameter("PMScheduleCode", pmScheduleCode);
            qm.AddParameter("ManualTrigger", manualTrigger ? "Y" : "N");
            // The prepared SQL text is captured in the out parameter before execution, so the
            // caller receives the exact statement that produced the recordset.
            itemsSQLQuery = qm.GetPreparedSQL();
            var rec = qm.Execute(token);
            return rec;
        }
        /// <summary>
        /// Overload that selects the serviced items through a single maintenance order's DocEntry
        /// instead of schedule timing, and also returns the prepared SQL.
        /// </summary>
        public CTRecordset GetPMScheduleServicedMIs(string token, int moDocEntry, out string itemsSQLQuery)
        {
            var qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetPMScheduleServicedMIsFromMaintenanceOrder");
            qm.AddParameter("MODocEntry", moDocEntry);
            itemsSQLQuery = qm.GetPreparedSQL();
            var rec = qm.Execute(token);
            return rec;
        }

        /// <summary>
        /// Binds the item code and EM type and returns the open recordset for the caller to
        /// dispose.
        /// </summary>
        public CTRecordset GetEMData(string token, string miCode, string emType)
        {
            var query = QueryResourceManager.GetResurce("GetEMData");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MICode", miCode);
            qm.AddParameter("EMType", emType);
            var rec = qm.Execute(token);
            return rec;
        }


        /// <summary>
        /// The structure, maintenance order and schedule report queries below all follow the same
        /// pattern: they load a resource, bind MICode plus any schedule keys, and return an open
        /// recordset.
        /// </summary>
        public CTRecordset GetMIsForStructureReport(string token, string miCode)
        {
            var query = QueryResourceManager.GetResurce("GetMIsForStructureReport");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MICode", miCode);
            var rec = qm.Execute(token);
            return rec;
        }

        /// <summary>
        /// The PM schedule code and line id are bound next to MICode, so the report can be limited
        /// to one schedule line.
        /// </summary>
        public CTRecordset GetMaintenanceOrdersForReport(string token, string miCode, string pmScheduleCode, int pmScheduleLineId)
        {
            var query = QueryResourceManager.GetResurce("GetMaintenanceOrdersForReport");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MICode", miCode);
            qm.AddParameter("PMScheduleCode", pmScheduleCode);
            qm.AddParameter("PMScheduleLineId", pmScheduleLineId);
            var rec = qm.Execute(token);
            return rec;
        }

        public CTRecordset GetPMSchedulesForReport(string token, string miCode)
        {
            var query = QueryResourceManager.GetResurce("GetPMSchedulesForReport");
            var qm = new QueryManager() { CommandText = query };
            qm.AddParameter("MICode", miCode);
            var rec = qm.Execute(token);
            return rec;
        }

    }
}
