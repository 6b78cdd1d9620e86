/*
 * Exposes one row of a schedule child table as typed properties. Each property reads or writes an
 * entry in the FieldDictionary inherited from ChildBeans. Rows are enumerated through
 * ChildBeansEnum. InitChild links a computed row number to the PMS8_RowNo field. IsRowFilled
 * decides whether a row holds enough data to count as filled.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    internal class RouteTool : ChildBeans, IRouteTool
    {
        #region Fields
        /// <summary>
        /// Each property reads and writes the FieldDictionary entry whose key is the property's own
        /// name, so a key must match its field name exactly.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int U_TemplateLineNo { get => FieldDictionary["U_TemplateLineNo"].Value; set => FieldDictionary["U_TemplateLineNo"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_ItemName { get => FieldDictionary["U_ItemName"].Value; set => FieldDictionary["U_ItemName"].Value = value; }
        public string U_MICode { get => FieldDictionary["U_MICode"].Value; set => FieldDictionary["U_MICode"].Value = value; }
        public string U_MIName { get => FieldDictionary["U_MIName"].Value; set => FieldDictionary["U_MIName"].Value = value; }
        public string U_SerialNo { get => FieldDictionary["U_SerialNo"].Value; set => FieldDictionary["U_SerialNo"].Value = value; }
        public string U_Description { get => FieldDictionary["U_Description"].Value; set => FieldDictionary["U_Description"].Value = value; }
        public double U_Hours { get => FieldDictionary["U_Hours"].Value; set => FieldDictionary["U_Hours"].Value = value; }
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value; set => FieldDictionary["U_Quantity"].Value = value; }
        public double U_TotalHours { get => FieldDictionary["U_TotalHours"].Value; set => FieldDictionary["U_TotalHours"].Value = value; }
        public string U_MO { get => FieldDictionary["U_MO"].Value; set => FieldDictionary["U_MO"].Value = value; }
        #endregion
        #region Contructor
        /// <summary>
        /// All three constructors only pass their arguments on to ChildBeans.
        /// </summary>
        public RouteTool(bool master, IUDOBean bean) : base(master, bean) { }
        public RouteTool(bool master) : base(master) { }
        public RouteTool(ChildBeans b) : base(b) { }
        #endregion
        #region IEnumerable
        /// <summary>
        /// Turns the zero-based CurrentPos into a one-based row number as text: position 0 gives
        /// "1", and position 4 gives "5".
        /// </summary>
        public string UdsRowNo { get => (CurrentPos + 1).ToString(); }

        public IEnumerator<IRouteTool> GetEnumerator()
        {
            // Enumeration runs through ChildBeansEnum over this instance and yields it as
            // IRouteTool.
            return new ChildBeansEnum<IRouteTool>(this);
        }
        /// <summary>
        /// The non-generic enumerator reuses the generic one, so both forms of enumeration behave
        /// the same.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        public override void InitChild()
        {
            // Maps UdsRowNo to PMS8_RowNo and sets RowNumUDS to that same name, so the two strings
            // must stay equal.
            List_DynamicFields.Add("UdsRowNo", "PMS8_RowNo");
            RowNumUDS = "PMS8_RowNo";
        }

        public override bool IsRowFilled()
        {
            return (U_TemplateLineNo > 0 && !String.IsNullOrEmpty(U_ItemCode)) ? true : false;
        }
    }
}
