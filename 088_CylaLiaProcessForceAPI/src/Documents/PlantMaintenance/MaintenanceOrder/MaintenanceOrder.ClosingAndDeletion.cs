/*
 * Handles a maintenance order's reporting stamp, its checks before closing, and its deletion
 * guard. MarkReportingStart records who reported and when, once the first checklist line is done.
 * VerifyWhsCodeInMaterials rejects the order if a material or route-material line with an item has
 * no warehouse. CloseAllTasksIfNeed marks open tasks done for finished or closed orders.
 * GetTasksWithNotClosedDocumentsInCheckpoints lists done tasks whose checkpoints still hold open
 * reading or inspection documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        private void MarkReportingStart()
        {
            // Stamps only while no reporter is set, so later saves keep the first reporter, date
            // and time.
            if (string.IsNullOrWhiteSpace(this.U_ReportedBy))
            {
                if (Checklists.Any(x => x.U_Done == YesNoType.Yes))
                {
                    U_ReportedBy = new PlantMaintenanceBaseQueries().GetCurrentEmployeeId(this.Token);
                    // Date and time each read DateTime.Now separately.
                    U_ReportDate = DateTime.Now;
                    U_ReportTime = DateTime.Now;
                }
            }
        }
        public void VerifyWhsCodeInMaterials()
        {
            // Lines with an empty item code are skipped. Only the first offending line is
            // reported, and plain materials are checked before route materials.
            var firstOrDefault = Materials.FirstOrDefault(p => !String.IsNullOrEmpty(p.U_ItemCode) && String.IsNullOrEmpty(p.U_WhsCode));
            if (firstOrDefault != null)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_WarehouseForMaterialsNotSetException",firstOrDefault.U_ItemCode, firstOrDefault.U_ItemName));
            }

            var routeMaterialsFirstOrDefault = RouteMaterials.FirstOrDefault(p => !String.IsNullOrEmpty(p.U_ItemCode) && String.IsNullOrEmpty(p.U_WhsCode));
            if (routeMaterialsFirstOrDefault != null)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_WarehouseForRoutesMOsMaterialsNotSetException", routeMaterialsFirstOrDefault.U_ItemCode, routeMaterialsFirstOrDefault.U_ItemName, routeMaterialsFirstOrDefault.U_MaterialListCode));
            }
        }
        public void CloseAllTasksIfNeed()
        {
            // Tasks with a blank task code are left as they are.
            if (U_MOStatus == MaintenanceOrderStatus.Finished || U_MOStatus == MaintenanceOrderStatus.Closed)
                foreach (var task in Tasks.Where(t => !string.IsNullOrWhiteSpace(t.U_TaskCode) && t.U_Done == YesNoType.No))
                {
                    task.U_Done = YesNoType.Yes;
                }
        }
        public List<string> GetTasksWithNotClosedDocumentsInCheckpoints()
        {
            // A meter reading counts as settled when it is closed or canceled, but an inspection
            // only when it is closed.
            var meterReadingStatuses = new List<MeterReadingStatus>() { MeterReadingStatus.Closed, MeterReadingStatus.Canceled };
            var taskLines = Checklists
               .Where(x => !string.IsNullOrEmpty(x.U_CheckCode)
                        && ((!string.IsNullOrEmpty(x.U_ReadingDocNo) && (!meterReadingStatuses.Contains(x.U_MRStatus)))
                            || (!string.IsNullOrEmpty(x.U_InspectionDocNo) && x.U_InspStatus != InspectionReadingStatus.Closed)
                          )
                      )
               .Select(x => x.U_TaskLineNum)
               .Distinct();

            var tasksToClose = Tasks.Where(t => taskLines.Contains(t.U_LineNum) && t.U_Done == YesNoType.Yes)
                                    .Select(t => t.U_TaskCode).ToList();

            return tasksToClose;
        }

        public override bool CanDelete()
        {
            var canDelete = false;

            return canDelete;
        }

        public override int Delete()
        {
            // The base deletion runs only after CanDelete approves. Otherwise the translated
            // message carries the DocEntry.
            if (!CanDelete())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_CannotDeleteThisEntry", DocEntry.ToString()));
            var result = base.Delete();
            return result;
        }
    }
}
