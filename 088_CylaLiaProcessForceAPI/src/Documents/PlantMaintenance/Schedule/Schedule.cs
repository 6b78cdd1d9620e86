/*
 * Holds one preventive-maintenance schedule master-data record from table CT_PF_OPMS, together
 * with eleven child line collections such as serviced items, tasks, checklists and route rows.
 * Header properties read and write entries of FieldDictionary, and child properties read and write
 * entries of Childs, keyed by child table name. When a task row or a route template row is
 * deleted, the BeforeDeleteRow handler also removes the checklist and route rows linked to it by
 * line number. Before an add or update, Validate checks the header and every active serviced item
 * row and throws a translated message on the first failure. FillAllUserDataSource fills
 * display-only fields on serviced item rows from maintenance order and meter reading documents.
 */
#region using Directives
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;

using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;


using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Exceptions;

using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;



using System.ComponentModel;
using System.Linq;
using System;
using System.Collections.Generic;
#endregion
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    /// <summary>
    /// Requires a ProcessForce licence. Every property below forwards to FieldDictionary or Childs,
    /// so these must be set up (the constructor fills Childs) before any property is read.
    /// </summary>
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    internal class Schedule : UDOBean, ISchedule
    {
        /// <summary>
        /// Key of the record. Validate rejects an add or update when it is null or empty.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }
        /// <summary>
        /// The EnumType attribute pairs the stored codes "F", "V" and "D" with enum values 1, 2 and
        /// 3. The default is Fixed.
        /// </summary>
        [DefaultValue(PMScheduleType.Fixed)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "F", "V", "D" }, 1)]
        public PMScheduleType U_PMType
        {
            get
            {
                return FieldDictionary["U_PMType"].Value;
            }
            set
            {
                FieldDictionary["U_PMType"].Value = value;
            }
        }
        public string U_PMClassCode
        {
            get
            {
                return FieldDictionary["U_PMClassCode"].Value;
            }
            set
            {
                FieldDictionary["U_PMClassCode"].Value = value;
            }
        }
        public string U_Supervisor
        {
            get
            {
                return FieldDictionary["U_Supervisor"].Value;
            }
            set
            {
                FieldDictionary["U_Supervisor"].Value = value;
            }
        }
        public DateTime U_DeactivatedDate
        {
            get
            {
                return FieldDictionary["U_DeactivatedDate"].Value;
            }
            set
            {
                FieldDictionary["U_DeactivatedDate"].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_OutOfService
        {
            get
            {
                return FieldDictionary["U_OutOfService"].Value;
            }
            set
            {
                FieldDictionary["U_OutOfService"].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_TimeBased
        {
            get
            {
                return FieldDictionary["U_TimeBased"].Value;
            }
            set
            {
                FieldDictionary["U_TimeBased"].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_MeterBased
        {
            get
            {
                return FieldDictionary["U_MeterBased"].Value;
            }
            set
            {
                FieldDictionary["U_MeterBased"].Value = value;
            }
        }
        /// <summary>
        /// Is set back to No by Validate unless both U_TimeBased and U_MeterBased are Yes, so a
        /// saved Yes always comes with both flags set.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Extluding
        {
            get
            {
                return FieldDictionary["U_Extluding"].Value;
            }
            set
            {
                FieldDictionary["U_Extluding"].Value = value;
            }
        }
        /// <summary>
        /// Together with U_PerformEveryType, this gives the interval that
        /// CheckFrequencyWarningConstraints compares against the warning period.
        /// </summary>
        public int U_PerformEvery
        {
            get
            {
                return FieldDictionary["U_PerformEvery"].Value;
            }
            set
            {
                FieldDictionary["U_PerformEvery"].Value = value;
            }
        }
        [DefaultValue(PerformEveryType.Months)]
        public PerformEveryType U_PerformEveryType
        {
            get
            {
                return FieldDictionary["U_PerformEveryType"].Value;
            }
            set
            {
                FieldDictionary["U_PerformEveryType"].Value = value;
            }
        }
        /// <summary>
        /// The warning period, in units of U_FreqWarningType. When the schedule is time based, it
        /// may not be longer than the perform-every period.
        /// </summary>
        public int U_FreqWarning
        {
            get
            {
                return FieldDictionary["U_FreqWarning"].Value;
            }
            set
            {
                FieldDictionary["U_FreqWarning"].Value = value;
            }
        }
        [DefaultValue(FrequencyWarningType.Months)]
        public FrequencyWarningType U_FreqWarningType
        {
            get
            {
                return FieldDictionary["U_FreqWarningType"].Value;
            }
            set
            {
                FieldDictionary["U_FreqWarningType"].Value = value;
            }
        }
        public double U_StartingValue
        {
            get
            {
                return FieldDictionary["U_StartingValue"].Value;
            }
            set
            {
                FieldDictionary["U_StartingValue"].Value = value;
            }
        }
        public double U_MeterInterval
        {
            get
            {
                return FieldDictionary["U_MeterInterval"].Value;
            }
            set
            {
                FieldDictionary["U_MeterInterval"].Value = value;
            }
        }
        /// <summary>
        /// Must not exceed U_MeterInterval when the schedule is meter based. An equal value is
        /// allowed.
        /// </summary>
        public double U_MeterWarning
        {
            get
            {
                return FieldDictionary["U_MeterWarning"].Value;
            }
            set
            {
                FieldDictionary["U_MeterWarning"].Value = value;
            }
        }
        public string U_MeterUnit
        {
            get
            {
                return FieldDictionary["U_MeterUnit"].Value;
            }
            set
            {
                FieldDictionary["U_MeterUnit"].Value = value;
            }
        }
        public string U_PMScope
        {
            get
            {
                return FieldDictionary["U_PMScope"].Value;
            }
            set
            {
                FieldDictionary["U_PMScope"].Value = value;
            }
        }
        public string U_MIClassCode
        {
            get
            {
                return FieldDictionary["U_MIClassCode"].Value;
            }
            set
            {
                FieldDictionary["U_MIClassCode"].Value = value;
            }
        }
        public string U_MICategoryCode
        {
            get
            {
                return FieldDictionary["U_MICategoryCode"].Value;
            }
            set
            {
                FieldDictionary["U_MICategoryCode"].Value = value;
            }
        }
        public string U_MICode
        {
            get
            {
                return FieldDictionary["U_MICode"].Value;
            }
            set
            {
                FieldDictionary["U_MICode"].Value = value;
            }
        }
        public string U_MIName
        {
            get
            {
                return FieldDictionary["U_MIName"].Value;
            }
            set
            {
                FieldDictionary["U_MIName"].Value = value;
            }
        }
        public string U_MeterType
        {
            get
            {
                return FieldDictionary["U_MeterType"].Value;
            }
            set
            {
                FieldDictionary["U_MeterType"].Value = value;
            }
        }
        public string U_MOTemplate
        {
            get
            {
                return FieldDictionary["U_MOTemplate"].Value;
            }
            set
            {
                FieldDictionary["U_MOTemplate"].Value = value;
            }
        }
        public string U_MOClassCode
        {
            get
            {
                return FieldDictionary["U_MOClassCode"].Value;
            }
            set
            {
                FieldDictionary["U_MOClassCode"].Value = value;
            }
        }
        public string U_MOCategoryCode
        {
            get
            {
                return FieldDictionary["U_MOCategoryCode"].Value;
            }
            set
            {
                FieldDictionary["U_MOCategoryCode"].Value = value;
            }
        }
        public string U_MaterialListCode
        {
            get
            {
                return FieldDictionary["U_MaterialListCode"].Value;
            }
            set
            {
                FieldDictionary["U_MaterialListCode"].Value = value;
            }
        }
        public string U_MaterialListName
        {
            get
            {
                return FieldDictionary["U_MaterialListName"].Value;
            }
            set
            {
                FieldDictionary["U_MaterialListName"].Value = value;
            }
        }
        public string U_MaterialListClass
        {
            get
            {
                return FieldDictionary["U_MaterialListClass"].Value;
            }
            set
            {
                FieldDictionary["U_MaterialListClass"].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_ManualTrigger
        {
            get
            {
                return FieldDictionary["U_ManualTrigger"].Value;
            }
            set
            {
                FieldDictionary["U_ManualTrigger"].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_SkipRules
        {
            get
            {
                return FieldDictionary["U_SkipRules"].Value;
            }
            set
            {
                FieldDictionary["U_SkipRules"].Value = value;
            }
        }
        public string U_Remarks
        {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }
        /// <summary>
        /// Serviced item lines. The getter casts the current child with "as", so it yields null if
        /// the stored child is not an IServicedMI. The setter stores null for any value that is not
        /// a ChildBeans. The other child properties below behave the same way.
        /// </summary>
        public IServicedMI ServicedMIs
        {
            get
            {
                return (Childs["CT_PF_PMS1"].CurrentChild as IServicedMI);
            }
            set
            {
                Childs["CT_PF_PMS1"].CurrentChild = (value as ChildBeans);
            }
        }
        /// <summary>
        /// Task lines. Their U_LineNum values are what checklist rows refer to through
        /// U_TaskLineNum.
        /// </summary>
        public ITask Tasks
        {
            get
            {
                return (Childs["CT_PF_PMS2"].CurrentChild as ITask);
            }
            set
            {
                Childs["CT_PF_PMS2"].CurrentChild = (value as ChildBeans);
            }
        }
        /// <summary>
        /// Checklist rows, each tied to a task line by U_TaskLineNum. They are removed when their
        /// task is deleted and rebuilt by CreateChecklistFromTaskTemplate.
        /// </summary>
        public IChecklist Checklists
        {
            get
            {
                return (Childs["CT_PF_PMS3"].CurrentChild as IChecklist);
            }
            set
            {
                Childs["CT_PF_PMS3"].CurrentChild = (value as ChildBeans);
            }
        }
        /// <summary>
        /// Route template lines. Deleting one cascades to route tasks, route checklists, route
        /// materials and route tools.
        /// </summary>
        public IRouteTemplate RouteTemplates
        {
            get
            {
                return (Childs["CT_PF_PMS4"].CurrentChild as IRouteTemplate);
            }
            set
            {
                Childs["CT_PF_PMS4"].CurrentChild = (value as ChildBeans);
            }
        }
        public IRouteTask RouteTasks
        {
            get
            {
                return (Childs["CT_PF_PMS5"].CurrentChild as IRouteTask);
            }
            set
            {
                Childs["CT_PF_PMS5"].CurrentChild = (value as ChildBeans);
            }
        }
        public IRouteChecklist RouteChecklists
        {
            get
            {
                return (Childs["CT_PF_PMS6"].CurrentChild as IRouteChecklist);
            }
            set
            {
                Childs["CT_PF_PMS6"].CurrentChild = (value as ChildBeans);
            }
        }
        public IRouteMaterial RouteMaterials
        {
            get
            {
                return (Childs["CT_PF_PMS7"].CurrentChild as IRouteMaterial);
            }
            set
            {
                Childs["CT_PF_PMS7"].CurrentChild = (value as ChildBeans);
            }
        }
        public IRouteTool RouteTools
        {
            get
            {
                return (Childs["CT_PF_PMS8"].CurrentChild as IRouteTool);
            }
            set
            {
                Childs["CT_PF_PMS8"].CurrentChild = (value as ChildBeans);
            }
        }
        public IMaterial Materials
        {
            get
            {
                return (Childs["CT_PF_PMS9"].CurrentChild as IMaterial);
            }
            set
            {
                Childs["CT_PF_PMS9"].CurrentChild = (value as ChildBeans);
            }
        }
        /// <summary>
        /// Unlike the nine children before it, this child and Attachments are keyed in Childs as
        /// "CT_PFPMS10" and "CT_PFPMS11", without the second underscore.
        /// </summary>
        public ITool Tools
        {
            get
            {
                return (Childs["CT_PFPMS10"].CurrentChild as ITool);
            }
            set
            {
                Childs["CT_PFPMS10"].CurrentChild = (value as ChildBeans);
            }
        }
        public IAttachment Attachments
        {
            get
            {
                return (Childs["CT_PFPMS11"].CurrentChild as IAttachment);
            }
            set
            {
                Childs["CT_PFPMS11"].CurrentChild = (value as ChildBeans);
            }
        }
        /// <summary>
        /// Sets up the record's metadata, its child collections and its delete hook. Childs must be
        /// filled before anything reads a child property, because each getter indexes Childs by key
        /// and would throw on a missing one.
        /// </summary>
        public Schedule()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            // Maps each child name to its key in Childs. For children 10 and 11 the two differ
            // ("CT_PF_PMS10" maps to "CT_PFPMS10"), while the first nine map to themselves.
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_PMS1", "CT_PF_PMS1");
            ChildDictionary.Add("CT_PF_PMS2", "CT_PF_PMS2");
            ChildDictionary.Add("CT_PF_PMS3", "CT_PF_PMS3");
            ChildDictionary.Add("CT_PF_PMS4", "CT_PF_PMS4");
            ChildDictionary.Add("CT_PF_PMS5", "CT_PF_PMS5");
            ChildDictionary.Add("CT_PF_PMS6", "CT_PF_PMS6");
            ChildDictionary.Add("CT_PF_PMS7", "CT_PF_PMS7");
            ChildDictionary.Add("CT_PF_PMS8", "CT_PF_PMS8");
            ChildDictionary.Add("CT_PF_PMS9", "CT_PF_PMS9");
            ChildDictionary.Add("CT_PF_PMS10", "CT_PFPMS10");
            ChildDictionary.Add("CT_PF_PMS11", "CT_PFPMS11");
            UDOCode = "CT_PF_PMSchedule";
            TableName = "CT_PF_OPMS";
            List_DynamicFields = new Dictionary<string, string>();
            // Each child bean is created with this schedule as its parent bean, so the child rows
            // belong to this instance.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("CT_PF_PMS1", new ServicedMI(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS2", new Task(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS3", new Checklist(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS4", new RouteTemplate(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS5", new RouteTask(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS6", new RouteChecklist(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS7", new RouteMaterial(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS8", new RouteTool(true, (IUDOBean)this));
            Childs.Add("CT_PF_PMS9", new Material(true, (IUDOBean)this));
            Childs.Add("CT_PFPMS10", new Tool(true, (IUDOBean)this));
            Childs.Add("CT_PFPMS11", new Attachment(true, (IUDOBean)this));
            // Declares two string user data sources, for duration and hours per day. Their values
            // are produced per serviced item row by UpdateDurationDS and UpdateHoursPerDayDS.
            UDSDeclaration udsDeclaration1 = new UDSDeclaration("DS_MODurationString", "DurationDs", typeof(string));
            UDSDeclaration.Add(udsDeclaration1);
            UDSDeclaration udsDeclaration2 = new UDSDeclaration("DS_HoursPerDayString", "HrsPrDayDs", typeof(string));
            UDSDeclaration.Add(udsDeclaration2);
            // Deleting a row from any child table now runs Schedule_BeforeDeleteRow first, so
            // dependent rows go too.
            this.BeforeDeleteRow += new BeforeRowDeleted_del(Schedule_BeforeDeleteRow);
        }
        /// <summary>
        /// Cascades a child row deletion. A task row (CT_PF_PMS2) removes its checklists, a route
        /// template row (CT_PF_PMS4) removes its route tasks, route checklists, route materials and
        /// route tools, and any other table is left alone. canel is always false, so the deletion
        /// itself always goes ahead.
        /// </summary>
        void Schedule_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            string objectName = e.ObjectName;
            if (objectName != "CT_PF_PMS2")
            {
                if (objectName != "CT_PF_PMS4")
                {
                    return;
                }
            }
            else
            {
                DeleteTasksChecklists(e.RowNumber);
                return;
            }
            // e.RowNumber is a row position, so it is first translated into the template's
            // U_LineNum, which the route rows store as U_TemplateLineNo.
            int routeTemplateLineNo = this.GetRouteTemplateLineNo(e.RowNumber);
            // The route task line numbers must be read before DeleteRouteTasks runs. Once those
            // rows are gone, there would be nothing left to match the route checklists against.
            List<int> routeTasksLineNo = this.GetRouteTasksLineNo(routeTemplateLineNo);
            this.DeleteRouteTasks(routeTemplateLineNo);
            this.DeleteRouteChecklists(routeTasksLineNo);
            this.DeleteRouteMaterials(routeTemplateLineNo);
            this.DeleteRouteTools(routeTemplateLineNo);
        }

        /// <summary>
        /// Removes every route checklist whose U_RouteTaskLineNum appears in tasksLineNo. An empty
        /// list matches nothing and deletes nothing.
        /// </summary>
        void DeleteRouteChecklists(List<int> tasksLineNo)
        {
            int num = this.RouteChecklists.Count;
            List<int> list = new List<int>();
            // Scans from the last row to the first, so the collected positions come out in
            // descending order. For example, matches at rows 1 and 4 give the list [4, 1].
            for (int i = num - 1; i >= 0; i = i - 1)
            {
                this.RouteChecklists.SetCurrentLine(i);
                if (tasksLineNo.Contains(this.RouteChecklists.U_RouteTaskLineNum))
                {
                    list.Add(i);
                }
            }
            // Parks the current line on the last row before deleting, as the other helpers here do
            // after scanning.
            this.RouteChecklists.SetCurrentLine(this.RouteChecklists.Count - 1);
            // Positions are deleted highest first. If deleting a row moves later rows up, the
            // lower positions still waiting in the list still point at the same rows.
            foreach (int num3 in list)
            {
                this.RouteChecklists.DelRowAtPos(num3);
            }
        }

        /// <summary>
        /// Removes every route tool whose U_TemplateLineNo equals templateLineNo, using the same
        /// descending scan and delete as DeleteRouteChecklists.
        /// </summary>
        void DeleteRouteTools(int templateLineNo)
        {
            int num = this.RouteTools.Count;
            List<int> list = new List<int>();
            for (int i = num - 1; i >= 0; i = i - 1)
            {
                this.RouteTools.SetCurrentLine(i);
                if (this.RouteTools.U_TemplateLineNo == templateLineNo)
                {
                    list.Add(i);
                }
            }
            this.RouteTools.SetCurrentLine(this.RouteTools.Count - 1);
            foreach (int num3 in list)
            {
                this.RouteTools.DelRowAtPos(num3);
            }
        }

        /// <summary>
        /// Removes every route material linked to templateLineNo, in the same way as
        /// DeleteRouteTools.
        /// </summary>
        void DeleteRouteMaterials(int templateLineNo)
        {
            int num = this.RouteMaterials.Count;
            List<int> list = new List<int>();
            for (int i = num - 1; i >= 0; i = i - 1)
            {
                this.RouteMaterials.SetCurrentLine(i);
                if (this.RouteMaterials.U_TemplateLineNo == templateLineNo)
                {
                    list.Add(i);
                }
            }
            this.RouteMaterials.SetCurrentLine(this.RouteMaterials.Count - 1);
            foreach (int num3 in list)
            {
                this.RouteMaterials.DelRowAtPos(num3);
            }
        }

        /// <summary>
        /// Removes every route task linked to templateLineNo. It must run after GetRouteTasksLineNo
        /// has read those tasks' line numbers.
        /// </summary>
        void DeleteRouteTasks(int templateLineNo)
        {
            int num = this.RouteTasks.Count;
            List<int> list = new List<int>();
            for (int i = num - 1; i >= 0; i = i - 1)
            {
                this.RouteTasks.SetCurrentLine(i);
                if (this.RouteTasks.U_TemplateLineNo == templateLineNo)
                {
                    list.Add(i);
                }
            }
            this.RouteTasks.SetCurrentLine(this.RouteTasks.Count - 1);
            foreach (int num3 in list)
            {
                this.RouteTasks.DelRowAtPos(num3);
            }
        }
 
        /// <summary>
        /// Returns the U_LineNum of each route task belonging to templateLineNo, highest row first.
        /// These are the values route checklists store in U_RouteTaskLineNum.
        /// </summary>
        List<int> GetRouteTasksLineNo(int templateLineNo)
        {
            int num = this.RouteTasks.Count;
            List<int> list = new List<int>();
            for (int i = num - 1; i >= 0; i = i - 1)
            {
                this.RouteTasks.SetCurrentLine(i);
                if (this.RouteTasks.U_TemplateLineNo == templateLineNo)
                {
                    list.Add(this.RouteTasks.U_LineNum);
                }
            }
            this.RouteTasks.SetCurrentLine(this.RouteTasks.Count - 1);
            return list;
        }

        /// <summary>
        /// Converts a row position into that route template's U_LineNum, then leaves the current
        /// line on the last row.
        /// </summary>
        int GetRouteTemplateLineNo(int rowNo)
        {
            this.RouteTemplates.SetCurrentLine(rowNo);
            int u_lineNum = this.RouteTemplates.U_LineNum;
            this.RouteTemplates.SetCurrentLine(this.RouteTemplates.Count - 1);
            return u_lineNum;
        }
        /// <summary>
        /// Finds the U_LineNum of the task at row rowNo, then removes every checklist whose
        /// U_TaskLineNum matches it. Row positions are collected from last to first and deleted in
        /// that order.
        /// </summary>
        void DeleteTasksChecklists(int rowNo)
        {
            this.Tasks.SetCurrentLine(rowNo);
            int u_lineNum = this.Tasks.U_LineNum;
            this.Tasks.SetCurrentLine(this.Tasks.Count - 1);
            int num = this.Checklists.Count;
            List<int> list = new List<int>();
            for (int i = num - 1; i >= 0; i = i - 1)
            {
                this.Checklists.SetCurrentLine(i);
                if (this.Checklists.U_TaskLineNum == u_lineNum)
                {
                    list.Add(i);
                }
            }
            this.Checklists.SetCurrentLine(this.Checklists.Count - 1);
            foreach (int num3 in list)
            {
                this.Checklists.DelRowAtPos(num3);
            }
        }



        /// <summary>
        /// Validate runs before the base hook. A thrown exception stops the add, and Validate may
        /// also reset U_Extluding flags on the header and on rows before saving.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Validate();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Applies the same validation as BeforeAdd to updates.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// The form argument is not used. The only work is refreshing the serviced item display
        /// fields.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {
            UpdateServisedMIs();
        }

        /// <summary>
        /// Fetches, in at most two batch queries, the maintenance order and meter reading document
        /// data that the serviced item rows point to, then writes their display fields. Doc entries
        /// of zero or less are treated as unset.
        /// </summary>
        void UpdateServisedMIs()
        {
            Dictionary<int, Dictionary<string, dynamic>> MoData = null;
            Dictionary<int, Dictionary<string, dynamic>> MeterDocsData = null;
            List<int> lastMoDocEntries = ServicedMIs.Where(x => x.U_LastMODocEntry > 0).Select(x => x.U_LastMODocEntry).ToList();
            // Both meter reading fields are looked up in the same document table, so their entries
            // are merged into one query list.
            List<int> meterDocEntries = ServicedMIs.Where(x => x.U_MeterReading > 0).Select(x => x.U_MeterReading)
                .Concat(ServicedMIs.Where(x => x.U_LastServiceEndMeterReading > 0).Select(x => x.U_LastServiceEndMeterReading)).ToList();

            // MoData stays null when no row has a last MO entry. That is harmless, because the
            // loop only calls TryGetValue on MoData for rows with U_LastMODocEntry greater than
            // zero, and such a row would have put an entry in the list. MeterDocsData works the
            // same way.
            if (lastMoDocEntries != null && lastMoDocEntries.Count > 0)
                MoData = MaintenanceOrderTools.GetDataFromDocumentTable(Token, "@CT_PF_OMTR", lastMoDocEntries,
                     new List<string> { "DocNum", "U_MOStatus", "U_StatusDate", "U_StatusTime" });
            if (meterDocEntries != null && meterDocEntries.Count > 0)
                MeterDocsData = MaintenanceOrderTools.GetDataFromDocumentTable(Token, "@CT_PF_OMRD", meterDocEntries, new List<string> { "DocNum" });

            // Status dates not later than this threshold count as empty, so the status date and
            // time display fields are left unset.
            DateTime minTime = new DateTime(2000, 1, 1);
            string dateFormat = "dd.MM.yy";
            foreach (ServicedMI item in ServicedMIs)
            {
                item.UpdateDurationDS();
                item.UpdateHoursPerDayDS();
                if (item.U_LastMODocEntry > 0)
                {
                    Dictionary<string, dynamic> MoRow = null;
                    if (MoData.TryGetValue(item.U_LastMODocEntry, out MoRow))
                    {
                        item.DS_LastMODocNum = MoRow["DocNum"].ToString();
                        item.DS_LastMOStatus = MoRow["U_MOStatus"];
                        DateTime SD = MoRow["U_StatusDate"];
                        int ST = MoRow["U_StatusTime"];
                        if (SD.CompareTo(minTime) > 0)
                        {
                            item.DS_LastMOStatusDate = SD.ToString(dateFormat);
                            // U_StatusTime is stored as hours*100+minutes. For example, 1435
                            // becomes "14:35" and 905 becomes "9:05", because the minutes are
                            // padded to two digits but the hours are not.
                            item.DS_LastMOStatusTime = string.Format("{0}:{1:00}", ST / 100, ST % 100);
                        }
                    }
                }
                if (item.U_MeterReading > 0)
                {
                    Dictionary<string, dynamic> MeterRow = null;
                    if (MeterDocsData.TryGetValue(item.U_MeterReading, out MeterRow))
                    {
                        item.DS_MeterReadingDocNum = MeterRow["DocNum"].ToString();
                    }
                }
                if (item.U_LastServiceEndMeterReading > 0)
                {
                    Dictionary<string, dynamic> MeterRow = null;
                    if (MeterDocsData.TryGetValue(item.U_LastServiceEndMeterReading, out MeterRow))
                    {
                        item.DS_ServiceEndMeterReadingDocNum = MeterRow["DocNum"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order and throw on the first failure: the code, then the
        /// schedule-level warning limits, then each serviced item row. Rows are numbered from 1 in
        /// the messages, and the counter advances for every row, including rows that are skipped.
        /// </summary>
        void Validate()
        {
            if (String.IsNullOrEmpty(Code))
            {
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PMSchedule_CodeIsNotDefinedError"));
            }

            CheckFrequencyWarningConstraints();
            CheckMeterWarningConstraints();

            // Excluding is only kept when the schedule is both time and meter based. Otherwise it
            // is quietly switched to No rather than rejected.
            if (this.U_Extluding == YesNoType.Yes)
            {
                if (this.U_TimeBased == YesNoType.No || this.U_MeterBased == YesNoType.No)
                {
                    this.U_Extluding = YesNoType.No;
                }
            }

            int i = 0;
            List<string> lineCodes = new List<string>();
            foreach (IServicedMI smi in this.ServicedMIs)
            {
                i++;
                // Only rows that have an MI code and are not out of service are validated. Other
                // rows are not checked, and their line codes are not recorded.
                if (!string.IsNullOrWhiteSpace(smi.U_MICode) && smi.U_OutOfService == YesNoType.No)
                {
                    if (string.IsNullOrWhiteSpace(smi.U_LineCode))
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_LineCodeIsNotDefinedError", i, smi.U_MICode));
                    // Line codes must be unique among the validated rows. A duplicate in a skipped
                    // row does not count.
                    if (lineCodes.Contains(smi.U_LineCode))
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_LineCodeIsDuplicatedError", i, smi.U_LineCode, smi.U_MICode));
                    else
                        lineCodes.Add(smi.U_LineCode);

                    if (string.IsNullOrWhiteSpace(smi.U_MOTemplate))
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_TemplateMOIsNotDefinedError", i, smi.U_MICode));

                    // Starting dates before the threshold are treated as not entered.
                    if (smi.U_StartingDate == null || smi.U_StartingDate.CompareTo(new DateTime(2000, 1, 1)) < 0)
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_StartingDateIsNotDefinedError", i, smi.U_MICode));

                    // Time-based rows also need a current trigger date and a required date on or
                    // after the threshold, and must pass the row's own frequency warning check.
                    if (smi.U_TimeBased == YesNoType.Yes)
                    {
                        if (smi.U_CurrentTriggerDate == null || smi.U_CurrentTriggerDate.CompareTo(new DateTime(2000, 1, 1)) < 0)
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_CurrentTriggerDateIsNotDefinedError", i, smi.U_MICode));
                        if (smi.U_RequiredDate == null || smi.U_RequiredDate.CompareTo(new DateTime(2000, 1, 1)) < 0)
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_RequiredDateIsNotDefinedError", i, smi.U_MICode));
                        smi.CheckFrequencyWarningConstraints();
                    }
                    // Meter-based rows need both EMType and MeterUnit to be non-empty, and must
                    // pass the row's meter warning check.
                    if (smi.U_MeterBased == YesNoType.Yes)
                    {
                        if (string.IsNullOrEmpty(smi.U_EMType))
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_EMTypeIsNotDefinedError", i, smi.U_MICode));
                        if (string.IsNullOrEmpty(smi.U_MeterUnit))
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ServicedMi_MeterUnitIsNotDefinedError", i, smi.U_MICode));
                        smi.CheckMeterWarningConstraints();
                    }
                    // Rows follow the same rule as the header: excluding is switched off unless
                    // the row is both time and meter based.
                    if (smi.U_Extluding == YesNoType.Yes)
                    {
                        if (smi.U_TimeBased == YesNoType.No || smi.U_MeterBased == YesNoType.No)
                        {
                            smi.U_Extluding = YesNoType.No;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only applies when the schedule is time based. Both periods are converted by
        /// PMScheduleTools.GetPeriodLength so that different units can be compared. The error
        /// message shows each period as "value * unit", for example "4 * Months" against "3 *
        /// Months".
        /// </summary>
        public void CheckFrequencyWarningConstraints()
        {
            if (this.U_TimeBased == YesNoType.Yes)
            {
                double pmFrequency = PMScheduleTools.GetPeriodLength(this.U_PerformEvery, this.U_PerformEveryType);
                double setWarningFrequency = PMScheduleTools.GetPeriodLength(this.U_FreqWarning, this.U_FreqWarningType);
                if (setWarningFrequency > pmFrequency)
                {
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PMSchedule_ExpediteValueCannotBeGreaterThanPerformEveryValueError"
                                                                        , string.Format("{0} * {1}", this.U_FreqWarning, this.U_FreqWarningType)
                                                                        , string.Format("{0} * {1}", this.U_PerformEvery, this.U_PerformEveryType)));
                }
            }
        }
        /// <summary>
        /// Only applies when the schedule is meter based. For example, an interval of 500 with a
        /// warning of 600 throws, while a warning of 500 passes.
        /// </summary>
        public void CheckMeterWarningConstraints()
        {
            if (this.U_MeterBased == YesNoType.Yes)
            {
                if (this.U_MeterWarning > this.U_MeterInterval)
                {
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PMSchedule_ExpediteByMeterUnitsValueCannotBeGreaterThanMeterIntervalValueError", this.U_MeterWarning, this.U_MeterInterval));
                }
            }
        }
        /// <summary>
        /// Returns the U_TaskCode of the first task whose U_LineNum matches the checklist's
        /// U_TaskLineNum. It returns "?" when there is no match or when the lookup throws.
        /// </summary>
        string GetTaskCode(IChecklist checkpoint)
        {
            string taskCode = "?";
            try
            {
                ITask task = this.Tasks.Where(x => x.U_LineNum == checkpoint.U_TaskLineNum).FirstOrDefault();
                if (task != null)
                    taskCode = task.U_TaskCode;
            }
            catch (Exception)
            {
            }
            return taskCode;
        }
        /// <summary>
        /// Does the same lookup as the overload above, for a route checklist against the route
        /// tasks, using U_RouteTaskLineNum. It also falls back to "?".
        /// </summary>
        string GetTaskCode(IRouteChecklist routeCheckpoint)
        {
            string taskCode = "?";
            try
            {
                IRouteTask task = this.RouteTasks.Where(x => x.U_LineNum == routeCheckpoint.U_RouteTaskLineNum).FirstOrDefault();
                if (task != null)
                    taskCode = task.U_TaskCode;
            }
            catch (Exception)
            {
            }
            return taskCode;
        }

        /// <summary>
        /// The logging aspects are attached to this override. The lookup itself is left entirely to
        /// the base GetByKey.
        /// </summary>
        [Log(LogLevel.Debug)]
        [Log]
        public override int GetByKey(string key)
        {
            return base.GetByKey(key);
        }

        /// <summary>
        /// Deletes matching rows while scanning backwards. Each deletion is at or above the rows
        /// still to be visited, so the remaining lower positions stay valid.
        /// </summary>
        void DeleteChecklistFromUdo(int taskLineNum)
        {
            for (int i = this.Checklists.Count - 1; i >= 0; i--)
            {
                this.Checklists.SetCurrentLine(i);
                if (this.Checklists.U_TaskLineNum == taskLineNum)
                    this.Checklists.DelRowAtPos(i);
            }
        }

        /// <summary>
        /// Replaces the checklist rows of one task line with the checkpoints of the given task
        /// template. Existing rows for that task line are deleted first, so repeated calls do not
        /// pile up duplicates.
        /// </summary>
        [Log(LogLevel.Debug)]
        [Log]
        public void CreateChecklistFromTaskTemplate(string taskCode, int taskLineNummber)
        {
            DeleteChecklistFromUdo(taskLineNummber);
            foreach (var checkpoint in MaintenanceOrderTools.GetCheckPointListFromTaskTemplate(Token, taskCode, true))
            {
                // Moves to the last row and adds a new one only if that row is already filled. The
                // Add at the end of each pass leaves a row there, which the next pass fills when
                // IsRowFilled reports it empty.
                this.Checklists.SetCurrentLine(this.Checklists.Count - 1);
                if ((Checklists as CylaLia.ProcessForce.API.Core.ChildBeans).IsRowFilled())
                    Checklists.Add();

                this.Checklists.U_TaskLineNum = taskLineNummber;

                // The sequence counts this task line's rows that already have a check code, adds
                // one, and multiplies by ten. The current row is not counted, because its check
                // code is set only on the next line. For example, two existing checkpoints give
                // 30.
                this.Checklists.U_Sequence = (Checklists.Count(x => x.U_TaskLineNum == Checklists.U_TaskLineNum && !string.IsNullOrWhiteSpace(x.U_CheckCode))+1) * 10;
                this.Checklists.U_CheckCode = checkpoint.CheckCode;
                this.Checklists.U_CheckScope = checkpoint.CheckScope;
                this.Checklists.U_Type = checkpoint.Type;
                this.Checklists.U_RequiredEntry = checkpoint.RequiredEntry;
                this.Checklists.U_Done = checkpoint.Done;
                this.Checklists.U_MeterType = checkpoint.MeterType;
                this.Checklists.U_MICode = checkpoint.MICode;
                this.Checklists.U_FollowUp = checkpoint.FollowUp;
                this.Checklists.U_SourceFollowUp = checkpoint.SourceFollowUp;
                this.Checklists.U_MemoFollowUp = checkpoint.MemoFollowUp;
                this.Checklists.U_Remarks = checkpoint.Remarks;
                // Appends a row after filling the current one, so the collection ends with a
                // further row after the last checkpoint.
                this.Checklists.Add();
            }
        }
    }
}
