using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Assigners
{
    /// <summary>
    /// Child row listing an item required by the assignment, with planned and picked quantities.
    /// </summary>
    public interface IRequiredItems : IUDOChildBean, IEnumerable<IRequiredItems>
    {
        /// <summary>
        /// Item to Assigned
        /// </summary>
        string U_ItemCode { get; set; }

        /// <summary>
        /// Required Item Quantity
        /// </summary>
        double U_PlannedQty { get; set; }

        /// <summary>
        /// Picked Item Quantity
        /// </summary>
        double U_PickedQty { get; set; }

        /// <summary>
        /// Source  Warehouse code
        /// </summary>
        string U_SrcWhsCode { get; set; }

        /// <summary>
        /// Destination Warehouse Code
        /// </summary>
        string U_DstWhsCode { get; set; }
        /// <summary>
        /// Source document line that this requirement comes from.
        /// </summary>
        int U_RefLine { get; set; }
    }
}
