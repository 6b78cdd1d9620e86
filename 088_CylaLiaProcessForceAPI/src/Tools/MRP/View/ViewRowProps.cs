/*
 * Holds display properties for one MRP result row, and reads its lead-time date directly from the
 * wrapped Row.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class ViewRowProps : ViewCollectionProps
    {
        public MRPResultRow Row { get; set; } = new MRPResultRow();

        public virtual string Name { get; set; }

        public bool? IsDelayedSupply { get; set; }

        public DateTime LeadTimeDate => Row.LeadTimeDate;



    }
}
