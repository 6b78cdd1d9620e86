/*
 * A material list row whose properties all read and write named entries in the inherited
 * FieldDictionary, so no values are stored in fields here. InitChild maps the row-number property
 * to its column. IsRowFilled decides whether the row has data, and enumeration walks the rows
 * through ChildBeansEnum.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList
{
    [Log]
    class Item : ChildBeans, IItem
    {
        public Item(bool master, IUDOBean bean): base(master, bean) { }
        public Item(bool master) : base(master) { }
        public Item(ChildBeans b) : base(b) { }
        /// <summary>
        /// The number is one-based and built from the inherited CurrentPos, so position 0 yields
        /// "1" and position 4 yields "5".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();
        /// <summary>
        /// Hides the base enumerator with `new`, so a foreach over an Item yields IItem values;
        /// ChildBeansEnum is handed this instance to walk.
        /// </summary>
        public new IEnumerator<IItem> GetEnumerator()
        {
            return new ChildBeansEnum<IItem>(this);
        } 
        /// <summary>
        /// The non-generic path forwards to the typed enumerator, so both return the same
        /// ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Links the UdsRowNo property to the MLT1_RowNo column and makes that column the
        /// row-number field.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MLT1_RowNo");
            RowNumUDS = "MLT1_RowNo";
        }


        /// <summary>
        /// Both codes must be non-null and non-empty, so a row with an item code but an empty
        /// revision code returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_ItemCode) && !string.IsNullOrEmpty(U_RevisionCode);
        }

        public string Code { get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }
        public int LineId { get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }
        
        public string Object { get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }
        public int LogInst { get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; 
            set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_RevisionCode { get => FieldDictionary["U_RevisionCode"].Value;
            set => FieldDictionary["U_RevisionCode"].Value = value; }
        public string U_Description
        {
            get => FieldDictionary["U_Description"].Value;
            set => FieldDictionary["U_Description"].Value = value;
        }
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value;
            set => FieldDictionary["U_Quantity"].Value = value; }
        public string U_UoM { get => FieldDictionary["U_UoM"].Value;
            set => FieldDictionary["U_UoM"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value;
            set => FieldDictionary["U_WhsCode"].Value = value; }
        public string U_IssueType { get => FieldDictionary["U_IssueType"].Value;
            set => FieldDictionary["U_IssueType"].Value = value; } 
       
    }
}
