/*
 * Describes one bill of materials component as a sequence number plus an item code, and decides
 * equality by item code alone.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    public class BomComponent : IEquatable<BomComponent>
    {
        public int Sequence { get; set; }

        public string ItemCode { get; set; }

        public BomComponent() { }

        public BomComponent(int seq, string itemCode)
        {
            Sequence = seq;
            ItemCode = itemCode;
        }

        public bool Equals(BomComponent other)
        {
            // Sequence is ignored, so components at different positions with the same item code
            // count as equal, and two null codes also match.
            if (ItemCode == other.ItemCode)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
}
