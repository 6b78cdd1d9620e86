using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database.SQL;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace CylaLia.Core2.DI.Database
{
    public class QueryManager : IDisposable
    {
        /// <summary>
        /// Releases the recordset of the last Execute.
        /// </summary>
        public void Dispose()
        {
            // Only the recordset is released. The connection passed to SetConnection is not
            // disposed here and stays with the caller.
            rec?.Dispose();
        }

        /// <summary>
        /// This is false before the first Execute, because rec is still null.
        /// </summary>
        public bool IsSQLRecordset => RecordSet is SQLRecordset;

        /// <summary>
        /// With Internal_Connection you can connect query manager directly to database from which data is extracted,
        /// setting DbConnection this way is especially recommended if the Query is executed in loop
        /// for every query new connection would be create which would not be clean up by GarbageCollector
        /// usually, when the loop has end, Datalayer will release Connection
        /// avoiding that over 2000 connections might be created and SqlExpress would refuse connection (sqlexec reaches connection limit)
        /// </summary>
        private DbConnection internal_Connection;
        /// <summary>
        /// With Internal_Connection you can connect query manager directly to database from which data is extracted,
        /// setting DbConnection this way is especially recommended if the Query is executed in loop
        /// for every query new connection would be create which would not be clean up by GarbageCollector
        /// usually, when the loop has end, Datalayer will release Connection
        /// avoiding that over 2000 connections might be created and SqlExpress would refuse connection (sqlexec reaches connection limit)
        /// </summary>
        public DbConnection DataBaseDirectConnection
        {
            get { return internal_Connection; }
        }

        public void SetConnection(DbConnection conn)
        {
            internal_Connection = conn;
        }

        private static NLog.Logger logger;
        static QueryManager()
        {
            logger = LogManager.GetLogger("QueryNLogger");
        }

        /// <summary>
        /// Determines if resultset should be distinct
        /// </summary>
        private bool addDistinct;

        /// <summary>
        /// Determines if resultset should be distinct
        /// </summary>
        public bool Distinct
        {
            get { return addDistinct; }
            set { addDistinct = value; }
        }

        /// <summary>
        /// Comma separated list of values used in an IN statement
        /// </summary>
        public class Instentment
        {

            public string Value;

            public Instentment()
            {
            }
        }
        private List<Parameter> Parameters = new List<Parameter>();

        /// <summary>
        /// Query style ETB - Set table name:
        /// Select c0, c1, c2 from T0 where (c3=1) OR (c4 = 2)
        /// </summary>
        public string SimpleTableName { get; set; }
        /// <summary>
        /// Query style ETB - set colums to be returned:
        /// Select c0, c1, c2 from T0 where (c3=1) OR (c4 = 2)
        /// </summary>
        public string[] SimpleReultFields { get; set; }
        /// <summary>
        /// Query style ETB - set colums used in where
        /// Select c0, c1, c2 from T0 where (c3=1) OR (c4 = 2)
        /// </summary>
        public string[] SimpleWhereFields { get; set; }
        /// <summary>
        /// Generate SQL Instentment based on list
        /// </summary>
        public static Instentment GenerateSqlInStatment<T>(IEnumerable<T> list)
        {
            var sb = new StringBuilder();
            foreach (var item in list)
            {
                sb.AppendFormat(",{0}", ParamBuilder.ParseParameter(item));
            }

            // An empty list gives an empty Value, so the resulting IN () has no values.
            if (sb.Length == 0) return new Instentment() { Value = string.Empty };
            // This removes the leading comma added by the first item. Each item appears as
            // formatted by ParamBuilder.ParseParameter, for example "x,y" for two items.
            return new Instentment() { Value = sb.Remove(0, 1).ToString() };
        }
        /// <summary>
        /// Generate SQL Instentment based on list
        /// </summary>
        public static Instentment GenerateSqlInStatment(IEnumerable<string> list)
        {
            var sb = new StringBuilder();
            foreach (var item in list)
            {
                sb.AppendFormat(",{0}", ParamBuilder.ParseParameter(item));
            }

            if (sb.Length == 0) return new Instentment() { Value = string.Empty };
            return new Instentment() { Value = sb.Remove(0, 1).ToString() };
        }
        /// <summary>
        /// Queries in ETB syntax - set result fields first. Q return values inserted to result fields array. Please remember to trim spaces
        /// </summary>
        /// <example>
        /// query.SimpleTableName = "@SOMETHING";
        /// query.SetSimpleResultFields("CODE"," Name ");
        /// query.SetSimpleWhereFields("WhsCode");
        /// query.AddParameter("token", "01");
        /// IRecordset rst = query.Execute("");
        /// </example>
        public void SetSimpleResultFields(params string[] SelectColumns)
        {
            SimpleReultFields = SelectColumns;
            for (int i = 0; i < SimpleReultFields.Length; i++)
            {
                // When the caller passes an array, its elements are trimmed in place, because the
                // params array is stored as it is.
                SimpleReultFields[i] = SimpleReultFields[i].Trim();
            }
        }
        /// <summary>
        /// Queries in ETB syntax - set fields used in where statement. IMPORTANT remember about adding params in the same order as fields!. Please trim fields
        /// </summary>
        /// <example>
        /// query.SimpleTableName = "@SOMETHING";
        /// query.SetSimpleResultFields("CODE"," Name ");
        /// query.SetSimpleWhereFields("WhsCode");
        /// query.AddParameter("token", "01");
        /// IRecordset rst = query.Execute("");
        /// </example>
        public void SetSimpleWhereFields(params string[] WhereColumns)
        {
            SimpleWhereFields = WhereColumns;
            for (int i = 0; i < SimpleWhereFields.Length; i++)
            {
                // Trimmed in place like the result fields. The order of these fields must match
                // the order of the parameter values.
                SimpleWhereFields[i] = SimpleWhereFields[i].Trim();
            }
        }

        /// <summary>
        ///Queries in ETB syntax - Set all neccessary fields. Then call the method. It would return Resultset. It will set parameters and prepare query.
        /// </summary>
        /// <example>
        /// query.SimpleTableName = "@SOMETHING";
        ///         query.SetSimpleResultFields("CODE"," Name ");
        ///         query.SetSimpleWhereFields("WhsCode");
        ///         IRecordset rst = query.ExecuteSimpleParameters(TOKEN, "01");
        /// </example>
        public CTRecordset ExecuteSimpleParameters(string token, params object[] parameters)
        {
            this.Parameters.Clear();
            int i = 1;
            foreach (var item in parameters)
            {
                // The names run Par1, Par2, … so that they match the 1-based @ParN placeholders
                // written by GetWhereStetment. Any parameters added before this call are
                // discarded.
                AddParameter(string.Format("Par{0}", i), item);
                i++;
            }
            PrepareQueryForSimpleQuery();
            return Execute(token);
        }
        private void PrepareQueryForSimpleQuery()
        {
            if (string.IsNullOrEmpty(SimpleTableName))
                throw new TableNameMissingException();
            if (SimpleReultFields == null || SimpleReultFields.Length == 0)
                throw new ResultColumnsMissingException();
            if (SimpleWhereFields == null || SimpleWhereFields.Length == 0)
            {
                // With no where fields, no where clause is written. The DISTINCT keyword, when
                // set, goes right after Select.
                CommandText = string.Format(@"Select
                {2} {0} from ""{1}""", GetSelects(), EscapeIdentifier(SimpleTableName), Distinct? " DISTINCT " :"");
                return;
            }
            CommandText = string.Format(@"Select
{3} {0} from ""{1}"" where {2}", GetSelects(), EscapeIdentifier(SimpleTableName), GetWhereStetment(), Distinct ? " DISTINCT " : "");
        }
        private static string EscapeIdentifier(string name)
        {
            // Doubling each double quote keeps the name inside the quoted identifier it is placed
            // in.
            return name == null ? name : name.Replace("\"", "\"\"");
        }
        private string GetWhereStetment()
        {
            var tekst = string.Empty;
            for (int i = 0; i < SimpleWhereFields.Length; i++)
            {
                // Parameter i belongs to where field i, so there must be at least as many
                // parameters as where fields, each with a non-null value. An Instentment value
                // produces IN (...), and any other value produces "=".
                if (this.Parameters[i].Value.GetType() == typeof(Instentment))
                {
                    tekst += string.Format(@"""{0}"" IN (@Par{1}) and ", EscapeIdentifier(SimpleWhereFields[i]), (i + 1));
                }
                else
                {
                    tekst += string.Format(@"""{0}"" = @Par{1} and ", EscapeIdentifier(SimpleWhereFields[i]), (i + 1));
                }
            }
            // This cuts off the trailing "and " (4 chars). For example, "\"A\" = @Par1 and "
            // becomes "\"A\" = @Par1 ", which keeps one trailing space.
            var toReturn = tekst.Substring(0, tekst.Length - 4);
            return toReturn;
        }
        /// <summary>
        /// Clears parameters (for clear useage)
        /// </summary>
        public void ClearParameters()
        {

            this.Parameters.Clear();
        }
        private string GetSelects()
        {
            var tekst = string.Empty;
            foreach (var item in SimpleReultFields)
            {
                tekst += string.Format(@" ""{0}"",", EscapeIdentifier(item));
            }
            // This drops the trailing comma. For fields A and B, the text ' "A", "B",' becomes '
            // "A", "B"'.
            var tozwr = tekst.Substring(0, tekst.Length - 1);
            return tozwr;
        }
        /// <summary>
        /// Execute simple template (ETB) - would get only one result, create temp query manager and recordset and explicitly dispouse it after use
        /// </summary>
        public static T ExecuteSimpleQuery<T>(string token, string tableName, string returnValue)
        {
            // The temporary manager is never disposed, but its only recordset is disposed by the
            // using block.
            T tempDecimal = default(T);
            var tempQuery = new QueryManager();
            tempQuery.SimpleTableName = tableName;
            tempQuery.SetSimpleResultFields(returnValue);

            using (var rst = tempQuery.ExecuteSimpleParameters(token))
            {
                // When there are no rows, default(T) is returned.
                if (rst.RecordCount > 0)
                {
                    tempDecimal = rst.Fields.Item(returnValue).Value;
                }
            }
            return tempDecimal;
        }

        /// <summary>
        /// Execute simple template (ETB) - would get only one result, create temp query manager and recordset and explicitly dispouse it after use
        /// </summary>
        public static T ExecuteSimpleQuery<T>(string token, string tableName, string returnValue, string whereColumn, object whereValue)
        {
            T tempDecimal = default(T);
            var tempQuery = new QueryManager();
            tempQuery.SimpleTableName = tableName;
            tempQuery.SetSimpleResultFields(returnValue);
            tempQuery.SetSimpleWhereFields(whereColumn);
            // Going through dynamic binds the params call on the runtime type of whereValue rather
            // than on object.
            using (CTRecordset rst = tempQuery.ExecuteSimpleParameters(token, (dynamic)whereValue))
            {
                if (rst.RecordCount > 0)
                {
                    tempDecimal = rst.Fields.Item(returnValue).Value;
                }
            }
            return tempDecimal;
        }
        /// <summary>
        /// Execute simple template (ETB) - would get only one result, create temp query manager and recordset and explicitly dispouse it after use
        /// </summary>
        public static T ExecuteSimpleQuery<T>(string token, string tableName, string returnValue, string[] whereColumns, params object[] whereValues)
        {
            T tempDecimal = default(T);
            var tempQuery = new QueryManager();
            tempQuery.SimpleTableName = tableName;
            tempQuery.SetSimpleResultFields(returnValue);
            tempQuery.SetSimpleWhereFields(whereColumns);
            using (var rst = tempQuery.ExecuteSimpleParameters(token, whereValues))
            {
                if (rst.RecordCount > 0)
                {
                    tempDecimal = rst.Fields.Item(returnValue).Value;
                }
            }
            return tempDecimal;
        }
        /// <summary>
        /// SAP Command text
        /// </summary>
        private string internal_commandText;
        public string CommandText
        {
            get
            {
                return internal_commandText;
            }
            set
            {
                internal_commandText = value;
            }
        }
        /// <summary>
        /// Add new parameter to query
        /// </summary>
        /// <param name="parameterName">parameter name</param>
        /// <param name="value">value as object</param>
        public void AddParameter(string parameterName, object value)
        {
            var param = new Parameter();
            param.PropertyName = parameterName;
            param.Value = value;
            this.Parameters.Add(param);
        }
        /// <summary>
        /// Gets query prepared -> replaces parameters with values
        /// </summary>
        public string GetPreparedSQL()
        {

            StringBuilder sb = new StringBuilder(CommandText);
            if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                // This runs on the command text before any parameter value is inserted, so it only
                // removes a space in front of a carriage return in the SQL template and never
                // touches parameter values.
                sb.Replace(HANAUnallowedChars, HANAAllowedChars);
            }
            // Names are replaced in descending order so that a longer name such as Par10 is
            // substituted before Par1. Otherwise the "@Par1" inside "@Par10" would be replaced
            // first and leave a stray "0".
            foreach (var item in this.Parameters.OrderByDescending(p => p.PropertyName))
            {
                sb.Replace(string.Format("@{0}", item.PropertyName), ParamBuilder.ParseParameter(item.Value));
            }

            return sb.ToString();
        }

        private readonly string HANAUnallowedChars = $"{(char)32}{(char)13}";
        private readonly string HANAAllowedChars = $"{(char)13}";

        private static CTRecordset getRecordset(string Token)
        {

            if (!ConnectionHolder.CanUseDataLayer)
            {
                return new SAPRecordset(Token);
            }
            // Inside a transaction the SAP recordset is always used, even when the data layer is
            // connected.
            if (ConnectionHolder.InTransaction(Token))
                return new SAPRecordset(Token);
            var state = DataLayer.GetLayerState(Token);
            // The SQL recordset is returned only when the data layer is usable, no transaction is
            // open and the layer state is Connected. Every other case falls back to SAPRecordset.
            if (state == DataLayerState.Connected)
            {
                return new CylaLia.Core2.DI.Database.SQL.SQLRecordset(Token);
            }
            return new SAPRecordset(Token);
        }
        /// <summary>
        /// Creates new recordset instance
        /// </summary>
        public static CTRecordset CreateRecordset(string Token)
        {
            return getRecordset(Token);
        }
        /// <summary>
        /// Creates new SAP recordset instance
        /// </summary>
        public static CTRecordset CreateSAPRecordset(string Token)
        {
            return new SAPRecordset(Token);
        }
        /// <summary>
        /// Active Query manager recordset - for multi usage
        /// </summary>
        private CTRecordset rec = null;
        /// <summary>
        /// Active Query manager recordset - for multi usage
        /// </summary>
        public CTRecordset RecordSet
        {
            get
            {
                return rec;
            }
        }
        /// <summary>
        /// Executes recordset with passed SQL code
        /// </summary>
        /// <param name="Token">Database Key</param>
        /// <returns>Returns recordset with data</returns>
        public CTRecordset Execute(string Token)
        {
            // The recordset from the previous Execute is disposed here, so a recordset returned
            // earlier by this instance must not be used after the next Execute.
            if (rec != null) rec.Dispose();



            rec = getRecordset(Token);

            var s = this.GetPreparedSQL();
            // The logger is static, so every instance writes to the same "QueryNLogger".
            logger.Log(LogLevel.Debug, string.Format("{1}Token: {0}{1}Query: {2}{1}Stack: ", Token, Environment.NewLine, s));
            try
            {

                // The connection has to be assigned before DoQuery so the query runs on it. It is
                // set again on every Execute because a new recordset is created each time.
                rec.DbConnection = internal_Connection;
                rec.DoQuery(s);
            }
            catch (Exception ex)
            {
                // The wrapping exception carries the final SQL with the values already
                // substituted, and keeps the original exception as its inner exception.
                throw new SQLQueryException(string.Format("Query:{0} \n {1}", s, ex.Message),ex);
            }
            return rec;
        }
    }
}
