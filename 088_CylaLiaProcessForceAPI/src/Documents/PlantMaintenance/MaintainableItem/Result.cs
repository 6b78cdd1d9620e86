/*
 * Exposes rows of a child collection as typed properties over a shared field dictionary keyed by
 * field name. Each getter casts the stored value to the property's type, and each setter writes
 * the value back under the same key. InitChild registers MIT8_RowNo as the row-number column
 * behind the 1-based UdsRowNo. IsRowFilled reports a row as filled only when it has both an aspect
 * and a point id. Enumeration hands out IResult items through ChildBeansEnum.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    class Result : ChildBeans, IResult
    {
        public Result(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Result(bool master) : base(master)
        {
        }

        public Result(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// CurrentPos is zero-based, so the row at position 0 reports "1"; the value is computed on
        /// each read and never stored.
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// The new modifier hides the base enumerator, so foreach over this object yields IResult
        /// items from a ChildBeansEnum wrapped around this collection.
        /// </summary>
        public new IEnumerator<IResult> GetEnumerator()
        {
            return new ChildBeansEnum<IResult>(this);
        }
        /// <summary>
        /// The non-generic interface method forwards to the generic one, so both enumeration paths
        /// use the same ChildBeansEnum.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public override void InitChild()
        {
            // RowNumUDS below names the same column, so the two must change together.
            List_DynamicFields.Add("UdsRowNo", "MIT8_RowNo");
            RowNumUDS = "MIT8_RowNo";

        }
        public override bool IsRowFilled()
        {
            // A row with only one of U_Aspect and U_PointId set, or with either one empty, counts
            // as unfilled.
            return !String.IsNullOrEmpty(U_Aspect) && !String.IsNullOrEmpty(U_PointId);
        }

        /// <summary>
        /// The getter's cast requires the stored value to already be of the property's type, so an
        /// entry holding another type throws on read.
        /// </summary>
        public string Code { get { return (string)FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return (int)FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return (string)FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return (int)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

        public string U_PointId { get { return (string)FieldDictionary["U_PointId"].Value; } set { FieldDictionary["U_PointId"].Value = value; } }
        public string U_PointDescription { get { return (string)FieldDictionary["U_PointDescription"].Value; } set { FieldDictionary["U_PointDescription"].Value = value; } }
        public string U_PointType { get { return (string)FieldDictionary["U_PointType"].Value; } set { FieldDictionary["U_PointType"].Value = value; } }
        public string U_PointTypeDescription { get { return (string)FieldDictionary["U_PointTypeDescription"].Value; } set { FieldDictionary["U_PointTypeDescription"].Value = value; } }

        public string U_Aspect { get { return (string)FieldDictionary["U_Aspect"].Value; } set { FieldDictionary["U_Aspect"].Value = value; } }
        public string U_AspectDescription { get { return (string)FieldDictionary["U_AspectDescription"].Value; } set { FieldDictionary["U_AspectDescription"].Value = value; } }

        /// <summary>
        /// Unlike the string fields, these value-type getters cannot return null.
        /// </summary>
        public DateTime U_Date { get { return (DateTime)FieldDictionary["U_Date"].Value; } set { FieldDictionary["U_Date"].Value = value; } }
        public string U_ConfidenceRating { get { return (string)FieldDictionary["U_ConfidenceRating"].Value; } set { FieldDictionary["U_ConfidenceRating"].Value = value; } }
        public double U_Result { get { return (double)FieldDictionary["U_Result"].Value; } set { FieldDictionary["U_Result"].Value = value; } }
        public string U_Uom { get { return (string)FieldDictionary["U_Uom"].Value; } set { FieldDictionary["U_Uom"].Value =value; } }
        public string U_Finding { get { return (string)FieldDictionary["U_Finding"].Value; } set { FieldDictionary["U_Finding"].Value = value; } }
        public string U_WorkOrder { get { return (string)FieldDictionary["U_WorkOrder"].Value; } set { FieldDictionary["U_WorkOrder"].Value = value; } }
        public string U_Completed { get { return (string)FieldDictionary["U_Completed"].Value; } set { FieldDictionary["U_Completed"].Value = value; } }

    }
}
