/*
 * Exposes one rate row of a trade as a child bean, mapping each column to an entry in the
 * inherited FieldDictionary keyed by the column name. The constructors pass their arguments
 * straight to ChildBeans. InitChild binds the computed UdsRowNo value to the TRD1_RowNo column and
 * names that column as the row-number field. IsRowFilled decides whether a row has enough data to
 * count. Typed and untyped enumeration both go through ChildBeansEnum<IRate>.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade
{
    class Rate : ChildBeans, IRate
    {
        public Rate(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Rate(bool master) : base(master)
        {
        }

        public Rate(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// The row number is one-based and derived from the current position, so position 0 gives
        /// "1" and position 4 gives "5".
        /// </summary>
        public string UdsRowNo
        {
            get
            {
                return (this.CurrentPos + 1).ToString();
            }
        }
        /// <summary>
        /// Hides the inherited enumerator so that foreach yields IRate items.
        /// </summary>
        public new IEnumerator<IRate> GetEnumerator()
        {
            return new ChildBeansEnum<IRate>(this);
        }

        /// <summary>
        /// Delegates to the typed enumerator, so the non-generic path walks the same rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// Both statements use the same column name, "TRD1_RowNo", so the dynamic UdsRowNo value
        /// and the row-number column stay aligned.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "TRD1_RowNo");
            RowNumUDS = "TRD1_RowNo";
        }

        /// <summary>
        /// A row counts as filled only with a non-empty department and a rate above zero, so a
        /// department with rate 0 is not filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(this.U_Department) && this.U_HourlyRate > 0;
        }
        /// <summary>
        /// Each property looks up its key in FieldDictionary, so renaming a property does not
        /// change the column it reads.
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
        /// <summary>
        /// DefaultValueAttribute is metadata only, and the getter returns whatever FieldDictionary
        /// holds.
        /// </summary>
        [System.ComponentModel.DefaultValue(HourType.NormalHours)]
        public HourType U_TypeOfHours
        {
            get
            {
                return this.FieldDictionary["U_TypeOfHours"].Value;
            }
            set
            {
                this.FieldDictionary["U_TypeOfHours"].Value = value;
            }
        }

        public string U_Department
        {
            get
            {
                return this.FieldDictionary["U_Department"].Value;
            }
            set
            {
                this.FieldDictionary["U_Department"].Value = value;
            }
        }

        public double U_HourlyRate
        {
            get
            {
                return this.FieldDictionary["U_HourlyRate"].Value;
            }
            set
            {
                this.FieldDictionary["U_HourlyRate"].Value = value;
            }
        }

        public DateTime U_StartDate
        {
            get
            {
                return this.FieldDictionary["U_StartDate"].Value;
            }
            set
            {
                this.FieldDictionary["U_StartDate"].Value = value;
            }
        }

        public DateTime U_EndDate
        {
            get
            {
                return this.FieldDictionary["U_EndDate"].Value;
            }
            set
            {
                this.FieldDictionary["U_EndDate"].Value = value;
            }
        }
        [System.ComponentModel.DefaultValue("N/A")]
        public string U_Currency
        {
            get
            {
                return this.FieldDictionary["U_Currency"].Value;
            }
            set
            {
                this.FieldDictionary["U_Currency"].Value = value;
            }
        }
    }
}
