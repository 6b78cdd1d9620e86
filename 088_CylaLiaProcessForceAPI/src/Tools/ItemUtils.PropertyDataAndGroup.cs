/*
 * Looks up property and item group records in user tables by code, using a QueryManager that is
 * given a table, where fields and result fields, then run with a token and a parameter value. All
 * three methods dispose the returned recordset in a finally block, so it is disposed on early
 * returns as well. GetPropertyData builds a dictionary from one row per property. The two group
 * methods return the first column of the first matching row, or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
  public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
  {
    public partial class ItemDetails
    {
      /// <summary>
      /// Maps each property code to (name, unit of measure, create date text, update date text). An
      /// empty input returns an empty map without querying, and a null input throws from Any.
      /// </summary>
      public static Dictionary<string,Tuple<string,string,string,string>> GetPropertyData(string token,IEnumerable<string> codes)
      {
        var ret = new Dictionary<string, Tuple<string, string, string, string>>();
        if (codes.Any() == false)
          return ret;
        var qm = new QueryManager();
        qm.SimpleTableName = "@CT_PF_OIPR";
        
        qm.SetSimpleWhereFields(new string[] { "U_PrpCode" });
        qm.SetSimpleResultFields(new string[] { "U_PrpCode", "U_PrpName", "U_UoM", "CreateDate", "UpdateDate" });
        // Codes are deduplicated before the parameter value is built, so ["A","A","B"] passes only
        // A and B.
        var recordset = qm.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(codes.Distinct()));
        
        try
        {
          var count = recordset.RecordCount;
          if (count == 0)
            return ret;
          for (int i = 0; i < count; i++)
          {


            // Add throws if the results repeat a property code. MoveNext advances the cursor so
            // that each pass reads the next row.
            ret.Add(recordset.Fields.Item("U_PrpCode").Value, Tuple.Create(recordset.Fields.Item("U_PrpName").Value, recordset.Fields.Item("U_UoM").Value,recordset.Fields.Item("CreateDate").Value.ToString(), recordset.Fields.Item("UpdateDate").Value.ToString()));
            recordset.MoveNext();
          }
        }
        finally
        {
          if (recordset != null)
          {
            // This also runs on the early return when no rows come back.
            recordset.Dispose();


          }          
        }
        
        return ret;        
      }
      /// <summary>
      /// Returns the Code of the group whose U_GrpCode matches. No row, or a null or empty value,
      /// gives an empty string.
      /// </summary>
      public static string GetItemGroupTableCode(string token,string code)
      {
        var qm = new QueryManager();
        qm.SimpleTableName = "@CT_PF_OIGR";
        qm.SetSimpleResultFields(new string[] { "Code" });
        qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });
        var recordset = qm.ExecuteSimpleParameters(token, code);
        
        try
        {
          if (recordset.RecordCount == 0)
            return "";
          // Only the first row's single result column is read, even if several rows match.
          string tmp= recordset.Fields.Item(0).Value;
          return (String.IsNullOrEmpty(tmp))?String.Empty : tmp+"";

        }
        finally
        {
          if (recordset != null)
          {
            recordset.Dispose();


          }
        }
        
      }

      /// <summary>
      /// Same lookup as GetItemGroupTableCode, but it returns U_GrpName.
      /// </summary>
      public static string GetItemGroupName(string token, string code)
      {
        var qm = new QueryManager();
        qm.SimpleTableName = "@CT_PF_OIGR";
        qm.SetSimpleResultFields(new string[] { "U_GrpName" });
        qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });
        var recordset = qm.ExecuteSimpleParameters(token, code);

        try
        {
          if (recordset.RecordCount == 0)
            return "";
          string tmp = recordset.Fields.Item(0).Value;
          return (String.IsNullOrEmpty(tmp)) ? String.Empty : tmp + "";

        }
        finally
        {
          if (recordset != null)
          {
            recordset.Dispose();


          }
        }

      }
    }
  }
}
