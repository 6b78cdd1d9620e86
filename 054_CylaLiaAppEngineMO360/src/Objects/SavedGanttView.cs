/*
 * Maps one saved Gantt view record onto its header table and one child collection of resource
 * rows. Each column is a property that reads and writes a field dictionary entry keyed by a name
 * from SavedGanttViewSystem.Fields. On add and on update, the hooks first reject a negative
 * refresh interval and then recompute two summary fields from the resource rows. Only after that
 * do they defer to the base hook. The constructor must register the resource child before
 * Resources is read, because that property looks the child up by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.AppEngine.MO360.Objects
{
    public class SavedGanttView : UDOBean, ISavedGanttView
    {
        /// <summary>
        /// Goes through the Childs entry keyed by SavedGanttViewSystem.Resources._Object. If that
        /// key were not registered, the Dictionary indexer would throw KeyNotFoundException.
        /// </summary>
        public ISavedGanttViewResources Resources
        {
            get { return Childs[SavedGanttViewSystem.Resources._Object].CurrentChild as ISavedGanttViewResources; }
            set { Childs[SavedGanttViewSystem.Resources._Object].CurrentChild = (IUDOChildBean)value; }
        }

        #region protected
        /// <summary>
        /// Childs is replaced with a fresh dictionary holding only the resource child.
        /// ChildDictionary maps the child's table name "CT_GR_SVW1" back to that same key, so both
        /// lookups stay in step.
        /// </summary>
        public SavedGanttView()
        {
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = SavedGanttViewSystem._Object;
            TableName = SavedGanttViewSystem._TableName;
            // The child is created as master and bound to this header, which is how its rows are
            // tied to this view.
            Childs.Add(SavedGanttViewSystem.Resources._Object, new SavedGanttViewResources(true, this));
            ChildDictionary = new Dictionary<string, string>
                              {
                                  { SavedGanttViewSystem.Resources._TableName, SavedGanttViewSystem.Resources._Object }
                              };
        }

        /// <summary>
        /// Validation runs first, so a bad interval throws before any summary field is touched or
        /// the base add runs.
        /// </summary>
        protected override bool BeforeAdd()
        {
            validate();
            SetResourcesInfo();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Update follows the same order as add, so the summary fields are refreshed from the
        /// current rows on every save.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            validate();
            SetResourcesInfo();
            return base.BeforeUpdate();
        }
        #endregion

        /// <summary>
        /// Zero is accepted and only negatives throw: -5 aborts the save, while 0 passes.
        /// </summary>
        internal void validate()
        {
            if (U_RefreshInterval < 0)
                throw new Exception("Refresh Interval can't be lower than 0 minute");
        }

        /// <summary>
        /// Rows count only when IsRowFilled is true. For example, three rows with two resource
        /// codes set give U_AllResources = No and U_NumberOfResources = 2. With no filled rows the
        /// view is marked as using all resources and the count is 0.
        /// </summary>
        internal void SetResourcesInfo()
        {
            // The cast only succeeds if the object behind Resources also implements
            // IEnumerable<ISavedGanttViewResources>, as SavedGanttViewResources does. Otherwise it
            // throws InvalidCastException.
            var filledChilds = ((IEnumerable<ISavedGanttViewResources>)Resources).Where(r => (r as IAdvancedUDOChildBean).IsRowFilled());

            var filledResourcesCount = filledChilds.Count();
            if (filledResourcesCount == 0)
            {
                U_AllResources = YesNoType.Yes;
            }
            else
            {
                U_AllResources = YesNoType.No;
            }
            U_NumberOfResources = filledResourcesCount;
        }

        #region IAdvancedUDOBean Members
        public string Code
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.Code].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.Code].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.Name].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.Name].Value = value; }
        }

        /// <summary>
        /// DocEntry, Canceled and Transfered only have getters here, so this class never assigns
        /// them.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.DocEntry].Value; }
        }

        public string Canceled
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.Canceled].Value; }
        }

        public string Transfered
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.Transfered].Value; }
        }

        public string Object
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.Object].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.Object].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.LogInst].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.LogInst].Value = value; }
        }

        public int UserSign
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.UserSign].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.UserSign].Value = value; }
        }

        public DateTime CreateDate
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.CreateDate].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.CreateDate].Value = value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.CreateTime].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.CreateTime].Value = value; }
        }

        public DateTime UpdateDate
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.UpdateDate].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.UpdateDate].Value = value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.UpdateTime].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.UpdateTime].Value = value; }
        }
        #endregion

        // Stored as the codes ViewTypeEnum declares (Core2 reads the conversion from the property).
        [EnumType(new int[] { 1, 2 }, new string[] { "R", "M" }, 1)]
        public ViewTypeEnum U_ViewType
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.U_ViewType].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.U_ViewType].Value = value; }
        }

        public int U_UpdatedBy
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.U_UpdatedBy].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.U_UpdatedBy].Value = value; }
        }

        public int U_RefreshInterval
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.U_RefreshInterval].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.U_RefreshInterval].Value = value; }
        }

        public int U_VisibleTimeSpan
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.U_VisibleTimeSpan].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.U_VisibleTimeSpan].Value = value; }
        }

        /// <summary>
        /// The attribute arrays pair enum values 1 and 2 with the stored codes "Y" and "N".
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_AllResources
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.U_AllResources].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.U_AllResources].Value = value; }
        }

        public int U_NumberOfResources
        {
            get { return FieldDictionary[SavedGanttViewSystem.Fields.U_NumberOfResources].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Fields.U_NumberOfResources].Value = value; }
        }
    }
}
