/*
 * Bundles an MRP result row, report and no-batch stock info for one item view.
 */
using System;
using CylaLia.ProcessForce.API.Tools.MRP.Data;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class ViewItemProps : ViewCollectionProps
    {
        public MRPResultRow Row { get; set; } = new MRPResultRow();

        public MRPReport Report { get; set; }

        public StockInfoForNoBatchItem NoBatchItem { get; set; }

        /// <summary>
        /// Reads Row on each access, so a null Row throws here.
        /// </summary>
        public DateTime LeadTimeDate => Row.LeadTimeDate;
    }
}
