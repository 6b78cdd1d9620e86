/*
 * Fetches manufacturing-order and recommendation data by loading named query text from
 * QueryResourceManager, binding parameters on a new QueryManager and running it with the caller's
 * Token. Four methods take a list of integers, convert it with GenerateSqlInStatment and bind the
 * result as the single "collection" parameter, while the recommendation lookup binds one string as
 * "Code". Each call builds its own QueryManager, so the methods share no state and can be called
 * in any order, and each returns the CTRecordset produced by Execute.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;
using static CylaLia.Core.DI.Database.QueryManager;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
  [ExcludeFromCodeCoverage]
  public partial class MRPBaseQueries : IMRPQueries
  {
    [Log]
    public CTRecordset GetParentSourceOrderRecommendations(string Token, string recommendationCode)
    {
      CTRecordset set = null;
      // Exceptions are rethrown unchanged, so nothing is returned
      // when Execute fails; LogOnFailureAspect records the failure.
      try
      {
        // The resource key is a string literal equal to the method name, so renaming the method
        // does not change which query text is loaded.
        QueryManager q = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetParentSourceOrderRecommendations") };
        q.AddParameter("Code", recommendationCode);
        set = q.Execute(Token);
      }
      catch
      {
        throw;
      }
      return set;
    }
    [Log]
    public CTRecordset GetManufacturingOrdersHeaders(string Token, System.Collections.Generic.List<int> collection)
    {
      CTRecordset set = null;
      try
      {
        QueryManager q = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrdersHeaders") };
       // The list is not bound element by element: GenerateSqlInStatment turns the whole list into
       // one Instentment value, which goes in as the single "collection" parameter.
       Instentment inStatment = GenerateSqlInStatment<int>(collection);
        q.AddParameter("collection", inStatment);
        set = q.Execute(Token);
      }
      catch
      {
        throw;
      }
      return set;
    }
    [Log]
    public CTRecordset GetManufacturingOrdersScraps(string Token, System.Collections.Generic.List<int> collection)
    {
      CTRecordset set = null;
      try
      {
        // This follows the headers query exactly and differs only in the resource key that is
        // loaded.
        QueryManager q = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrdersScraps") };
        Instentment inStatment = GenerateSqlInStatment<int>(collection);
        q.AddParameter("collection", inStatment);
        set = q.Execute(Token);
      }
      catch
      {
        throw;
      }
      return set;
    }

    [Log]
    public CTRecordset GetManufacturingOrdersCoproducts(string Token, System.Collections.Generic.List<int> collection)
    {
      CTRecordset set = null;
      try
      {
        // Only the resource key differs from the scraps query, so the same list can be passed to
        // each of these queries.
        QueryManager q = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrdersCoproducts") };
        Instentment inStatment = GenerateSqlInStatment<int>(collection);
        q.AddParameter("collection", inStatment);
        set = q.Execute(Token);
      }
      catch
      {
        throw;
      }
      return set;
    }
    [Log]
    public CTRecordset GetManufacturingOrdersItems(string Token, System.Collections.Generic.List<int> collection)
    {
      CTRecordset set = null;
      try
      {
        // As in the other list queries, the parameter name "collection" is a plain literal and has
        // to match the name in the loaded query text.
        QueryManager q = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrdersItems") };
        Instentment inStatment = GenerateSqlInStatment<int>(collection);
        q.AddParameter("collection", inStatment);
        set = q.Execute(Token);
      }
      catch
      {
        throw;
      }
      return set;
    }
  }
}
