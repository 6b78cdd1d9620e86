/*
 * Runs named query texts, taken from a resource manager, against the database reached through a
 * caller token, to get component and bill-of-materials rows for obsolete revisions. The two
 * collection methods copy every row into ComponentDefinition objects and dispose the recordset
 * before returning. The two recordset methods hand the open result to the caller. Each call builds
 * its own QueryManager, so the methods share no state.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using ItemDetailsQueryResourceManager = CylaLia.ProcessForce.API.Resources.ItemDetails.QueryResourceManager;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
  public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
  {
    public IReadOnlyCollection<Models.ComponentDefinition> GetObsoleteComponentsForBom(string Token, string itemCode)
    {
      QueryManager QueryManager = new QueryManager();
      QueryManager.CommandText = ItemDetailsQueryResourceManager.GetResurce("GetObsoleteComponentsForBom");
      QueryManager.AddParameter("ItemCode", itemCode);

      var result = new List<Models.ComponentDefinition>();
      using (var recordSet = QueryManager.Execute(Token))
      {
        // Reads exactly RecordCount rows. MoveNext after each add is what advances the cursor;
        // without it every entry would repeat the first row. A query with no rows yields an empty
        // list.
        for (int recordId = 0; recordId < recordSet.RecordCount; recordId++)
        {
          // ParentItemCode is not filled here, so it keeps its default value.
          var comp = new Models.ComponentDefinition
          {
            ParentRevision = recordSet.Fields.Item("U_Revision").Value,
            ComponentItemCode = recordSet.Fields.Item("ComponentItemCode").Value,
            ComponentRevision = recordSet.Fields.Item("ComponentRevision").Value,
          };
          result.Add(comp);
          recordSet.MoveNext();
        }
      }
      return result;
    }
    public IReadOnlyCollection<Models.ComponentDefinition> GetActiveBomRevisionsByCOmponentItemCode(string Token, string componentItemCode)
    {
      QueryManager QueryManager = new QueryManager();
      QueryManager.CommandText = ItemDetailsQueryResourceManager.GetResurce("GetActiveBomRevisionsByCOmponentItemCode");
      // The component code is bound under the parameter name ItemCode, which is the name the
      // resource query text must use.
      QueryManager.AddParameter("ItemCode", componentItemCode);

      var result = new List<Models.ComponentDefinition>();
      using (var recordSet = QueryManager.Execute(Token))
      {
        for (int recordId = 0; recordId < recordSet.RecordCount; recordId++)
        {
          var comp = new Models.ComponentDefinition
          {
            ParentItemCode = recordSet.Fields.Item("U_ItemCode").Value,
            ParentRevision = recordSet.Fields.Item("U_Revision").Value,
            ComponentItemCode = recordSet.Fields.Item("ComponentItemCode").Value,
            ComponentRevision = recordSet.Fields.Item("ComponentRevision").Value,
          };
          result.Add(comp);
          recordSet.MoveNext();
        }
      }
      return result;
    }
    public CTRecordset GetManufacturingOrdersForObsoleteRevisions(string token)
    {
      QueryManager QueryManager = new QueryManager();
      QueryManager.CommandText = ItemDetailsQueryResourceManager.GetResurce("GetManufacturingOrdersForObsoleteRevisions");
      // The recordset is returned open, so the caller owns it and must dispose it.
      return QueryManager.Execute(token);
    }
    public CTRecordset GetBillOfMaterialsForObsoleteRevisions(string token)
    {
      QueryManager QueryManager = new QueryManager();
      QueryManager.CommandText = ItemDetailsQueryResourceManager.GetResurce("GetBillOfMaterialsForObsoleteRevisions");
      return QueryManager.Execute(token);
    }
  }
}
