/*
 * Exposes one child row of a user-defined object as typed properties over the FieldDictionary
 * inherited from ChildBeans, each reading and, for most, writing an entry by its field name. The
 * same instance also stands for its sibling rows: enumerating it yields IStorageUnitLine items
 * through ChildBeansEnum. IsRowFilled judges whether a row holds data by its item code alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core2.Beans;

namespace CylaLia.WMS.API.BusinessObjects.StorageUnit
{
    public class StorageUnitLine : ChildBeans, IStorageUnitLine, IUDOChildBean, IEnumerable<IStorageUnitLine>
    {
        public StorageUnitLine()
        {
        }

        /// <summary>
        /// Wraps an existing ChildBeans set by handing it straight to the base constructor.
        /// </summary>
        public StorageUnitLine(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public StorageUnitLine(bool master, UDOBean baseUdo)
            : base(master, baseUdo)
        {
        }

        /// <summary>
        /// Code and LineId have getters only, so callers can read them but not set them through
        /// this type.
        /// </summary>
        public string Code => FieldDictionary["Code"].Value;
        public int LineId => FieldDictionary["LineId"].Value;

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

        public string U_ItemCode
        {
            get => FieldDictionary["U_ItemCode"].Value;
            set => FieldDictionary["U_ItemCode"].Value = value;
        }

        public double U_Quantity
        {
            get => FieldDictionary["U_Quantity"].Value;
            set => FieldDictionary["U_Quantity"].Value = value;
        }

        public string U_ManageType
        {
            get => FieldDictionary["U_ManageType"].Value;
            set => FieldDictionary["U_ManageType"].Value = value;
        }

        public int U_SnOrBtnAbs
        {
            get => FieldDictionary["U_SnOrBtnAbs"].Value;
            set => FieldDictionary["U_SnOrBtnAbs"].Value = value;
        }

        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }

        public string U_ItemType
        {
            get => FieldDictionary["U_ItemType"].Value;
            set => FieldDictionary["U_ItemType"].Value = value;
        }

        public string U_DistNumber
        {
            get => FieldDictionary["U_DistNumber"].Value;
            set => FieldDictionary["U_DistNumber"].Value = value;
        }

        public int U_LineNum
        {
            get => FieldDictionary["U_LineNum"].Value;
            set => FieldDictionary["U_LineNum"].Value = value;
        }

        public int U_DraftLineNum
        {
            get => FieldDictionary["U_DraftLineNum"].Value;
            set => FieldDictionary["U_DraftLineNum"].Value = value;
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so a foreach over either
        /// interface walks the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each call builds a fresh ChildBeansEnum over this instance, so separate loops do not
        /// share a position.
        /// </summary>
        public IEnumerator<IStorageUnitLine> GetEnumerator()
        {
            return new ChildBeansEnum<IStorageUnitLine>(this);
        }

        /// <summary>
        /// A row counts as filled only when U_ItemCode is neither null nor empty, and every other
        /// field is ignored. For example, U_Quantity 5 with U_ItemCode "" returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_ItemCode))
                return true;
            return false;
        }
    }
}
