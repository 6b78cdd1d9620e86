/*
 * Splits manufacturing orders by comparing each order's in-memory routing code with the routing
 * code stored in the database table, querying by document entry in batches of 100. Orders whose
 * stored code differs go to the changed list, and matching ones go to the unchanged list. Orders
 * with no returned row land in neither list.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Scheduling
{
	public partial class ScheduleManager
	{
		/// <summary>
		/// Both output lists are created before the empty check, so an empty input still yields two
		/// empty lists rather than null.
		/// </summary>
		private void DivideUpdatedMorsToOnesWithChangedRoutingsAndNot(List<IManufacturingOrder> createdMors, out List<IManufacturingOrder> createdMorsWithChangedRoutings, out List<IManufacturingOrder> createdMorsWithoutChangedRoutings) {
			createdMorsWithChangedRoutings = new List<IManufacturingOrder>();
			createdMorsWithoutChangedRoutings = new List<IManufacturingOrder>();

			QueryManager queryManager = new QueryManager();
			queryManager.SimpleTableName = "@CT_PF_OMOR";
			queryManager.SetSimpleResultFields("DocEntry", "U_RtgCode");
			queryManager.SetSimpleWhereFields("DocEntry");
			// Holds how many entries remain unqueried; it shrinks by 100 after each batch.
			var morsCount = createdMors.Count;

			if (createdMors.Count == 0){
				return;
			}

			// For 250 orders this runs three times, taking ranges (0,100), (100,100) and (200,50).
			for (int i = 0; i < createdMors.Count / 100 + 1; i++){
				var rs = queryManager.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(createdMors.Select(a => a.DocEntry).ToList().GetRange(i * 100,  morsCount >= 100 ? 100 : morsCount)));
				
				try{
					rs.MoveFirst();
					for (int j = 0; j < rs.RecordCount; j++)
					{
						if (createdMors.Any(a => a.DocEntry == rs.Fields.Item("DocEntry").Value))
						{
							if (createdMors.Where(b => b.DocEntry == rs.Fields.Item("DocEntry").Value).First().U_RtgCode != rs.Fields.Item("U_RtgCode").Value)
							{
								createdMorsWithChangedRoutings.Add(createdMors.Where(b => b.DocEntry == rs.Fields.Item("DocEntry").Value).First());
							}
							else
							{
								createdMorsWithoutChangedRoutings.Add(createdMors.Where(b => b.DocEntry == rs.Fields.Item("DocEntry").Value).First());
							}
						}
						rs.MoveNext();
					}
				}
				finally{
					// Disposes the recordset even if reading a field throws.
					rs?.Dispose();
				}
				morsCount -= 100;
			}
		}
	}
}
