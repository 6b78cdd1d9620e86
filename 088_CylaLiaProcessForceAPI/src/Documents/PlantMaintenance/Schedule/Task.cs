/*
 * Exposes one schedule's task rows as a child-row collection. Each typed property reads or writes
 * a named entry in the inherited FieldDictionary. Iteration goes through Core.ChildBeansEnum.
 * InitChild registers the row-number field, and IsRowFilled decides whether a row holds data.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    [Log]
    internal class Task : ChildBeans, ITask, Core.IUDOChildBean, IEnumerable<ITask>
    {
        /// <summary>
        /// Each property below gets and sets the FieldDictionary entry whose key matches the
        /// property name.
        /// </summary>
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }

        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public string U_TaskCode
        {
            get => FieldDictionary["U_TaskCode"].Value;
            set => FieldDictionary["U_TaskCode"].Value = value;
        }

        public string U_TaskName
        {
            get => FieldDictionary["U_TaskName"].Value; 
            set => FieldDictionary["U_TaskName"].Value = value;
        }

        public string U_Trade
        {
            get => FieldDictionary["U_Trade"].Value;
            set => FieldDictionary["U_Trade"].Value = value;

        }

        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public TimeSpan U_EstimatedDuration
        {
            get => FieldDictionary["U_EstimatedDuration"].Value; 
            set => FieldDictionary["U_EstimatedDuration"].Value = value;
        }

        public int U_PeopleRequired
        {
            get => FieldDictionary["U_PeopleRequired"].Value;
            set => FieldDictionary["U_PeopleRequired"].Value = value;
        }

        public Task(bool master, Core.IUDOBean bean) : base(master, bean)
        {

        }

        public Task(bool master) : base(master)
        {

        }

        public Task(Core.ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// Gives a one-based row number as text, so a CurrentPos of 2 yields "3".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// Hides the base enumerator so callers iterate rows typed as ITask.
        /// </summary>
        public new IEnumerator<ITask> GetEnumerator()
        {
            return new Core.ChildBeansEnum<ITask>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both yield the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Binds the UdsRowNo property to the PMS2_RowNo field, and names that same field as
            // RowNumUDS.
            List_DynamicFields.Add("UdsRowNo", "PMS2_RowNo");
            RowNumUDS = "PMS2_RowNo";
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when U_TaskCode is neither null nor empty, whatever the
            // other fields hold.
            return (!string.IsNullOrEmpty(U_TaskCode));
        }
    }
}
