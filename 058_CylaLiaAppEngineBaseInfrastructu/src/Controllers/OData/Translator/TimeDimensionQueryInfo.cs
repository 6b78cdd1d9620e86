/*
 * Records, for each date column, a table alias for the time dimension table and one alias per
 * date-part column of that table. AddDateTimeForColumn fills four dictionaries together, so a
 * caller can go from a date column to its table alias, from a table alias to its columns, and from
 * a column alias back to both its table alias and the table's column name.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public class TimeDimensionQueryInfo
    {
        private Dictionary<string, string> _datesColumnsAndTableAliases = new Dictionary<string, string>();
        private Dictionary<string, string> _columnAliasColumnNames = new Dictionary<string, string>();
        private Dictionary<string, List<(string columnName, string aliasNameInTable)>> _tableAliasesWithColumns = new Dictionary<string, List<(string columnName, string aliasNameInTable)>>();
        private Dictionary<string, string> _tableAliasesForColumns = new Dictionary<string, string>();

        public bool HasTimeDimension => _datesColumnsAndTableAliases.Any();
        /// <summary>
        /// Reverse lookup that scans the values, so it throws when no date column uses this alias.
        /// </summary>
        public string DateColumnNameForTableAlias(string tableAlias) => _datesColumnsAndTableAliases.First(dt => dt.Value == tableAlias).Key;

        public List<string> TableAliases => _datesColumnsAndTableAliases.Values.ToList();

        /// <summary>
        /// Returns null when the alias is unknown.
        /// </summary>
        public List<(string columnName, string aliasNameInTable)> ColumnsForTableAlias(string tableAlias)
            => _tableAliasesWithColumns.TryGetValue(tableAlias, out var l)
                ? l
                : default;

        public Dictionary<string, string> ColumnAliases => _tableAliasesForColumns;

        public Dictionary<string, string> ColumnAliasColumnNames => _columnAliasColumnNames;

        public TimeDimensionQueryInfo(IEnumerable<string> dateColumnNames)
        {          
            AddDateTimeForColumn(dateColumnNames);
        }

        public void AddDateTimeForColumn(IEnumerable<string> dateColumnNames)
        {
            dateColumnNames?.ForEach(columnName => AddDateTimeForColumn(columnName));
        }

        public void AddDateTimeForColumn(string dateColumnName)
        {
            // Example: "DocDate" gives table alias "dt_DocDate" and column aliases such as
            // "DocDate_U_WEEK", which maps back to "U_WEEK".
            var dtAlias = $"dt_{dateColumnName}";
            // Adding the same date column twice throws here, before any of the other dictionaries
            // have changed.
            _datesColumnsAndTableAliases.Add(dateColumnName, dtAlias);
            var columns = TimeDimensionTable.Columns
                .Select(c => (columnName: c, aliasNameInTable: $"{dateColumnName}_{c}"))
                .ToList();
            _tableAliasesWithColumns.Add(dtAlias, columns);
            columns.ForEach(c =>
            {
                _tableAliasesForColumns.Add(c.aliasNameInTable, dtAlias);
                _columnAliasColumnNames.Add(c.aliasNameInTable, c.columnName);
            });
        }
    }

    public static class TimeDimensionTable
    {
        public static readonly string TableName = "@CT_AE_TIMD";
        public static readonly string KeyColumnName = "Code";

        /// <summary>
        /// Builds a new array on each access: key, name and date columns, then the seven date-part
        /// columns.
        /// </summary>
        public static string[] AllColumns => new string[] { "Code", "Name", "U_DATE" }.Concat(Columns).ToArray();

        /// <summary>
        /// The order here sets the order of the list returned by ColumnsForTableAlias.
        /// </summary>
        public static readonly string[] Columns = new string[]
        {
            "U_DAY_OF_WEEK",
            "U_DAY",
            "U_DAY_OF_YEAR",
            "U_WEEK",
            "U_MONTH",
            "U_QUARTER",
            "U_YEAR"
        };
    }
}
