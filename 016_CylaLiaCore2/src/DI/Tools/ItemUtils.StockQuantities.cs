/*
 * Reads stock quantities for an item through QueryManager: the total on-hand figure from OITM, and
 * the on-hand or committed figure for one warehouse from OITW. Each lookup names one table, one
 * result field and its filter fields, passes the token and filter values, reads one value and then
 * releases the recordset with CleanMemory. Public methods rethrow any failure as a plain Exception
 * that keeps the original as its inner exception.
 */
using System;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Wyświetla ilość dostępną w magazynach w jednostce magazynowej
        /// </summary>
        public static double GetItemOnHandAll(string token, string itemCode)
        {
          // Any failure is rethrown as a base Exception with the same message, so callers catching
          // a specific type must look at InnerException.
          try
          {
            double value = GetItemOnHandAllFromDB(token, itemCode);
            return value;
          }
          catch (Exception ex)
          {

            throw new Exception(ex.Message,ex);
          }
        }
        private static double GetItemOnHandAllFromDB(string token, string itemCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields(new string[1]
            {
        "OnHand"
            });
            queryManager.SetSimpleWhereFields(new string[1]
            {
        "ItemCode"
            });
            // Values after the token fill the where fields by position, so itemCode goes to
            // ItemCode.
            CTRecordset ctRecordset = queryManager.ExecuteSimpleParameters(token, itemCode);
            double num = (double)ctRecordset.Fields.Item("OnHand").Value;
            // The value is copied into num before CleanMemory releases the recordset.
            ctRecordset.CleanMemory();
            return num;
        }
        public static double GetItemOnHand(string token, string itemCode, string warehouseCode)
        {
          try
          {
            double num = 0.0;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITW";
            queryManager.SetSimpleResultFields(new string[1]
            {
        "OnHand"
            });
            queryManager.SetSimpleWhereFields(new string[2]
            {
        "ItemCode",
        "WhsCode"
            });
            // itemCode and warehouseCode must follow the where-field order: ItemCode first, then
            // WhsCode.
            CTRecordset ctRecordset = queryManager.ExecuteSimpleParameters(token, itemCode, warehouseCode);
            // With no row for this item and warehouse the result stays 0.0 instead of failing; the
            // single result field is read at index 0.
            if (ctRecordset.RecordCount > 0)
              num = ctRecordset.Fields.Item(0).Value;
            ctRecordset.CleanMemory();
            return num;
          }
          catch (Exception ex)
          {

            throw new Exception(ex.Message, ex);
          }
        }

        /// <summary>
        /// Works like GetItemOnHand but reads IsCommited, and a missing row also gives 0.
        /// </summary>
        public static double GetItemCommitedWhs(string token, string itemCode, string warehouseCode)
        {
           try
           {
            double num = 0;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITW";
            queryManager.SetSimpleResultFields(new string[1]
            {
        "IsCommited"
            });
            queryManager.SetSimpleWhereFields(new string[2]
            {
        "ItemCode",
        "WhsCode"
            });
            CTRecordset ctRecordset = queryManager.ExecuteSimpleParameters(token, itemCode, warehouseCode);
            if (ctRecordset.RecordCount > 0)
              num = ctRecordset.Fields.Item(0).Value;
            ctRecordset.CleanMemory();
            return num;
           }
           catch (Exception ex)
           {

            throw new Exception(ex.Message,ex);
           }
        }
        /// <summary>
        /// Wyświetla ilość zarezerowaną we wszystkich magazynach
        /// </summary>
        public static double GetItemCommitedAll(string token, string itemCode)
        {
           try
            {
            // The wrapper only rethrows what GetItemCommitedAllFromDB throws.
            double value = GetItemCommitedAllFromDB(token, itemCode);
            return value;
            }
            catch (Exception ex)
            {

            throw new Exception(ex.Message, ex);
            }
        }
        
    }
}
