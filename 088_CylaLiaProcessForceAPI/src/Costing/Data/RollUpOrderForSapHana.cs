/*
 * Describes one parent–child link for a roll-up, with an item code, revision and phantom flag on
 * each side plus an Order number. A link can be built with the parent alone or with both sides.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
    internal class RollUpOrderForSapHana
    {
        public string ParentItemCode { get; set; }

        public string ParentRevision { get; set; }

        public bool IsParentPhantom { get; set; }

        public string ChildItemCode { get; set; }

        public string ChildRevision { get; set; }

        public bool IsChildPhantom { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// Only the parent side is set. The child code and revision stay null, IsChildPhantom stays
        /// false and Order stays 0 until a caller assigns them.
        /// </summary>
        public RollUpOrderForSapHana(string parentItemCode, string parentRevision, bool isParentPhantom)
        {
            ParentItemCode = parentItemCode;
            ParentRevision = parentRevision;
            IsParentPhantom = isParentPhantom;
        }

        /// <summary>
        /// Chains to the parent-only constructor and then fills in the child side.
        /// </summary>
        public RollUpOrderForSapHana(string parentItemCode, string parentRevision, bool isParentPhantom, string childItemCode, string childRevision, bool isChildPhantom)
            : this(parentItemCode, parentRevision, isParentPhantom)
        {
            ChildItemCode = childItemCode;
            ChildRevision = childRevision;
            IsChildPhantom = isChildPhantom;
        }
    }
}
