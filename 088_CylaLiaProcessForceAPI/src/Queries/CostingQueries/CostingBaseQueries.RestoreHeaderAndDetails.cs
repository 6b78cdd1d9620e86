/*
 * Each method loads a stored SQL command by its resource key, runs it through a new QueryManager
 * under the caller's token, and returns the resulting recordset. The methods share no state and
 * need no call order, and only the resource-cost query binds a parameter.
 */
namespace CylaLia.ProcessForce.API.Queries.CostingQueries {

  using CylaLia.Core.DI.Database;
  using CylaLia.ProcessForce.API.Resources.Costing;

  public partial class CostingBaseQueries {

    /// <summary>
    /// The five parameterless queries return whatever rows their stored SQL selects, so changing
    /// results means editing the resource text rather than this code.
    /// </summary>
    public CTRecordset GetRestoreCoproductsData(string token) {
      var query = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetRestoreCoproductsData")};

      return query.Execute(token);
    }

    public CTRecordset GetRestoreScrapData(string token) {
      var query = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetRestoreScrapData")};

      return query.Execute(token);
    }

    public CTRecordset GetRestoreCostingDetailsData(string token) {
      var query = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetRestoreCostingDetailsData")};

      return query.Execute(token);
    }

    public CTRecordset GetRestoreHeaderData(string token) {
      var query = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetRestoreHeaderData")};

      return query.Execute(token);
    }

    public CTRecordset GetRestoreHeaderValues(string token) {
      var query = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetRestoreHeaderValues")};

      return query.Execute(token);
    }

    public CTRecordset GetCostedMorResourceCosts(string token, int documentId) {
      var query = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetCostedMorResourceCosts")};
      // The stored GetCostedMorResourceCosts text has to refer to a parameter named DocumentId for
      // this value to be used.
      query.AddParameter("DocumentId", documentId);

      return query.Execute(token);
    }
  }
}
