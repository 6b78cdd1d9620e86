/*
 * Copies condition settings for routing operation resource properties from a grid DataTable into
 * the matching rows of a DBDataSource, as part of the Routing class. Each source row is matched to
 * a target row by routing code, operation code, operation resource code and property code, and its
 * condition type, values and unit of measure are written there.
 */
using System;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal partial class Routing : UDOBean, IRouting
    {
        private void SaveOperationResourcePropertiesToDataSource(DataTable fromDataTable, DBDataSource toDbDataSource)
        {
            try
            {
                // Each DataTable row is compared against every DataSource row, so the work grows
                // with the product of both row counts.
                for (int t = 0; t < fromDataTable.Rows.Count; t++)
                {
                    string rtgCode = fromDataTable.GetValue("rtgCodCol", t);
                    int rtgOpCode = Convert.ToInt32(fromDataTable.GetValue("rtgOCdCol", t));
                    int rtgOpRCCode = Convert.ToInt32(fromDataTable.GetValue("rtgORCCol", t));
                    string prpCode = fromDataTable.GetValue("prpCodCol", t);

                    for (int i = 0; i < toDbDataSource.Size; i++)
                    {
                        // Trailing whitespace is trimmed so the DataSource value can equal the
                        // DataTable code.
                        string tableRtgCode = toDbDataSource.GetValue("U_RtgCode", i).TrimEnd();
                        // An empty or non-numeric value makes Convert.ToInt32 throw, which ends up
                        // in the wrapper below.
                        int tableRtgOpCode = Convert.ToInt32(toDbDataSource.GetValue("U_RtgOprCode", i));
                        int tableRtgOpRCCode = Convert.ToInt32(toDbDataSource.GetValue("U_RtgOprRscCode", i));
                        string tablePrpCode = toDbDataSource.GetValue("U_PrpCode", i).TrimEnd();

                        if (rtgCode == tableRtgCode
                            && rtgOpCode == tableRtgOpCode
                            && rtgOpRCCode == tableRtgOpRCCode
                            && prpCode == tablePrpCode
                            && !IsResourcePropertyRowEmpty(fromDataTable, t))
                        {
                            toDbDataSource.SetValue("U_PrpConType", i, fromDataTable.GetValue("conTypCol", t));
                            toDbDataSource.SetValue("U_PrpConValue", i, fromDataTable.GetValue("conValCol", t));
                            toDbDataSource.SetValue("U_PrpConValueTo", i, fromDataTable.GetValue("conVToCol", t));
                            toDbDataSource.SetValue("U_UnitOfMeasure", i, fromDataTable.GetValue("conUoMCol", t));
                            // Only the first matching target row is updated.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows written before the failure keep their new values.
                throw new InvalidOperationException("Could not copy operation resource properties to the data source.", ex);
            }
        }
    }
}
