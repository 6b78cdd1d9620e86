/*
 * Holds one resource's hourly rate and overheads and derives the overhead subtotals and total from
 * them; ResourceCost groups such entries by cost type under a key.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{

	public class ResourcCostEntity : IResourceCostingEntry, ICloneable
	{
		public ResourceCostType CostType { get; set; }
		public decimal HourlyRate { get; set; }
		public decimal FixedOverhead { get; set; }
		public decimal FixedOverheadPercentage { get; set; }
		public decimal FixedOverheadOther { get; set; }
		
		public decimal VariableOverhead { get; set; }
		public decimal VariableOverheadPercentage { get; set; }
		public decimal VariableOverheadOther { get; set; }
		private decimal? _VariableOverheadPercentageCost;
		public decimal VariableOverheadPercentageCost
		{ get {
				// The value is computed on first read and then kept, so later changes to
				// HourlyRate or the percentage are not reflected.
				if (!_VariableOverheadPercentageCost.HasValue)
				{
					_VariableOverheadPercentageCost = HourlyRate * VariableOverheadPercentage / 100m;
				}
				return _VariableOverheadPercentageCost.Value;
			} }
		public decimal FixedOverheadSubTotal => FixedOverhead + FixedOverheadPercentageCost + FixedOverheadOther;
		public decimal VariableOverheadSubTotal => VariableOverhead + VariableOverheadPercentageCost + VariableOverheadOther;
		private decimal? _FixedOverheadPercentageCost;

		public decimal FixedOverheadPercentageCost { get {
				if (!_FixedOverheadPercentageCost.HasValue)
				{
					_FixedOverheadPercentageCost = HourlyRate * FixedOverheadPercentage / 100m;
				}
				return _FixedOverheadPercentageCost.Value;
			} }

		/// <summary>
		/// For example, rate 50, fixed overhead 5 plus 10% (5), and variable 20% (10) give 50 + 10
		/// + 10 = 70.
		/// </summary>
		public decimal Total => HourlyRate + FixedOverheadSubTotal + VariableOverheadSubTotal;

		public object Clone()
		{
			// The shallow copy also carries the cached percentage costs, so a clone keeps values
			// computed before cloning.
			return MemberwiseClone();
		}
	}

	public class ResourceCost : IResourceCost
	{
		public ResourceCost()
		{
			Costs = new Dictionary<ResourceCostType, IResourceCostingEntry>();
		}
		public ResourceCosingKey Key { get; set; }

		public Dictionary<ResourceCostType, IResourceCostingEntry> Costs { get; set; }
	}

}
