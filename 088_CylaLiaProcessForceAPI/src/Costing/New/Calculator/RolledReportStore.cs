/*
 * Caches the list of rolled reports for each item key, quantity and batch size combination.
 */
using System.Collections.Generic;
using System.Linq;
using StructureMap;
namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{

	public class RolledReportStore : Stores.BaseStore<ItemKey, decimal, decimal, List<IRolledReport>>
	{
		public RolledReportStore(IContainer container) : base(container)
		{
		}

		internal void Set(ItemKey itemKey, decimal quantityToCalculate, decimal batchSize, IRolledReport report)
		{
			var cache = Get(itemKey, quantityToCalculate, batchSize);
			// An empty cached list is replaced as well as a missing one, and the new list is
			// stored before the report is added.
			if (cache == null || !cache.Any())
			{
				cache = new List<IRolledReport>();
				base.Set(itemKey, quantityToCalculate, batchSize, cache);
			}
			cache.Add(report);

		}
	}

}
