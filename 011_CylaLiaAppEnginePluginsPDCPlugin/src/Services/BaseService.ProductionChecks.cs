/*
 * These helpers look up a manufacturing order line in the ProcessForce user tables and derive
 * production facts from it. Each method first reads the line's resource or operation code from
 * @CT_PF_MOR16, keyed by DocEntry and U_LineNum. It then uses that code in further queries, all
 * run through QueryManager with the company token. Two methods judge from the resource's warehouse
 * settings whether receipt from or issue to production is possible. One finds a QC test document
 * entry, using a fallback query when the first lookup yields none. The last copies the line's
 * planned quantity and times into an AdditionalTaskInformation object.
 */
using System;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API;
using StructureMap;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    public partial class BaseService : IBaseService
    {
        #region Common Methods

        /// <summary>
        /// When no order line matches, resourceCode stays empty, so the second query searches for a
        /// resource with an empty code.
        /// </summary>
        private bool CanReceiptFromProduction(int morEntry, int morLineNum, IProcessForceCompany company)
        {
            var resourceCode = "";
            var queryManager = new QueryManager();
            queryManager.CommandText = $"select \"U_RscCode\" from \"@CT_PF_MOR16\" where \"DocEntry\" = {morEntry} AND \"U_LineNum\" = {morLineNum}";
            using (var result = queryManager.Execute(company.Token))
            {
                if (result.RecordCount > 0)
                    resourceCode = result.Fields.Item("U_RscCode").Value;
            }

            var warehouseCode = string.Empty;
            var binID = 0;
            var isBinActive = string.Empty;

            var queryManager2 = new QueryManager();
            // The left outer join keeps the resource row even when its receipt warehouse has no
            // OWHS match. Doubling single quotes lets the code sit inside the SQL string literal.
            queryManager2.CommandText = $"select \"U_RWhsCode\",\"U_RBinAbs\",\"BinActivat\" from \"@CT_PF_ORSC\" t0 left outer join \"OWHS\" t1 on t1.\"WhsCode\" = t0.\"U_RWhsCode\" where t0.\"U_RscCode\" = '{resourceCode?.Replace("'", "''")}'";
            using (var result = queryManager2.Execute(company.Token))
            {
                if (result.RecordCount > 0)
                {
                    warehouseCode = result.Fields.Item("U_RWhsCode").Value;
                    binID = result.Fields.Item("U_RBinAbs").Value;
                    isBinActive = result.Fields.Item("BinActivat").Value;
                }
            }

            // With no resource row or a blank receipt warehouse, receipt is refused before any bin
            // check.
            if (string.IsNullOrEmpty(warehouseCode))
                return false;

            // A bin ID above zero allows receipt. Otherwise receipt depends on the warehouse
            // having bin locations turned off.
            if (binID > 0)
                return true;

            // Any BinActivat value other than exactly "N" gives false, including the empty default
            // when no row was read.
            return isBinActive == "N" ? true : false;
        }

        /// <summary>
        /// Unlike receipt, issue needs only a non-empty issue warehouse (U_WhsCode) on the
        /// resource, with no bin or warehouse-table check.
        /// </summary>
        private bool CanIssueToProduction(int morEntry, int morLineNum, IProcessForceCompany company)
        {
            var resourceCode = "";
            var queryManager = new QueryManager();
            queryManager.CommandText = $"select \"U_RscCode\" from \"@CT_PF_MOR16\" where \"DocEntry\" = {morEntry} AND \"U_LineNum\" = {morLineNum}";
            using (var result = queryManager.Execute(company.Token))
            {
                if (result.RecordCount > 0)
                    resourceCode = result.Fields.Item("U_RscCode").Value;
            }

            var queryManager2 = new QueryManager();
            queryManager2.CommandText = $"SELECT \"U_WhsCode\" FROM \"@CT_PF_ORSC\" WHERE \"U_RscCode\" = '{resourceCode?.Replace("'", "''")}'";
            using (var result = queryManager2.Execute(company.Token))
            {
                if (result.RecordCount > 0)
                    return !string.IsNullOrEmpty(result.Fields.Item("U_WhsCode").Value);
            }

            return false;
        }

        /// <summary>
        /// Returns 0 when neither the MOR12 lookup nor the fallback finds an entry.
        /// </summary>
        private int GetQCTestDocEntry(int morEntry, int morLineNum, IProcessForceCompany company)
        {
            var qCTestDocEntry = 0;
            var operationCode = "";
            var queryManager = new QueryManager();
            queryManager.CommandText = $"select \"U_OprCode\" from \"@CT_PF_MOR16\" where \"DocEntry\" = {morEntry} AND \"U_LineNum\" = {morLineNum}";
            using (var result = queryManager.Execute(company.Token))
            {
                if (result.RecordCount > 0)
                    operationCode = result.Fields.Item("U_OprCode").Value;
            }

            var queryManager1 = new QueryManager();
            queryManager1.CommandText = $"SELECT \"U_QCTestDocEntry\" FROM \"@CT_PF_MOR12\" WHERE \"DocEntry\" = {morEntry} AND \"U_OprCode\" = '{operationCode?.Replace("'", "''")}' ";
            using (var rs = queryManager1.Execute(company.Token))
            {
                if (rs.RecordCount > 0)
                {
                    // When several MOR12 rows match the operation, the last row read wins. With no
                    // ORDER BY, that is the last in whatever order the database returns.
                    rs.MoveLast();
                    qCTestDocEntry = rs.Fields.Item("U_QCTestDocEntry").Value;
                }
            }

            // use other way to get QCTestDocEntry
            if (qCTestDocEntry == 0)
            {
                // This fallback searches for QC tests that are not in status CL, have transaction
                // type MO, and belong to this order and operation. The first returned row is
                // taken.
                var queryManager2 = new QueryManager();
                queryManager2.CommandText = $"SELECT t0.\"DocEntry\" FROM \"@CT_PF_OQCT\" t0 WHERE t0.\"U_Status\" <> 'CL' AND t0.\"U_TransType\" = 'MO' AND((t0.\"U_MnfOrder\" = {morEntry} AND t0.\"U_MnfOprCode\" = '{operationCode?.Replace("'", "''")}'))";
                using (var rs = queryManager2.Execute(company.Token))
                {
                    if (rs.RecordCount > 0)
                        qCTestDocEntry = rs.Fields.Item("DocEntry").Value;

                }
            }

            return qCTestDocEntry;
        }

        /// <summary>
        /// Writes into the supplied taskInfo instead of returning a value. morEntry and morLineNum
        /// are passed for DocEntry and U_LineNum, in the order the where fields were set.
        /// </summary>
        private void GetMorLineInformation(int morEntry, int morLineNum, AdditionalTaskInformation taskInfo, IProcessForceCompany company)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_MOR16";
            queryManager.SetSimpleWhereFields("DocEntry", "U_LineNum");
            queryManager.SetSimpleResultFields("U_Qty", "U_RunTotal", "U_SetupTotal", "U_RunStartDate", "U_RunStartTime", "U_SetupStartDate", "U_SetupStartTime");
            using (var rs = queryManager.ExecuteSimpleParameters(company.Token, morEntry, morLineNum))
            {
                taskInfo.PlannedQty = rs.Fields.Item("U_Qty").Value;
                // The stored run and setup totals are read as seconds.
                taskInfo.RunPlanned = TimeSpan.FromSeconds(rs.Fields.Item("U_RunTotal").Value);
                taskInfo.SetupPlanned = TimeSpan.FromSeconds(rs.Fields.Item("U_SetupTotal").Value);

                var runStartDate = (DateTime)rs.Fields.Item("U_RunStartDate").Value;
                var setupStartDate = (DateTime)rs.Fields.Item("U_SetupStartDate").Value;
                // Start times are integers in HHMM form, split into hours and minutes below.
                var runStarTime = (int)rs.Fields.Item("U_RunStartTime").Value;
                var setupStartTime = (int)rs.Fields.Item("U_SetupStartTime").Value;

                // For 1430, integer division gives 14 hours before Math.Floor runs, and 1430 % 100
                // % 60 gives 30 minutes, so the result is the start date plus 14:30. A minute part
                // of 75 would wrap to 15.
                taskInfo.PlannedRunTime = runStartDate.AddHours(Math.Floor((double)(runStarTime / 100))).AddMinutes(runStarTime % 100 % 60);
                // The setup start time is built the same way from its date and HHMM integer.
                taskInfo.PlannedSetupTime = setupStartDate.AddHours(Math.Floor((double)(setupStartTime / 100))).AddMinutes(setupStartTime % 100 % 60);
            }
        }
        #endregion
    }
}
