/*
 * Copies checkpoint rows from checkpoint or task templates into the order's route checklist lines,
 * and checks status changes and order dependencies. Both Create methods walk the RouteChecklists
 * child collection in the same way: they move to the last line and add a line only if that one is
 * filled. They then tag the line with the route task line number, give it a sequence, write the
 * template values through the field dictionary and add a trailing empty line. The task-template
 * path first deletes the rows already linked to that route task line, while the checkpoint path
 * only appends. StatusChangedTo combines the statusWasChanged field with the current status, and
 * FindNotClosedChildMaintenenceOrders uses it to refuse closing a dependent order while not-closed
 * orders are still found for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using static CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointsData;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder :  UDOBean, IMaintenanceOrder
    {
        #region Methods

        /// <summary>
        /// Appends one route checklist row per checkpoint returned for the checkpoint code, all
        /// linked to routeTaskLineNummber. Rows already present for that route task line are kept,
        /// so calling this twice for the same line adds the checkpoints twice.
        /// </summary>
        internal void CreateRouteChecklistFromCheckpointTemplate(string checkpointCode, int routeTaskLineNummber)
        {
            foreach (CheckpointData checkPointListFromCheckPointTemplate in MaintenanceOrderTools.GetCheckPointListFromCheckPointTemplate(this.Token, checkpointCode, 0, false))
            {
                // Positioning on the last line and adding only when it is filled reuses the empty
                // row left by the Add at the end of the previous pass, so no blank row is left
                // between copied rows.
                this.RouteChecklists.SetCurrentLine(this.RouteChecklists.Count - 1);
                if ((this.RouteChecklists as ChildBeans).IsRowFilled())
                    this.RouteChecklists.Add();
                this.RouteChecklists.U_RouteTaskLineNum = routeTaskLineNummber;
                // A sequence already on the row is kept. Otherwise the row gets 10 more than the
                // highest sequence among rows with the same route task line number; for example,
                // existing sequences 10 and 20 on that line give 30.
                if (this.RouteChecklists.U_Sequence == 0)
                    this.RouteChecklists.U_Sequence = ((IEnumerable<IRouteChecklist>)this.RouteChecklists).Where<IRouteChecklist>((Func<IRouteChecklist, bool>)(x => x.U_RouteTaskLineNum == this.RouteChecklists.U_RouteTaskLineNum)).Select<IRouteChecklist, int>((Func<IRouteChecklist, int>)(x => x.U_Sequence)).Max() + 10;
                // flag1 is read from the current line of the order's own Checklists collection,
                // not from the template row. Only when that line has follow-up Yes with source
                // Header are the template MO, main order status and main order priority copied;
                // otherwise they get an empty string or the default status.
                bool flag1 = this.Checklists.U_FollowUp == YesNoType.Yes && this.Checklists.U_SourceFollowUp == FollowUpSource.Header;
                // When follow-up is on but its source is neither the default (Header) nor AspectPoint, the
                // template memo is dropped and the field is set to an empty string.
                bool flag2 = this.Checklists.U_FollowUp != YesNoType.Yes || this.Checklists.U_SourceFollowUp == FollowUpSource.Header || this.Checklists.U_SourceFollowUp == FollowUpSource.AspectPoint;
                // All template values for the current row are written by field name through this
                // one dictionary, after the route task line and sequence have been set above.
                var fieldDictionary = (this.RouteChecklists as ChildBeans).FieldDictionary;
                fieldDictionary["U_CheckCode"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.CheckCode);
                fieldDictionary["U_CheckScope"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.CheckScope);
                fieldDictionary["U_Type"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.Type);
                fieldDictionary["U_RequiredEntry"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.RequiredEntry);
                fieldDictionary["U_Done"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.Done);
                fieldDictionary["U_MeterType"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.MeterType);
                fieldDictionary["U_Aspect"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.Aspect);
                fieldDictionary["U_AspectDescription"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.AspectPointDescription);
                fieldDictionary["U_PointType"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.PointType);
                fieldDictionary["U_PointTypeDescription"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.PointTypeDescription);
                fieldDictionary["U_Findings"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.Findings);
                fieldDictionary["U_MICode"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.MICode);
                fieldDictionary["U_FollowUp"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.FollowUp);
                fieldDictionary["U_SourceFollowUp"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.SourceFollowUp);
                fieldDictionary["U_MemoFollowUp"].SetValueWithoutValidation((object)(flag2 ? checkPointListFromCheckPointTemplate.MemoFollowUp : ""));
                fieldDictionary["U_Remarks"].SetValueWithoutValidation((object)checkPointListFromCheckPointTemplate.Remarks);
                fieldDictionary["U_TemplateMO"].SetValueWithoutValidation((object)(flag1 ? checkPointListFromCheckPointTemplate.TemplateMO : ""));
                fieldDictionary["U_MainOrderStatus"].SetValueWithoutValidation((object)(flag1 ? checkPointListFromCheckPointTemplate.MainOrderStatus : default(MaintenanceOrderStatus)));
                fieldDictionary["U_MainOrderPriority"].SetValueWithoutValidation((object)(flag1 ? checkPointListFromCheckPointTemplate.MainOrderPriority : ""));
                // Adding after filling leaves an empty row at the end, which the next iteration
                // finds unfilled and reuses.
                this.RouteChecklists.Add();
            }
        }

        /// <summary>
        /// Replaces the checklist rows of one route task line with the checkpoints of a task
        /// template. Existing rows for routeTaskLineNummber are deleted first, so repeated calls do
        /// not duplicate rows. Unlike the checkpoint-template path, all follow-up, template MO,
        /// status and priority values are copied as they come, with no check of the Checklists
        /// line.
        /// </summary>
        internal void CreateRouteChecklistFromTaskTemplate(string taskCode, int routeTaskLineNummber)
        {
            this.DeleteRouteChecklistFromUdo(routeTaskLineNummber);
            foreach (CheckpointData checkPointListFromTaskTemplate in MaintenanceOrderTools.GetCheckPointListFromTaskTemplate(this.Token, taskCode, false))
            {
                this.RouteChecklists.SetCurrentLine(this.RouteChecklists.Count - 1);
                if ((this.RouteChecklists as ChildBeans).IsRowFilled())
                    this.RouteChecklists.Add();
                this.RouteChecklists.U_RouteTaskLineNum = routeTaskLineNummber;
                if (this.RouteChecklists.U_Sequence == 0)
                    this.RouteChecklists.U_Sequence = ((IEnumerable<IRouteChecklist>)this.RouteChecklists).Where<IRouteChecklist>((Func<IRouteChecklist, bool>)(x => x.U_RouteTaskLineNum == this.RouteChecklists.U_RouteTaskLineNum)).Select<IRouteChecklist, int>((Func<IRouteChecklist, int>)(x => x.U_Sequence)).Max() + 10;
                var fieldDictionary = (this.RouteChecklists as ChildBeans).FieldDictionary;
                fieldDictionary["U_CheckCode"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.CheckCode);
                fieldDictionary["U_CheckScope"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.CheckScope);
                fieldDictionary["U_Type"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.Type);
                fieldDictionary["U_RequiredEntry"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.RequiredEntry);
                fieldDictionary["U_Done"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.Done);
                fieldDictionary["U_MeterType"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.MeterType);
                fieldDictionary["U_Aspect"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.Aspect);
                fieldDictionary["U_AspectDescription"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.AspectPointDescription);
                fieldDictionary["U_PointType"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.PointType);
                fieldDictionary["U_PointTypeDescription"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.PointTypeDescription);
                fieldDictionary["U_Findings"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.Findings);
                fieldDictionary["U_MICode"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.MICode);
                fieldDictionary["U_FollowUp"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.FollowUp);
                fieldDictionary["U_SourceFollowUp"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.SourceFollowUp);
                fieldDictionary["U_MemoFollowUp"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.MemoFollowUp);
                fieldDictionary["U_Remarks"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.Remarks);
                fieldDictionary["U_TemplateMO"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.TemplateMO);
                fieldDictionary["U_MainOrderStatus"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.MainOrderStatus);
                fieldDictionary["U_MainOrderPriority"].SetValueWithoutValidation((object)checkPointListFromTaskTemplate.MainOrderPriority);
                this.RouteChecklists.Add();
            }
        }

        /// <summary>
        /// Returns true only when statusWasChanged is set and the current U_MOStatus is in the
        /// list; for example, with the list {Closed}, a status of Closed and the flag set, it
        /// returns true.
        /// </summary>
        private bool StatusChangedTo(
          List<MaintenanceOrderStatus> maintenanceOrderStatuses)
        {
            return statusWasChanged && maintenanceOrderStatuses.Contains(this.U_MOStatus);
        }

        internal bool StatusIsChanging()
        {
            return this.DocEntry == 0 || QueryManager.ExecuteSimpleQuery<int>(this.Token, "@CT_PF_OMTR", "DocEntry", new string[2]
            {
                "DocEntry",
                "U_MOStatus"
            }, new object[2]
            {
                (object) this.DocEntry,
                (object) MaintenanceOrderStatusConverter.Convert(this.U_MOStatus)
            }) == 0;
        }

        /// <summary>
        /// HasRecursion reports through stringList, and its first three entries are placed into the
        /// translated message. The exception stops whatever operation called this check.
        /// </summary>
        private void FindMaintenenceOrdersRecursion()
        {
            List<string> stringList;
            if (MaintenanceOrderTools.HasRecursion(this.Token, this, out stringList))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderTemplate_MOWithRecursion", new object[3]
                {
                    (object) stringList[0],
                    (object) stringList[1],
                    (object) stringList[2]
                }));
        }

        /// <summary>
        /// Returns without checking for an unsaved order, an order not marked as dependent, or one
        /// whose status is not changing to Closed.
        /// </summary>
        private void FindNotClosedChildMaintenenceOrders()
        {
            if (this.DocEntry == 0 || this.U_MODependent == YesNoType.No || !this.StatusChangedTo(new List<MaintenanceOrderStatus>()
      {
        MaintenanceOrderStatus.Closed
      }))
                return;
            // The template names of the not-closed orders found for this DocEntry are joined with
            // ", " into the message, for example "A, B". An empty result lets the close go ahead.
            List<MaintenanceOrderTools.TemplateInfo> source = MaintenanceOrderTools.FindNotClosedMaintenanceOrders(this.Token, this.DocEntry);
            if (source.Count > 0)
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_NotAllChildMaintenanceOrdersAreClosedException", new object[1]
                {
          (object) string.Join(", ", source.Select<MaintenanceOrderTools.TemplateInfo, string>((Func<MaintenanceOrderTools.TemplateInfo, string>) (x => x.TemplateName)))
                }));
        }

        #endregion
    }
}
