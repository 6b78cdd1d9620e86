/*
 * Exposes one child line of a maintenance order as typed properties, each of which reads or writes
 * an entry of the inherited FieldDictionary by its column name. The same object acts both as a row
 * and as an IDocument sequence through ChildBeansEnum. InitChild links the computed UdsRowNo
 * property to the MTR7_RowNo column. IsRowFilled decides whether the current line counts as filled
 * by checking U_OperEntry alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    /// <summary>
    /// Implements IDocument and also enumerates IDocument, so one instance can be used as a single
    /// line and as the collection of lines.
    /// </summary>
    class Document : ChildBeans, IDocument
    {
        /// <summary>
        /// Every constructor only forwards its arguments to ChildBeans and adds no state of its
        /// own.
        /// </summary>
        public Document(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public Document(bool master)
            : base(master)
        {
        }

        /// <summary>
        /// Builds this view from an existing ChildBeans instance.
        /// </summary>
        public Document(ChildBeans b)
            : base(b)
        {
        }

        /// <summary>
        /// The row number shown for the line is computed, not stored.
        /// </summary>
        public string UdsRowNo
        {
            // Adds one to CurrentPos, so position 0 reads as "1" and position 4 reads as "5".
            get { return (CurrentPos + 1).ToString(); }
        }


        /// <summary>
        /// Hands this instance to ChildBeansEnum, which yields the lines as IDocument.
        /// </summary>
        public IEnumerator<IDocument> GetEnumerator()
        {
            return new ChildBeansEnum<IDocument>(this);
        }

        /// <summary>
        /// Forwards to the generic overload, so non-generic enumeration goes through the same
        /// ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Maps the UdsRowNo property name to the MTR7_RowNo column in the base class's dynamic
            // field list, because UdsRowNo has no FieldDictionary entry of its own.
            base.List_DynamicFields.Add("UdsRowNo", "MTR7_RowNo");
            // Names the same column as the row-number field, so both settings point at MTR7_RowNo.
            RowNumUDS = "MTR7_RowNo";

        }

        public override bool IsRowFilled()
        {
            // Only U_OperEntry is checked. A line with an item code and quantity but U_OperEntry
            // of 0 counts as not filled, and any nonzero entry counts as filled.
            return this.U_OperEntry != 0;
        }

        #region Get Properties
        /// <summary>
        /// These keys (DocEntry, LineId, VisOrder, Object, LogInst) only have getters here, so
        /// callers cannot assign them through this class.
        /// </summary>
        public int DocEntry
        {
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

        /// <summary>
        /// From here on, each property both reads and writes its FieldDictionary entry under a key
        /// spelled exactly like the property, so renaming a property does not rename its column.
        /// </summary>
        public int U_OperEntry
        {
            get { return FieldDictionary["U_OperEntry"].Value; }
            set { FieldDictionary["U_OperEntry"].Value = value; }
        }
        public string U_OperType
        {
            get { return FieldDictionary["U_OperType"].Value; }
            set { FieldDictionary["U_OperType"].Value = value; }
        }
        public int U_OperLine
        {
            get { return FieldDictionary["U_OperLine"].Value; }
            set { FieldDictionary["U_OperLine"].Value = value; }
        }
        public int U_BaseEntry
        {
            get { return FieldDictionary["U_BaseEntry"].Value; }
            set { FieldDictionary["U_BaseEntry"].Value = value; }
        }
        public string U_BaseType
        {
            get { return FieldDictionary["U_BaseType"].Value; }
            set { FieldDictionary["U_BaseType"].Value = value; }
        }
        public int U_BaseLine
        {
            get { return FieldDictionary["U_BaseLine"].Value; }
            set { FieldDictionary["U_BaseLine"].Value = value; }
        }
        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }
        public string U_ItemType
        {
            get { return FieldDictionary["U_ItemType"].Value; }
            set { FieldDictionary["U_ItemType"].Value = value; }
        }
        public int U_ItemLine
        {
            get { return FieldDictionary["U_ItemLine"].Value; }
            set { FieldDictionary["U_ItemLine"].Value = value; }
        }
        /// <summary>
        /// Quantities are exposed as double, unlike the entry, line and document-number keys, which
        /// are exposed as int.
        /// </summary>
        public double U_Quantity
        {
            get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }
        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }
        public int U_AdjustEntry
        {
            get { return FieldDictionary["U_AdjustEntry"].Value; }
            set { FieldDictionary["U_AdjustEntry"].Value = value; }
        }
        public string U_AdjustType
        {
            get { return FieldDictionary["U_AdjustType"].Value; }
            set { FieldDictionary["U_AdjustType"].Value = value; }
        }
        public int U_AdjustLine
        {
            get { return FieldDictionary["U_AdjustLine"].Value; }
            set { FieldDictionary["U_AdjustLine"].Value = value; }
        }
        /// <summary>
        /// Keeps the casing of its column key, with a lowercase rev, which must match the key in
        /// FieldDictionary.
        /// </summary>
        public int U_revTransId
        {
            get { return FieldDictionary["U_revTransId"].Value; }
            set { FieldDictionary["U_revTransId"].Value = value; }
        }
        public int U_SetlTransId
        {
            get { return FieldDictionary["U_SetlTransId"].Value; }
            set { FieldDictionary["U_SetlTransId"].Value = value; }
        }
        public int U_PickEntry
        {
            get { return FieldDictionary["U_PickEntry"].Value; }
            set { FieldDictionary["U_PickEntry"].Value = value; }
        }
        public string U_PickType
        {
            get { return FieldDictionary["U_PickType"].Value; }
            set { FieldDictionary["U_PickType"].Value = value; }
        }
        public int U_PickLine
        {
            get { return FieldDictionary["U_PickLine"].Value; }
            set { FieldDictionary["U_PickLine"].Value = value; }
        }
        public string U_DocSeries
        {
            get { return FieldDictionary["U_DocSeries"].Value; }
            set { FieldDictionary["U_DocSeries"].Value = value; }
        }
        public int U_OperDocNum
        {
            get { return FieldDictionary["U_OperDocNum"].Value; }
            set { FieldDictionary["U_OperDocNum"].Value = value; }
        }
        /// <summary>
        /// Stored as its own column, U_ResidualQty is separate from U_Quantity and is not computed
        /// from it here.
        /// </summary>
        public double U_ResidualQty
        {
            get { return FieldDictionary["U_ResidualQty"].Value; }
            set { FieldDictionary["U_ResidualQty"].Value = value; }
        }
        public int U_TimeEntry
        {
            get { return FieldDictionary["U_TimeEntry"].Value; }
            set { FieldDictionary["U_TimeEntry"].Value = value; }
        }
        #endregion

    }
}
