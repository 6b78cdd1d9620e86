/*
 * Represents one task row of a maintenance order template, with every property read from and
 * written to its FieldDictionary entry. When the task code changes, the row looks up the task
 * master document with that code. On a successful lookup it copies the task's name, trade,
 * duration and staffing into the row and fills in a sequence if none is set. It then asks the
 * parent template to create the checklist. A duration change rewrites the duration display string.
 * InitChild registers the dynamic fields and subscribes the change handler, so these reactions
 * only happen after it has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    internal class Task : ChildBeans, ITask
    {
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public string U_TaskCode { get => FieldDictionary["U_TaskCode"].Value; set => FieldDictionary["U_TaskCode"].Value = value; }
        public string U_TaskName { get => FieldDictionary["U_TaskName"].Value; set => FieldDictionary["U_TaskName"].Value = value; }
        public string U_Trade { get => FieldDictionary["U_Trade"].Value; set => FieldDictionary["U_Trade"].Value = value; }
        public int U_Sequence { get => FieldDictionary["U_Sequence"].Value; set => FieldDictionary["U_Sequence"].Value = value; }
        [TimeSpanType]
        public TimeSpan U_EstimatedDuration { get => FieldDictionary["U_EstimatedDuration"].Value; set => FieldDictionary["U_EstimatedDuration"].Value = value; }
        public string DS_EstimatedDurationString { get => FieldDictionary["DS_EstimatedDurationString"].Value; set => FieldDictionary["DS_EstimatedDurationString"].Value = value; }
        public int U_PeopleRequired { get => FieldDictionary["U_PeopleRequired"].Value; set => FieldDictionary["U_PeopleRequired"].Value = value; }

        #region Virtual properties
        /// <summary>
        /// One-based display number taken from the row's position, so CurrentPos 0 gives "1".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();
        
        #endregion

        public Task(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Task(bool master) : base(master)
        {
        }

        public Task(ChildBeans b) : base(b)
        {
        }
     
        /// <summary>
        /// Yields the rows typed as ITask, which lets OnTaskCodeChanged run LINQ over sibling rows
        /// with this.Max.
        /// </summary>
        public new IEnumerator<ITask> GetEnumerator()
        {
            return new ChildBeansEnum<ITask>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Binds the virtual row number to the MOT1_RowNo data source and marks that source as
            // the row-number column.
            List_DynamicFields.Add(nameof(UdsRowNo), "MOT1_RowNo");
            RowNumUDS = "MOT1_RowNo";
            // Declares the duration text as a string user data source named MOT1_EstDr, backing
            // DS_EstimatedDurationString.
            UDSDeclaration.Add(new UDSDeclaration(nameof(DS_EstimatedDurationString),"MOT1_EstDr", typeof(string)));
            ValueChanged += OnValueChanged;
        }
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Changes to any property other than the task code or the duration are ignored.
            switch (eventArgs.PropertyName)
            {
                case nameof(U_TaskCode):
                    OnTaskCodeChanged(sender, eventArgs);
                    break;
                case nameof(U_EstimatedDuration):
                    OnEstimatedDurationChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }
        }

     
        private void OnTaskCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An emptied code skips the lookup, and the row's other fields keep their previous
            // values.
            if (string.IsNullOrEmpty(this.U_TaskCode))
            {
                return;
            }
            try
            {
                CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.ITask task =
                    CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.Task) as
                    CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.ITask;

                // Only a GetByKey result of 0 counts as a successful lookup, and only then are the
                // master values copied.
                if (task.GetByKey(this.U_TaskCode) == 0)
                {
                    // A zero sequence becomes the highest sequence among the rows plus 10. With
                    // rows at 10, 20 and 30, a new row gets 40; if every row is still 0, it gets
                    // 10.
                    if (U_Sequence == 0)
                        U_Sequence = this.Max(x => x.U_Sequence) + 10;
                    U_TaskCode = task.Code;
                    U_TaskName = task.U_Description;
                    U_Trade = task.U_Trade;
                    U_EstimatedDuration = task.U_EstimatedDuration;
                    U_PeopleRequired = task.U_PeopleRequired;
                }
                (this.Parent as MaintenanceOrderTemplate).CreateChecklistFromTaskTemplate(U_TaskCode, U_LineNum);
            }
            catch (Exception)
            {
                // Any exception clears the code. The handler then sees an empty code on the
                // resulting change and returns without another lookup.
                this.U_TaskCode = "";
            }
        }
        private void OnEstimatedDurationChanged(object sender, EventArgs e)
        {
            UpdateEstinmatedDuration();
        }
        internal void UpdateEstinmatedDuration()
        {
                // Keeps the display string in step with U_EstimatedDuration, formatted by
                // MaintenanceOrderTools.
                DS_EstimatedDurationString =MaintenanceOrderTools.ConvertTimeSpanAsString(U_EstimatedDuration);
           
        }
        /// <summary>
        /// A row counts as filled only when it has a task code, whatever its other fields hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(this.U_TaskCode))
            {
                return true;
            }
            return false;
        }
    }
}
