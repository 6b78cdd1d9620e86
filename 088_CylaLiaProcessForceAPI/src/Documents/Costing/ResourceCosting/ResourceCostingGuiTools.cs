/*
 * Controls editing on the resource costing form: SetCostsMatrix makes a fixed set of cost matrix
 * columns editable or read-only, and IsEditingEnabled reads a Y/N flag from the @CT_PF_CONFIG
 * table.
 */
using SAPbouiCOM;
using CylaLia.Core.DI.Database;


using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    public class ResourceCostingGuiTools
    {
      
        [Log("extreeme")]
        public static void SetCostsMatrix(Form form, bool enable)
        {

            try
            {
                // A null form or any other form type returns with no change.
                if (form==null || form.TypeEx != "CT_PF_RscCost")
                    return;
               
                    // Only these columns change, and every other column keeps its current
                    // editability.
                    List<string> notAllowedColumnsIds = new List<string> { "hrRatCol", "fixOhCol", "fixOhPCol", "fixOhOCol", "varOhCol", "varOhPCol", "varOhOCol", "rmkCol" };
                // If the item is not a Matrix, the cast yields null and reading Columns throws.
                var columns = (form.Items.Item("RctCstMtx").Specific as Matrix).Columns;
                foreach (Column column in columns)
                {
                    if (notAllowedColumnsIds.Contains(column.UniqueID))
                        column.Editable = enable;

                }

            }
            catch
            {

                throw;
            }



        }
        [Log("extreeme")]
        public static bool IsEditingEnabled(string Token)
        {
            try
            {
                QueryManager queryManger = new QueryManager();
                queryManger.SimpleTableName = "@CT_PF_CONFIG";
                queryManger.SetSimpleResultFields("U_EnableRCTUpdFor000");

                // Returns true only when a row exists and its flag equals "Y". Missing rows or
                // other values return false.
                using (var configCheckResult = queryManger.ExecuteSimpleParameters(Token))
                    return configCheckResult.RecordCount > 0
                                && configCheckResult.Fields.Item("U_EnableRCTUpdFor000").Value == "Y";



            }
            catch
            {
                throw;
            }
        }
    }
}
