namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    /// <summary>
    /// Item, revision and warehouse of a recommendation; two keys with the same three codes are
    /// equal, so recommendations can be grouped by it.
    /// </summary>
    public class ItemWhsKey
    {
        public ItemWhsKey(string itemCode, string revision, string whsCode)
        {
            ItemCode = itemCode;
            Revision = revision;
            WhsCode = whsCode;
        }

        public string ItemCode { get; }
        public string Revision { get; }
        public string WhsCode { get; }

        public override bool Equals(object obj)
        {
            var key = obj as ItemWhsKey;
            return key != null && key.ItemCode == ItemCode && key.Revision == Revision && key.WhsCode == WhsCode;
        }

        public override int GetHashCode()
        {
            return ((17 * 23 + (ItemCode?.GetHashCode() ?? 0)) * 23 + (Revision?.GetHashCode() ?? 0)) * 23 + (WhsCode?.GetHashCode() ?? 0);
        }
    }
}
