/*
 * Exposes forecast document rows as typed properties over the FieldDictionary inherited from
 * ChildBeans, where each getter and setter reads or writes the entry keyed by that field's name.
 * The object also enumerates as IRows through ChildBeansEnum and reports a one-based row number
 * from its CurrentPos cursor. When initialised, it registers that row number as a dynamic field.
 * It decides whether a row counts as filled from three of its code fields.
 */
namespace CylaLia.ProcessForce.API.Documents.MRP.Forecast
{
    using System.Collections;
    using System.Collections.Generic;

    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Implements IRows and IEnumerable&lt;IRows&gt; at once, so the field properties and the
    /// enumeration live on the same object.
    /// </summary>
    internal class Rows :
        ChildBeans,
        IRows,
        IEnumerable<IRows>
    {
        /// <summary>
        /// Each property below keeps no value of its own and only forwards to the FieldDictionary
        /// entry whose key string matches the field name, so a mistyped key would read or write a
        /// different entry.
        /// </summary>
        public string Code
        {
            get
            {
                return this.FieldDictionary["Code"].Value;
            }

            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                return this.FieldDictionary["LineId"].Value;
            }

            set
            {
                this.FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }

            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }

            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }

        public string U_ItemCode
        {
            get
            {
                return this.FieldDictionary["U_ItemCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_ItemCode"].Value = value;
            }
        }

        public string U_RevCode
        {
            get
            {
                return this.FieldDictionary["U_RevCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_RevCode"].Value = value;
            }
        }

        public string U_BranchCode
        {
            get
            {
                return this.FieldDictionary["U_BranchCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_BranchCode"].Value = value;
            }
        }

        public string U_WhsCode
        {
            get
            {
                return this.FieldDictionary["U_WhsCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        public System.DateTime U_Date
        {
            get
            {
                return this.FieldDictionary["U_Date"].Value;
            }

            set
            {
                this.FieldDictionary["U_Date"].Value = value;
            }
        }

        public double U_Quantity
        {
            get
            {
                return this.FieldDictionary["U_Quantity"].Value;
            }

            set
            {
                this.FieldDictionary["U_Quantity"].Value = value;
            }
        }

        /// <summary>
        /// All three constructors pass their arguments unchanged to ChildBeans and add no setup of
        /// their own.
        /// </summary>
        public Rows(bool master, CylaLia.ProcessForce.API.Core.IUDOBean bean)
            : base(master, bean)
        {
        }

        public Rows(bool master)
            : base(master)
        {
        }

        public Rows(ChildBeans b)
            : base(b)
        {
        }

        /// <summary>
        /// Derived from the zero-based CurrentPos, so position 0 reports "1" and position 4 reports
        /// "5"; it has no setter and changes whenever the cursor moves.
        /// </summary>
        public string UdsRowNo
        {
            get
            {
                return (this.CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// Hides the base enumerator with one typed as IRows, and the non-generic version below
        /// delegates here, so both forms of foreach walk the rows through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IRows> GetEnumerator()
        {
            return new CylaLia.ProcessForce.API.Core.ChildBeansEnum<IRows>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Maps the UdsRowNo property to the MFC1_RowNo column in List_DynamicFields and names that
        /// column in RowNumUDS, tying the one-based number above to that column.
        /// </summary>
        public override void InitChild()
        {
            this.List_DynamicFields.Add("UdsRowNo", "MFC1_RowNo");
            this.RowNumUDS = "MFC1_RowNo";
        }

        /// <summary>
        /// A row counts as filled only when the item, revision and warehouse codes are all non-null
        /// and non-empty; branch, date and quantity are not checked, so a row with zero quantity
        /// still passes.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(this.U_ItemCode)
                   && !string.IsNullOrEmpty(this.U_RevCode)
                   && !string.IsNullOrEmpty(this.U_WhsCode);
        }
    }
}
