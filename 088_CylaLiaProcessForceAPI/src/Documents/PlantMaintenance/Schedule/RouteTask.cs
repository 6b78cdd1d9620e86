/*
 * Exposes one schedule route task row as typed properties, each reading and writing a named entry
 * in the FieldDictionary inherited from ChildBeans. The same object also serves as the row
 * collection: enumeration walks its rows through ChildBeansEnum. InitChild registers a computed
 * row-number field, and IsRowFilled decides whether the current row holds enough data to count as
 * filled.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    internal class RouteTask : ChildBeans, IRouteTask, IUDOChildBean, IEnumerable<IRouteTask>
    {
        public string Code
        {
            // Getters unbox the stored object, so the stored value must have exactly the
            // property's type or the cast throws.
            get { return (string)FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return (int)FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return (string)FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return (int)FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int U_TemplateLineNo
        {
            get { return (int)FieldDictionary["U_TemplateLineNo"].Value; }
            set { FieldDictionary["U_TemplateLineNo"].Value = value; }
        }

        public string U_TaskCode
        {
            get { return (string)FieldDictionary["U_TaskCode"].Value; }
            set { FieldDictionary["U_TaskCode"].Value = value; }
        }
        public string U_TaskName
        {
            get { return (string)FieldDictionary["U_TaskName"].Value; }
            set { FieldDictionary["U_TaskName"].Value = value; }
        }
        public string U_Trade
        {
            get { return (string)FieldDictionary["U_Trade"].Value; }
            set { FieldDictionary["U_Trade"].Value = value; }
        }
        /// <summary>
        /// Marks this field as a time-span value for the bean layer, which is what lets the getter
        /// cast the stored value to TimeSpan.
        /// </summary>
        [TimeSpanType()]
        public TimeSpan U_EstimatedDuration
        {
            get { return (TimeSpan)FieldDictionary["U_EstimatedDuration"].Value; }
            set { FieldDictionary["U_EstimatedDuration"].Value = value; }
        }
        public int U_PeopleRequired
        {
            get { return (int)FieldDictionary["U_PeopleRequired"].Value; }
            set { FieldDictionary["U_PeopleRequired"].Value = value; }
        }

        #region Constructors
        public RouteTask(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public RouteTask(bool master) : base(master)
        {
        }

        public RouteTask(ChildBeans b) : base(b)
        {

        }
        #endregion

        /// <summary>
        /// Computed rather than stored. Position 0 yields "1" and position 4 yields "5", giving a
        /// one-based row number for the current row.
        /// </summary>
        public string UdsRowNo
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

        #region IEnumerable Members

        /// <summary>
        /// Enumeration goes through ChildBeansEnum built over this instance, so each step exposes a
        /// row through this same object.
        /// </summary>
        public IEnumerator<IRouteTask> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteTask>(this) as IEnumerator<IRouteTask>;
        }

        /// <summary>
        /// The non-generic form delegates to the typed enumerator so both paths yield the same
        /// sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        public override void InitChild()
        {
            // Maps the computed UdsRowNo property to the PMS5_RowNo field so the row number is
            // supplied dynamically and not read from FieldDictionary.
            this.List_DynamicFields.Add("UdsRowNo", "PMS5_RowNo");
            RowNumUDS = "PMS5_RowNo";
        }

        public override bool IsRowFilled()
        {
            return U_TemplateLineNo > 0 && !string.IsNullOrEmpty(U_TaskCode);
        }
    }
}
