/*
 * Holds one route task row of a maintenance order template, with each typed property reading and
 * writing a named entry in FieldDictionary. InitChild registers the row-number field and
 * subscribes OnValueChanged to value changes. When U_TaskCode changes, the row loads that task,
 * copies its name, trade, duration and headcount, fills in a sequence if none is set, and asks the
 * parent template to build the route checklist. A row counts as filled only when both its template
 * line number and its task code are set.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    internal class RouteTask : ChildBeans, IRouteTask
    {

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public Int32 LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public Int32 LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int U_TemplateLineNo { get { return FieldDictionary["U_TemplateLineNo"].Value; } set { FieldDictionary["U_TemplateLineNo"].Value = value; } }
        public string U_TaskCode { get { return FieldDictionary["U_TaskCode"].Value; } set { FieldDictionary["U_TaskCode"].Value = value; } }
        public int U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }
        public string U_TaskName { get { return FieldDictionary["U_TaskName"].Value; } set { FieldDictionary["U_TaskName"].Value = value; } }
        public string U_Trade { get { return FieldDictionary["U_Trade"].Value; } set { FieldDictionary["U_Trade"].Value = value; } }
        [TimeSpanType]
        public TimeSpan U_EstimatedDuration { get { return FieldDictionary["U_EstimatedDuration"].Value; } set { FieldDictionary["U_EstimatedDuration"].Value = value; } }
        public int U_PeopleRequired { get { return FieldDictionary["U_PeopleRequired"].Value; } set { FieldDictionary["U_PeopleRequired"].Value = value; } }
        public RouteTask(bool master, IUDOBean bean) : base(master, bean) { }
        public RouteTask(bool master) : base(master) { }
        public RouteTask(ChildBeans b) : base(b) { }
        public string UdsRowNo
        {
            get
            {
                // The row number is one-based, so CurrentPos 0 gives "1".
                return ((this.CurrentPos) + 1).ToString();
            }
        }
        public new IEnumerator<IRouteTask> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteTask>(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public override void InitChild()
        {
            // Maps the computed UdsRowNo property to the MOT7_RowNo field and uses that field as
            // the row number column.
            this.List_DynamicFields.Add("UdsRowNo", "MOT7_RowNo");
            RowNumUDS = "MOT7_RowNo";
            // Task lookups on code change only happen once InitChild has attached this handler.
            this.ValueChanged += OnValueChanged;
        }
        private void OnValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            string name = eventArgs.PropertyName;
            switch (name)
            {
                case "U_TaskCode":
                    OnTaskCodeChanged(sender, eventArgs);
                    break;
                default: break;
            }
        }

        private void OnTaskCodeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // An empty code, including the one set in the catch below, skips the lookup and the
            // checklist call.
            if (string.IsNullOrEmpty(this.U_TaskCode)) return;
            try
            {
                PlantMaintenance.Task.ITask task = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Task) as PlantMaintenance.Task.ITask;
                // Task values are copied only when GetByKey returns 0, but the checklist call
                // below runs either way.
                if (task.GetByKey(U_TaskCode) == 0)
                {
                    if (U_Sequence == 0)
                    {
                        // Takes the highest sequence among rows of the same template line and adds
                        // 10; with sequences 10 and 20 there, plus this row's 0, the new sequence
                        // is 30.
                        U_Sequence = this.Where(x => x.U_TemplateLineNo == this.U_TemplateLineNo).Select(x => x.U_Sequence).Max() + 10;
                    }
                    U_TaskCode = task.Code;
                    U_TaskName = task.U_Description;
                    U_Trade = task.U_Trade;
                    U_EstimatedDuration = task.U_EstimatedDuration;
                    U_PeopleRequired = task.U_PeopleRequired;
                }
                (this.Parent as MaintenanceOrderTemplate).CreateRouteChecklistFromTaskTemplate(this.U_TaskCode, this.U_LineNum);
            }
            catch(Exception)
            {
                // Any failure in the lookup, the copying or the checklist call clears the task
                // code rather than leaving a half-filled row.
                U_TaskCode = "";
            }
        }
        public override bool IsRowFilled()
        {
            // Both a positive template line number and a non-empty task code are required.
            if (U_TemplateLineNo > 0 && !string.IsNullOrEmpty(U_TaskCode))
            {
                return true;
            }
            return false;
        }
    }
}
