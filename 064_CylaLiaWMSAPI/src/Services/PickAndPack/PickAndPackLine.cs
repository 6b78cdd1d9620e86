/*
 * Describes one pick-and-pack line: item, quantities, unit of measure, warehouse and bin, batch or
 * serial, and base-document links. Equals and GetHashCode use the same six key fields, so
 * quantities, bins and timestamps don't affect matching in sets or dictionaries. Changing a key
 * field on a line already stored in a hashed collection would leave it under the wrong bucket.
 * Clone deep-copies everything.
 */
using Force.DeepCloner;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackLine : Entity, IPickAndPackLine
    {
        public int PickAndPackLineNum { get; set; }
        public int PickAndPackEntry { get; set; }
        public int Pkl2LinNum { get; set; }
        public string Type { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public double Quantity { get; set; }
        public double PickQuantity { get; set; }
        public double RelQuantity { get; set; }
        public double PickQuantityBaseUnit { get; set; }
        public double RelQuantityBaseUnit { get; set; }
        public int BaseDocEntry { get; set; }
        public int BaseDocLineNum { get; set; }
        public string WhsCode { get; set; }
        public string UoMCode { get; set; }
        public string UoMName { get; set; }
        public int BinAbs { get; set; }
        public string BinCode { get; set; }
        public string BatchNumber { get; set; }
        public string SerialNumber { get; set; }
        public double Ordered { get; set; }
        public int BaseDocumentType { get; set; }
        public bool UseBaseUn { get; set; }
        public double NumPerMsr { get; set; }
        public string MngMethod { get; set; }
        public bool IsCatchWeight { get; set; }
        public double CatchWeightQuantity { get; set; }
        public string SUCode { get; set; }
        public string SSCC { get; set; }
        public string FirstLocation { get; set; }
        public bool InDB { get; set; }
        public DateTime LastUsedTime { get; set; }
        
        public PickAndPackLine()
        {
            // DateTime.Now is local time, not UTC, and marks when the instance was created.
            LastUsedTime = DateTime.Now;
            // Defaults to true, so code building a line that is not yet stored has to set this to
            // false itself.
            InDB = true;
        }

        public override object Clone()
        {
            return this.DeepClone();
        }

        /// <summary>
        /// Two lines match when entry, both line numbers, item code and base entry and line agree;
        /// the string comparison of ItemCode is ordinal and case-sensitive, and null equals only
        /// null.
        /// </summary>
        public override bool Equals(object obj)
        {
            var p = obj as PickAndPackLine;
            return p != null &&
                   PickAndPackLineNum == p.PickAndPackLineNum &&
                   PickAndPackEntry == p.PickAndPackEntry &&
                   Pkl2LinNum == p.Pkl2LinNum &&
                   ItemCode == p.ItemCode &&
                   BaseDocEntry == p.BaseDocEntry &&
                   BaseDocLineNum == p.BaseDocLineNum;
        }

        public override int GetHashCode()
        {
            // Folds in the same six fields as Equals, multiplying by a fixed factor before adding
            // each; integer overflow wraps in the default unchecked context, and a null ItemCode
            // contributes zero through the default comparer.
            var hashCode = 958752418;
            hashCode = hashCode * -1521134295 + PickAndPackLineNum.GetHashCode();
            hashCode = hashCode * -1521134295 + PickAndPackEntry.GetHashCode();
            hashCode = hashCode * -1521134295 + Pkl2LinNum.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ItemCode);
            hashCode = hashCode * -1521134295 + BaseDocEntry.GetHashCode();
            hashCode = hashCode * -1521134295 + BaseDocLineNum.GetHashCode();
            return hashCode;
        }
    }
}
