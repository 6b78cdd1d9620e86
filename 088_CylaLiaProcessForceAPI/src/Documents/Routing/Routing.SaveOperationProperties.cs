/*
 * Copies condition type, value, value-to and unit of measure from an operation-properties data
 * table into the rows of a DB data source, matching on routing code, operation code and property
 * code.
 */
using System;
using SBO = SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Core;

    internal partial class Routing : UDOBean, IRouting
    {
        /// <summary>
        /// For each table row it scans the data source from the top, so the work grows with table
        /// rows times data source size.
        /// </summary>
        private  void SaveOperationPropertiesToDataSource(SBO.DataTable fromDataTable, SBO.DBDataSource toDbDataSource)
        {
            // Any exception, such as a non-numeric operation code in Convert.ToInt32, ends the
            // copy and is passed on to the caller, and rows already written keep their new values.
            try {
                for (int i = 0; i < fromDataTable.Rows.Count; i++) {
                    string rtgCode = fromDataTable.GetValue("rtgCodCol", i);
                    var rtgOpCode = Convert.ToInt32(fromDataTable.GetValue("rtgOCdCol", i));
                    var prpCode = fromDataTable.GetValue("prpCodCol", i);

                    for (int j = 0; j < toDbDataSource.Size; j++) {
                        // Trailing spaces are trimmed from the data source values before
                        // comparing, but the table values are compared exactly as read.
                        var currentRtgCode = toDbDataSource.GetValue("U_RtgCode", j).TrimEnd();
                        var currentRtgOpCode = Convert.ToInt32(toDbDataSource.GetValue("U_RtgOprCode", j));
                        var currentPrpCode = toDbDataSource.GetValue("U_PrpCode", j).TrimEnd();

                        if (rtgCode == currentRtgCode && rtgOpCode == currentRtgOpCode && prpCode == currentPrpCode) {
                            // An empty table row skips only this data source row, so any later
                            // rows with the same keys are checked and skipped the same way.
                            if (IsOperationPropertyRowEmpty(fromDataTable, i))
                                continue;
                            toDbDataSource.SetValue("U_PrpConType", j, fromDataTable.GetValue("conTypCol", i));
                            toDbDataSource.SetValue("U_PrpConValue", j, fromDataTable.GetValue("conValCol", i));
                            toDbDataSource.SetValue("U_PrpConValueTo", j, fromDataTable.GetValue("conVToCol", i));
                            toDbDataSource.SetValue("U_UnitOfMeasure", j, fromDataTable.GetValue("conUoMCol", i));
                            // Only the first matching data source row is updated; later duplicates
                            // keep their values.
                            break;
                        }
                    }
                }
            }
            catch { throw; }
        }
    }
}
