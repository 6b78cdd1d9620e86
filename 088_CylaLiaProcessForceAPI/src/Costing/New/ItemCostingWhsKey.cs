/*
 * Identifies an item costing entry by item, revision, cost category and warehouse. Warehouse codes
 * are compared through an uppercased copy, so keys that differ only in warehouse-code case are
 * equal.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class ItemCostingWhsKey : ItemCostingKey
    {
        public readonly string WhsCode;
        public readonly string WhsCodeToComp;

        public ItemCostingWhsKey(string itemCode, string revisionCode, string costCategory, string whsCode) : base(itemCode, revisionCode,
                                                                                                          costCategory)
        {
            WhsCode = whsCode;
            // A null whsCode throws here, so every key holds a warehouse code.
            WhsCodeToComp = whsCode.ToUpper();
        }
        public static bool operator ==(ItemCostingWhsKey a, ItemCostingWhsKey b)
        {
            // ReferenceEquals avoids re-entering this operator; two nulls are equal, and null
            // against an instance is not.
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(ItemCostingWhsKey a, ItemCostingWhsKey b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            // Only ItemCostingWhsKey instances can match; a plain ItemCostingKey with the same
            // fields returns false.
            ItemCostingWhsKey other = obj as ItemCostingWhsKey;
            return other != null && ItemCodeToComp == other.ItemCodeToComp && RevisionToComp == other.RevisionToComp &&
                   CostCategoryToComp == other.CostCategoryToComp && WhsCodeToComp == other.WhsCodeToComp;
        }

        public override int GetHashCode()
        {
            var hashCode = -2014429949;
            // Each value is folded in by multiplying the running hash and adding that value's
            // hash.
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ItemCodeToComp);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RevisionToComp);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CostCategoryToComp);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(WhsCodeToComp);
            return hashCode;
        }
    }
}
