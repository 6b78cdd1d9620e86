/*
 * Carries the options for a cost roll-up in one object that Newtonsoft.Json can serialize, except
 * for the two members marked to be skipped.
 */
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class RollUpParameters
    {
        /// <summary>
        /// Never serialized, and only the constructor assigns it, so callers add entries to this
        /// dictionary instead of replacing it.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, Object> Parameters { get; private set; }

        /// <summary>
        /// Strings start empty, not null, and real raw material costs are on by default, while
        /// CostCategories and Warehouses stay null until set.
        /// </summary>
        public RollUpParameters()
        {
            this.ItemCodeFrom = string.Empty;
            this.ItemCodeTo = string.Empty;
            this.ItmGrpID = string.Empty;
            this.UseFGBatchSize = false;
            this.Revision = String.Empty;
            this.UseRealRawMaterialCosts = true;
            this.SqlProperties = string.Empty;
            this.Parameters = new Dictionary<string, object>();
        }

        public string ItemCodeFrom { get; set; }

        public string ItemCodeTo { get; set; }

        public string ItmGrpID { get; set; }

        public string Revision { get; set; }

        public List<string> CostCategories { get; set; }

        public bool OverStructure { get; set; }

        public bool UseRealRawMaterialCosts { get; set; }

        public bool UseFGBatchSize { get; set; }

        public bool UseCoproductOwnCost { get; set; }

        public bool UseScrapOwnCost { get; set; }

        public string SqlProperties { get; set; }

        public List<string> Warehouses { get; set; }

        [JsonIgnore]
        public IItemCosting ItemCostingUdo { get; set; }

        /// <summary>
        /// Nullable, so leaving it unset stays distinct from an explicit false.
        /// </summary>
        public bool? RollbackAllResults { get; set; }
    }
}
