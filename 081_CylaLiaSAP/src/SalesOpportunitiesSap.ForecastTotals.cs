/*
 * Exposes a sales opportunity's dates, forecast totals, gross profit and remarks by forwarding
 * each property directly to the wrapped salesopportunities object, with no caching or conversion,
 * so each read returns that object's current value.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class SalesOpportunitiesSap : BaseCOMBridge, SalesOpportunities
    {
        public DateTime StartDate
        {
            get { return salesopportunities.StartDate; }
            set { salesopportunities.StartDate = value; }
        }

        public DateTime PredictedClosingDate
        {
            get { return salesopportunities.PredictedClosingDate; }
            set { salesopportunities.PredictedClosingDate = value; }
        }

        /// <summary>
        /// The maximum and weighted totals have only getters, so callers can read them but never
        /// assign them through this class.
        /// </summary>
        public double MaxLocalTotal
        {
            get { return salesopportunities.MaxLocalTotal; }
        }

        public double MaxSystemTotal
        {
            get { return salesopportunities.MaxSystemTotal; }
        }

        public double WeightedSumLC
        {
            get { return salesopportunities.WeightedSumLC; }
        }

        public double WeightedSumSC
        {
            get { return salesopportunities.WeightedSumSC; }
        }

        public double GrossProfit
        {
            get { return salesopportunities.GrossProfit; }
            set { salesopportunities.GrossProfit = value; }
        }

        /// <summary>
        /// The local gross profit total can be set, but the system total below is read-only.
        /// </summary>
        public double GrossProfitTotalLocal
        {
            get { return salesopportunities.GrossProfitTotalLocal; }
            set { salesopportunities.GrossProfitTotalLocal = value; }
        }

        public double GrossProfitTotalSystem
        {
            get { return salesopportunities.GrossProfitTotalSystem; }
        }

        /// <summary>
        /// The value is passed on as given, with no null or length check in this layer.
        /// </summary>
        public string Remarks
        {
            get { return salesopportunities.Remarks; }
            set { salesopportunities.Remarks = value; }
        }
    }
}
