/*
 * Represents one line of a weight document. Each typed property reads or writes a named entry in
 * the FieldDictionary inherited from ChildBeans. IsRowFilled decides whether the row holds enough
 * data to count as filled. Enumeration walks the lines through a ChildBeansEnum typed as
 * IWeightDocumentLine.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess
{
    /// <summary>
    /// Each getter returns the dictionary entry's Value as the property's declared type, so the
    /// stored value must convert to that type when it is read.
    /// </summary>
    internal class WeightDocumentLine : ChildBeans, IWeightDocumentLine, IUDOChildBean, IEnumerable<IWeightDocumentLine>
    {
        public int U_BaseLineNum { get => FieldDictionary["U_BaseLineNum"].Value; set => FieldDictionary["U_BaseLineNum"].Value = value; }
        public string U_BatchNumber { get => FieldDictionary["U_BatchNumber"].Value; set => FieldDictionary["U_BatchNumber"].Value = value; }
        public string U_BinCode { get => FieldDictionary["U_BinCode"].Value; set => FieldDictionary["U_BinCode"].Value = value; }
        public int U_EmpID { get => FieldDictionary["U_EmpID"].Value; set => FieldDictionary["U_EmpID"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public WeightDocumentLineStatus U_LineStatus { get => FieldDictionary["U_LineStatus"].Value; set => FieldDictionary["U_LineStatus"].Value = value; }
        public double U_PlannedQuantity { get => FieldDictionary["U_PlannedQuantity"].Value; set => FieldDictionary["U_PlannedQuantity"].Value = value; }
        public double U_Qty { get => FieldDictionary["U_Qty"].Value; set => FieldDictionary["U_Qty"].Value = value; }
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }
        public string U_WeightScaleName { get => FieldDictionary["U_WeightScaleName"].Value; set => FieldDictionary["U_WeightScaleName"].Value = value; }
        public string U_WeightScaleSerialNumber { get => FieldDictionary["U_WeightScaleSerialNumber"].Value; set => FieldDictionary["U_WeightScaleSerialNumber"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        public double U_LastWeightTolerance { get => FieldDictionary["U_LastWeightTolerance"].Value; set => FieldDictionary["U_LastWeightTolerance"].Value = value; }

        /// <summary>
        /// The three constructors only forward their arguments to ChildBeans and set no fields
        /// here.
        /// </summary>
        public WeightDocumentLine(bool master) : base(master)
        {
        }
        public WeightDocumentLine(ChildBeans childBeans) : base(childBeans)
        {
        }
        public WeightDocumentLine(bool master, IUDOBean ub) : base(master, ub)
        {
        }

        public override bool IsRowFilled()
        {
            try
            {
                return !string.IsNullOrEmpty(U_ItemCode.ToString()) && U_BaseLineNum > 0;
            }
            catch (Exception)
            {
                throw;
            }

        }

       
        /// <summary>
        /// Declared with new, so this typed enumerator hides the inherited one when called through
        /// this type.
        /// </summary>
        public new IEnumerator<IWeightDocumentLine> GetEnumerator()
        {
            try
            {
                return new ChildBeansEnum<IWeightDocumentLine>(this);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The non-generic path forwards to the typed enumerator, so both forms of enumeration
        /// yield the same sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
    

}
