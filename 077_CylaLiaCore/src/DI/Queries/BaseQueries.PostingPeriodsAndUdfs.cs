/*
 * Checks dates against stored posting-period queries and builds query text from stored resources.
 * Each PostingPeriod method loads its named command, binds the date as "date" and returns whether
 * any row came back. GetWhsForItems only formats text, while GetCommonUDFs formats then executes.
 */
using System;
using CylaLia.Core.Resources;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core.DI.Queries
{
  public partial class BaseQueries
  {
    public bool PostingPeriodDueDate(string Token, DateTime date)
    {
      var q = new QueryManager();
      string s = QueryResourceManager.GetResurce("PostingPeriodDueDate");
      q.CommandText = s;
      q.AddParameter("date", date);
      // No rows gives false, and the recordset is disposed before returning.
      using (var r = q.Execute(Token))
        return r.RecordCount > 0;
    }

    public bool PostingPeriodDocDate(string Token, DateTime date)
    {
      var q = new QueryManager();
      string s = QueryResourceManager.GetResurce("PostingPeriodDocDate");
      q.CommandText = s;
      q.AddParameter("date", date);
      using (var r = q.Execute(Token))
        return r.RecordCount > 0;
    }

    public bool PostingPeriodPeriodDate(string Token, DateTime date)
    {
      var q = new QueryManager();
      string s = QueryResourceManager.GetResurce("PostingPeriodPeriodDate");
      q.CommandText = s;
      q.AddParameter("date", date);
      using (var r = q.Execute(Token))
        return r.RecordCount > 0;
    }

    public string GetWhsForItems(string Token, string itemCodes)
    {
      string s = QueryResourceManager.GetResurce("GetWhsForItems");
      // The item codes are placed at {0} of the resource text, and nothing is executed here.
      string result = string.Format(s, itemCodes);
      return result;
    }

    public CTRecordset GetCommonUDFs(string token, string baseTable, string toCopyTable, string listOFUdfsNames)
    {
      var q = new QueryManager();
      // The name list is formatted into the text while both table names are bound parameters.
      q.CommandText = string.Format(QueryResourceManager.GetResurce("GetCommonUDFs"), listOFUdfsNames);
      q.AddParameter("BaseTable", baseTable);
      q.AddParameter("ToCopyTable", toCopyTable);
      // The recordset is not disposed here, so the caller owns it.
      return q.Execute(token);
    }
  }
}
