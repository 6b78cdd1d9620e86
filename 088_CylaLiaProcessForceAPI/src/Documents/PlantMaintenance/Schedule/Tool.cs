/*
 * Exposes the rows of a tool table as typed properties, each of which reads or writes one named
 * entry of the inherited FieldDictionary. The same object serves as both the row and the
 * collection. Enumeration walks it through ChildBeansEnum, and UdsRowNo reports the current
 * position as a one-based number. InitChild registers the row-number field under its stored name,
 * and IsRowFilled decides whether a row has content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    class Tool : Core.ChildBeans, ITool
    {
        #region IBean

        public Tool(bool master, Core.IUDOBean bean) : base(master, bean)
        {
        }

        public Tool(bool master) : base(master)
        {
        }

        public Tool(Core.ChildBeans b) : base(b)
        {
        }

        public string Code
        {
            // Each accessor passes its own name as a literal key, so renaming a property does not
            // change which stored field it touches.
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        #endregion

        #region IChildBean
        
        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_ItemName
        {
            get { return FieldDictionary["U_ItemName"].Value; }
            set { FieldDictionary["U_ItemName"].Value = value; }
        }

        public string U_MICode
        {
            get { return FieldDictionary["U_MICode"].Value; }
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        public string U_MIName
        {
            get { return FieldDictionary["U_MIName"].Value; }
            set { FieldDictionary["U_MIName"].Value = value; }
        }

        public string U_SerialNo
        {
            get { return FieldDictionary["U_SerialNo"].Value; }
            set { FieldDictionary["U_SerialNo"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public double U_Hours
        {
            get { return FieldDictionary["U_Hours"].Value; }
            set { FieldDictionary["U_Hours"].Value = value; }
        }

        public double U_Quantity
        {
            get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }

        /// <summary>
        /// U_TotalHours is a stored field of its own; nothing here computes it from U_Hours and
        /// U_Quantity.
        /// </summary>
        public double U_TotalHours
        {
            get { return FieldDictionary["U_TotalHours"].Value; }
            set { FieldDictionary["U_TotalHours"].Value = value; }
        }

        public string U_MO
        {
            get { return FieldDictionary["U_MO"].Value; }
            set { FieldDictionary["U_MO"].Value = value; }
        }
        #endregion

        #region IBeansBase

        /// <summary>
        /// Converts the zero-based CurrentPos to a one-based string, so position 0 reads "1" and
        /// position 4 reads "5".
        /// </summary>
        public string UdsRowNo { get { return (CurrentPos + 1).ToString();} }
        #endregion

        #region IEnumerable<ITool>

        /// <summary>
        /// Hides the base enumerator with new, so a foreach over a Tool yields ITool items; the
        /// non-generic version below returns this same enumerator.
        /// </summary>
        public new IEnumerator<ITool> GetEnumerator()
        {
                return new CylaLia.ProcessForce.API.Core.ChildBeansEnum<ITool>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
          return GetEnumerator();
        }
        #endregion

        public override void InitChild()
        {
                // Links the UdsRowNo property to the PMS10RowNo field, and RowNumUDS names that
                // same field as the row-number column.
                List_DynamicFields.Add("UdsRowNo", "PMS10RowNo");
                RowNumUDS = "PMS10RowNo";
        }

        public override bool IsRowFilled()
        {
            // Only the item code decides whether a row is filled: a row with hours or quantity but
            // a null or empty U_ItemCode counts as unfilled.
            if (!string.IsNullOrEmpty(U_ItemCode))
                return true;
            return false;
        }
    }
}
