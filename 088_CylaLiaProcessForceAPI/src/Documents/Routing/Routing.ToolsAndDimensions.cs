/*
 * Helpers for the routing document. One checks whether a resource property row in a UI data table
 * is blank, and one flags codes that contain reserved characters. One copies queue, setup, run,
 * stock and cycle values from each tool's machine onto the tool, changing OperationResources in
 * place. One builds the dimension settings for the resource grid and stores them in
 * dimensionsParams.
 */
using System;

using System.Linq;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Documents.DistributionRules;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal partial class Routing : UDOBean, IRouting
    {
        private bool IsResourcePropertyRowEmpty(SAPbouiCOM.DataTable fromDataTable, int rowNo)
        {
            // A row counts as empty only when all four hold: no condition type, no unit, and both
            // values parse, with invariant culture, to zero. One non-zero value makes the row
            // non-empty.
            if (string.IsNullOrEmpty(fromDataTable.GetValue("U_PrpConType", rowNo)) && Convert.ToDouble(fromDataTable.GetValue("U_PrpConValue", rowNo), System.Globalization.CultureInfo.InvariantCulture) == 0 &&
            Convert.ToDouble(fromDataTable.GetValue("U_PrpConValueTo", rowNo), System.Globalization.CultureInfo.InvariantCulture) == 0 && string.IsNullOrEmpty(fromDataTable.GetValue("U_UnitOfMeasure", rowNo)))
            {
                return true;
            }

            return false;

        }

        private bool CheckCodeAgainstSpecificCharacters(string code)
        {
            // For example, "A*1" returns true and "A-1" returns false.
            char[] characters = { '*', '{', '}', '!', '^', '=', '<', '>', '?', '|', '%' };
            return code.IndexOfAny(characters) != -1;
        }

        private void UpdateToolsProperties()
        {
            // Tools with no matching machine keep their own values.
            var tools = OperationResources.Where(r => r.U_RscType == ResourceType.Tool);
            foreach (var tool in tools)
            {
                // The machine must match both the tool's machine code and its routing operation
                // code, so a machine listed under another operation is never copied from.
                var machine = OperationResources.Where(rsc => rsc.U_RscCode == tool.U_MachineCode && rsc.U_RtgOprCode == tool.U_RtgOprCode).FirstOrDefault();
                if (machine != null && !string.IsNullOrEmpty(machine.U_RscCode))
                {
                    tool.U_QueueTime = machine.U_QueueTime;
                    tool.U_QueueRate = machine.U_QueueRate;
                    tool.U_SetupTime = machine.U_SetupTime;
                    tool.U_SetupRate = machine.U_SetupRate;
                    tool.U_RunTime = machine.U_RunTime;
                    tool.U_RunRate = machine.U_RunRate;
                    tool.U_StockTime = machine.U_StockTime;
                    tool.U_StockRate = machine.U_StockRate;
                    tool.U_HasCycles = machine.U_HasCycles;
                    tool.U_CycleCap = machine.U_CycleCap;
                }
            }
        }


        private void AddDimensionsParams()
        {
            IDimensions dimensions = CompanySettingsManager.GetSettings<DimmensionsCompanySettings>(Token).Dimensions;
            dimensions.MatixStyle = false;
            dimensions.GridUid = "rtgRscGrd";
            // Entries 1 to 5 get matrix choose-from-list codes, and the UDS column gets the sixth.
            dimensions.DimensionsList[1].MatrixColumnCFLCode = "CFL_Dim1";
            dimensions.DimensionsList[2].MatrixColumnCFLCode = "CFL_Dim2";
            dimensions.DimensionsList[3].MatrixColumnCFLCode = "CFL_Dim3";
            dimensions.DimensionsList[4].MatrixColumnCFLCode = "CFL_Dim4";
            dimensions.DimensionsList[5].MatrixColumnCFLCode = "CFL_Dim5";
            dimensions.UDSColumn.MatrixColumnUDSUID = "OccrCode";
            dimensions.UDSColumn.MatrixColumnCFLCode = "CFL_Dim6";

            // Each call replaces dimensionsParams with a new single-entry dictionary keyed by
            // "rtgOprRsc".
            this.dimensionsParams = new Dictionary<string, IDimensions>()
            {
                {"rtgOprRsc", dimensions}
            };
        }
    }
}
