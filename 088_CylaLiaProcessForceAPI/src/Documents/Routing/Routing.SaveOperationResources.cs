/*
 * Copies edited resource values from a grid DataTable into the matching rows of a DBDataSource for
 * a routing. For each grid row it reads the routing code, two integer keys and the resource code,
 * then scans the data source for a row with the same four values. If IsResourceRowEmpty does not
 * flag the grid row, ten U_ fields are overwritten on that data source row.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.Core.DI.Database;
using SAPbouiCOM;
using CylaLia.Core.DI.Attributes;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    partial class Routing : UDOBean, IRouting
    {

        /// <summary>
        /// Compares every grid row against data source rows until a match is found, so the work
        /// grows with grid rows times data source size. Example: a grid row with rtgOCdCol "10" and
        /// rtgORCCol "2" matches a data source row with U_RtgOprCode "10" and U_RtgOprRscCode "2"
        /// when both code strings also match.
        /// </summary>
        void SaveOperationResourcesToDataSource(SAPbouiCOM.DataTable fromDataTable, SAPbouiCOM.DBDataSource toDbDataSource)
        {
            // A row whose key value is not a whole number is skipped. Any other exception
            // ends the copy silently. Rows updated before the failure keep their new values.
            try
            {

            for (int gridRowIndex = 0; gridRowIndex < fromDataTable.Rows.Count; gridRowIndex++)
            {
                string gridRtgCode = fromDataTable.GetValue("rtgCodCol", gridRowIndex);
                int gridOperationCode;
                int gridOperationRow;
                // The interpolation turns the cell value into text before parsing, so a null value
                // becomes an empty string, fails to parse, and the row is skipped.
                if (!int.TryParse($"{fromDataTable.GetValue("rtgOCdCol", gridRowIndex)}", out gridOperationCode) ||
                    !int.TryParse($"{fromDataTable.GetValue("rtgORCCol", gridRowIndex)}", out gridOperationRow))
                {
                    continue;
                }
                string gridResourceCode = fromDataTable.GetValue("rscCodCol", gridRowIndex);

                for (int dbdsIndex = 0; dbdsIndex < toDbDataSource.Size; dbdsIndex++)
                {
                    // Only the data source side is trimmed of trailing spaces. A grid code that
                    // ends in spaces never matches.
                    string dbdsRtgCode = toDbDataSource.GetValue("U_RtgCode", dbdsIndex).TrimEnd();
                    int dbdsOperationCode;
                    int dbdsOperationRow;
                    // A data source row with non-integer keys is skipped only for this grid row.
                    // The scan goes on to the next data source row.
                    if (!int.TryParse(toDbDataSource.GetValue("U_RtgOprCode", dbdsIndex), out dbdsOperationCode) ||
                        !int.TryParse(toDbDataSource.GetValue("U_RtgOprRscCode", dbdsIndex), out dbdsOperationRow))
                    {
                        continue;
                    }
                    string dbdsResourceCode = toDbDataSource.GetValue("U_RscCode", dbdsIndex).TrimEnd();

                    if (gridRtgCode == dbdsRtgCode &&
                        gridOperationCode == dbdsOperationCode &&
                        gridOperationRow == dbdsOperationRow &&
                        gridResourceCode == dbdsResourceCode &&
                        !IsResourceRowEmpty(fromDataTable, gridRowIndex))
                    {
                        // Grid values are written exactly as GetValue returns them, with no
                        // conversion or range check.
                        toDbDataSource.SetValue("U_IsDefault", dbdsIndex, fromDataTable.GetValue("rscIsDCol", gridRowIndex));
                        toDbDataSource.SetValue("U_QueueTime", dbdsIndex, fromDataTable.GetValue("rscQuTCol", gridRowIndex));
                        toDbDataSource.SetValue("U_SetupTime", dbdsIndex, fromDataTable.GetValue("rscSeTCol", gridRowIndex));
                        toDbDataSource.SetValue("U_RunTime", dbdsIndex, fromDataTable.GetValue("rscRuTCol", gridRowIndex));
                        toDbDataSource.SetValue("U_StockTime", dbdsIndex, fromDataTable.GetValue("rscStTCol", gridRowIndex));
                        toDbDataSource.SetValue("U_QueueRate", dbdsIndex, fromDataTable.GetValue("rscQuRCol", gridRowIndex));
                        toDbDataSource.SetValue("U_SetupRate", dbdsIndex, fromDataTable.GetValue("rscSeRCol", gridRowIndex));
                        toDbDataSource.SetValue("U_RunRate", dbdsIndex, fromDataTable.GetValue("rscRuRCol", gridRowIndex));
                        toDbDataSource.SetValue("U_StockRate", dbdsIndex, fromDataTable.GetValue("rscStRCol", gridRowIndex));
                        toDbDataSource.SetValue("U_Remarks", dbdsIndex, fromDataTable.GetValue("rscRmkCol", gridRowIndex));
                        // Only the first matching data source row is updated. Any later row with
                        // the same four keys keeps its old values.
                        break;
                    }
                }
            }
            }
            catch {}
        }
    }
}
