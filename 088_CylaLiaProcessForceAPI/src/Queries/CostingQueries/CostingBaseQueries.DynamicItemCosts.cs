/*
 * Loads costing data by running stored query texts. Each method creates its own QueryManager,
 * fetches the command text from QueryResourceManager under a key equal to the method's own name,
 * runs it with the caller's token and returns the resulting CTRecordset. Only GetItemRolledCosts
 * binds parameters; the other four run their text as is.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
	public partial class CostingBaseQueries
	{
		public CTRecordset GetDynamicCostingRawMaterials(string token)
		{
			CTRecordset rs;

			try
			{
				// A new QueryManager per call means no command text or parameters carry over from
				// an earlier query.
				QueryManager queryManager = new QueryManager();

				// nameof yields "GetDynamicCostingRawMaterials", so the resource key follows the
				// method name, and renaming the method changes which query text is looked up.
				queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetDynamicCostingRawMaterials));

				rs = queryManager.Execute(token);
			}
			catch (Exception ex)
			{
				// The bare throw passes the same exception up with its original stack trace, so
				// callers see any lookup or execution failure unchanged.
				throw;
			}

			return rs;
		}

	    public CTRecordset GetDynamicCostingRolledCosts(string token)
	    {
	        CTRecordset rs;

	        try
	        {
	            QueryManager queryManager = new QueryManager();

	            queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetDynamicCostingRolledCosts));

	            rs = queryManager.Execute(token);
	        }
	        catch (Exception ex)
	        {
	            throw;
	        }

	        return rs;
	    }

	    public CTRecordset GetDynamicCostingDetailCosts(string token)
	    {
	        CTRecordset rs;

	        try
	        {
	            QueryManager queryManager = new QueryManager();

	            queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetDynamicCostingDetailCosts));

	            rs = queryManager.Execute(token);
	        }
	        catch (Exception ex)
	        {
	            throw;
	        }

	        return rs;
	    }

	    public CTRecordset GetDynamicCostingItems(string token)
	    {
	        CTRecordset rs;

	        try
	        {
	            QueryManager queryManager = new QueryManager();

	            queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetDynamicCostingItems));

	            rs = queryManager.Execute(token);
	        }
	        catch (Exception ex)
	        {
	            throw;
	        }

	        return rs;
	    }

	    public CTRecordset GetItemRolledCosts(string token, string itemCode, string revisionCode, string costCategoryCode)
	    {
	        CTRecordset rs;

	        try
	        {
                QueryManager queryManager = new QueryManager();

                queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetItemRolledCosts));

                // The three codes go in as named parameters, not joined into the command text.
                queryManager.AddParameter("ItemCode", itemCode);
                queryManager.AddParameter("RevisionCode", revisionCode);
                queryManager.AddParameter("CostCategoryCode", costCategoryCode);

                rs = queryManager.Execute(token);
            }
            catch (Exception ex)
	        {
	            throw;
	        }

	        return rs;
	    }
    }
}
