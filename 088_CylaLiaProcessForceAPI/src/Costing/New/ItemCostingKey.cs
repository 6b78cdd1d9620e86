/*
 * Identifies an item by code, revision and cost category, with the category compared
 * case-insensitively through an upper-cased copy. Equals and both operators compare the three
 * comparison fields.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New {
    public class ItemCostingKey : ItemKey {

        public readonly string CostCategory;
        public readonly string CostCategoryToComp;

        public ItemCostingKey(string itemCode,string revisionCode,string costCategory):base(itemCode,revisionCode) {
            this.CostCategory = costCategory;
            // ToUpper uses the current culture, and a null costCategory throws here. For example,
            // "std" and "STD" both become "STD", so the keys compare equal.
            this.CostCategoryToComp = costCategory.ToUpper();
        }

        public static bool operator ==(ItemCostingKey a, ItemCostingKey b) {
            // Two null references are equal, and a null left side never equals a non-null right
            // side.
            if (ReferenceEquals(a, null)) return ReferenceEquals(b, null);
            return a.Equals(b);
        }
        public static bool operator !=(ItemCostingKey a, ItemCostingKey b) {
            if (ReferenceEquals(a, null)) return !ReferenceEquals(b, null);
            return !a.Equals(b);
        }
        public override bool Equals(object obj) {
            if(obj == null) return false;
            ItemCostingKey a;
            // A plain ItemKey or any other type is never equal.
            if (( a  = obj as ItemCostingKey) != null) return ItemCodeToComp == a.ItemCodeToComp && RevisionToComp == a.RevisionToComp && CostCategoryToComp == a.CostCategoryToComp;
            else return false;
        }
        public override int GetHashCode() {
            unchecked {
                int hashCode = 1623785449;
                // Combines the base hash with the three comparison fields; unchecked lets the
                // multiplications wrap.
                hashCode = hashCode * -1521134295 + base.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ItemCodeToComp);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RevisionToComp);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CostCategoryToComp);
                return hashCode;
            }
        }
        public override string ToString() {
            // CostCategory appears as given, not upper-cased.
            return String.Format("ItemCode:{0} Revision:{1} CostCategory:{2}", ItemCode, Revision, CostCategory);
        }
    }
}
