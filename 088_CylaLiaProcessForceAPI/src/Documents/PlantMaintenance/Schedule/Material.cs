/*
 * Represents a material line as typed properties over the ChildBeans field dictionary, where each
 * getter and setter reads or writes the entry whose key is the property's own name. Row-level
 * behaviour sits alongside the fields. Enumeration walks the rows through ChildBeansEnum, and
 * UdsRowNo turns CurrentPos into a one-based row number. InitChild registers that row number under
 * a dynamic field name, and IsRowFilled judges a row by its item code alone.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    class Material : ChildBeans, IMaterial
    {
        #region  Properties

        public string Code
        {
            get
            {
                // Every property follows this pattern: the dictionary key equals the property
                // name, so renaming a property without renaming its key breaks the link to the
                // stored field.
                return FieldDictionary["Code"].Value;
            }

            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }

            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }

            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }

            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }

            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }


        public string U_RevisionCode
        {
            get
            {
                return FieldDictionary["U_RevisionCode"].Value;
            }

            set
            {
                FieldDictionary["U_RevisionCode"].Value = value;
            }
        }

        public string U_ItemName
        {
            get
            {
                return FieldDictionary["U_ItemName"].Value;
            }

            set
            {
                FieldDictionary["U_ItemName"].Value = value;
            }
        }

        public double U_Quantity
        {
            get
            {
                return FieldDictionary["U_Quantity"].Value;
            }

            set
            {
                FieldDictionary["U_Quantity"].Value = value;
            }
        }

        public string U_UoM
        {
            get
            {
                return FieldDictionary["U_UoM"].Value;
            }

            set
            {
                FieldDictionary["U_UoM"].Value = value;
            }
        }

        public string U_WhsCode
        {
            get
            {
                return FieldDictionary["U_WhsCode"].Value;
            }

            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        public string U_IssueType
        {
            get
            {
                return FieldDictionary["U_IssueType"].Value;
            }

            set
            {
                FieldDictionary["U_IssueType"].Value = value;
            }
        }

        #endregion

        /// <summary>
        /// All three constructors only pass their arguments to the ChildBeans base and add no setup
        /// of their own.
        /// </summary>
        public Material(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Material(bool master)
        : base(master)
        {
        }

        public Material(ChildBeans b) 
        : base(b)
        {
            
        }

        public string UdsRowNo
        {
            get
            {
                // CurrentPos counts from zero, so the row at position 0 reports "1" and the row at
                // position 4 reports "5".
                return ( CurrentPos + 1 ).ToString();
            }
        }

        #region Methods
        /// <summary>
        /// Declared with new to hide the base enumerator, so callers holding a Material get
        /// IMaterial items from ChildBeansEnum over this same collection.
        /// </summary>
        public new IEnumerator<IMaterial> GetEnumerator()
        {
            return new ChildBeansEnum<IMaterial>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic interface path forwards to the typed enumerator, so both kinds of
            // foreach visit the same rows.
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Maps the computed UdsRowNo property to the PMS9_RowNo field name; RowNumUDS names
            // the same field, so the two strings must stay equal.
            List_DynamicFields.Add("UdsRowNo", "PMS9_RowNo");
            RowNumUDS = "PMS9_RowNo";
        }

        public override bool IsRowFilled()
        {
            // Only U_ItemCode decides, so a row with a quantity and warehouse but an empty or null
            // item code counts as not filled.
            if (!String.IsNullOrEmpty(U_ItemCode)) return true;
            return false;
        }

        #endregion
    }
}
