/*
 * Holds a maintenance order template as a master-data record: header fields read and written
 * through FieldDictionary, plus ten child tables of tasks, checklists, materials, tools,
 * attachments and route data reached through Childs. Header edits arrive through ValueChanged and
 * pull related data from category, maintainable item and material list records, sometimes
 * rebuilding child rows. Child tables link by line numbers: checklists to tasks by U_TaskLineNum,
 * route tasks, materials and tools to route templates by U_TemplateLineNo, and route checklists to
 * route tasks by U_RouteTaskLineNum. Row deletes cascade along these links, and saves prune rows
 * whose parent is gone. Each child collection has one current-line cursor shared by every method
 * here; the scans move it and mostly park it on the last row. Saves run Validate, then
 * DeleteOrphans, then checkpoint field clearing, before the base add or update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Category;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using static CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointsData;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [RequireLicence(RequiredLicenceType.Plantmaintenance)]
    internal class MaintenanceOrderTemplate : UDOBean,IMaintenanceOrderTemplate
    {
        #region properties

        #region headerProperties

        /// <summary>
        /// Every header property below is a typed view of the FieldDictionary entry with the same
        /// name: the getter casts the stored Value and the setter writes the value back. DocEntry
        /// has only a getter, so callers can read the key but not assign it through this class.
        /// </summary>
        public int DocEntry => (int) FieldDictionary["DocEntry"].Value;

        public string Code
        {
            get => (string) FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public string Name
        {
            get => (string) FieldDictionary["Name"].Value;
            set => FieldDictionary["Name"].Value = value;
        }

        public string U_ProblemCode
        {
            get => (string) FieldDictionary["U_ProblemCode"].Value;
            set => FieldDictionary["U_ProblemCode"].Value = value;
        }

        public string U_MIClassCode
        {
            get => (string) FieldDictionary["U_MIClassCode"].Value;
            set => FieldDictionary["U_MIClassCode"].Value = value;
        }

        public string U_MICategoryCode
        {
            get => (string) FieldDictionary["U_MICategoryCode"].Value;
            set => FieldDictionary["U_MICategoryCode"].Value = value;
        }

        public string U_MICode
        {
            get => (string) FieldDictionary["U_MICode"].Value;
            set => FieldDictionary["U_MICode"].Value = value;
        }

        public string U_MIName
        {
            get => (string) FieldDictionary["U_MIName"].Value;
            set => FieldDictionary["U_MIName"].Value = value;
        }

        /// <summary>
        /// System.ComponentModel.DefaultValue only records metadata; it does not itself assign No
        /// to the field.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_MIDefaultsMO
        {
            get => (YesNoType) FieldDictionary["U_MIDefaultsMO"].Value;
            set => FieldDictionary["U_MIDefaultsMO"].Value = value;
        }

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_MIExclude
        {
            get => (YesNoType) FieldDictionary["U_MIExclude"].Value;
            set => FieldDictionary["U_MIExclude"].Value = value;
        }

        public string U_JobScope
        {
            get => (string) FieldDictionary["U_JobScope"].Value;
            set => FieldDictionary["U_JobScope"].Value = value;
        }

        public string U_MOClassCode
        {
            get => (string) FieldDictionary["U_MOClassCode"].Value;
            set => FieldDictionary["U_MOClassCode"].Value = value;
        }

        public string U_MOCategoryCode
        {
            get => (string) FieldDictionary["U_MOCategoryCode"].Value;
            set => FieldDictionary["U_MOCategoryCode"].Value = value;
        }

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_MODependent
        {
            get => (YesNoType) FieldDictionary["U_MODependent"].Value;
            set => FieldDictionary["U_MODependent"].Value = value;
        }

        /// <summary>
        /// The EnumType mapping pairs the enum's integer values 1 to 9 with the two-letter codes at
        /// the same positions, so the first value goes with the first code, the second with the
        /// second, and so on.
        /// </summary>
        [System.ComponentModel.DefaultValue(MaintenanceOrderType.MaintenanceRequest)]
        [EnumType(new[] {1, 2, 3, 4, 5, 6, 7, 8, 9}, new[] {"WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN"}, 1)]
        public MaintenanceOrderType U_MOType
        {
            get => (MaintenanceOrderType) (FieldDictionary["U_MOType"].Value);
            set => FieldDictionary["U_MOType"].Value = value;
        }

        /// <summary>
        /// U_Duration is the stored time span; its display text lives in DS_DurationString and is
        /// refreshed by UpdateDuration when this value changes and when the form's user data
        /// sources are filled.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_Duration
        {
            get => (TimeSpan) FieldDictionary["U_Duration"].Value;
            set => FieldDictionary["U_Duration"].Value = value;
        }

        /// <summary>
        /// U_HoursPerDay must lie between one second and 24 hours at save time (see
        /// CheckHoursPerDayValue), and is set to 8 hours when a maintainable item code is entered
        /// while it is still zero.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_HoursPerDay
        {
            get => (TimeSpan) FieldDictionary["U_HoursPerDay"].Value;
            set => FieldDictionary["U_HoursPerDay"].Value = value;
        }

        /// <summary>
        /// As with U_MOType, the enum's integer values 1 to 9 are paired by position with the nine
        /// codes.
        /// </summary>
        [System.ComponentModel.DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [EnumType(new[] {1, 2, 3, 4, 5, 6, 7, 8, 9}, new[] {"WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN"}, 1)]
        public MaintenanceOrderStatus U_MOStatus
        {
            get => (MaintenanceOrderStatus) (FieldDictionary["U_MOStatus"].Value);
            set => FieldDictionary["U_MOStatus"].Value = value;
        }

        public string U_MOPriority
        {
            get => (string) FieldDictionary["U_MOPriority"].Value;
            set => FieldDictionary["U_MOPriority"].Value = value;
        }

        public string U_MaterialListCode
        {
            get => (string) FieldDictionary["U_MaterialListCode"].Value;
            set => FieldDictionary["U_MaterialListCode"].Value = value;
        }

        public string U_MaterialListName
        {
            get => (string) FieldDictionary["U_MaterialListName"].Value;
            set => FieldDictionary["U_MaterialListName"].Value = value;
        }

        public string U_MaterialListClass
        {
            get => (string) FieldDictionary["U_MaterialListClass"].Value;
            set => FieldDictionary["U_MaterialListClass"].Value = value;
        }

        public string U_Remarks
        {
            get => (string) FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }

        /// <summary>
        /// DS_DurationString and DS_HoursPerDayString are the two user data sources declared in the
        /// constructor; they hold formatted text of U_Duration and U_HoursPerDay for display.
        /// </summary>
        public string DS_DurationString
        {
            get => (string) FieldDictionary["DS_DurationString"].Value;
            set => FieldDictionary["DS_DurationString"].Value = value;
        }

        public string DS_HoursPerDayString
        {
            get => (string) FieldDictionary["DS_HoursPerDayString"].Value;
            set => FieldDictionary["DS_HoursPerDayString"].Value = value;
        }

        #endregion headerProperties

        #region childProperties

        /// <summary>
        /// Each child property returns the current row of one child table, looked up in Childs by
        /// table key and cast to its interface; the setter replaces that table's child bean, and a
        /// value that is not a ChildBeans is stored as null because of the as cast. Reading a field
        /// from the result reads whichever row the collection's cursor points at.
        /// </summary>
        public ITask Tasks
        {
            get => (Childs["CT_PF_MOT1"].CurrentChild) as ITask;
            set => Childs["CT_PF_MOT1"].CurrentChild = value as ChildBeans;
        }

        public IChecklist Checklists
        {
            get => (Childs["CT_PF_MOT2"].CurrentChild) as IChecklist;
            set => Childs["CT_PF_MOT2"].CurrentChild = value as ChildBeans;
        }

        public IMaterial Materials
        {
            get => (Childs["CT_PF_MOT3"].CurrentChild) as IMaterial;
            set => Childs["CT_PF_MOT3"].CurrentChild = value as ChildBeans;
        }

        public ITool Tools
        {
            get => (Childs["CT_PF_MOT4"].CurrentChild) as ITool;
            set => Childs["CT_PF_MOT4"].CurrentChild = value as ChildBeans;
        }

        public IAttachment Attachments
        {
            get => (Childs["CT_PF_MOT5"].CurrentChild) as IAttachment;
            set => Childs["CT_PF_MOT5"].CurrentChild = value as ChildBeans;
        }

        public IRouteTemplate RouteTemplates
        {
            get => (Childs["CT_PF_MOT6"].CurrentChild) as IRouteTemplate;
            set => Childs["CT_PF_MOT6"].CurrentChild = value as ChildBeans;
        }

        public IRouteTask RouteTasks
        {
            get => (Childs["CT_PF_MOT7"].CurrentChild) as IRouteTask;
            set => Childs["CT_PF_MOT7"].CurrentChild = value as ChildBeans;
        }

        public IRouteChecklist RouteChecklists
        {
            get => (Childs["CT_PF_MOT8"].CurrentChild) as IRouteChecklist;
            set => Childs["CT_PF_MOT8"].CurrentChild = value as ChildBeans;
        }

        public IRouteMaterial RouteMaterials
        {
            get => (Childs["CT_PF_MOT9"].CurrentChild) as IRouteMaterial;
            set => Childs["CT_PF_MOT9"].CurrentChild = value as ChildBeans;
        }

        /// <summary>
        /// The route tools table is keyed "CT_PFMOT10", without the underscore the other nine keys
        /// have; the constructor's ChildDictionary maps "CT_PF_MOT10" to this key.
        /// </summary>
        public IRouteTool RouteTools
        {
            get => (Childs["CT_PFMOT10"].CurrentChild) as IRouteTool;
            set => Childs["CT_PFMOT10"].CurrentChild = value as ChildBeans;
        }

        #endregion childProperties

        #endregion properties

        /// <summary>
        /// Sets up the record's metadata, its ten child beans and two user data sources, then
        /// subscribes the row-delete and value-change handlers; each child bean receives this
        /// instance as its parent.
        /// </summary>
        public MaintenanceOrderTemplate()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // Maps each child name to the table key used in Childs; nine entries map to
            // themselves, while "CT_PF_MOT10" maps to "CT_PFMOT10".
            ChildDictionary = new Dictionary<string, string>(1)
            {
                {"CT_PF_MOT1", "CT_PF_MOT1"},
                {"CT_PF_MOT2", "CT_PF_MOT2"},
                {"CT_PF_MOT3", "CT_PF_MOT3"},
                {"CT_PF_MOT4", "CT_PF_MOT4"},
                {"CT_PF_MOT5", "CT_PF_MOT5"},
                {"CT_PF_MOT6", "CT_PF_MOT6"},
                {"CT_PF_MOT7", "CT_PF_MOT7"},
                {"CT_PF_MOT8", "CT_PF_MOT8"},
                {"CT_PF_MOT9", "CT_PF_MOT9"},
                {"CT_PF_MOT10", "CT_PFMOT10"}
            };
            // UDOCode and TableName name the user-defined object and its header table for the base
            // class.
            UDOCode = "CT_PF_MainOrdTmp";
            TableName = "CT_PF_OMOT";
            List_DynamicFields = new Dictionary<string, string>(1);
            // The keys here must match the strings used by the child properties and by
            // BeforeDeleteRow; a key missing from this dictionary makes those lookups throw
            // KeyNotFoundException.
            Childs = new Dictionary<string, ChildBeans>(1)
            {
                {"CT_PF_MOT1", new Task(true, this)},
                {"CT_PF_MOT2", new Checklist(true, this)},
                {"CT_PF_MOT3", new Material(true, this)},
                {"CT_PF_MOT4", new Tool(true, this)},
                {"CT_PF_MOT5", new Attachment(true, this)},
                {"CT_PF_MOT6", new RouteTemplate(true, this)},
                {"CT_PF_MOT7", new RouteTask(true, this)},
                {"CT_PF_MOT8", new RouteChecklist(true, this)},
                {"CT_PF_MOT9", new RouteMaterial(true, this)},
                {"CT_PFMOT10", new RouteTool(true, this)}
            };
            
            // Registers DS_DurationString under the alias "DurationDs" as a string source,
            // matching the property of that name read and written through FieldDictionary.
            var DurationDeclaration = new UDSDeclaration("DS_DurationString", "DurationDs", typeof(string));
            UDSDeclaration.Add(DurationDeclaration);
            
            var HrsPrDayDeclaration = new UDSDeclaration("DS_HoursPerDayString", "HrsPrDayDs", typeof(string));
            UDSDeclaration.Add(HrsPrDayDeclaration);

            // Handlers are attached after Childs and the data sources exist, since both handlers
            // read child tables and header fields.
            BeforeDeleteRow += MaintenanceOrderTemplate_BeforeDeleteRow;
            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Cascades a child-row delete before it happens; canel is set to false on every path, so
        /// this handler never blocks the delete. Only the tasks table, which checklists hang on,
        /// and the route templates table, which route tasks, checklists, materials and tools hang
        /// on, trigger cascades; rows of other tables delete without side effects.
        /// </summary>
        private void MaintenanceOrderTemplate_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            switch (e.ObjectName)
            {
                case "CT_PF_MOT1":
                    DeleteTasksChecklists(e.RowNumber);
                    break;
                case "CT_PF_MOT6":
                    // The row number is a position, while child rows store the template's
                    // U_LineNum, so the position is turned into the line number first.
                    var routeLineNo = GetRouteTemplateLineNo(e.RowNumber);
                    var tasksLineNo = GetRouteTasksLineNo(routeLineNo);
                    DeleteRouteTasks(routeLineNo);
                    DeleteRouteChecklists(tasksLineNo);
                    DeleteRouteMaterials(routeLineNo);
                    DeleteRouteTools(routeLineNo);
                    break;
            }
        }

        /// <summary>
        /// Routes each changed header property to its handler; properties not listed cause no
        /// follow-up work.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_MICategoryCode":
                    OnU_MICategoryChanged(sender, eventArgs);
                    break;
                case "U_MOCategoryCode":
                    OnU_MOCategoryChanged(sender, eventArgs);
                    break;
                case "U_MICode":
                    OnU_MICodeChanged(sender, eventArgs);
                    break;
                case "U_Duration":
                    OnDurationChanged(sender, eventArgs);
                    break;
                case "U_HoursPerDay":
                    OnHoursPerDayChanged(sender, eventArgs);
                    break;
                case "U_MaterialListCode":
                    OnMaterialListCodeChanged(sender, eventArgs);
                    break;
                case "U_MaterialListClass":
                    OnMaterialListClassChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Fills U_MIClassCode from the category record whose key is the new category code. An
        /// empty code returns at once and leaves the class as it is; a lookup that returns nonzero
        /// also leaves the class unchanged, while any exception clears the category code.
        /// </summary>
        private void OnU_MICategoryChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_MICategoryCode))
            {
                return;
            }

            try
            {
                // A fresh Category document is created on each change and loaded with GetByKey; a
                // result of 0 is treated as found.
                var category = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Category) as ICategory;
                if (0 == category.GetByKey(this.U_MICategoryCode))
                {
                    this.U_MIClassCode = category.U_ClassCode;
                }
            }
            catch (Exception)
            {
                this.U_MICategoryCode = "";
            }
        }

        /// <summary>
        /// Same flow as the maintainable item category handler, but for the maintenance order
        /// category: a found category copies its class code into U_MOClassCode, and an exception
        /// blanks U_MOCategoryCode.
        /// </summary>
        private void OnU_MOCategoryChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_MOCategoryCode))
            {
                return;
            }

            try
            {
                var category = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Category) as ICategory;
                if (0 == category.GetByKey(this.U_MOCategoryCode))
                {
                    this.U_MOClassCode = category.U_ClassCode;
                }
            }
            catch (Exception)
            {
                this.U_MOCategoryCode = "";
            }
        }

        /// <summary>
        /// Copies description, category and class from the maintainable item record whose key
        /// matches U_MICode. When the item is not found those fields stay as they were. Any
        /// exception from creating or loading the item clears U_MICode.
        /// </summary>
        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_MICode)) return;
            try
            {
                var maintainableItem =
                    UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem;
                if (0 == maintainableItem.GetByKey(this.U_MICode))
                {
                    this.U_MIName = maintainableItem.U_Description;
                    this.U_MICategoryCode = maintainableItem.U_MICategory;
                    this.U_MIClassCode = maintainableItem.U_MIClass;
                }

                // Runs whether or not the item was found: a zero hours-per-day value becomes 8
                // hours, which lies inside the one-second-to-24-hours range Validate requires.
                // Nonzero values are kept.
                if (0 == this.U_HoursPerDay.TotalSeconds)
                    this.U_HoursPerDay = new TimeSpan(8, 0, 0);
            }
            catch (Exception)
            {
                this.U_MICode = "";
            }
        }

        #region Calculate Material And Hours

        /// <summary>
        /// Both duration handlers only refresh the display strings; U_Duration and U_HoursPerDay
        /// themselves are not changed.
        /// </summary>
        private void OnDurationChanged(object sender, EventArgs e)
        {
            UpdateDuration();
        }

        private void OnHoursPerDayChanged(object sender, EventArgs e)
        {
            UpdateHoursPerDay();
        }

        #endregion Calculate Material And Hours

        /// <summary>
        /// Replaces the Materials rows with the items of the material list whose key is
        /// U_MaterialListCode, and copies the list's description and class to the header. An empty
        /// code returns without touching Materials; a code that GetByKey does not find returns
        /// before the header or rows change. Any exception clears U_MaterialListCode, and rows
        /// deleted before the exception stay deleted.
        /// </summary>
        private void OnMaterialListCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_MaterialListCode)) return;

            try
            {
                var materialList = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaterialList) as IMaterialList;
                if (materialList.GetByKey(this.U_MaterialListCode) != 0) return;

                this.U_MaterialListName = materialList.U_Description;
                // Name and class are written before the rows are rebuilt.
                // OnMaterialListClassChanged empties Materials whenever the class is non-empty, so
                // if that handler runs on this assignment it does so before the loop below adds
                // the new rows.
                this.U_MaterialListClass = materialList.U_Class;

                // Rows are removed from the highest position down, so each deletion leaves the
                // positions still to be deleted unchanged.
                for (int i = this.Materials.Count - 1; i >= 0; i--)
                    this.Materials.DelRowAtPos(i);

                foreach (var cm in materialList.Items)
                {
                    // Each item is written into the last row and then Add is called; the next
                    // iteration moves to position Count - 1 again. A list with three items makes
                    // three Add calls.
                    this.Materials.SetCurrentLine(this.Materials.Count - 1);
                    var m = this.Materials as Material;
                    m.U_ItemCode = cm.U_ItemCode;
                    m.U_ItemName = cm.U_Description;
                    m.U_RevisionCode = cm.U_RevisionCode;
                    m.U_Quantity = cm.U_Quantity;
                    m.U_UoM = cm.U_UoM;
                    m.U_WhsCode = cm.U_WhsCode;
                    m.U_IssueType = cm.U_IssueType;
                    m.Add();
                }
            }
            catch (Exception)
            {
                this.U_MaterialListCode = "";
            }
        }

        /// <summary>
        /// A non-empty material list class empties every Materials row; clearing the class to empty
        /// leaves the rows in place.
        /// </summary>
        private void OnMaterialListClassChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_MaterialListClass)) return;

            for (int i = this.Materials.Count - 1; i >= 0; i--)
                this.Materials.DelRowAtPos(i);
        }

        /// <summary>
        /// Removes route checklist rows whose U_RouteTaskLineNum is in tasksLineNo; an empty list
        /// removes nothing. Matching positions are collected while scanning from the end, then
        /// deleted in that collected order, highest position first, so earlier deletions never
        /// shift a position still waiting. Example: five rows with matches at 1 and 3 give [3, 1];
        /// deleting 3 then 1 removes exactly those rows.
        /// </summary>
        private void DeleteRouteChecklists(List<int> tasksLineNo)
        {
            var initialCount = RouteChecklists.Count;
            var linesToDel = new List<int>(1);

            for (int i = initialCount - 1; i >= 0; i--)
            {
                this.RouteChecklists.SetCurrentLine(i);
                if (tasksLineNo.Contains(RouteChecklists.U_RouteTaskLineNum))
                {
                    linesToDel.Add(i);
                }
            }

            // The cursor is parked on the last row after the scan, as the other child-table
            // helpers do before deleting or returning.
            this.RouteChecklists.SetCurrentLine(this.RouteChecklists.Count - 1);
            foreach (var l in linesToDel)
            {
                RouteChecklists.DelRowAtPos(l);
            }
        }

        /// <summary>
        /// Removes route tool rows whose U_TemplateLineNo equals the given route template line
        /// number, using the same collect-from-the-end, delete-highest-first pattern as
        /// DeleteRouteChecklists.
        /// </summary>
        private void DeleteRouteTools(int templateLineNo)
        {
            var initialCount = this.RouteTools.Count;
            var linesToDel = new List<int>(1);

            for (var i = initialCount - 1; i >= 0; i--)
            {
                this.RouteTools.SetCurrentLine(i);
                if (RouteTools.U_TemplateLineNo == templateLineNo)
                {
                    linesToDel.Add(i);
                }
            }

            this.RouteTools.SetCurrentLine(this.RouteTools.Count - 1);
            foreach (var line in linesToDel)
            {
                RouteTools.DelRowAtPos(line);
            }
        }

        /// <summary>
        /// Same pattern as DeleteRouteTools, for route material rows tied to the given route
        /// template line number.
        /// </summary>
        private void DeleteRouteMaterials(int templateLineNo)
        {
            var initialCount = RouteMaterials.Count;
            var linesToDel = new List<int>(1);

            for (int i = initialCount - 1; i >= 0; i--)
            {
                this.RouteMaterials.SetCurrentLine(i);
                if (RouteMaterials.U_TemplateLineNo == templateLineNo)
                {
                    linesToDel.Add(i);
                }
            }

            this.RouteMaterials.SetCurrentLine(this.RouteMaterials.Count - 1);
            foreach (var l in linesToDel)
            {
                RouteMaterials.DelRowAtPos(l);
            }
        }

        /// <summary>
        /// Same pattern, for route task rows tied to the given route template line number; callers
        /// that also need the removed tasks' line numbers must read them through
        /// GetRouteTasksLineNo before calling this.
        /// </summary>
        private void DeleteRouteTasks(int templateLineNo)
        {
            var initialCount = this.RouteTasks.Count;
            var linesToDel = new List<int>(1);

            for (var i = initialCount - 1; i >= 0; i--)
            {
                this.RouteTasks.SetCurrentLine(i);
                if (RouteTasks.U_TemplateLineNo == templateLineNo)
                {
                    linesToDel.Add(i);
                }
            }

            this.RouteTasks.SetCurrentLine(this.RouteTasks.Count - 1);
            foreach (var line in linesToDel)
            {
                RouteTasks.DelRowAtPos(line);
            }
        }

        /// <summary>
        /// Returns the U_LineNum of every route task whose U_TemplateLineNo equals templateLineNo,
        /// ordered from the highest row position down, and leaves the cursor on the last row. No
        /// matches give an empty list.
        /// </summary>
        private List<int> GetRouteTasksLineNo(int templateLineNo)
        {
            var initialCount = this.RouteTasks.Count;
            var sequences = new List<int>(1);

            for (var i = initialCount - 1; i >= 0; i--)
            {
                this.RouteTasks.SetCurrentLine(i);
                if (RouteTasks.U_TemplateLineNo == templateLineNo)
                {
                    sequences.Add(RouteTasks.U_LineNum);
                }
            }

            this.RouteTasks.SetCurrentLine(this.RouteTasks.Count - 1);
            return sequences;
        }

        /// <summary>
        /// Converts a row position in RouteTemplates into that row's U_LineNum and restores the
        /// cursor to the last row afterwards; rowNo must be a valid position.
        /// </summary>
        private int GetRouteTemplateLineNo(int rowNo)
        {
            this.RouteTemplates.SetCurrentLine(rowNo);
            var routeLineNo = RouteTemplates.U_LineNum;
            this.RouteTemplates.SetCurrentLine(this.RouteTemplates.Count - 1);
            return routeLineNo;
        }

        /// <summary>
        /// Deletes the checklist rows belonging to the task at row position rowNo, matching on the
        /// task's U_LineNum rather than its position, since checklists store U_TaskLineNum.
        /// </summary>
        private void DeleteTasksChecklists(int rowNo)
        {
            // Get task's lineNum
            Tasks.SetCurrentLine(rowNo);
            var taskLineNo = this.Tasks.U_LineNum;
            // The task cursor is restored to the last row before the checklist scan begins.
            Tasks.SetCurrentLine(Tasks.Count - 1);

            // Finally delete checklsits for the selected task
            var initialCount = this.Checklists.Count;
            var linesToDel = new List<int>(1);

            // Same collect-then-delete pattern as the route helpers: positions are gathered from
            // the end, so the list runs highest first and deletions do not disturb pending
            // positions.
            for (int i = initialCount - 1; i >= 0; i--)
            {
                Checklists.SetCurrentLine(i);
                if (Checklists.U_TaskLineNum == taskLineNo)
                {
                    linesToDel.Add(i);
                }
            }

            this.Checklists.SetCurrentLine(this.Checklists.Count - 1);
            foreach (var l in linesToDel)
            {
                Checklists.DelRowAtPos(l);
            }
        }

        /// <summary>
        /// Runs before a new record is inserted. Validate goes first, so a failing rule throws
        /// before any orphan row is deleted or any field is cleared; the base check then decides
        /// whether the add proceeds.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                Validate();
                // Orphans are removed after Validate, so orphan checklist rows are still present
                // during validation and their checkpoint rules are applied to them too.
                DeleteOrphans();


                // Clearing runs after pruning, so only rows that remain are touched.
                ClearChecklistFieldsBasedOnCheckpointType();

                return base.BeforeAdd();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same sequence as BeforeAdd, applied before an existing record is updated.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                Validate();
                DeleteOrphans();

                ClearChecklistFieldsBasedOnCheckpointType();

                return base.BeforeUpdate();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void DeleteOrphans()
        {
            //checklist
            var tasksLineNos = this.Tasks.Select(t => t.U_LineNum).Distinct().ToList();
            // Parent line numbers come from every task row, deduplicated; a checklist whose
            // U_TaskLineNum is not among them counts as an orphan.
            var chcklistCount = this.Checklists.Count;
            var linesToDel = new List<int>();
            linesToDel.Clear();
            // Scans from the last row so the collected positions come out highest first for
            // deletion.
            for (int i = chcklistCount - 1; i >= 0; i--)
            {
                this.Checklists.SetCurrentLine(i);
                if (!tasksLineNos.Contains(this.Checklists.U_TaskLineNum))
                {
                    linesToDel.Add(i);
                }
            }

            this.Checklists.SetCurrentLine(chcklistCount - 1);
            foreach (var lineNo in linesToDel)
            {
                this.Checklists.DelRowAtPos(lineNo);
            }


            // Valid parents for the three route child tables are the U_LineNum values of the route
            // templates; an empty RouteTemplates table makes every route task, material and tool
            // an orphan.
            var routeTasklineNos = this.RouteTemplates.Select(t => t.U_LineNum).Distinct().ToList();

            //RouteTasks
            var templateCount = this.RouteTasks.Count;
            linesToDel.Clear();
            for (int i = templateCount - 1; i >= 0; i--)
            {
                this.RouteTasks.SetCurrentLine(i);
                if (!routeTasklineNos.Contains(this.RouteTasks.U_TemplateLineNo))
                {
                    linesToDel.Add(i);
                }
            }

            this.RouteTasks.SetCurrentLine(templateCount - 1);
            foreach (var lineNo in linesToDel)
            {
                this.RouteTasks.DelRowAtPos(lineNo);
            }

            //RouteMaterials
            templateCount = this.RouteMaterials.Count;
            linesToDel.Clear();
            for (int i = templateCount - 1; i >= 0; i--)
            {
                this.RouteMaterials.SetCurrentLine(i);
                if (!routeTasklineNos.Contains(this.RouteMaterials.U_TemplateLineNo))
                {
                    linesToDel.Add(i);
                }
            }

            this.RouteMaterials.SetCurrentLine(templateCount - 1);
            foreach (var lineNo in linesToDel)
            {
                this.RouteMaterials.DelRowAtPos(lineNo);
            }

            //RouteTools
            templateCount = this.RouteTools.Count;
            linesToDel.Clear();
            for (int i = templateCount - 1; i >= 0; i--)
            {
                this.RouteTools.SetCurrentLine(i);
                if (!routeTasklineNos.Contains(this.RouteTools.U_TemplateLineNo))
                {
                    linesToDel.Add(i);
                }
            }

            this.RouteTools.SetCurrentLine(templateCount - 1);
            foreach (var lineNo in linesToDel)
            {
                this.RouteTools.DelRowAtPos(lineNo);
            }

            // Rebuilt after route task pruning, so it holds only surviving route tasks.
            var taskLineNos = this.RouteTasks.Select(t => t.U_LineNum).Distinct().ToList();

            //RouteChecklists
            templateCount = this.RouteChecklists.Count;
            linesToDel.Clear();
            for (int i = templateCount - 1; i >= 0; i--)
            {
                this.RouteChecklists.SetCurrentLine(i);
                if (!taskLineNos.Contains(this.RouteChecklists.U_RouteTaskLineNum))
                {
                    linesToDel.Add(i);
                }
            }

            this.RouteChecklists.SetCurrentLine(templateCount - 1);
            foreach (var lineNo in linesToDel)
            {
                this.RouteChecklists.DelRowAtPos(lineNo);
            }
        }

        /// <summary>
        /// Blanks checkpoint fields that do not apply to each row's type, for both task checklists
        /// and route checklists: meter reading rows keep only the meter type, inspection rows keep
        /// aspect and point fields but lose the meter type, and checklist item, question,
        /// quantitative and qualitative rows lose all five. Types not listed keep their values.
        /// </summary>
        private void ClearChecklistFieldsBasedOnCheckpointType()
        {
            // Enumerating the collection yields each row; the cast to Checklist exposes the
            // setters for the fields cleared below.
            foreach (IChecklist checkListRow in Checklists)
            {
                var udoCheckList = checkListRow as Checklist;
                switch (udoCheckList.U_Type)
                {
                    case Common.CheckpointType.ChecklistItem:
                    case Common.CheckpointType.Question:
                    case Common.CheckpointType.Quantitative:
                    case Common.CheckpointType.Qualitative:
                        udoCheckList.U_MeterType = "";
                        udoCheckList.U_Aspect = "";
                        udoCheckList.U_AspectDescription = "";
                        udoCheckList.U_PointType = "";
                        udoCheckList.U_PointTypeDescription = "";
                        break;
                    case Common.CheckpointType.MeterReading:
                        udoCheckList.U_Aspect = "";
                        udoCheckList.U_AspectDescription = "";
                        udoCheckList.U_PointType = "";
                        udoCheckList.U_PointTypeDescription = "";
                        break;
                    case Common.CheckpointType.Inspection:
                        udoCheckList.U_MeterType = "";
                        break;
                }
            }

            // The same rules applied to route checklists, independently of the task checklists.
            foreach (IRouteChecklist checkListRow in RouteChecklists)
            {
                var udoCheckList = checkListRow as RouteChecklist;
                switch (udoCheckList.U_Type)
                {
                    case Common.CheckpointType.ChecklistItem:
                    case Common.CheckpointType.Question:
                    case Common.CheckpointType.Quantitative:
                    case Common.CheckpointType.Qualitative:
                        udoCheckList.U_MeterType = "";
                        udoCheckList.U_Aspect = "";
                        udoCheckList.U_AspectDescription = "";
                        udoCheckList.U_PointType = "";
                        udoCheckList.U_PointTypeDescription = "";
                        break;
                    case Common.CheckpointType.MeterReading:
                        udoCheckList.U_Aspect = "";
                        udoCheckList.U_AspectDescription = "";
                        udoCheckList.U_PointType = "";
                        udoCheckList.U_PointTypeDescription = "";
                        break;
                    case Common.CheckpointType.Inspection:
                        udoCheckList.U_MeterType = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Refreshes displayed text when the form's data sources are filled: header duration and
        /// hours-per-day strings, each task's estimated duration, and each route template's
        /// duration and hours per day. Exceptions propagate to the caller.
        /// </summary>
        public override void FillAllUserDataSource(Form form)
        {
            try
            {
                UpdateDuration();
                this.UpdateHoursPerDay();
                // Each task row is cast to Task to call UpdateEstinmatedDuration on it.
                foreach (ITask t in this.Tasks)
                {
                    ((Task) t).UpdateEstinmatedDuration();
                }

                foreach (RouteTemplate rt in this.RouteTemplates)
                {
                    rt.UpdateDuration();
                    rt.UpdateHoursPerDay();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the display-only DS_ fields of checklist rows: entry type, meter unit and physical
        /// MI code for meter readings, and unit of measure for inspections and quantitative checks.
        /// The flag chooses Checklists (false, the default) or RouteChecklists (true); only one
        /// table is processed per call. Distinct lookup keys are gathered from the chosen table,
        /// reference data is loaded once per kind, and each row is then matched against it in
        /// memory.
        /// </summary>
        public void UpdateChecklistDataSources(bool updateRouteDataSources = false)
        {
            try
            {
                // Meter types are collected from every row with a non-blank meter type, whatever
                // its checkpoint type; blank values are skipped and duplicates removed.
                var meterTypes = !updateRouteDataSources
                    ? this.Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_MeterType)).Select(x => x.U_MeterType).Distinct().ToList()
                    : this.RouteChecklists.Where(x => !string.IsNullOrWhiteSpace(x.U_MeterType))
                        .Select(x => x.U_MeterType).Distinct().ToList();

                var aspects = !updateRouteDataSources
                    ? this.Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_Aspect)).Select(x => x.U_Aspect).Distinct().ToList()
                    : this.RouteChecklists.Where(x => !string.IsNullOrWhiteSpace(x.U_Aspect))
                        .Select(x => x.U_Aspect).Distinct().ToList();

                // Checkpoint template codes are taken only from quantitative rows, the only type
                // whose unit of measure is read from checkpoint template data below.
                var checkpointTemplateCode = !updateRouteDataSources
                    ? this.Checklists.Where(x => (!string.IsNullOrWhiteSpace(x.U_CheckCode) &&
                                                  (x.U_Type == CheckpointType.Quantitative)))
                        .Select(x => x.U_CheckCode).Distinct().ToList()
                    : this.RouteChecklists.Where(x => (!string.IsNullOrWhiteSpace(x.U_CheckCode) &&
                                                       (x.U_Type == CheckpointType.Quantitative)))
                        .Select(x => x.U_CheckCode).Distinct().ToList();


                // Each data class is constructed only when it has keys to look up; an empty key
                // list yields an empty list directly without constructing it.
                var meters = meterTypes.Count > 0 ? new MetersData(Token, meterTypes).Meters:new List<CheckpointData>();
                var aspectsList = aspects.Count > 0 ? new AspectsData(Token, aspects).Aspects : new List<CheckpointData>();
                var checkpoints = checkpointTemplateCode.Count > 0
                    ? new CheckPointTemplatesData(Token, checkpointTemplateCode).CheckPointTemplates
                    : new List<CheckpointData>();

                if (!updateRouteDataSources)
                {
                    foreach (IChecklist checkList in this.Checklists)
                    {
                        // Every row starts from NotSet and empty strings, and these defaults are
                        // written back when no match is found, so values left from an earlier call
                        // are replaced.
                        var entryType = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType.NotSet;
                        var meterUnit = "";
                        var pMICode = "";
                        var uom = "";
                        switch (checkList.U_Type)
                        {
                            case Common.CheckpointType.MeterReading:
                                if (meters.Count > 0)
                                {
                                    // A meter specific to the row's MI code is preferred; if none
                                    // matches, a meter of the same type with an empty MI code is
                                    // used. Example: for type T with meters for MI "A" and for "",
                                    // a row with MI "B" takes the "" meter.
                                    var meter = meters.Where(x =>
                                        x.MeterType == checkList.U_MeterType && x.MICode == checkList.U_MICode)
                                        .FirstOrDefault();
                                    if (meter == null)
                                    {
                                        meter = meters.Where(x =>
                                                x.MeterType == checkList.U_MeterType && x.MICode == "")
                                            .FirstOrDefault();
                                    }

                                    if (meter != null)
                                    {
                                        entryType = meter.EntryType;

                                        meterUnit = meter.MeterUnit;
                                        pMICode = meter.PhysicalMICode;
                                    }
                                }

                                break;
                            // Inspection rows need an aspect entry matching both aspect and MI
                            // code; there is no fallback to an entry with an empty MI code.
                            case Common.CheckpointType.Inspection:
                                if (aspectsList.Count > 0)
                                {
                                    var aspect = aspectsList.Where(x =>
                                        x.Aspect == checkList.U_Aspect && x.MICode == checkList.U_MICode).FirstOrDefault();

                                    if (aspect != null)
                                    {
                                        uom = aspect.UnitOfMeasure;
                                    }
                                }

                                break;
                            // Quantitative rows match on checkpoint template code alone.
                            case Common.CheckpointType.Quantitative:
                                if (checkpoints.Count > 0)
                                {
                                    var checkPoint = checkpoints.Where(x => x.CheckpointTemplateCode == checkList.U_CheckCode)
                                        .FirstOrDefault();
                                    if (checkPoint != null)
                                    {
                                        uom = checkPoint.UnitOfMeasure;
                                    }
                                }

                                break;
                        }


                        // These DS_ values are assigned for every row, including checkpoint types
                        // the switch does not handle, which receive the defaults.
                        checkList.DS_EntryType = entryType;
                        checkList.DS_MeterUnit = meterUnit;
                        checkList.DS_PhysicalMICode = pMICode;
                        checkList.DS_UoM = uom;
                    }
                }
                else
                {
                    // The route branch repeats the same matching rules for RouteChecklists rows.
                    foreach (IRouteChecklist checkList in this.RouteChecklists)
                    {
                        var entryType = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType.NotSet;
                        var meterUnit = "";
                        var pMICode = "";
                        var uom = "";
                        switch (checkList.U_Type)
                        {
                            case Common.CheckpointType.MeterReading:
                                if (meters.Count > 0)
                                {
                                    var meter = meters.Where(x =>
                                        x.MeterType == checkList.U_MeterType && x.MICode == checkList.U_MICode)
                                        .FirstOrDefault();
                                    if (meter == null)
                                    {
                                        meter = meters.Where(x =>
                                                x.MeterType == checkList.U_MeterType && x.MICode == "")
                                            .FirstOrDefault();
                                    }

                                    if (meter != null)
                                    {
                                        entryType = meter.EntryType;

                                        meterUnit = meter.MeterUnit;
                                        pMICode = meter.PhysicalMICode;
                                    }
                                }

                                break;
                            case Common.CheckpointType.Inspection:
                                if (aspectsList.Count > 0)
                                {
                                    var aspect = aspectsList.Where(x =>
                                        x.Aspect == checkList.U_Aspect && x.MICode == checkList.U_MICode).FirstOrDefault();

                                    if (aspect != null)
                                    {
                                        uom = aspect.UnitOfMeasure;
                                    }
                                }

                                break;
                            case Common.CheckpointType.Quantitative:
                                if (checkpoints.Count > 0)
                                {
                                    var checkPoint = checkpoints.Where(x => x.CheckpointTemplateCode == checkList.U_CheckCode)
                                        .FirstOrDefault();
                                    if (checkPoint != null)
                                    {
                                        uom = checkPoint.UnitOfMeasure;
                                    }
                                }

                                break;
                        }


                        checkList.DS_EntryType = entryType;
                        checkList.DS_MeterUnit = meterUnit;
                        checkList.DS_PhysicalMICode = pMICode;
                        checkList.DS_UoM = uom;
                    }
                }
              
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Throws a translated exception at the first rule that fails, in this order: code present,
        /// class and category codes known, hours per day in range, no template recursion, class and
        /// category consistency, material warehouses, route template rows, then checkpoint rows.
        /// Besides checking, it blanks checkpoint fields that do not apply to each row's type, and
        /// those writes stay even when a later row throws.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrEmpty(Code))
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrderTemplate_CodeIsNotDefinedError"));
            }

            // A blank class code is accepted; a non-blank one must appear among the classes
            // returned for the "MO" kind.
            if (!string.IsNullOrWhiteSpace(this.U_MOClassCode) &&
                MaintenanceOrderTools.GetClasses(Token, "MO").All(x => x != this.U_MOClassCode))
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrderTemplate_MOClassCodeIsIncorrect", this.U_MOClassCode));
            }

            // Categories are listed for the current U_MOClassCode, so a category is judged against
            // its class, which the check above has already accepted.
            if (!string.IsNullOrWhiteSpace(this.U_MOCategoryCode) && MaintenanceOrderTools
                    .GetCategories(Token, this.U_MOClassCode, "MO").All(c => c != this.U_MOCategoryCode))
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrderTemplate_MOCategoryCodeIsIncorrect", this.U_MOCategoryCode));
            }

            if (!string.IsNullOrWhiteSpace(this.U_MIClassCode) && MaintenanceOrderTools
                    .GetClasses(Token, "MI").All(c => c != this.U_MIClassCode))
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrderTemplate_MIClassCodeIsIncorrect", this.U_MIClassCode));
            }

            // The maintainable item category is likewise checked against the categories of the
            // U_MIClassCode accepted just above.
            if (!string.IsNullOrWhiteSpace(this.U_MICategoryCode) && MaintenanceOrderTools
                    .GetCategories(Token, this.U_MIClassCode, "MI").All(c => c != this.U_MICategoryCode))
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrderTemplate_MICategoryCodeIsIncorrect", this.U_MICategoryCode));
            }

            if (!CheckHoursPerDayValue())
            {
                throw new Exception(
                    Translation.GetTranslatedMessage(
                        "CT_PF_MaintenanceOrderTemplate_HoursPerDayRestriction"));
            }

            // HasRecursion reports through stringList, and its first three entries fill the
            // message placeholders.
            if (MaintenanceOrderTools.HasRecursion(Token, this, out var stringList))
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrderTemplate_MOWithRecursion", stringList[0], stringList[1],
                    stringList[2]));
            }

            // Runs after the list checks, passing each category with its class and the message key
            // used when the class is not defined.
            MaintenanceOrderTools.CheckClassAndCategoryCode(Token, this.U_MICategoryCode, this.U_MIClassCode,
                "CT_PF_MaintainableItem_MIClassIsNotDefinedError");
            MaintenanceOrderTools.CheckClassAndCategoryCode(Token, this.U_MOCategoryCode, this.U_MOClassCode,
                "CT_PF_MaintainableItem_MOClassIsNotDefinedError");

            // Only rows with an item code are checked; see VerifyWhsCodeInMaterials.
            VerifyWhsCodeInMaterials();
            foreach (IRouteTemplate template in RouteTemplates)
            {
                // Route template rows without a template code are skipped entirely, so their
                // sequence and MI code are not checked.
                if (String.IsNullOrWhiteSpace(template.U_TemplateCode)) continue;
                
                // A sequence of zero or below is rejected, e.g. 0 or -10; 10 passes.
                if (template.U_Sequence <= 0)
                {
                    throw new Exception(Translation.GetTranslatedMessage(
                        "CT_PF_MaintenanceOrderTemplate_ChildMO_SequenceIsZero", template.U_TemplateCode));
                }
                
                if (String.IsNullOrWhiteSpace(template.U_MICode) )
                {
                    throw new Exception(Translation.GetTranslatedMessage(
                        "CT_PF_MaintenanceOrderTemplate_ChildMO_MiCodeIsNotDefinedError",
                        template.U_TemplateCode));
                }
            }


            // Per checkpoint type: meter reading needs MI code and meter type; inspection needs MI
            // code, aspect and point type; quantitative and any other type need nothing and lose
            // the meter and aspect fields. The error messages name the owning task code through
            // GetTaskCode and the row's check code.
            foreach (IChecklist row in this.Checklists)
            {
                Checklist checklistRow = row as Checklist;
                switch (checklistRow.U_Type)
                {
                    // Aspect and point fields are blanked before the required-field checks, so a
                    // meter reading row never fails on them.
                    case Common.CheckpointType.MeterReading:
                        checklistRow.U_Aspect = "";
                        checklistRow.U_AspectDescription = "";
                        checklistRow.U_PointType = "";
                        checklistRow.U_PointTypeDescription = "";
                        if (string.IsNullOrWhiteSpace(checklistRow.U_MICode))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_MICodeInCheckpointIsNotDefinedError",
                                GetTaskCode(checklistRow), checklistRow.U_CheckCode));
                        }

                        if (string.IsNullOrWhiteSpace(checklistRow.U_MeterType))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_EmTypeInCheckpointIsEmptyError",
                                GetTaskCode(checklistRow),
                                checklistRow.U_CheckCode));
                        }

                        break;
                    // Quantitative rows keep their check code but lose every meter, aspect and
                    // point field.
                    case Common.CheckpointType.Quantitative:
                        checklistRow.U_MeterType = "";
                        checklistRow.U_Aspect = "";
                        checklistRow.U_AspectDescription = "";
                        checklistRow.U_PointType = "";
                        checklistRow.U_PointTypeDescription = "";
                        break;
                    // Inspection rows lose only the meter type; their aspect and point
                    // descriptions are kept.
                    case Common.CheckpointType.Inspection:
                        checklistRow.U_MeterType = "";
                        if (string.IsNullOrWhiteSpace(checklistRow.U_MICode))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_MICodeInCheckpointIsNotDefinedError",
                                GetTaskCode(checklistRow), checklistRow.U_CheckCode));
                        }

                        if (string.IsNullOrWhiteSpace(checklistRow.U_Aspect))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_AspectInCheckpointIsEmptyError",
                                GetTaskCode(checklistRow),
                                checklistRow.U_CheckCode));
                        }

                        if (string.IsNullOrWhiteSpace(checklistRow.U_PointType))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_PointTypeInCheckpointIsEmptyError",
                                GetTaskCode(checklistRow),
                                checklistRow.U_CheckCode));
                        }

                        break;
                    default:
                        checklistRow.U_MeterType = "";
                        checklistRow.U_Aspect = "";
                        checklistRow.U_AspectDescription = "";
                        checklistRow.U_PointType = "";
                        checklistRow.U_PointTypeDescription = "";
                        break;
                }
            }

            // Same rules for route checklists, with route-specific message keys and the route task
            // code in the message.
            foreach (IRouteChecklist row in this.RouteChecklists)
            {
                RouteChecklist checklistRow = row as RouteChecklist;
                switch (checklistRow.U_Type)
                {
                    case Common.CheckpointType.MeterReading:
                        checklistRow.U_Aspect = "";
                        checklistRow.U_AspectDescription = "";
                        checklistRow.U_PointType = "";
                        checklistRow.U_PointTypeDescription = "";

                        if (string.IsNullOrWhiteSpace(checklistRow.U_MICode))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_MICodeInRoutesMOInCheckpointIsNotDefinedError",
                                GetTaskCode(checklistRow), checklistRow.U_CheckCode));
                        }

                        if (string.IsNullOrWhiteSpace(checklistRow.U_MeterType))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_EmTypeInRoutesMOInCheckpointIsEmptyError",
                                GetTaskCode(checklistRow),
                                checklistRow.U_CheckCode));
                        }

                        break;
                    case Common.CheckpointType.Quantitative:
                        checklistRow.U_MeterType = "";
                        checklistRow.U_Aspect = "";
                        checklistRow.U_AspectDescription = "";
                        checklistRow.U_PointType = "";
                        checklistRow.U_PointTypeDescription = "";
                        break;
                    case Common.CheckpointType.Inspection:
                        checklistRow.U_MeterType = "";
                        if (string.IsNullOrWhiteSpace(checklistRow.U_MICode))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_MICodeInRoutesMOInCheckpointIsNotDefinedError",
                                GetTaskCode(checklistRow), checklistRow.U_CheckCode));
                        }

                        if (string.IsNullOrWhiteSpace(checklistRow.U_Aspect))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_AspectInRoutesMOInCheckpointIsEmptyError",
                                GetTaskCode(checklistRow),
                                checklistRow.U_CheckCode));
                        }

                        if (string.IsNullOrWhiteSpace(checklistRow.U_PointType))
                        {
                            throw new Exception(Translation.GetTranslatedMessage(
                                "CT_PF_Checkpoint_PointTypeInRoutesMOInCheckpointIsEmptyError",
                                GetTaskCode(checklistRow),
                                checklistRow.U_CheckCode));
                        }

                        break;
                    default:
                        checklistRow.U_MeterType = "";
                        checklistRow.U_Aspect = "";
                        checklistRow.U_AspectDescription = "";
                        checklistRow.U_PointType = "";
                        checklistRow.U_PointTypeDescription = "";
                        break;
                }
            }
        }

        
        
        /// <summary>
        /// Throws for the first material row, then the first route material row, that has an item
        /// code but no warehouse code; rows with no item code are ignored. The route message also
        /// carries the row's material list code.
        /// </summary>
        public void VerifyWhsCodeInMaterials()
        {
            var materialsWithErros=this.Materials.FirstOrDefault(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode));
            if (materialsWithErros != null)
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrder_WarehouseForMaterialsNotSetException", materialsWithErros.U_ItemCode,materialsWithErros.U_ItemName));
            }

            var routeMaterialsWithErros=this.RouteMaterials.FirstOrDefault(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode));
            if (routeMaterialsWithErros != null)
            {
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_MaintenanceOrder_WarehouseForRoutesMOsMaterialsNotSetException", routeMaterialsWithErros.U_ItemCode,routeMaterialsWithErros.U_ItemName,routeMaterialsWithErros.U_MaterialListCode));
       
            }
        }

        /// <summary>
        /// Looks up the code of the task whose U_LineNum equals the checkpoint's U_TaskLineNum, for
        /// use in error messages. Returns "?" when no task matches or the lookup throws, so
        /// building the message does not fail here.
        /// </summary>
        private string GetTaskCode(IChecklist checkpoint)
        {
            string code = "?";
            try
            {
                var task = Tasks.Where(x => x.U_LineNum == checkpoint.U_TaskLineNum).FirstOrDefault();
                if (task != null)
                {
                    code = task.U_TaskCode;
                }
            }
            catch (Exception e)
            {
                //ignored
            }

            return code;
        }

        /// <summary>
        /// Route counterpart: finds the route task whose U_LineNum equals the route checkpoint's
        /// U_RouteTaskLineNum, with the same "?" fallback.
        /// </summary>
        private string GetTaskCode(IRouteChecklist routeCheckpoint)
        {
            string code = "?";
            try
            {
                var task = RouteTasks.Where(x => x.U_LineNum == routeCheckpoint.U_RouteTaskLineNum).FirstOrDefault();
                if (task != null)
                {
                    code = task.U_TaskCode;
                }
            }
            catch (Exception e)
            {
                //ignored
            }

            return code;
        }


        /// <summary>
        /// Loads the record by key through the base class; exceptions propagate unchanged.
        /// </summary>
        public override int GetByKey(string key)
        {
            try
            {
                return base.GetByKey(key);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// PlantMaintenanceDeleteManager can answer for this template's Code: a true or false
        /// result is final, and only a null result falls through to the base class rule.
        /// </summary>
        public override bool CanDelete()
        {
            try
            {
                bool? checkUdf = PlantMaintenanceDeleteManager.CanDelete(Token, Code,
                    ObjectTypes.MaintenanceOrderTemplate);
                if (checkUdf != null)
                    return (bool) checkUdf;
                return base.CanDelete();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refuses to delete when CanDelete is false, throwing a translated message that names the
        /// template Code; otherwise the base delete runs and its result is returned.
        /// </summary>
        public override int Delete()
        {
            try
            {
                if (!CanDelete())
                    throw new Exception(Translation.GetTranslatedMessage(
                        "CT_PF_MaintenanceOrderTemplate_CannotDeleteThisEntry", Code));
                return base.Delete();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes every checklist row whose U_TaskLineNum equals taskLineNum. Deleting during a
        /// backward scan only shifts rows already visited, so no row is skipped. The cursor is left
        /// where the scan ended, not on the last row.
        /// </summary>
        void DeleteChecklistFromUdo(int taskLineNum)
        {
            var numCheckpoints = Checklists.Count;
            for (var i = numCheckpoints - 1; i >= 0; i--)
            {
                Checklists.SetCurrentLine(i);
                if (Checklists.U_TaskLineNum == taskLineNum)
                {
                    Checklists.DelRowAtPos(i);
                }
            }
        }

        /// <summary>
        /// Replaces the checklist of one task with the checkpoints of a task template: existing
        /// rows with this task line number are deleted, then one row is added per checkpoint
        /// returned for taskCode.
        /// </summary>
        public void CreateChecklistFromTaskTemplate(string taskCode, int taskLineNummber)
        {
            // Deleting first means calling this twice for the same task line leaves one copy of
            // the template's checkpoints, not two.
            DeleteChecklistFromUdo(taskLineNummber);
            var checkpoints = MaintenanceOrderTools.GetCheckPointListFromTaskTemplate(Token, taskCode, false);

            foreach (CheckpointData data in checkpoints)
            {
                Checklists.SetCurrentLine(Checklists.Count - 1);
                var udoChecklist = Checklists as Checklist;
                // If the last row already holds data, Add is called first so the checkpoint goes
                // into a new row instead of overwriting it.
                if (udoChecklist.IsRowFilled())
                    udoChecklist.Add();
                udoChecklist.U_TaskLineNum = taskLineNummber;
                // The new sequence is the highest sequence among rows of the same task line, plus
                // 10; e.g. rows at 10 and 20 give 30. The row being filled already carries this
                // task line number, so its current sequence takes part in the maximum.
                udoChecklist.U_Sequence = udoChecklist.Where(x => x.U_TaskLineNum == udoChecklist.U_TaskLineNum)
                    .Select(x => x.U_Sequence).Max() + 10;
                udoChecklist.U_CheckCode = data.CheckCode;
                udoChecklist.U_CheckScope = data.CheckScope;
                udoChecklist.U_Type = data.Type;
                udoChecklist.U_RequiredEntry = data.RequiredEntry;
                udoChecklist.U_MeterType = data.MeterType;
                udoChecklist.U_MICode = data.MICode;
                udoChecklist.U_Aspect = data.Aspect;
                udoChecklist.U_AspectDescription = data.AspectPointDescription;
                udoChecklist.U_PointType = data.PointType;
                udoChecklist.U_PointTypeDescription = data.PointTypeDescription;
                udoChecklist.U_FollowUp = data.FollowUp;
                udoChecklist.U_SourceFollowUp = data.SourceFollowUp;
                udoChecklist.U_MemoFollowUp = data.MemoFollowUp;
                udoChecklist.U_Remarks = data.Remarks;
                udoChecklist.U_TemplateMO = data.TemplateMO;
                udoChecklist.U_MainOrderStatus = data.MainOrderStatus;
                udoChecklist.U_MainOrderPriority = data.MainOrderPriority;
                udoChecklist.Add();
            }
        }

        void DeleteRouteChecklistFromUdo(int routeTaskLineNum)
        {
            var numCheckpoints = RouteChecklists.Count;
            for (var i = numCheckpoints - 1; i >= 0; i--)
            {
                RouteChecklists.SetCurrentLine(i);
                if (RouteChecklists.U_RouteTaskLineNum == routeTaskLineNum)
                {
                    RouteChecklists.DelRowAtPos(i);
                }
            }
        }

        /// <summary>
        /// Appends the checkpoints of a checkpoint template to one route task's checklist. Unlike
        /// the task-template version, existing rows for that route task are kept and the new ones
        /// follow them.
        /// </summary>
        public void CreateRouteChecklistFromCheckpointTemplate(string checkpointCode, int routeTaskLineNummber)
        {
            var checkpoints = MaintenanceOrderTools.GetCheckPointListFromCheckPointTemplate(Token, checkpointCode, 0, false);

            foreach (CheckpointData data in checkpoints)
            {
                RouteChecklists.SetCurrentLine(RouteChecklists.Count - 1);
                var udoChecklist = RouteChecklists as RouteChecklist;

                if (udoChecklist.IsRowFilled())
                    udoChecklist.Add();

                udoChecklist.U_RouteTaskLineNum = routeTaskLineNummber;
                // Sequence is ten times one more than the number of rows for this route task that
                // have a check code; the row being filled is counted only if it already carries
                // one. Example: two coded rows give (2 + 1) * 10 = 30.
                udoChecklist.U_Sequence = (udoChecklist.Where(x =>
                    x.U_RouteTaskLineNum == udoChecklist.U_RouteTaskLineNum &&
                    !String.IsNullOrWhiteSpace(x.U_CheckCode)).Count() + 1) * 10;


                udoChecklist.U_CheckCode = data.CheckCode;
                udoChecklist.U_CheckScope = data.CheckScope;
                udoChecklist.U_Type = data.Type;
                udoChecklist.U_RequiredEntry = data.RequiredEntry;
                udoChecklist.U_Done = data.Done;
                udoChecklist.U_MeterType = data.MeterType;
                udoChecklist.U_MICode = data.MICode;
                udoChecklist.U_Aspect = data.Aspect;
                udoChecklist.U_AspectDescription = data.AspectPointDescription;
                udoChecklist.U_PointType = data.PointType;
                udoChecklist.U_PointTypeDescription = data.PointTypeDescription;
                udoChecklist.U_FollowUp = data.FollowUp;
                udoChecklist.U_SourceFollowUp = data.SourceFollowUp;
                udoChecklist.U_MemoFollowUp = data.MemoFollowUp;
                udoChecklist.U_Remarks = data.Remarks;
                udoChecklist.U_TemplateMO = data.TemplateMO;
                udoChecklist.U_MainOrderStatus = data.MainOrderStatus;
                udoChecklist.U_MainOrderPriority = data.MainOrderPriority;
                udoChecklist.Add();
            }
        }

        /// <summary>
        /// Replaces the checklist of one route task with a task template's checkpoints: rows for
        /// this route task line are deleted, then each checkpoint is added with a sequence computed
        /// as in CreateRouteChecklistFromCheckpointTemplate. Unlike that method, U_Done is not
        /// copied from the template data.
        /// </summary>
        public void CreateRouteChecklistFromTaskTemplate(string taskCode, int taskLineNummber)
        {
            DeleteRouteChecklistFromUdo(taskLineNummber);
            var checkpoints = MaintenanceOrderTools.GetCheckPointListFromTaskTemplate(Token, taskCode, false);

            foreach (CheckpointData data in checkpoints)
            {
                RouteChecklists.SetCurrentLine(RouteChecklists.Count - 1);
                var udoChecklist = RouteChecklists as RouteChecklist;

                if (udoChecklist.IsRowFilled())
                    udoChecklist.Add();
                udoChecklist.U_RouteTaskLineNum = taskLineNummber;
                udoChecklist.U_Sequence = (udoChecklist.Where(x =>
                    x.U_RouteTaskLineNum == udoChecklist.U_RouteTaskLineNum &&
                    !String.IsNullOrWhiteSpace(x.U_CheckCode)).Count() + 1) * 10;
                udoChecklist.U_CheckCode = data.CheckCode;
                udoChecklist.U_CheckScope = data.CheckScope;
                udoChecklist.U_Type = data.Type;
                udoChecklist.U_RequiredEntry = data.RequiredEntry;
                udoChecklist.U_MeterType = data.MeterType;
                udoChecklist.U_MICode = data.MICode;
                udoChecklist.U_Aspect = data.Aspect;
                udoChecklist.U_AspectDescription = data.AspectPointDescription;
                udoChecklist.U_PointType = data.PointType;
                udoChecklist.U_PointTypeDescription = data.PointTypeDescription;
                udoChecklist.U_FollowUp = data.FollowUp;
                udoChecklist.U_SourceFollowUp = data.SourceFollowUp;
                udoChecklist.U_MemoFollowUp = data.MemoFollowUp;
                udoChecklist.U_Remarks = data.Remarks;
                udoChecklist.U_TemplateMO = data.TemplateMO;
                udoChecklist.U_MainOrderStatus = data.MainOrderStatus;
                udoChecklist.U_MainOrderPriority = data.MainOrderPriority;
                udoChecklist.Add();
            }
        }

        /// <summary>
        /// Formats U_Duration into DS_DurationString through ConvertTimeSpanAsString; the stored
        /// time span itself is left as is.
        /// </summary>
        private void UpdateDuration()
        {
            this.DS_DurationString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_Duration);
        }

        /// <summary>
        /// Same formatting for U_HoursPerDay into DS_HoursPerDayString.
        /// </summary>
        private void UpdateHoursPerDay()
        {
            this.DS_HoursPerDayString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_HoursPerDay);
        }

        /// <summary>
        /// Accepts hours per day from one second up to exactly 24 hours, both ends included: 8
        /// hours passes, zero fails, 24 hours passes, 24 hours and one second fails.
        /// </summary>
        private bool CheckHoursPerDayValue()
        {
            var minTime = new TimeSpan(0, 0, 1);
            var maxTime = TimeSpan.FromHours(24);
            TimeSpan hoursPerDay = U_HoursPerDay;
            return (hoursPerDay >= minTime && hoursPerDay <= maxTime);
        }
    }
}
