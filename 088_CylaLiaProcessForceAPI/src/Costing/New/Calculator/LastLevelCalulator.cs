/*
 * Turns each cost of an item costing entry into a numbered rolled-cost line, doing this only once
 * per entry, and then builds a report holding the first rolled line for the requested warehouse or
 * for "ALL".
 */
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
	[Log]
	internal class LastLevelCalulator : ICostCalculator
	{
		private readonly IContainer _container;
	    
		public LastLevelCalulator(IContainer container)
		{
			this._container = container;
		}

		public IRolledReport Calculate(IItemCostingEntry itemCosting, CalculatorSettings settings)
		{
			
			// The flag is set only at the end of the private Calculate, so later calls skip
			// straight to building the report and do not append duplicate lines to Rolled.
			if (!itemCosting.IsCalcuated)
			{
				Calculate(itemCosting);
				
			}
			
			return GetResult(itemCosting, settings);

			 
		}

		private void Calculate(IItemCostingEntry itemCosting)
		{

			// Line numbers start at 1 and follow the order in which Costs.GetValues() yields the
			// entries.
			var lineId = 1;
			foreach(var cost in itemCosting.Costs.GetValues())
			{
				var rolled = ProduceRolled(cost);
				rolled.LineId = lineId;
				rolled.U_LineNum = lineId;
				lineId++;
				itemCosting.Rolled.Add(rolled);
			}
			itemCosting.IsCalcuated = true;

		}

		public IRolledReport GetResult(IItemCostingEntry itemCosting, CalculatorSettings settings)
		{
			var report = this._container.GetInstance<IRolledReport>();
			report.ItemKey = itemCosting.ItemKey;
			report.CostCategory = itemCosting.CostingKey.CostCategory;
			report.IsBOMTree = false;
			// Returns null when no line matches; when several match, the earliest in Rolled wins,
			// so an "ALL" line can be picked over a later line for the exact warehouse.
			report.Cost = itemCosting.Rolled.FirstOrDefault(p=>p.U_WhsCode==settings.WhsCode||p.U_WhsCode=="ALL");
			
			return report;
		}
		public IRolledCostsEntry ProduceRolled(ICostEntity entity)
		{

			var rolled = this._container.GetInstance<IRolledCostsEntry>();
			rolled.Code = entity.Code;
			// Only the exact string "Y" gives true; any other value, null included, gives false.
			rolled.U_Use = entity.U_Use == "Y";
			rolled.U_WhsCode = entity.U_WhsCode;
			rolled.U_RtgCode = string.Empty;
			rolled.TCFixOH = entity.U_FixOHSubTotal;
			rolled.TCVarOH = entity.U_VarOHSubTotal;
			rolled.ATLFixOH = entity.U_FixOHSubTotal;
			rolled.ATLVarOH = entity.U_VarOHSubTotal;
			rolled.TCMaterial = entity.GetItemCost();
			rolled.ATLMaterial = rolled.TCMaterial;
			// For example, fixed 2, variable 3 and material 10 give 15, while TCTotal is copied
			// from U_Total rather than summed.
			rolled.ATLTotal = rolled.ATLFixOH + rolled.ATLVarOH + rolled.ATLMaterial;
			rolled.TCTotal = entity.U_Total;
			return rolled;
		}
	}
}
