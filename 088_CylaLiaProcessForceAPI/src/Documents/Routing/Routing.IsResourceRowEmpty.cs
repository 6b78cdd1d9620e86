/*
 * Checks whether one row of a user-interface data table holds no resource data: no default flag,
 * zero times, and blank rates and remarks.
 */
namespace CylaLia.ProcessForce.API.Documents.Routing
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Documents;
    using CylaLia.ProcessForce.API.Exceptions;
    using CylaLia.ProcessForce.Scheduling.Task;
    using System;
    using System.Data;

    internal partial class Routing : UDOBean, IRouting
    { 
        #region IsResourceRowEmpty
        /// <summary>
        /// Returns true only when every listed column of row rowNo is unset; a single filled column
        /// makes the row count as non-empty.
        /// </summary>
        private bool IsResourceRowEmpty(SAPbouiCOM.DataTable fromDataTable, int rowNo)
        {
            // The && chain stops at the first filled column, so later columns are not read or
            // converted; for example, a row with U_RunTime of 5 returns false before the rate
            // columns are checked.
            return string.IsNullOrEmpty(fromDataTable.GetValue("U_IsDefault", rowNo))
                   && Convert.ToInt32(fromDataTable.GetValue("U_QueueTime", rowNo)) == 0
                   && Convert.ToInt32(fromDataTable.GetValue("U_SetupTime", rowNo)) == 0
                   && Convert.ToInt32(fromDataTable.GetValue("U_RunTime", rowNo)) == 0
                   && Convert.ToInt32(fromDataTable.GetValue("U_StockTime", rowNo)) == 0
                   && string.IsNullOrEmpty(fromDataTable.GetValue("U_QueueRate", rowNo))
                   && string.IsNullOrEmpty(fromDataTable.GetValue("U_SetupRate", rowNo))
                   && string.IsNullOrEmpty(fromDataTable.GetValue("U_RunRate", rowNo))
                   && string.IsNullOrEmpty(fromDataTable.GetValue("U_StockRate", rowNo))
                   && string.IsNullOrEmpty(fromDataTable.GetValue("U_Remarks", rowNo));
        }

        #endregion

    }
}
