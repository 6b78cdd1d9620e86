/*
 * Defines the MRP output grid. Each MRPResultRow for an item, revision and warehouse holds
 * MRPResult cells, each tied to a period, plus subtotal results. Each result carries supply,
 * demand, reserved and physical stock quantities with lists of reference and recommendation
 * entries. Delay status rolls upward: a result is delayed when any of its references is, and a row
 * is delayed when any of its subtotals is.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class MRPResultRow
    {
        public MRPResultRow()
        {
            Cells = new List<MRPResult>();
            Subtotals = new List<MRPResult>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so Cells and Subtotals start as empty lists;
        /// ItemName is optional and defaults to an empty string.
        /// </summary>
        public MRPResultRow(string itemCode, string revision, string whsCode, string itemName = "") : this()
        {
            ItemCode = itemCode;
            ItemName = itemName;
            Revision = revision;
            WhsCode = whsCode;
        }


        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string Revision { get; set; }

        public string WhsCode { get; set; }

        public bool IsExtraRecommendationBOM { get; set; }

        public DateTime LeadTimeDate { get; set; }

        public List<MRPResult> Cells { get; set; }

        public List<MRPResult> Subtotals { get; set; }

        /// <summary>
        /// Looks only at Subtotals, not Cells; if a caller assigned null through the public setter,
        /// the null check makes this false.
        /// </summary>
        public bool IsDelayedSupply
        {
            get
            {
                if (this.Subtotals != null)
                {
                    return Subtotals.Any(p => p.IsDelayedSupply);
                }
                return false;
            }
        }
    }

    public class MRPResult
    {

        public MRPResult()
        {
            References = new List<MRPResultReference>();
            Recomendataions = new List<MRPResultReference>();
        }
        public decimal ReservedQuantity { get; set; }
        public decimal StockPhysicalQuantity { get; set; }
        public decimal Supply { get; set; }

        public decimal Demand { get; set; }

        public MRPPeriod Period { get; set; }

        public bool IsExtraRecommendation { get; set; }
        public List<MRPResultReference> Recomendataions { get; set; }
        public List<MRPResultReference> References { get; set; }

        /// <summary>
        /// Defaults to true, so a result counts as on time unless code sets it otherwise.
        /// </summary>
        public bool IsOnTime { get; set; } = true;

        /// <summary>
        /// Only References are checked, so entries in Recomendataions never make a result delayed.
        /// </summary>
        public bool IsDelayedSupply
        {
            get
            {
                if (this.References != null)
                {
                    return References.Any(p => p.IsDelayedSupply);
                }
                return false;
            }
        }
        
    }
}
