/*
 * Reports whether an operation property row in a DataTable holds no data: the row is empty only
 * when condition type and unit of measure are blank and both value bounds equal zero.
 */
using System;
using System.Globalization;
using CylaLia.ProcessForce.API.Core;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal partial class Routing : UDOBean, IRouting
    {
        private bool IsOperationPropertyRowEmpty(DataTable fromDataTable, int rowNo)
        {
            // The && chain short-circuits, so a set condition type returns false before either
            // value column is converted. The values are parsed with invariant culture, so "0.0"
            // counts as zero under any user locale.
            if (string.IsNullOrEmpty(fromDataTable.GetValue("U_PrpConType", rowNo))
                && Convert.ToDouble(fromDataTable.GetValue("U_PrpConValue", rowNo), CultureInfo.InvariantCulture) == 0d
                && Convert.ToDouble(fromDataTable.GetValue("U_PrpConValueTo", rowNo), CultureInfo.InvariantCulture) == 0d
                && string.IsNullOrEmpty(fromDataTable.GetValue("U_UnitOfMeasure", rowNo)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }    
}
