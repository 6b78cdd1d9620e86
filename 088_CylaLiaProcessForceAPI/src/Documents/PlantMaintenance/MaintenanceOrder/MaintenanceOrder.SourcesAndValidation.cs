/*
 * Fills display fields for a maintenance order from database lookups and validates the order. Each
 * of the three lookup methods clears its pair of fields first. When its code is set, it runs one
 * query and copies fields from the recordset; with no code or no rows, the fields stay empty.
 * Validate checks header codes, hours per day and the end date, then calls the recursion,
 * warehouse and checkpoint-document checks. It then walks the checklist lines, clearing fields
 * that do not belong to each checkpoint type and rejecting lines that lack required ones. The
 * GetTaskCode helpers supply readable task codes for those error messages.
 */
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
    using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
    using System.Collections.Generic;

    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        public void GetSourceMaintenenceOrderDocumentSeriesAndNumber()
        {
            // Clearing first means an earlier lookup's values never survive when U_SourceMO is now
            // blank or the query returns no rows.
            DS_SourceMaintenanceDocNum = "";
            DS_SourceMaintenanceDocSeries = "";
            if (!string.IsNullOrWhiteSpace(this.U_SourceMO))
            {
                PlantMaintenanceBaseQueries plantMaintenanceQuery = new PlantMaintenanceBaseQueries();
                using (CTRecordset rs = plantMaintenanceQuery.GetSourceMaintenenceOrderDocumentSeriesAndNumber(Token, U_SourceMO))
                {
                    if (rs.RecordCount > 0)
                    {
                        // DocNum is converted with ToString while SeriesName is assigned directly
                        // from the field value.
                        DS_SourceMaintenanceDocNum = rs.Fields.Item("DocNum").Value.ToString();
                        DS_SourceMaintenanceDocSeries = rs.Fields.Item("SeriesName").Value;
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same clear-then-query pattern as the source maintenance lookup, but
        /// keyed by U_SourceMOR and filling the manufacturing fields.
        /// </summary>
        public void GetSourceManufacturingOrderDocumentSeriesAndNumber()
        {
            DS_SourceManufacturingDocNum = "";
            DS_SourceManufacturingDocSeries = "";
            if (!string.IsNullOrWhiteSpace(this.U_SourceMOR))
            {
                PlantMaintenanceBaseQueries plantMaintenanceQuery = new PlantMaintenanceBaseQueries();
                using (CTRecordset rs = plantMaintenanceQuery.GetSourceManufacturingOrderDocumentSeriesAndNumber(Token, U_SourceMOR))
                {
                    if (rs.RecordCount > 0)
                    {
                        DS_SourceManufacturingDocNum = rs.Fields.Item("DocNum").Value.ToString();
                        DS_SourceManufacturingDocSeries = rs.Fields.Item("SeriesName").Value;
                    }
                }
            }
        }

        /// <summary>
        /// Parent item lookup keyed by U_MICode; both parent fields end up empty when the code is
        /// blank or the query finds no row.
        /// </summary>
        public void GetParentMI()
        {
            DS_ParentMiCode = "";
            DS_ParentMiName = "";
            if (!string.IsNullOrWhiteSpace(this.U_MICode))
            {
                PlantMaintenanceBaseQueries plantMaintenanceQuery = new PlantMaintenanceBaseQueries();
                using (CTRecordset rs = plantMaintenanceQuery.GetParentMI(Token, this.U_MICode))
                {
                    if (rs.RecordCount > 0)
                    {
                        DS_ParentMiCode = rs.Fields.Item("U_ParentMICode").Value;
                        DS_ParentMiName = rs.Fields.Item("U_ParentMIName").Value;
                    }
                }
            }
        }

        /// <summary>
        /// Each rule throws on failure with a translated message, so only the first failing rule is
        /// reported. Header checks run before any checklist line is touched, so an early failure
        /// leaves the lines unchanged.
        /// </summary>
        private void Validate()
        {
            // IsNullOrEmpty is used here, so a whitespace-only U_MICode passes this check, unlike
            // the IsNullOrWhiteSpace checks that follow.
            if (string.IsNullOrEmpty(U_MICode))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MeterReading_MICodeIsNotDefinedError"));
            }

            // A blank class code skips the lookup; a non-blank one must appear in the class list
            // fetched for "MO".
            if (!string.IsNullOrWhiteSpace(U_MOClassCode) && !MaintenanceOrderTools.GetClasses(Token, "MO").Contains(U_MOClassCode))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderTemplate_MOClassCodeIsIncorrect", U_MOClassCode));

            // The category is checked against the categories of U_MOClassCode, which may itself be
            // blank at this point.
            if (!string.IsNullOrWhiteSpace(U_MOCategoryCode) && !MaintenanceOrderTools.GetCategories(Token, U_MOClassCode, "MO").Contains(U_MOCategoryCode))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderTemplate_MOCategoryCodeIsIncorrect", U_MOCategoryCode));

            if (!string.IsNullOrWhiteSpace(U_MIClassCode) && !MaintenanceOrderTools.GetClasses(Token, "MI").Contains(U_MIClassCode))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderTemplate_MIClassCodeIsIncorrect", U_MIClassCode));

            if (!string.IsNullOrWhiteSpace(U_MICategoryCode) && !MaintenanceOrderTools.GetCategories(Token, U_MIClassCode, "MI").Contains(U_MICategoryCode))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderTemplate_MICategoryCodeIsIncorrect", U_MICategoryCode));

            // CheckHoursPerDayValue returns false to reject the order.
            if (!CheckHoursPerDayValue())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderTemplate_HoursPerDayRestriction"));

            // A non-blank result signals a violation, and the returned string is placed into the
            // error message; a blank result means the end date passed.
            string date = CheckScheduledEndDateAndTime();
            if (!string.IsNullOrWhiteSpace(date))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderTemplate_EndDateRestriction", date));
            }

            FindMaintenenceOrdersRecursion();
            MaintenanceOrderTools.CheckClassAndCategoryCode(Token, U_MICategoryCode, U_MIClassCode, "CT_PF_MaintainableItem_MIClassIsNotDefinedError");
            MaintenanceOrderTools.CheckClassAndCategoryCode(Token, U_MOCategoryCode, U_MOClassCode, "CT_PF_MaintainableItem_MOClassIsNotDefinedError");
            VerifyWhsCodeInMaterials();

            // Any returned entry aborts validation, and the message lists the order's DocNum and
            // the entries joined with ", ".
            List<string> tasks = GetTasksWithNotClosedDocumentsInCheckpoints();

            if (tasks.Count() > 0)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_NotAllCheckpointsDocumentsAreClosedException", this.DocNum, string.Join(", ", tasks)));
            }

            // An Inspection line keeps its aspect point but drops its meter type. A MeterReading
            // line keeps its meter type but drops aspect point, method and condition. Any other
            // type falls past the switch and loses all five fields. The continue statements skip
            // that general clearing.
            foreach (IChecklist item in this.Checklists)
            {
                switch (item.U_Type)
                {
                    case CheckpointType.Inspection:
                        // Clearing happens before the required-field checks, so a line that then
                        // fails validation has already been modified.
                        item.U_MeterType = "";
                        if (string.IsNullOrWhiteSpace(item.U_MICode))
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_MICodeInCheckpointIsNotDefinedError", this.GetTaskCode(item), item.U_CheckCode));
                        }
                        if (string.IsNullOrWhiteSpace(item.U_AspectPointId))
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_AspectPointInCheckpointIsEmptyError", this.GetTaskCode(item), item.U_CheckCode));
                        }
                        continue;
                    case CheckpointType.MeterReading:
                        item.U_AspectPointId = "";
                        item.U_AspectPointDescription = "";
                        item.U_MethodCode = "";
                        item.U_Condition = "";
                        if (string.IsNullOrWhiteSpace(item.U_MICode))
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_MICodeInCheckpointIsNotDefinedError", this.GetTaskCode(item), item.U_CheckCode));
                        }
                        if (string.IsNullOrWhiteSpace(item.U_MeterType))
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_EmTypeInCheckpointIsEmptyError", this.GetTaskCode(item), item.U_CheckCode));
                        }
                        continue;
                }
                item.U_AspectPointId = "";
                item.U_AspectPointDescription = "";
                item.U_MethodCode = "";
                item.U_Condition = "";
                item.U_MeterType = "";
            }

            // Route checklists are checked only when DocEntry is 0. They use the same per-type
            // scheme, with Aspect and PointType in place of the aspect point fields.
            if (this.DocEntry == 0)
            {
                foreach (IRouteChecklist item in this.RouteChecklists)
                {
                    switch (item.U_Type)
                    {
                        case CheckpointType.Inspection:
                            item.U_MeterType = "";
                            if (string.IsNullOrWhiteSpace(item.U_MICode))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_MICodeInRoutesMOInCheckpointIsNotDefinedError", this.GetTaskCode(item), item.U_CheckCode));
                            }
                            if (string.IsNullOrWhiteSpace(item.U_Aspect))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_AspectInRoutesMOInCheckpointIsEmptyError", this.GetTaskCode(item), item.U_CheckCode));
                            }
                            // An inspection route line must carry MI code, aspect and point type;
                            // the first missing one determines the error.
                            if (string.IsNullOrWhiteSpace(item.U_PointType))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_PointTypeInRoutesMOInCheckpointIsEmptyError", this.GetTaskCode(item), item.U_CheckCode));
                            }
                            continue;
                        case CheckpointType.MeterReading:
                            item.U_Aspect = "";
                            item.U_AspectDescription = "";
                            item.U_PointType = "";
                            item.U_PointTypeDescription = "";
                            if (string.IsNullOrWhiteSpace(item.U_MICode))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_MICodeInRoutesMOInCheckpointIsNotDefinedError", this.GetTaskCode(item), item.U_CheckCode));
                            }
                            if (string.IsNullOrWhiteSpace(item.U_MeterType))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_EmTypeInRoutesMOInCheckpointIsEmptyError", this.GetTaskCode(item), item.U_CheckCode));
                            }
                            continue;
                    }
                    // Route lines of any type other than Inspection or MeterReading reach here and
                    // have all five type-specific fields cleared.
                    item.U_Aspect = "";
                    item.U_AspectDescription = "";
                    item.U_PointType = "";
                    item.U_PointTypeDescription = "";
                    item.U_MeterType = "";
                }
            }

            // Runs after the per-type checks, so FillEmptyMICodeInCheckLists cannot satisfy the MI
            // code checks above; lines are checked as entered.
            FindNotClosedChildMaintenenceOrders();
            FillEmptyMICodeInCheckLists();
        }

        private string GetTaskCode(IChecklist checkpoint)
        {
            // "?" is the fallback when no task matches the checkpoint's U_TaskLineNum or the
            // lookup throws. Exceptions are swallowed so that building an error message never
            // fails here.
            string result = "?";
            try
            {
                // If several tasks share the line number, the first one in Tasks is used.
                ITask task = this.Tasks.Where(x => x.U_LineNum == checkpoint.U_TaskLineNum).FirstOrDefault();
                if (task != null)
                {
                    result = task.U_TaskCode;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// This mirrors the checklist version but matches route tasks on U_RouteTaskLineNum, again
        /// returning "?" when there is no match or the lookup fails.
        /// </summary>
        private string GetTaskCode(IRouteChecklist routeCheckpoint)
        {
            string result = "?";
            try
            {
                IRouteTask routeTask = this.RouteTasks.Where(x => x.U_LineNum == routeCheckpoint.U_RouteTaskLineNum).FirstOrDefault();
                if (routeTask != null)
                {
                    result = routeTask.U_TaskCode;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
