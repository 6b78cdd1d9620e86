/*
 * Reads per-item settings from the @CT_PF_OIDT and @CT_PF_OITX user tables. Each lookup is keyed
 * by an item or text code, and the token is passed on to QueryManager. The yield and ignore-yield
 * lookups use one-call ExecuteSimpleQuery. The two text lookups build a QueryManager, run it and
 * dispose the recordset themselves. Each text lookup returns "" when no row matches.
 */
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.ProcessForce.API.Tools
{
  public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
  {
    public partial class ItemDetails
    {
      public static double GetItemDefauldYield(string tokn, string ItemCode)
      {
        double num = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<double>(tokn, "@CT_PF_OIDT", "U_Yield", "U_ItemCode", (object) ItemCode);
        // A NaN or zero yield counts as not configured and becomes 100; for example, a stored 0
        // returns 100 and a stored 95 returns 95.
        return double.IsNaN(num) || num == 0.0 ? 100.0 : num;
      }

      public static bool IgnoreYieldForItem(string tokn, string ItemCode)
      {
        string str = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(tokn, "@CT_PF_OIDT", "U_IgnoreYield", "U_ItemCode", (object) ItemCode);
        // Only "Y", in any case, counts as true; null, empty, "N" or any other value gives false.
        return !string.IsNullOrEmpty(str) && str.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
      }

      public static string GetItemDefaultRevisionCode(string token, string itemCode)
      {
        // A null or empty code returns "" without running the revision lookup.
        if (string.IsNullOrEmpty(itemCode))
          return "";
        // The first element of the tuple from GetItemDefaultRevision is taken as the revision
        // code.
        return GetItemDefaultRevision(token, itemCode).Item1;
      }

      public static string GetItemTextName(string token, string code)
      {
        CylaLia.Core.DI.Database.QueryManager queryManager;
        CTRecordset ctRecordset;
        string recordValue;
        queryManager = new CylaLia.Core.DI.Database.QueryManager();
        queryManager.SimpleTableName = "@CT_PF_OITX";
        queryManager.SetSimpleResultFields(new string[1]
        {
          "U_TxtName"
        });
        queryManager.SetSimpleWhereFields(new string[1]
        {
          "U_TxtCode"
        });
        ctRecordset = queryManager.ExecuteSimpleParameters(token, (object) code);
        try
        {
          // Returning here still runs the finally block, so the recordset is disposed on the
          // no-match path too.
          if (ctRecordset.RecordCount == 0)
            return "";

          // Only the first field of the first row is read, so any later matching rows are ignored.
          recordValue = (string) ctRecordset.Fields.Item(0).Value;
        }
        finally
        {
          if (ctRecordset != null)
            ctRecordset.Dispose();
        }
        return recordValue;
      }

      public static string GetItemTextTableCode(string token, string code)
      {
        CylaLia.Core.DI.Database.QueryManager queryManager;
        CTRecordset ctRecordset;
        string recordValue;
        queryManager = new CylaLia.Core.DI.Database.QueryManager();
        queryManager.SimpleTableName = "@CT_PF_OITX";
        queryManager.SetSimpleResultFields(new string[1]
        {
          "Code"
        });
        queryManager.SetSimpleWhereFields(new string[1]
        {
          "U_TxtCode"
        });
        ctRecordset = queryManager.ExecuteSimpleParameters(token, (object) code);
        try
        {
          if (ctRecordset.RecordCount == 0)
            return "";

          // Same query shape as GetItemTextName, but returns the row's Code column instead of
          // U_TxtName.
          recordValue = (string)ctRecordset.Fields.Item(0).Value;
        }
        finally
        {
          if (ctRecordset != null)
            ctRecordset.Dispose();
        }
        return recordValue;
      }
    }
  }
}
