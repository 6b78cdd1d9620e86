/*
 * Identifies a costing result by item code, revision and batch size, matching codes without regard
 * to letter case. Equals and GetHashCode both use the uppercased codes built in the constructor,
 * so keys that compare equal also hash equally.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class ItemResultKey
    {
        public readonly string ItemCode;

        public readonly string Revision;

        /// <summary>
        /// ItemCode and Revision keep the caller's casing; these copies serve only comparison.
        /// </summary>
        public readonly string ItemCodeToComp;
        public readonly string RevisionToComp;

        public readonly decimal BatchSize;

        public ItemResultKey(string itemCode, string revisionCode, decimal batchsize)
        {
            ItemCode = itemCode;
            Revision = revisionCode;

            // Example: "abc" and "ABC" both become "ABC", so keys built from either match.
            ItemCodeToComp = itemCode.ToUpper();
            RevisionToComp = revisionCode.ToUpper();

            BatchSize = batchsize;
        }

        public static bool operator ==(ItemResultKey a, ItemResultKey b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(ItemResultKey a, ItemResultKey b)
        {
            return !(a.Equals(b));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ItemResultKey a;

            // The cast runs only after the type test passes, since && stops at the first false.
            return
                (obj is ItemResultKey) && 
                (ItemCodeToComp == (a = (ItemResultKey) obj).ItemCodeToComp && RevisionToComp == a.RevisionToComp) &&
                (BatchSize == a.BatchSize);
        }

        public override int GetHashCode()
        {
            // Folds each field's hash in turn by multiplying by the constant and adding, over the
            // fields Equals compares.
            return
                    (
                        (
                            (
                                (
                                    unchecked(1288722621 * -1521134295)
                                ) + EqualityComparer<string>.Default.GetHashCode(ItemCodeToComp)
                            ) * -1521134295
                        ) + EqualityComparer<string>.Default.GetHashCode(RevisionToComp)
                    ) * -1521134295 + BatchSize.GetHashCode();
        }
    }
}
