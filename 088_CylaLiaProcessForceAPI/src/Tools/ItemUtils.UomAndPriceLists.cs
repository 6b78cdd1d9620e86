/*
 * Reads item and price-list data through record sets. Three lookups build a QueryManager from a
 * table, result fields and where fields, then pass the token and any key values to
 * ExecuteSimpleParameters; the warehouse lookup gets its record set from CostingBaseQueries. Each
 * record set is disposed by a using block, and empty results become an empty string, "U" or an
 * empty list rather than null.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.CostingQueries;

namespace CylaLia.ProcessForce.API.Tools {
  public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils {

    public static string GetItemUoM(string token, string itemCode) {
      QueryManager query = new QueryManager();
      query.SimpleTableName = "OITM";
      query.SetSimpleResultFields(new string[] { "InvntryUom" });
      query.SetSimpleWhereFields(new string[] { "ItemCode" });

      using (var rs = query.ExecuteSimpleParameters(token, itemCode)) {
        // An unknown item yields an empty string, so callers can't tell it from an item with a
        // blank unit.
        if (rs.RecordCount == 0) return "";
        return (string)rs.Fields.Item("InvntryUom").Value;
      }
    }

    public static string GetItemProcurementMethod(string token, string itemCode) {
      QueryManager query = new QueryManager();
      query.SimpleTableName = "OITM";
      query.SetSimpleResultFields(new string[] { "PrcrmntMtd" });
      query.SetSimpleWhereFields(new string[] { "ItemCode" });
      // Any failure while running the query or reading the field is swallowed and reported as "U",
      // like a missing item.
      try {
        using (var rs = query.ExecuteSimpleParameters(token, itemCode)) {
          if (rs.RecordCount == 0) return "U";
          return (string)rs.Fields.Item("PrcrmntMtd").Value;
        }
      } catch {
        return "U";
      }
    }

    public static List<string> GetItemNonDropShipWarehouses(string token, string itemCode) {
      using (var rs = new CostingBaseQueries().GetItemNonDropShipWarehouses(token, itemCode)) {
        int rowCount = rs.RecordCount;
        if (rowCount == 0) return new List<string>();
        List<string> output = new List<string>();
        // The loop reads the current row and then advances, RecordCount times; three warehouses
        // give three reads and three moves.
        for (int i = 0; i < rowCount; i++) {
          output.Add(rs.Fields.Item("WhsCode").Value);
          rs.MoveNext();
        }

        return output;
      }
    }

    public static List<CodeDescriptionContainer> GetPriceLists(string token) {
      QueryManager query = new QueryManager();
      query.SimpleTableName = "OPLN";
      query.SetSimpleResultFields(new string[] { "ListNum", "ListName" });
      // No where fields are set, so only the token is passed and every row of the table is
      // returned.
      using (var rs = query.ExecuteSimpleParameters(token)) {
        int rowCount = rs.RecordCount;
        if (rs.RecordCount == 0) return new List<CodeDescriptionContainer>();
        List<CodeDescriptionContainer> output = new List<CodeDescriptionContainer>();
        for (int i = 0; i < rowCount; i++) {
          // ListNum is turned into text with ToString, while ListName is passed as read.
          output.Add(new CodeDescriptionContainer(rs.Fields.Item("ListNum").Value.ToString(), rs.Fields.Item("ListName").Value));
          rs.MoveNext();
        }

        return output;
      }
    }
  }
}
