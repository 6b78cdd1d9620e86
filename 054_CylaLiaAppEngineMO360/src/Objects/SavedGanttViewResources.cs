/*
 * Represents the resource rows under a saved Gantt view, each row naming one resource through
 * U_RscCode. The rows can be walked with foreach through a ChildBeansEnum. IsRowFilled decides
 * which rows SavedGanttView counts when it sets its all-resources flag and resource count.
 */
using System.Collections.Generic;
using CylaLia.Core2.Beans;

namespace CylaLia.AppEngine.MO360.Objects
{
    internal class SavedGanttViewResources : ChildBeans, ISavedGanttViewResources, IEnumerable<ISavedGanttViewResources>
    {
        public SavedGanttViewResources()
        { }
        public SavedGanttViewResources(ChildBeans childBeans)
            : base(childBeans)
        { }
        /// <summary>
        /// This is the constructor SavedGanttView uses, passing master as true and itself as the
        /// owning header.
        /// </summary>
        public SavedGanttViewResources(bool master, UDOBean baseUDO)
            : base(master, baseUDO)
        {
        }

        #region IAdvancedUDOChildBean Members
        public string Code
        {
            get { return FieldDictionary[SavedGanttViewSystem.Resources.Code].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Resources.Code].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary[SavedGanttViewSystem.Resources.LineId].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Resources.LineId].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary[SavedGanttViewSystem.Resources.Object].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Resources.Object].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary[SavedGanttViewSystem.Resources.LogInst].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Resources.LogInst].Value = value; }
        }
        #endregion

        public string U_RscCode
        {
            get { return FieldDictionary[SavedGanttViewSystem.Resources.U_RscCode].Value; }
            set { FieldDictionary[SavedGanttViewSystem.Resources.U_RscCode].Value = value; }
        }

        #region IEnumerable<ISavedGanttViewResources> Members

        /// <summary>
        /// Returns a new ChildBeansEnum over this collection on every call, and SetResourcesInfo
        /// filters and counts through it.
        /// </summary>
        public IEnumerator<ISavedGanttViewResources> GetEnumerator()
        {
            return new ChildBeansEnum<ISavedGanttViewResources>(this);
        }

        /// <summary>
        /// The non-generic form forwards to the generic one, so both kinds of enumeration use the
        /// same enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Only the resource code decides whether a row is filled. Null or "" leaves it unfilled,
        /// but a code of only spaces counts, since IsNullOrEmpty does not trim.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_RscCode)) return true;
            
            return false;
        }

        #region ISavedGanttViewResources Members

        /// <summary>
        /// Explicit member, reachable only through the interface. It forwards to the row's
        /// U_LineNum.
        /// </summary>
        int ISavedGanttViewResources.U_LineNum
        {
            get { return U_LineNum; }
            set { U_LineNum = value; }
        }

        #endregion
    }
}
