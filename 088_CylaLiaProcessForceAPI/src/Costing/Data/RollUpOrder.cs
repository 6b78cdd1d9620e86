/*
 * Holds an item code, revision and order number, and counts two entries as equal when the item
 * code and revision match.
 */
using System;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.Data
{
    [Log]
    internal class RollUpOrder : IEquatable<RollUpOrder>
    {
        public string ItemCode { get; set; }

        public string Revision { get; set; }

        public int Order { get; set; }

        public RollUpOrder(string itemCode, string revision, int order)
        {
            ItemCode = itemCode;
            Revision = revision;
            Order = order;
        }

        /// <summary>
        /// Order plays no part in the comparison, so two entries for the same item and revision but
        /// with different Order values are equal. A null other gives false.
        /// </summary>
        public bool Equals(RollUpOrder other)
        {
            try
            {
                if (this == null || other == null)
                {
                    return false;
                }
                else return (this.ItemCode == other.ItemCode && this.Revision == other.Revision);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
