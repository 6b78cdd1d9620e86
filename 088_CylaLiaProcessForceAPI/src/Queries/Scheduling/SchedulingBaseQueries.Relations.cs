/*
 * Each method loads a named SQL text from QueryResourceManager into a new QueryManager, binds its
 * inputs, and runs it under the caller's token, returning the CTRecordset.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using NLog;
using System.Collections.Generic;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
  public partial class SchedulingBaseQueries
  {
    public CTRecordset GetInfiniteFieldOfResources(string Token, List<string> resources)
    {
      var qm = new QueryManager();
      qm.CommandText = QueryResourceManager.GetResurce("GetInfiniteFieldOfResources");
      // The resource codes are turned into one IN-list value by GenerateSqlInStatment and bound as
      // a single parameter.
      qm.AddParameter("rscCodes", QueryManager.GenerateSqlInStatment(resources));
      return qm.Execute(Token);
    }

    public CTRecordset GetAllAlternativeResourcesDirectAccess(string Token, DbConnection connection, string tempTableName)
    {
      var qm = new QueryManager();
      qm.CommandText = QueryResourceManager.GetResurce("GetAllAlternativeResourcesDirectAccess");
      // Every @tempTable occurrence becomes a quoted identifier prefixed with "#", with embedded
      // double quotes doubled; for example a"b becomes "#a""b", and a null name gives "#".
      qm.CommandText = qm.CommandText.Replace("@tempTable", $"\"#{tempTableName?.Replace("\"", "\"\"")}\"");
      // The query runs on the caller's connection, where the temp table named above is expected to
      // exist.
      qm.SetConnection(connection);
      return qm.Execute(Token);
    }

    public CTRecordset GetExtendedRelations(string Token, string docEntry)
    {
      var qm = new QueryManager();
      qm.CommandText = QueryResourceManager.GetResurce("GetExtendedRelations");
      qm.AddParameter("docEntry", docEntry);
      return qm.Execute(Token);
    }
    
    public CTRecordset GetAllRelations(string Token, int docEntry)
    {
      var qm = new QueryManager();
      qm.CommandText = QueryResourceManager.GetResurce("GetAllRelations");
      qm.AddParameter("docEntry", docEntry);
      return qm.Execute(Token);
    }

    public CTRecordset GetAllRelationsBulk(string Token, List<int> docEntry)
    {
      var qm = new QueryManager();
      qm.CommandText = QueryResourceManager.GetResurce("GetAllRelationsBulk");
      // All document entries go into one IN-list value, so a single execution fetches relations
      // for the whole batch.
      qm.AddParameter("docEntry", QueryManager.GenerateSqlInStatment(docEntry));
      return qm.Execute(Token);
    }


  }
}
