using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    /// <summary>
    /// A task row of a route line of the maintenance order (CT_PF_MTR9), tied to its route line by
    /// U_MainOrderLineNo. Entering a task code fills the row from the task master data.
    /// </summary>
    internal class RouteTask : ChildBeans, IRouteTask
    {
        public RouteTask(bool master, IUDOBean bean) : base(master, bean) { }
        public RouteTask(bool master) : base(master) { }
        public RouteTask(ChildBeans b) : base(b) { }

        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } }
        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }
        public int U_MainOrderLineNo { get { return FieldDictionary["U_MainOrderLineNo"].Value; } set { FieldDictionary["U_MainOrderLineNo"].Value = value; } }
        public int U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }
        public string U_TaskCode { get { return FieldDictionary["U_TaskCode"].Value; } set { FieldDictionary["U_TaskCode"].Value = value; } }
        public string U_TaskName { get { return FieldDictionary["U_TaskName"].Value; } set { FieldDictionary["U_TaskName"].Value = value; } }
        public string U_Trade { get { return FieldDictionary["U_Trade"].Value; } set { FieldDictionary["U_Trade"].Value = value; } }
        [TimeSpanType]
        public TimeSpan U_EstimatedDuration { get { return FieldDictionary["U_EstimatedDuration"].Value; } set { FieldDictionary["U_EstimatedDuration"].Value = value; } }
        public int U_PeopleRequired { get { return FieldDictionary["U_PeopleRequired"].Value; } set { FieldDictionary["U_PeopleRequired"].Value = value; } }
        /// <summary>
        /// Stored as "Y" or "N": the enum value 1 maps to "Y" and 2 to "N", and a new row starts at
        /// No.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Done { get { return FieldDictionary["U_Done"].Value; } set { FieldDictionary["U_Done"].Value = value; } }

        /// <summary>
        /// Row numbers are 1-based: position 0 shows "1".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// The typed enumerator lets the LINQ query in OnTaskCodeChanged read the rows as
        /// IRouteTask.
        /// </summary>
        public new IEnumerator<IRouteTask> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteTask>(this);
        }

        /// <summary>
        /// The non-generic enumerator hands out the same typed enumeration.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Registers the 1-based row number as the dynamic field MTR9_RowNo and hooks the task code
        /// handler. Without the subscription, a typed code would not fill the row.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add(nameof(UdsRowNo), "MTR9_RowNo");
            RowNumUDS = "MTR9_RowNo";
            ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName == nameof(U_TaskCode))
                OnTaskCodeChanged();
        }

        private void OnTaskCodeChanged()
        {
            // An emptied code leaves the rest of the row as it is.
            if (string.IsNullOrEmpty(U_TaskCode)) return;
            try
            {
                var task = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Task) as PlantMaintenance.Task.ITask;
                // Only a result of 0 copies the task; any other result keeps the row as entered.
                // With sequences 10 and 20 on the same route line, a row entering at 0 gets 30.
                if (task.GetByKey(U_TaskCode) == 0)
                {
                    // A zero sequence gets ten more than the highest one on the same route line.
                    if (U_Sequence == 0)
                        U_Sequence = this.Where(x => x.U_MainOrderLineNo == this.U_MainOrderLineNo).Select(x => x.U_Sequence).Max() + 10;
                    U_TaskCode = task.Code;
                    U_TaskName = task.U_Description;
                    U_Trade = task.U_Trade;
                    U_EstimatedDuration = task.U_EstimatedDuration;
                    U_PeopleRequired = task.U_PeopleRequired;
                }
            }
            catch (Exception)
            {
                // A task that cannot be loaded clears the code again.
                U_TaskCode = "";
            }
        }

        /// <summary>
        /// A row is filled only when it has a route line number above zero and a task code.
        /// </summary>
        public override bool IsRowFilled()
        {
            return U_MainOrderLineNo > 0 && !string.IsNullOrEmpty(U_TaskCode);
        }
    }
}
