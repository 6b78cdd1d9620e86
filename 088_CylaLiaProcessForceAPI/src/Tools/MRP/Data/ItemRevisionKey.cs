using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    /// <summary>
    /// Item code and revision as a grouping key; two keys with equal parts are equal.
    /// </summary>
    public class ItemRevisionKey<TItemCode, TRevision>
    {
        public ItemRevisionKey(TItemCode itemCode, TRevision revision)
        {
            ItemCode = itemCode;
            Revision = revision;
        }

        public TItemCode ItemCode { get; }
        public TRevision Revision { get; }

        public override bool Equals(object obj)
        {
            // Only a key with the same type arguments can be equal. A null part equals only
            // another null part.
            var key = obj as ItemRevisionKey<TItemCode, TRevision>;
            return key != null
                && EqualityComparer<TItemCode>.Default.Equals(key.ItemCode, ItemCode)
                && EqualityComparer<TRevision>.Default.Equals(key.Revision, Revision);
        }

        public override int GetHashCode()
        {
            // Seed 17, factor 23: (391 + hash(ItemCode)) * 23 + hash(Revision). A null part hashes
            // to 0, and overflow wraps in an unchecked context.
            return (17 * 23 + EqualityComparer<TItemCode>.Default.GetHashCode(ItemCode)) * 23 + EqualityComparer<TRevision>.Default.GetHashCode(Revision);
        }
    }
}
