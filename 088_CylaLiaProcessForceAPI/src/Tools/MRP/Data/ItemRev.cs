/*
 * A key that pairs an item code with a revision; equality and hashing both use the two strings, so
 * it can key dictionaries and sets.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class ItemRev
    {
        public ItemRev(string itemcode, string revision)
        {
            this.ItemCode = itemcode;
            this.Revision = revision;
        }

        public string ItemCode { get; set; }
        public string Revision { get; set; }

        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public override int GetHashCode()
        {
            // Mixes the two string hashes with the factors 17 and 23; this throws if either string
            // is null.
            return ((17 * 23) + this.ItemCode.GetHashCode()) * 23 + this.Revision.GetHashCode();
        }

        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public override bool Equals(object obj)
        {
            var ir = obj as ItemRev;
            // The as cast makes null or other types compare unequal, and string == compares by
            // value.
            return ir != null && this.ItemCode == ir.ItemCode && this.Revision == ir.Revision;
        }
    }
}
