/*
 * Builds and runs single-table SELECT queries for QueryManager. Callers set a table name, result
 * columns and optional WHERE columns. ExecuteSimpleParameters then stores the values as
 * Par1..ParN, PrepareQueryForSimpleQuery writes CommandText with quoted identifiers and one @ParN
 * placeholder per WHERE column, and Execute runs it. The static ExecuteSimpleQuery overloads wrap
 * this sequence to fetch one value converted to T. A direct connection and a transaction can be
 * stored beforehand; both are handed to the recordset on every Execute.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using NLog;

namespace CylaLia.Core.DI.Database
{
    public partial class QueryManager
    {
        #region "DataBase Direct Set Connection"
        /// <summary>
        /// Assigned to the recordset's DbConnection on every Execute; stays null unless
        /// SetConnection was called.
        /// </summary>
        private System.Data.Common.DbConnection internal_Connection = null;

        /// <summary>
        /// True when the recordset from the last Execute is the SQL or mock kind; before any
        /// Execute, RecordSet is null and this is false.
        /// </summary>
        public bool IsSQLRecordset => RecordSet is SQL.SQLRecordset || RecordSet is Mock.MockRecordset;
        public System.Data.Common.DbConnection DataBaseDirectConnection => internal_Connection;

        public void SetConnection(System.Data.Common.DbConnection conn)
        {
            internal_Connection = conn;
        }
        #endregion

        #region "Simple Query ( only one table )"
        private bool addDistinct = false;

        /// <summary>
        /// When set, GetSQLCaseSensitive wraps each WHERE column and its placeholder in CAST(... AS
        /// VARBINARY(250)), so the comparison is made on raw bytes.
        /// </summary>
        private bool caseSensitive = false;


        public bool Distinct
        {
            get => addDistinct;

            set => addDistinct = value;
        }

        public bool CaseSensitive
        {
            get => caseSensitive;

            set => caseSensitive = value;
        }

        /// <summary>
        /// Required by PrepareQueryForSimpleQuery, which throws TableNameMissingException when it
        /// is null or empty. It is quoted as one identifier, so a dotted name like a.b becomes
        /// "a.b" rather than two parts.
        /// </summary>
        public string SimpleTableName { get; set; }

        #endregion

        #region "Transaction"
        /// <summary>
        /// Passed to the recordset's SetTransaction on every Execute and kept for later executions
        /// until it is replaced.
        /// </summary>
        private System.Data.Common.DbTransaction _transaction;
        public void SetTransaction(System.Data.Common.DbTransaction transaction)
        {
            _transaction = transaction;
        }
        #endregion

        #region "Simple Select"
        public string[] SimpleReultFields { get; set; }

        public string[] SimpleWhereFields { get; set; }

        public class Instentment
        {
            public string Value;
        }

        /// <summary>
        /// Each item is rendered by Parameters.ParseParameter and prefixed with a comma, then the
        /// first comma is removed, so three items give "a,b,c" in their rendered form. An empty
        /// sequence gives an empty Value.
        /// </summary>
        public static Instentment GenerateSqlInStatment<T>(IEnumerable<T> list)
        {
            Instentment ret = new Instentment();

            var sb = new System.Text.StringBuilder();
            foreach (T ob in list)
            {
                sb.AppendFormat(",{0}", CylaLia.Core.DI.Database.Parameters.ParseParameter(ob));
            }
            if (sb.Length == 0)
            {
                ret = new Instentment();
                ret.Value = string.Empty;
            }
            else
            {
                ret = new Instentment();
                ret.Value = sb.Remove(0, 1).ToString();
            }
            return ret;
        }

        /// <summary>
        /// Same steps as the generic overload, picked by overload resolution for string sequences.
        /// </summary>
        public static Instentment GenerateSqlInStatment(IEnumerable<string> list)
        {
            Instentment ret = new Instentment();

            var sb = new System.Text.StringBuilder();
            foreach (string ob in list)
            {
                sb.AppendFormat(",{0}", CylaLia.Core.DI.Database.Parameters.ParseParameter(ob));
            }
            if (sb.Length == 0)
            {
                ret = new Instentment();
                ret.Value = string.Empty;
            }
            else
            {
                ret = new Instentment();
                ret.Value = sb.Remove(0, 1).ToString();
            }
            return ret;
        }

        /// <summary>
        /// Ustawia pola zwracane dla prostego zapytania
        /// </summary>
        /// <param name="SelectColumns">Zwracane pola</param>
        public QueryManager SetSimpleResultFields(params string[] SelectColumns)
        {
            // The trim is done in place, so when the caller passes an existing array, that array's
            // own elements are trimmed too.
            SimpleReultFields = SelectColumns;
            for (int i = 0; i < SimpleReultFields.Length; i++)
            {
                SimpleReultFields[i] = SimpleReultFields[i].Trim();
            }
            return this;
        }

        /// <summary>
        /// Ustawia pola używane w WHERE dla prostego zapytania
        /// </summary>
        /// <param name="WhereColumns">Pola WHERE</param>
        public QueryManager SetSimpleWhereFields(params string[] WhereColumns)
        {
            // Order matters: the i-th WHERE field is compared with the i-th value passed to
            // ExecuteSimpleParameters.
            SimpleWhereFields = WhereColumns;
            for (int i = 0; i < SimpleWhereFields.Length; i++)
            {
                SimpleWhereFields[i] = SimpleWhereFields[i].Trim();
            }
            return this;
        }

        public CTRecordset ExecuteSimpleParameters(string token, params object[] parameters)
        {
            this.Parameters.Clear();
            int i = 1;
            foreach (var par in parameters)
            {
                AddParameter(string.Format("Par{0}", i), par);
                ++i;
            }

            // CommandText has to be built after the parameters exist, because the WHERE builder
            // inspects their value types.
            PrepareQueryForSimpleQuery();
            return Execute(token);
        }

        private void PrepareQueryForSimpleQuery()
        {
            if (string.IsNullOrEmpty(SimpleTableName))
                throw new TableNameMissingException();
            if (SimpleReultFields == null || SimpleReultFields.Length == 0)
                throw new ResultColumnsMissingException();

            string distinct = (this.Distinct) ? "DISTINCT " : "";

            // Example: table Items, result fields Code and Name, Distinct on and one WHERE field
            // Type give SELECT DISTINCT "Code", "Name" FROM "Items" WHERE "Type" = @Par1.
            CommandText = "SELECT " + distinct + GetSelects() + " FROM " + QuoteIdentifier(SimpleTableName) + GetWhereStetment();
        }

        /// <summary>
        /// Needs at least as many parameters as WHERE fields, since field i is paired with
        /// Parameters[i]. Extra parameters get no condition, and the conditions are joined with
        /// AND.
        /// </summary>
        private string GetWhereStetment()
        {
            if (SimpleWhereFields == null || SimpleWhereFields.Length == 0)
                return string.Empty;

            List<string> Statements = new List<string>();
            string WhereParam = GetSQLCaseSensitive("@Par{0}");
            string WhereColumn = GetSQLCaseSensitive("{0}");

            for (int i = 0; i < SimpleWhereFields.Length; i++)
            {
                // Example: fields Code and Kind with values "A" and an Instentment give "Code" =
                // @Par1 AND "Kind" IN (@Par2). With CaseSensitive on, both sides of each condition
                // become CAST(... AS VARBINARY(250)).
                string SingleStatement = string.Format(Parameters[i].Value.GetType() == typeof(Instentment) ? "IN (" + WhereParam + ")" : "= " + WhereParam, i + 1);
                string SingleColumn = string.Format(WhereColumn, QuoteIdentifier(SimpleWhereFields[i]));
                Statements.Add(SingleColumn + " " + SingleStatement);
            }
            return " WHERE " + string.Join(" AND ", Statements);
        }
        /// <summary>
        /// Wraps a format string, so the {0} inside it is still filled by the caller's
        /// string.Format.
        /// </summary>
        private string GetSQLCaseSensitive(string str) => CaseSensitive ? $"CAST({str} AS VARBINARY(250))" : str;


        /// <summary>
        /// Clears only the values; CommandText and the table and field settings stay as they are.
        /// </summary>
        public void ClearParameters()
        {
            this.Parameters.Clear();
        }

        private string GetSelects()
        {
            return string.Join(", ", SimpleReultFields.Select(x => QuoteIdentifier(x)));
        }

        /// <summary>
        /// Wraps the name in double quotes and doubles any embedded quote, so my"col becomes
        /// "my""col".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
        #endregion

        #region "Simple Static Query Execution"

        /// <summary>
        /// Wykonuje proste zapytanie SQL zwracające określone pole z tabeli
        /// </summary>
        /// <typeparam name="T">Typ zwracanej wartości</typeparam>
        /// <param name="token">Token połączenia</param>
        /// <param name="tableName">Nazwa tabeli</param>
        /// <param name="returnValue">Nazwa zwracanego pola</param>
        /// <returns>Wartość zwracanego pola, domyślna wartość jeśli nie znaleziono rekordu</returns>
        public static T ExecuteSimpleQuery<T>(string token, string tableName, string returnValue)
        {
            // Runs without a WHERE clause over the whole table, and returns default(T) when the
            // recordset has no rows.
            T ret = default(T);
            var query = new QueryManager();
            query.SimpleTableName = tableName;
            query.SetSimpleResultFields(returnValue);

            using (var rec = query.ExecuteSimpleParameters(token)) // no parameters
            {
                if (rec.RecordCount > 0)
                {
                    // A value already of type T is cast directly; any other value goes through
                    // Convert<T>.
                    var val = rec.Fields.Item(returnValue).Value;
                    if (val is T)
                        ret = (T)val;
                    else
                        ret = Convert<T>(val);
                }
            }
            return ret;
        }

        /// <summary>
        /// Wykonuje proste zapytanie SQL zwracające określone pole z tabeli, dla WHERE podanego jako pojedynczy parametr
        /// </summary>
        /// <typeparam name="T">Typ zwracanej wartości</typeparam>
        /// <param name="token">Token połączenia</param>
        /// <param name="tableName">Nazwa tabeli</param>
        /// <param name="returnValue">Nazwa zwracanego pola</param>
        /// <param name="whereColumn">Nazwa kolumny WHERE</param>
        /// <param name="whereValue">Wartość WHERE</param>
        /// <returns>Wartość zwracanego pola, domyślna wartość jeśli nie znaleziono rekordu</returns>
        public static T ExecuteSimpleQuery<T>(string token, string tableName, string returnValue, string whereColumn, dynamic whereValue)
        {
            T ret = default(T);
            var query = new QueryManager();
            query.SimpleTableName = tableName;
            query.SetSimpleResultFields(returnValue);
            query.SetSimpleWhereFields(whereColumn);

            // whereValue becomes Par1 for the single WHERE column. Because it is dynamic, this
            // call is bound at run time.
            using (CTRecordset rec = query.ExecuteSimpleParameters(token, whereValue))
            {
                if (rec.RecordCount > 0)
                {
                    var val = rec.Fields.Item(returnValue).Value;
                    if (val is T)
                        ret = (T)val;
                    else
                        ret = Convert<T>(val);
                }
            }
            return ret;
        }

        private static T Convert<T>(object value)
        {
            if (value is T)
                return (T)value;
            // For bool the value is expected to be a string. Null or empty gives false, and only
            // "Y" in any letter case gives true, so "y" gives true while "N" or "1" give false.
            if (typeof(T) == typeof(bool))
            {
                string ret = (string)value;
                if (string.IsNullOrEmpty(ret))
                    return default(T);

                bool r = ret.ToUpperInvariant() == "Y";
                return (T)(object)r;
            }

            // Every other target type goes through ChangeType, which throws when no conversion
            // exists.
            return (T)System.Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Wykonuje proste zapytanie SQL zwracające określone pole z tabeli, dla WHERE podanego jako tablica parametrów
        /// </summary>
        /// <typeparam name="T">Typ zwracanej wartości</typeparam>
        /// <param name="token">Token połączenia</param>
        /// <param name="tableName">Nazwa tabeli</param>
        /// <param name="returnValue">Nazwa zwracanego pola</param>
        /// <param name="whereColumns">Nazwy kolumn w WHERE</param>
        /// <param name="whereValues">Wartości WHERE</param>
        /// <returns>Wartość zwracanego pola, domyślna wartość jeśli nie znaleziono rekordu</returns>
        public static T ExecuteSimpleQuery<T>(string token, string tableName, string returnValue, string[] whereColumns, params object[] whereValues)
        {
            T ret = default(T);
            var query = new QueryManager();
            query.SimpleTableName = tableName;
            query.SetSimpleResultFields(returnValue);
            // whereColumns and whereValues are paired by position, as ExecuteSimpleParameters
            // names the values Par1..ParN.
            query.SetSimpleWhereFields(whereColumns);

            using (var rec = query.ExecuteSimpleParameters(token, whereValues))
            {
                if (rec.RecordCount > 0)
                {
                    var val = rec.Fields.Item(returnValue).Value;
                    if (val is T)
                        ret = (T)val;
                    else
                        ret = Convert<T>(val);
                }
            }
            return ret;
        }
        #endregion
    }
}
