/*
 * Exposes one maintenance-schedule route material row as typed properties, each reading and
 * writing the entry of the same name in the inherited FieldDictionary. The three constructors pass
 * their arguments straight to ChildBeans. Enumeration yields the rows as IRouteMaterial through
 * ChildBeansEnum. InitChild links the UdsRowNo property to a row-number field. IsRowFilled decides
 * whether a row counts as filled.
 */
using CylaLia.ProcessForce.API.Core;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    internal class RouteMaterial : ChildBeans, IRouteMaterial
    {
        public string Code
        {
            // The string key is all that ties a property to its stored field, so it must match the
            // field name exactly; every accessor below follows this pattern.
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

        /// <summary>
        /// Read by IsRowFilled, so a value of zero or below makes the row count as not filled.
        /// </summary>
        public int U_TemplateLineNo
        {
            get { return FieldDictionary["U_TemplateLineNo"].Value; }
            set { FieldDictionary["U_TemplateLineNo"].Value = value; }
        }

        public string U_MaterialListCode
        {
            get { return FieldDictionary["U_MaterialListCode"].Value; }
            set { FieldDictionary["U_MaterialListCode"].Value = value; }
        }

        public string U_MaterialListDesc
        {
            get { return FieldDictionary["U_MaterialListDesc"].Value; }
            set { FieldDictionary["U_MaterialListDesc"].Value = value; }
        }

        public string U_MaterialListClass
        {
            get { return FieldDictionary["U_MaterialListClass"].Value; }
            set { FieldDictionary["U_MaterialListClass"].Value = value; }
        }

        /// <summary>
        /// Also read by IsRowFilled: a null or empty item code makes the row count as not filled.
        /// </summary>
        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_RevisionCode
        {
            get { return FieldDictionary["U_RevisionCode"].Value; }
            set { FieldDictionary["U_RevisionCode"].Value = value; }
        }

        public string U_ItemName
        {
            get { return FieldDictionary["U_ItemName"].Value; }
            set { FieldDictionary["U_ItemName"].Value = value; }
        }

        public double U_Quantity
        {
            get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }

        public string U_UoM
        {
            get { return FieldDictionary["U_UoM"].Value; }
            set { FieldDictionary["U_UoM"].Value = value; }
        }

        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }

        public string U_IssueType
        {
            get { return FieldDictionary["U_IssueType"].Value; }
            set { FieldDictionary["U_IssueType"].Value = value; }
        }

        #region contructors

        public RouteMaterial(bool master, IUDOBean bean)
            : base(master, bean)
        { }

        public RouteMaterial(bool master)
            : base(master)
        { }

        public RouteMaterial(ChildBeans b)
            : base(b)
        { }

        #endregion

        /// <summary>
        /// Turns the zero-based CurrentPos into a one-based string, so position 0 gives "1" and
        /// position 4 gives "5".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();
        /// <summary>
        /// Declared with new to hide the base enumerator, so foreach over this type yields
        /// IRouteMaterial rows built by ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IRouteMaterial> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteMaterial>(this);
        }

        /// <summary>
        /// Sends the non-generic IEnumerable path to the typed enumerator, so both paths return the
        /// same kind of enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Maps the UdsRowNo property to the "PMS7_RowNo" field, and RowNumUDS is set to that
            // same name.
            List_DynamicFields.Add("UdsRowNo", "PMS7_RowNo");
            RowNumUDS = "PMS7_RowNo";
        }

        public override bool IsRowFilled()
        {
            // Both conditions must hold: a template line number of 3 with an empty item code gives
            // false, and line number 0 with any item code gives false.
            if (U_TemplateLineNo > 0 && !string.IsNullOrEmpty(U_ItemCode))
                return true;
            return false;
        }
    }
}
