/*
 * Provides static database lookups used by item code: one field's old value, read from a table by
 * its Code, and the local currency, which is queried once and then cached. It also exposes two
 * lazily created concurrent dictionaries of item names and inventory units, each tagged with a
 * number and a SQL template.
 */
using System;
using System.CodeDom;
using System.Collections.Concurrent;
using System.Linq;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using CylaLia.Core2.DI.Setup.Attributes;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        #region OldValue
        /// <summary>
        /// Builds a one-field query filtered on the Code column, then returns the first field of
        /// the first row, or an empty string when no row matches.
        /// </summary>
        [Log]
        public static String GetOldValueFromDataBase(string token, string Code, string TableName, string FieldName)
        {
            var query = new QueryManager();
            query.SimpleTableName = TableName;
            query.SetSimpleResultFields(new string[1] { FieldName });
            query.SetSimpleWhereFields(new string[1] { "Code" });
            query.ExecuteSimpleParameters(token, Code);
            var result = string.Empty;
            if (query.RecordSet.RecordCount == 0)
                result = string.Empty;
            else
                result = query.RecordSet.Fields.Item(0).Value;

            query.RecordSet.CleanMemory();

            return result;
        }
        #endregion

        #region Lokalna waluta - LocalCurrency

        [Log]
        public static string GetLocalCurrency(string Token)
        {
            // The query runs again on every call while the cached value is null or empty.
            if (string.IsNullOrEmpty(_localCurrency))
            {
                var rs = Query.Queries.GetLocalCurrency(Token);
                _localCurrency = rs.Fields.Item(0).Value;
                rs.CleanMemory();
            }
            return _localCurrency;
        }

        #endregion

        /// <summary>
        /// The getter creates the dictionary on first access, so assigning null through the setter
        /// yields a fresh empty dictionary on the next get.
        /// </summary>
        [CylaLia.Core2.DI.Setup.Attributes.UpdateDictionary(10000, "Select \"ItemCode\" ,\"ItemName\" from \"oitm\" where \"ItemCode\" in ({0})")]
        public static ConcurrentDictionary<string, string> ItemNames { get { if (_itemNames == null) _itemNames = new ConcurrentDictionary<string, string>(); return _itemNames; } set { _itemNames = value; } }

        /// <summary>
        /// Unlike the ItemNames template's list of codes, this template takes a single item code.
        /// </summary>
        [CylaLia.Core2.DI.Setup.Attributes.UpdateDictionary(10000, "Select \"InvntryUom\" from \"OITM\" where \"ItemCode\"=N'{0}'")]
        public static ConcurrentDictionary<string, string> InventoryUOM { get { if (_IUOM == null) _IUOM = new ConcurrentDictionary<string, string>(); return _IUOM; } set { _IUOM = value; } }
    }
}
