/*
 * A revision row in the MRP view takes its revision, extra-recommendation flag and lead-time range
 * from the source row. It gathers ViewWarehouse children created through AddWarehouse.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class ViewRevisionProps : BaseViewWarehouseProps { }

    public class ViewRevision : ViewCollection
    {
        public string Revision { get; set; }
        public List<ViewWarehouse> Warehouses { get; set; } = new List<ViewWarehouse>();

        public ViewRevision(ViewRevisionProps props) : base(props)
        {
            if (props != null)
            {
                Revision = props.Row.Revision;
                IsExtraRecommendationBOM = props.Row.IsExtraRecommendationBOM;
                SetLeadTimeRange(props.Row.LeadTimeDate);
            }
            // HasRcm and Type are set even when props is null.
            HasRcm = true;
            Type = ResultsViewRowType.Revision;
        }

        public ViewWarehouse AddWarehouse(BaseViewWarehouseProps props)
        {
            ViewWarehouse item = new ViewWarehouse(props);
            Warehouses.Add(item);
            return item;
        }
    }
}
