/*
 * Runs named SQL texts from a resource store against the database reached through the token: each
 * call builds its own QueryManager, binds parameters and executes. Three methods copy the first
 * column of each returned row into a list of ints. The fourth returns the open recordset itself.
 * Sets of ids or item codes are bound as one parameter built by GenerateSqlInStatment.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.Queries.SystemQueries
{
  internal partial class SystemQueries : ISystemQueries
  {
    public List<int> PickOrdersNotToClose(string Token, int MorEntry, IEnumerable<int> PorDocEntry)
    {
      List<int> resualt = new List<int>();
      // An empty id set returns an empty list without building or running a query.
      if (!PorDocEntry.Any())
        return resualt;

      QueryManager queryManager = new QueryManager();
      queryManager.CommandText = QueryResourceManager.GetResurce("PickOrdersNotToClose");
      queryManager.AddParameter("MorEntry", MorEntry);
      queryManager.AddParameter("PorDocEntry", QueryManager.GenerateSqlInStatment(PorDocEntry));

      // The using block disposes the recordset once all rows have been read.
      using (CTRecordset ctRecord = queryManager.Execute(Token))
      {
        // Each pass takes column 0 of the current row, then MoveNext advances the cursor; without
        // MoveNext, EoF never turns true and the loop would not end.
        while (!ctRecord.EoF)
        {
          resualt.Add(ctRecord.Fields.Item(0).Value);
          ctRecord.MoveNext();
        }
      }

      return resualt;
    }

    public List<int> PickReceiptNotToClose(string Token, int MorEntry, IEnumerable<int> PorDocEntry)
    {
      List<int> resualt = new List<int>();
      // Same early return as the pick-order query: no ids means no database call.
      if (!PorDocEntry.Any())
        return resualt;

      QueryManager queryManager = new QueryManager();
      queryManager.CommandText = QueryResourceManager.GetResurce("PickReceiptNotToClose");
      queryManager.AddParameter("MorEntry", MorEntry);
      queryManager.AddParameter("PorDocEntry", QueryManager.GenerateSqlInStatment(PorDocEntry));

      using (CTRecordset ctRecord = queryManager.Execute(Token))
      {
        while (!ctRecord.EoF)
        {
          resualt.Add(ctRecord.Fields.Item(0).Value);
          ctRecord.MoveNext();
        }
      }

      return resualt;
    }

    public List<int> GetOpenSalesOrderForItems(string Token, IEnumerable<string> Items)
    {
      List<int> resualt = new List<int>();

      QueryManager queryManager = new QueryManager();
      queryManager.CommandText = Resources.QueryResourceManager.GetResurce("GetOpenSalesOrderForItems");
      // Unlike the two pick queries, there is no empty check here, so an empty Items sequence is
      // still sent to the query.
      queryManager.AddParameter("Items", QueryManager.GenerateSqlInStatment(Items));

      using (CTRecordset ctRecord = queryManager.Execute(Token))
      {
        while (!ctRecord.EoF)
        {
          resualt.Add(ctRecord.Fields.Item(0).Value);
          ctRecord.MoveNext();
        }
      }

      return resualt;
    }

    public CTRecordset GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode)
    {
      var queryManager = new QueryManager();
      string str = QueryResourceManager.GetResurce("GetProductionAccounts");
      queryManager.CommandText = str;
      queryManager.AddParameter("ParentItemCode", ParentItemCode);
      queryManager.AddParameter("ParentWhsCode", ParentWhsCode);
      queryManager.AddParameter("ComponentItemCode", ComponentItemCode);
      queryManager.AddParameter("ComponentWhsCode", ComponentWhsCode);
      // The recordset is returned undisposed, so the caller owns it and must dispose it.
      return queryManager.Execute(Token);
    }
  }
}
