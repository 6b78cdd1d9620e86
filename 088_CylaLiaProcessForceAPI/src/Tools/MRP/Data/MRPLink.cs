/*
 * Records one link between a demand document line and the supply line covering it, with the linked
 * quantity, the MRP entities and path owners on each side, the source warehouse, and flags for
 * broken links or planned stock.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;


namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class MRPLink:ILink
    {
        public IDocLine Demand { get; set; }

        public IDocLine Supply { get; set; }

        public decimal Quantity { get; set; }

        public IMRPEntity DemandEntity { get; set; }

        public List<IMRPEntity> SupplyEntities { get; set; } = new List<IMRPEntity>();

        public IPathItem DemandOwner { get; set; }

        public IPathItem SupplyOwner { get; set; }

        public DateTime OriginalDemandDate { get; set; } 

        public bool IsBroken { get; set; } 

        public string FromWhs { get; set; }

        public bool IsFromPlannedStock { get; set; }

    }
}
