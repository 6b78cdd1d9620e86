/*
 * Fills in a maintenance order's numbering series, document number and creator only while they are
 * still unset, so values already assigned are kept.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : CylaLia.ProcessForce.API.Core.UDOBean, IMaintenanceOrder
    {
        internal void SetDefaultSeries()
        {
            // Zero counts as unset; the helper returns the default series for this UDO code and a
            // document number through docNum, and both are assigned together.
            if (Series == 0)
            {
                int series = 0;
                int docNum = 0;           
                series = DocumentsHelper.GetDefaultSeriesForDocument(CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token), UDOCode, out docNum);
                Series = series;
                DocNum = docNum;
            }
        }

        internal void SetCreatedBy(bool bySystem = false)
        {
            if (string.IsNullOrWhiteSpace(U_CreatedBy))
            {
                // When bySystem is true, "0" is stored instead of the current employee id looked
                // up for this token.
                U_CreatedBy = (bySystem) ? "0" : new PlantMaintenanceBaseQueries().GetCurrentEmployeeId(this.Token);
            }
        }
    }
}
