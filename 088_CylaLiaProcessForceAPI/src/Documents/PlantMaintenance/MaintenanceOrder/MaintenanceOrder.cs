/*
 * Backs a maintenance order document whose header owns twelve child line tables of tasks,
 * checklists, materials, tools, attachments, activities, documents and route lines, and which
 * declares nine string data slots. The constructor links every child table to this order and
 * subscribes one ValueChanged handler, which sends each watched header field to a handler that
 * reads a master record and fills in dependent fields or material lines. The row-deletion handler
 * removes child lines that refer to a deleted task or route order line by its stored line number.
 * Scans over child tables move the shared current-line cursor and then set it back to the last
 * line. BeforeAdd runs a fixed sequence of default, cleanup, validation and status steps, then
 * opens a transaction if none is active before the base add runs.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Category;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;
using Task = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.Task;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    [RequireLicence(RequiredLicenceType.PlantMaintenance)]
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        #region fields
        internal bool inventoryTransaction = false;
        /// <summary>
        /// Set to true at the start of every BeforeAdd call.
        /// </summary>
        private bool statusWasChanged = false;
        #endregion

        /// <summary>
        /// Holds whether a transaction was already open when BeforeAdd began, so that the add opens
        /// its own transaction only when the caller has none.
        /// </summary>
        private bool WasInTransaction { get; set; }
        public MaintenanceOrder()
            : base()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.Document;

            // The values here must equal the keys of Childs below; for tables 10 to 12 both use
            // the form without the underscore after PF.
            ChildDictionary = new Dictionary<string, string>
            {
                {"CT_PF_MTR1", "CT_PF_MTR1"},
                {"CT_PF_MTR2", "CT_PF_MTR2"},
                {"CT_PF_MTR3", "CT_PF_MTR3"},
                {"CT_PF_MTR4", "CT_PF_MTR4"},
                {"CT_PF_MTR5", "CT_PF_MTR5"},
                {"CT_PF_MTR6", "CT_PF_MTR6"},
                {"CT_PF_MTR7", "CT_PF_MTR7"},
                {"CT_PF_MTR8", "CT_PF_MTR8"},
                {"CT_PF_MTR9", "CT_PF_MTR9"},
                {"CT_PF_MTR10", "CT_PFMTR10"},
                {"CT_PF_MTR11", "CT_PFMTR11"},
                {"CT_PF_MTR12", "CT_PFMTR12"}
            };


            UDOCode = "CT_PF_MainOrder";
            TableName = "CT_PF_OMTR";

            List_DynamicFields = new Dictionary<string, string>();

            // Each child bean receives this order as its parent, and the key picks the child table
            // it stands for.
            Childs = new Dictionary<string, ChildBeans>
            {
                {"CT_PF_MTR1", new Task(true, this)},
                {"CT_PF_MTR2", new Checklist(true, this)},
                {"CT_PF_MTR3", new Material(true, this)},
                {"CT_PF_MTR4", new Tool(true, this)},
                {"CT_PF_MTR5", new Attachment(true, this)},
                {"CT_PF_MTR6", new Activity(true, this)},
                {"CT_PF_MTR7", new Document(true, this)},
                {"CT_PF_MTR8", new RouteMaintenanceOrder(true, this)},
                {"CT_PF_MTR9", new RouteTask(true, this)},
                {"CT_PFMTR10", new RouteChecklist(true, this)},
                {"CT_PFMTR11", new RouteMaterial(true, this)},
                {"CT_PFMTR12", new RouteTool(true, this)}
            };

            // Each declaration pairs a property name with a short slot identifier and the string
            // type; all nine slots below follow this pattern.
            var DS_SourceMaintenanceDocSeriesDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_SourceMaintenanceDocSeries),
                "SrMoSeDs", typeof(string)
            );
            UDSDeclaration.Add(DS_SourceMaintenanceDocSeriesDataSlot);

            var DS_SourceMaintenanceDocNumDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_SourceMaintenanceDocNum),
                "SrMoDnDs", typeof(string)
            );
            UDSDeclaration.Add(DS_SourceMaintenanceDocNumDataSlot);

            var DS_SourceManufacturingDocSeriesDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_SourceManufacturingDocSeries),
                "SrMorSeDs", typeof(string)
            );
            UDSDeclaration.Add(DS_SourceManufacturingDocSeriesDataSlot);

            var DS_SourceManufacturingDocNumDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_SourceManufacturingDocNum),
                "SrMorDnDs", typeof(string)
            );
            UDSDeclaration.Add(DS_SourceManufacturingDocNumDataSlot);

            var DS_ParentMiCodeDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_ParentMiCode),
                "ParMiCodDs", typeof(string)
            );
            UDSDeclaration.Add(DS_ParentMiCodeDataSlot);

            var DS_ParentMiNameDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_ParentMiName),
                "ParMiNamDs", typeof(string)
            );
            UDSDeclaration.Add(DS_ParentMiNameDataSlot);

            var DS_DurationStringDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_DurationString),
                "DurationDs", typeof(string)
            );
            UDSDeclaration.Add(DS_DurationStringDataSlot);

            var DS_HoursPerDayStringDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_HoursPerDayString),
                "HrsPrDayDs", typeof(string)
            );
            UDSDeclaration.Add(DS_HoursPerDayStringDataSlot);

            var DS_PMScheduleLineCodeDataSlot = new Core.Structures.UDSDeclaration(
                nameof(DS_PMScheduleLineCode),
                "PmLnCodeDs", typeof(string)
            );
            UDSDeclaration.Add(DS_PMScheduleLineCodeDataSlot);

            // Subscribed last, so the handlers only run once the children and data slots already
            // exist.
            ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Only the ten fields named below cause work; any other property change is ignored.
            switch (eventArgs.PropertyName)
            {
                case nameof(U_TemplateMO):
                    OnTemplateMOChanged(sender, eventArgs);
                    break;
                case nameof(U_MICode):
                    OnMICodeChanged(sender, eventArgs);
                    break;
                case nameof(U_MICategoryCode):
                    OnU_MICategoryChanged(sender, eventArgs);
                    break;
                case nameof(U_MOCategoryCode):
                    OnU_MOCategoryChanged(sender, eventArgs);
                    break;

                case nameof(U_SourceMOR):
                    OnSourceMORChanged(sender, eventArgs);
                    break;
                case nameof(U_SourceMO):
                    OnSourceMOChanged(sender, eventArgs);
                    break;

                case nameof(U_Duration):
                    OnDurationChanged(sender, eventArgs);
                    break;
                case nameof(U_HoursPerDay):
                    OnHoursPerDayChanged(sender, eventArgs);
                    break;
                case nameof(U_MaterialListCode):
                    OnMaterialListCodeChanged(sender, eventArgs);
                    break;
                case nameof(U_MaterialListClass):
                    OnMaterialListClassChanged(sender, eventArgs);
                    break;

            }
        }
        private void OnTemplateMOChanged(object sender, EventArgs e)
        {
            LoadTemplateMO();
        }
        private void OnMICodeChanged(object sender, EventArgs e)
        {
            // Runs before the empty check, so parent item data is refreshed even when the code has
            // just been cleared.
            GetParentMI();
            if (string.IsNullOrEmpty(U_MICode))
                return;
            try
            {
                var MaintainableItem = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem;
                // A result of 0 means the record was found; any other result leaves name, category
                // and class unchanged.
                if (MaintainableItem.GetByKey(U_MICode) == 0)
                {
                    U_MIName = MaintainableItem.U_Description;
                    U_MICategoryCode = MaintainableItem.U_MICategory;
                    // Assigned after the category code, so the item's own class is the final value
                    // whatever the category assignment sets on the way.
                    U_MIClassCode = MaintainableItem.U_MIClass;
                }

                // Defaults to an 8-hour day only when no hours per day are set yet; an existing
                // non-zero value is kept.
                if (U_HoursPerDay.TotalSeconds == 0)
                    U_HoursPerDay = new TimeSpan(8, 0, 0);
            }
            catch (Exception)
            {
                // Any failure while reading the item clears the code instead of keeping a code
                // that could not be resolved.
                U_MICode = "";
            }
        }
        private void OnU_MICategoryChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICategoryCode))
                return;
            try
            {
                var Category = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.Category) as ICategory;
                if (Category.GetByKey(U_MICategoryCode) == 0)
                {
                    // The order's maintainable item class follows the class of the chosen
                    // category.
                    U_MIClassCode = Category.U_ClassCode;
                }
            }
            catch (Exception)
            {
                // A category that fails to load is cleared, and the class code keeps whatever it
                // held before.
                U_MICategoryCode = "";
            }
        }
        private void OnU_MOCategoryChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MOCategoryCode))
                return;
            try
            {
                var Category = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.Category) as ICategory;
                if (Category.GetByKey(U_MOCategoryCode) == 0)
                {
                    // Same lookup as for the item category, but it fills the order's own class
                    // code.
                    U_MOClassCode = Category.U_ClassCode;
                }
            }
            catch (Exception)
            {
                U_MOCategoryCode = "";
            }
        }
        private void OnSourceMORChanged(object sender, EventArgs e)
        {
            GetSourceManufacturingOrderDocumentSeriesAndNumber();
        }
        private void OnSourceMOChanged(object sender, EventArgs e)
        {
            GetSourceMaintenenceOrderDocumentSeriesAndNumber();
        }
        private void OnHoursPerDayChanged(object sender, EventArgs e)
        {
            UpdateHoursPerDayDS();
        }
        private void OnDurationChanged(object sender, EventArgs e)
        {
            UpdateDurationDS();
        }
        private void OnMaterialListCodeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MaterialListCode))
                return;
            try
            {
                var MaterialList = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaterialList) as IMaterialList;
                if (MaterialList.GetByKey(U_MaterialListCode) == 0)
                {
                    U_MaterialListName = MaterialList.U_Description;
                    U_MaterialListClass = MaterialList.U_Class;
                    // Every existing material line is removed from the last position down before
                    // the list items are copied in, so the order ends up holding only the list's
                    // items.
                    for (int i = Materials.Count - 1; i >= 0; i--)
                    {
                        Materials.DelRowAtPos(i);
                    }
                    foreach (IItem item in MaterialList.Items)
                    {
                        // Each list item is written into the line at the last position and then
                        // added; the Materials collection is cast to Material to reach its item
                        // fields.
                        Materials.SetCurrentLine(Materials.Count - 1);
                        Material mlItem = Materials as Material;
                        mlItem.U_ItemCode = item.U_ItemCode;
                        mlItem.U_ItemName = item.U_Description;
                        mlItem.U_RevisionCode = item.U_RevisionCode;
                        mlItem.U_Quantity = item.U_Quantity;
                        mlItem.U_UoM = item.U_UoM;
                        mlItem.U_WhsCode = item.U_WhsCode;
                        mlItem.U_IssueType = item.U_IssueType;
                        mlItem.Add();
                    }
                }
            }
            catch (Exception)
            {
                // Lines deleted above stay deleted if the copy fails part way; only the list code
                // is reset.
                U_MaterialListCode = "";
            }
        }
        private void OnMaterialListClassChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // An empty class leaves the material lines in place; any non-empty class removes all
            // of them.
            if (string.IsNullOrEmpty(U_MaterialListClass))
                return;
            for (int i = Materials.Count - 1; i >= 0; i--)
            {
                Materials.DelRowAtPos(i);
            }
        }

        /// <summary>
        /// Never cancels the deletion; it only removes dependent lines before the row goes.
        /// </summary>
        private void MaintenanceOrder_BeforeDeleteRow(string objectName, int rowPos, out bool canel)
        {
            canel = false;
            if (objectName == "CT_PF_MTR1")
            {
                DeleteTasksChecklists(rowPos);
            }
            else if (objectName == "CT_PF_MTR8")
            {
                // The row position is turned into the stored line number, because route tasks,
                // materials and tools point to their route order by that number.
                var mainOrderLineNo = GetRouteMaintenanceOrderLineNo(rowPos);

                // Read before the route tasks are deleted, because afterwards their line numbers
                // could no longer be found to match route checklists.
                var tasksLineNo = GetRouteTasksLineNo(mainOrderLineNo);

                DeleteRouteTasks(mainOrderLineNo);
                DeleteRouteChecklists(tasksLineNo);
                DeleteRouteMaterials(mainOrderLineNo);
                DeleteRouteTools(mainOrderLineNo);
            }

        }
        public override void OnBeforeCommitTransaction(CylaLia.BaseLayer.Connection.Transactions.TransactionNotifyEventArgs eventargs)
        {
            base.OnBeforeCommitTransaction(eventargs);
        }

        /// <summary>
        /// Positions are gathered from highest to lowest and deleted in that order so earlier
        /// deletions do not shift later ones; for example, positions 5 and 2 are deleted as 5 then
        /// 2, while deleting 2 first would move row 5 to position 4.
        /// </summary>
        private void DeleteRouteChecklists(List<int> tasksLineNo)
        {
            var count = RouteChecklists.Count;
            var checklistPosToDel = new List<int>(1);

            for (var i = count - 1; i >= 0; i--)
            {
                RouteChecklists.SetCurrentLine(i);
                // Matches a checklist's route-task line number against the collected task line
                // numbers, not against row positions.
                if (tasksLineNo.Contains(RouteChecklists.U_RouteTaskLineNum))
                {
                    checklistPosToDel.Add(i);
                    continue;
                }
            }

            // The cursor goes back to the last line once the scan is done, as after every scan in
            // this class.
            RouteChecklists.SetCurrentLine(RouteChecklists.Count - 1);
            foreach (var i in checklistPosToDel)
            {
                RouteChecklists.DelRowAtPos(i);
            }
        }
        /// <summary>
        /// Removes every route tool whose main-order line number equals the given one, using the
        /// same high-to-low deletion as the route checklists.
        /// </summary>
        private void DeleteRouteTools(int mainOrderLineNo)
        {
            var count = RouteTools.Count;
            var toolPosToDel = new List<int>(1);
            for (var i = count - 1; i >= 0; i--)
            {
                RouteTools.SetCurrentLine(i);
                if (RouteTools.U_MainOrderLineNo == mainOrderLineNo)
                {
                    toolPosToDel.Add(i);
                    continue;
                }
            }
            RouteTools.SetCurrentLine(RouteTools.Count - 1);
            foreach (var i in toolPosToDel)
            {
                RouteTools.DelRowAtPos(i);
            }
        }
        /// <summary>
        /// Removes every route material linked to the given main-order line number, deleting
        /// positions from highest to lowest.
        /// </summary>
        private void DeleteRouteMaterials(int mainOrderLineNo)
        {
            var count = RouteMaterials.Count;
            var materialPosToDel = new List<int>(1);
            for (var i = count - 1; i >= 0; i--)
            {
                RouteMaterials.SetCurrentLine(i);
                if (RouteMaterials.U_MainOrderLineNo == mainOrderLineNo)
                {
                    materialPosToDel.Add(i);
                    continue;
                }
            }
            RouteMaterials.SetCurrentLine(RouteMaterials.Count - 1);
            foreach (var i in materialPosToDel)
            {
                RouteMaterials.DelRowAtPos(i);
            }
        }
        /// <summary>
        /// Removes every route task linked to the given main-order line number; it must run after
        /// GetRouteTasksLineNo has read their line numbers.
        /// </summary>
        private void DeleteRouteTasks(int mainOrderLineNo)
        {
            var count = RouteTasks.Count;
            var taskPosToDel = new List<int>(1);
            for (var i = count - 1; i >= 0; i--)
            {
                RouteTasks.SetCurrentLine(i);
                if (RouteTasks.U_MainOrderLineNo == mainOrderLineNo)
                {
                    taskPosToDel.Add(i);
                    continue;
                }
            }
            RouteTasks.SetCurrentLine(RouteTasks.Count - 1);
            foreach (var i in taskPosToDel)
            {
                RouteTasks.DelRowAtPos(i);
            }
        }
        /// <summary>
        /// Returns the stored line numbers, not positions, of route tasks for the given main-order
        /// line, in descending position order; it returns an empty list when none match.
        /// </summary>
        private List<int> GetRouteTasksLineNo(int mainOrderLineNo)
        {
            var count = RouteTasks.Count;
            var lineNo = new List<int>(1);
            for (var i = count - 1; i >= 0; i--)
            {
                RouteTasks.SetCurrentLine(i);
                if (RouteTasks.U_MainOrderLineNo == mainOrderLineNo)
                {
                    lineNo.Add(RouteTasks.U_LineNum);
                    continue;
                }
            }
            RouteTasks.SetCurrentLine(RouteTasks.Count - 1);
            return lineNo;
        }
        /// <summary>
        /// Converts a row position into the stored line number and puts the cursor back on the last
        /// line.
        /// </summary>
        private int GetRouteMaintenanceOrderLineNo(int rowNo)
        {
            RouteMaintenanceOrders.SetCurrentLine(rowNo);
            var mainOrderLineNo = RouteMaintenanceOrders.U_LineNum;
            RouteMaintenanceOrders.SetCurrentLine(RouteMaintenanceOrders.Count - 1);
            return mainOrderLineNo;
        }
        private void DeleteTasksChecklists(int rowNo)
        {
            Tasks.SetCurrentLine(rowNo);
            var taskLineNo = Tasks.U_LineNum;
            Tasks.SetCurrentLine(Tasks.Count - 1);
            var count = Checklists.Count;
            var forarray = new List<int>(1);
            for (var i = count - 1; i >= 0; i--)
            {
                Checklists.SetCurrentLine(i);
                if (Checklists.U_TaskLineNum == taskLineNo)
                {
                    forarray.Add(i);
                    continue;
                }
            }
            Checklists.SetCurrentLine(Checklists.Count - 1);
            foreach (var i in forarray)
            {
                Checklists.DelRowAtPos(i);
            }
        }
        protected override bool BeforeAdd()
        {
            statusWasChanged = true;
            // Checked before any other step runs, so the later decision depends only on the
            // caller's state.
            WasInTransaction = CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token);
            SetDefaultHoursPerDayValue();
            SetDefaultEndDate();
            CloseAllTasksIfNeed();
            DeleteOrphans();
            ClearChecklistFieldsBasedOnCheckpointType();
            Validate();
            SetDefaultSeries();
            SetCreatedBy(false);
            MarkReportingStart();
            UpdateTasksProgress();
            // Runs after UpdateTasksProgress, since the order status is derived from the freshly
            // computed task progress.
            UpdateMoStatusBecauseOfTasksProgress();
            UpdateStatusDates();
            // When the caller already holds a transaction, the add joins it; otherwise a new one
            // is started only after all preparation and validation steps have passed.
            if (!WasInTransaction)
                CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Token);
            return base.BeforeAdd();
        }
    }
}
