/*
 * Represents one task row of a maintenance order, with each property reading or writing a
 * FieldDictionary entry by field name. InitChild registers the row-number and estimated-duration
 * display fields and subscribes OnValueChanged. OnValueChanged routes changes of
 * U_EstimatedDuration and U_TaskCode to their handlers. A duration change rewrites
 * DS_EstimatedDurationString as text. A task-code change loads the task master by key, copies its
 * values into this row and asks the parent maintenance order to build a checklist from the task
 * template. Enumeration goes through ChildBeansEnum, and the default sequence uses it through Max.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal class Task : ChildBeans, ITask
    {
        public Task(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public Task(bool master)
            : base(master)
        {
        }

        /// <summary>
        ///     Copy Constructor
        /// </summary>
        /// <param name="b">ChildBeans</param>
        public Task(ChildBeans b)
            : base(b)
        {
        }


        public string UdsRowNo
        {
            // The row number is one-based, so CurrentPos 0 gives "1".
            get { return (CurrentPos + 1).ToString(); }
        }

        [Log]
        public IEnumerator<ITask> GetEnumerator()
        {
            return new ChildBeansEnum<ITask>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        [Log]
        public override void InitChild()
        {
            // UdsRowNo is paired with MTR1_RowNo, the same name that is set as RowNumUDS on the
            // next line.
            List_DynamicFields.Add("UdsRowNo", "MTR1_RowNo");
            RowNumUDS = "MTR1_RowNo";

            // DS_EstimatedDurationString is declared as a string paired with MTR1_EstDr and holds
            // the text form of U_EstimatedDuration.
            var udsDeclaration = new UDSDeclaration("DS_EstimatedDurationString", "MTR1_EstDr", typeof(string));

            UDSDeclaration.Add(udsDeclaration);
            // The handlers react only after InitChild has run.
            ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var fieldName = eventArgs.PropertyName;

            // Field names other than the two below are ignored.
            switch (fieldName)
            {
                case "U_EstimatedDuration":
                    OnEstimatedDurationChanged(sender, eventArgs);
                    break;
                case "U_TaskCode":
                    OnTaskCodeChanged(sender, eventArgs);
                    break;
            }
        }

        void OnEstimatedDurationChanged(object sender, EventArgs e)
        {
            UpdateEstinmatedDuration();
        }

        [Log(LogLevel.Trace)]
        internal void UpdateEstinmatedDuration()
        {
            // Keeps the display string in step with the duration each time U_EstimatedDuration
            // changes.
            DS_EstimatedDurationString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_EstimatedDuration);
        }

        private void OnTaskCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty code, including the "" written by the catch below, returns here, so
            // clearing the field never starts a lookup.
            if (string.IsNullOrEmpty(U_TaskCode))
                return;
            try
            {
                // The task master is loaded as a separate document, and its values are copied only
                // when GetByKey returns 0.
                var task = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Task) as PlantMaintenance.Task.ITask;
                var result = ((IUDOBean)task).GetByKey(U_TaskCode);
                if (result == 0)
                {
                    // An unset sequence becomes the highest sequence among the rows plus 10; for
                    // example, rows with sequences 10 and 20 give 30.
                    if (U_Sequence == 0)
                        U_Sequence = this.Max(x => x.U_Sequence) + 10;
                    // The master's code, name, trade, duration and people count overwrite this
                    // row's values.
                    U_TaskCode = task.Code;
                    U_TaskName = task.U_Description;
                    U_Trade = task.U_Trade;
                    U_EstimatedDuration = task.U_EstimatedDuration;
                    U_PeopleRequired = task.U_PeopleRequired;
                }

                (Parent as MaintenanceOrder).CreateChecklistFromTaskTemplate(U_TaskCode, U_LineNum);
            }
            catch (Exception)
            {
                // Any failure in the lookup, the copy or the checklist creation clears the code,
                // and the empty value then makes a repeat call return at the first check.
                U_TaskCode = "";
            }
        }

        [Log]
        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a task code.
            return !string.IsNullOrEmpty(U_TaskCode);
        }

        public int DocEntry
        {
            // DocEntry, LineId, VisOrder, Object and LogInst have getters only in this class.
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
        }

        public string U_TaskCode
        {
            get { return FieldDictionary["U_TaskCode"].Value; }
            set { FieldDictionary["U_TaskCode"].Value = value; }
        }

        public int U_Sequence
        {
            get { return FieldDictionary["U_Sequence"].Value; }
            set { FieldDictionary["U_Sequence"].Value = value; }
        }

        public string U_TaskName
        {
            get { return FieldDictionary["U_TaskName"].Value; }
            set { FieldDictionary["U_TaskName"].Value = value; }
        }


        public string U_Trade
        {
            get { return FieldDictionary["U_Trade"].Value; }
            set { FieldDictionary["U_Trade"].Value = value; }
        }

        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public TimeSpan U_EstimatedDuration
        {
            get { return FieldDictionary["U_EstimatedDuration"].Value; }
            set { FieldDictionary["U_EstimatedDuration"].Value = value; }
        }

        public string DS_EstimatedDurationString
        {
            get { return FieldDictionary["DS_EstimatedDurationString"].Value; }
            set { FieldDictionary["DS_EstimatedDurationString"].Value = value; }
        }


        public int U_PeopleRequired
        {
            get { return FieldDictionary["U_PeopleRequired"].Value; }
            set { FieldDictionary["U_PeopleRequired"].Value = value; }
        }

        /// <summary>
        /// The enum values 1 and 2 are mapped to "Y" and "N", and the declared default is No.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[2] { 1, 2 }, new string[2] { "Y", "N" }, 2)]
        [System.ComponentModel.DefaultValue(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_Done
        {
            get { return FieldDictionary["U_Done"].Value; }
            set { FieldDictionary["U_Done"].Value = value; }
        }
    }
}
