/*
 * Runs named SQL resources through QueryManager under the caller's token: one lookup returns a
 * group name, and the other methods run update calls whose recordsets are disposed unread. Each
 * method builds a fresh QueryManager, loads CommandText from QueryResourceManager by key, adds
 * parameters and executes; an optional item code picks between all-items and single-item work.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
        public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
	{
		public string GetGroupGroupName(string Token, string grpCode)
		{
			try
			{
				QueryManager qm = new QueryManager
				{
					CommandText = QueryResourceManager.GetResurce("GetGroupGroupName")
				};
				qm.AddParameter("grpCode", grpCode);

				using (CTRecordset recordset = qm.Execute(Token))
				{
					// With no rows the method returns null instead of reading a field; otherwise
					// it returns the GrpName value of the current row.
					if (recordset.RecordCount == 0)
						return null;

					return recordset.Fields.Item("GrpName").Value;
				}
			}
			catch
			{
				throw;
			}
		}

		public void UpdateItemDetailsRestoreHeader(string Token)
		{
			try
			{
				QueryManager qm = new QueryManager
				{
					CommandText = QueryResourceManager.GetResurce("CallUpdateItemDetailsRestoreHeaderFromHistory")
				};
				using (var recordSet = qm.Execute(Token))
				{

				}
			}
			catch
			{
				throw;
			}
		}

		public void UpdateInventoryLines(string Token, String itemCode = null)
		{
			try
			{
				QueryManager qm = new QueryManager();
				// A null itemCode runs the all-items resource; a code selects the specific
				// resource, and only that one gets an ItemCode parameter.
				if (itemCode == null)
				    qm.CommandText = QueryResourceManager.GetResurce("CallUpdateItemDetailsInventoryLinesAll");
				else
				{
					qm.CommandText = QueryResourceManager.GetResurce("CallUpdateItemDetailsInventoryLinesSpecific");
					qm.AddParameter("ItemCode", itemCode);
				}

				using (var recordSet = qm.Execute(Token))
				{

				}
			}
			catch
			{
				throw;
			}
		}

		public void UpdatePlanningData(String Token)
		{
			try
			{
				QueryManager qm = new QueryManager
				{
					CommandText = QueryResourceManager.GetResurce("UpdatePlanningData")
				};
				using (var recordSet = qm.Execute(Token))
				{

				}
			}
			catch
			{
				throw;
			}
		}

		public void UpdateItemRevisionObjectTable(String Token, String itemCode = null)
		{
			try
			{
				int Switch;
				// One resource serves both cases: Switch 2 with the literal text "null" as
				// ItemCode when no code is given, Switch 1 with the real code otherwise.
				if (itemCode == null) {
				    Switch = 2;
				    itemCode = "null";
				}
				else
				    Switch = 1;

				QueryManager qm = new QueryManager
				{
					CommandText = QueryResourceManager.GetResurce("UpdateItemRevisionObjectTable")
				};
				qm.AddParameter("Switch", Switch);
				qm.AddParameter("ItemCode", itemCode);
				using (var recordSet = qm.Execute(Token))
				{

				}
			}
			catch
			{
				throw;
			}
		}
    }
}
