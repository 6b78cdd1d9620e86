using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MRPPlugin.Models
{
    /// <summary>
    /// The order recommendations of an MRP scenario, with the scenario's header data, the general MRP settings and the
    /// default series of each document type the recommendations create.
    /// </summary>
    public class MRPOrderRecommendation
    {
        public string ScenarioCode { get; set; }
        public string ScenarioName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime RcmCalDate { get; set; }
        public DateTime RcmCalTime { get; set; }
        public bool ConsPurDoc { get; set; }
        public bool ConsManOrd { get; set; }
        public bool ConsInvReq { get; set; }
        public int PurOrdSrs { get; set; }
        public int PurQuoSrs { get; set; }
        public int PurReqSrs { get; set; }
        public int InvReqSrs { get; set; }
        public int ManOrdSrs { get; set; }
        public List<MRPOrderRecommendationItem> Recommendations { get; set; } = new List<MRPOrderRecommendationItem>();
    }
}
