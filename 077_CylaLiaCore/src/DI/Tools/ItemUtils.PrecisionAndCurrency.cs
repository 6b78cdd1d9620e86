/*
 * Static item helpers that read single values from the database through QueryManager and keep some
 * results in static caches. The two dictionary properties are created on first read and carry an
 * UpdateDictionary attribute holding a count and a query template. The lookup methods each query
 * one table, read the first field of the first row, fall back to a default when no row comes back,
 * and then release the recordset.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using CylaLia.Core.DI.Setup.Attributes;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {

        [UpdateDictionary(10000,"Select \"ItemCode\" ,\"ItemName\" from \"oitm\" where \"ItemCode\" in ({0})")]
        public static ConcurrentDictionary<string, string> ItemNames
        {
            get
            {
                // The dictionary is created when first read, so a getter never returns null;
                // assigning null through the setter makes the next read start a new, empty
                // dictionary.
                if (_itemNames == null)
                    _itemNames = new ConcurrentDictionary<string, string>();

                return _itemNames;
            }
            set { _itemNames = value; }

        }


        [UpdateDictionary(10000, "Select \"InvntryUom\" from \"OITM\" where \"ItemCode\"=N'{0}'")]
        public static ConcurrentDictionary<string, string> InventoryUOM
        {
            get
            {
                if (inventoryUomCache == null)
                    inventoryUomCache = new ConcurrentDictionary<string, string>();

                return inventoryUomCache;
            }
            set { inventoryUomCache = value; }
        }

        public static bool CanAutoCalcRatio(string Token)
        {
            // This queries the database on every call and only records the result in the shared
            // field; only "Y", in any letter case, counts as enabled.
            _autoCalcRatio = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_AutoCalcRatio").Equals("Y", System.StringComparison.InvariantCultureIgnoreCase) ? 1 : 0;
            return _autoCalcRatio > 0;
        }

        public static decimal FloorValueToPrecision(decimal value, int precision)
        {
            // Scaling, flooring and unscaling truncates toward negative infinity: with precision
            // 2, 3.14159 becomes 314.159, then 314, then 3.14, while -3.141 becomes -3.15.
            decimal temp = (decimal)Math.Pow(10d, precision);
            return Math.Floor(value * temp) / temp;
        }

        public static double GetPurchaseBoxQty(string token, string itemCode)
        {
            QueryManager Qm = new QueryManager();
            Qm.SimpleTableName = "OITM";
            Qm.SetSimpleResultFields(new string[] { "NumInBuy" });
            Qm.SetSimpleWhereFields(new string[] { "ItemCode" });
            Qm.ExecuteSimpleParameters(token, new object[] { itemCode });
            // If no item row matches, the result is 1.
            double Result = 1;
            if (Qm.RecordSet.RecordCount == 0)
            {
                Result = 1;
            }
            else
                Result = Qm.RecordSet.Fields.Item(0).Value;
            Qm.RecordSet.CleanMemory();
            return Result;
        }

        public static string GetOldValueFromDataBase(string token, string Code, string TableName, string FieldName)
        {
            QueryManager Qm = new QueryManager();
            Qm.SimpleTableName = TableName;
            Qm.SetSimpleResultFields(new string[] { FieldName });
            Qm.SetSimpleWhereFields(new string[] { "Code" });
            Qm.ExecuteSimpleParameters(token, new object[] { Code });
            // If no row has this Code, the result is an empty string.
            string Result = string.Empty;
            if (Qm.RecordSet.RecordCount == 0)
            {
                Result = string.Empty;
            }
            else
                Result = Qm.RecordSet.Fields.Item(0).Value;
            Qm.RecordSet.CleanMemory();
            return Result;
        }

        public static string GetLocalCurrency(string Token)
        {
            // The currency is cached after the first read; an empty result is not kept, so the
            // next call queries again.
            if (string.IsNullOrEmpty(_localCurrency))
            {
                try
                {
                    Database.CTRecordset rs = Query.Queries.GetLocalCurrency(Token);
                    _localCurrency = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                }
                finally
                { }
            }
            return _localCurrency;
        }
    }
}
