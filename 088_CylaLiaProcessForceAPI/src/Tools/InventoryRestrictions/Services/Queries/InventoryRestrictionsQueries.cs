/*
 * Runs three database lookups. Each one loads a stored SQL text from
 * InventoryRestrictionsQueriesResources into a new QueryManager, binds the caller's list of bin
 * entries or item codes as one parameter, and executes it under the caller's token. The raw
 * CTRecordset is returned unchanged, so reading its columns is left to the caller.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services.Queries.Resources;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services.Queries
{
  /// <summary>
  /// PostSharp's Log aspect with the detailed profile adds logging to the methods of this class.
  /// </summary>
  [Log("detailed")]
  internal class InventoryRestrictionsQueries
  {
    internal static CTRecordset GetBinLocationQuantities(string Token, IEnumerable<int> binLocations)
    {
      var queryManager = new QueryManager
      {
        CommandText = InventoryRestrictionsQueriesResources.SelectBinLocationQuantities
      };
      // The whole list of bins passes through GenerateSqlInStatment and is bound as one BinAbs
      // value, not as one parameter per bin.
      queryManager.AddParameter("BinAbs",
       QueryManager.GenerateSqlInStatment(binLocations));
      var recordSet = queryManager.Execute(Token);
      return recordSet;
    }

    internal static CTRecordset GetBinLocationRestrictions(string Token, IEnumerable<int> binLocations)
    {
      var queryManager = new QueryManager
      {
        CommandText = InventoryRestrictionsQueriesResources.SelectBinLocationRestrictions
      };
      queryManager.AddParameter("BinAbs", QueryManager.GenerateSqlInStatment(binLocations));
      var recordSet = queryManager.Execute(Token);
      return recordSet;
    }

    internal static CTRecordset GetGroupAndUoMData(string Token, IEnumerable<string> itemCodes)
    {
      var queryManager = new QueryManager
      {
        CommandText = InventoryRestrictionsQueriesResources.SelectGroupAndUoMData
      };
      // Item codes go through the same helper as the bin numbers above, but as strings rather than
      // ints.
      queryManager.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
      var recordSet = queryManager.Execute(Token);

      return recordSet;
    }
  }
}
