/*
 * Maps BaseTR entities to and from SQL Server tables through SqlDataAdapter. Writes go through
 * AdapterAction. It loads the rows that match the entity's keys into a DataSet and hands the set
 * to a FillAdapter callback, which adds, changes or deletes the row in memory. A SqlCommandBuilder
 * then turns that change into the matching SQL statement. Reads go through SelectAdapter, which
 * builds a plain SELECT, a filtered SELECT or a table-valued function call from a DbParameters
 * object; Map then copies each returned row into a new entity by matching column names. Every
 * command joins the current transaction of the shared Connection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Services.Connections;
using NLog;

namespace CylaLia.LabelPrinting.Core.Services.Mappers.Adapter
{
    /// <summary>
    /// Holds the connection and the FillAdapter. Subclasses supply the SQL and the adapter
    /// plumbing, while Add, Update and Delete here only choose which FillAdapter step runs inside
    /// AdapterAction.
    /// </summary>
    public abstract class AdapterDataMapper : IDataMapper, ICloneable, IDisposable
	{
        public BaseDbConnection Connection { get; protected set; }
        /// <summary>
        /// Shared by every write. Its methods edit the filled DataTable in memory and return it for
        /// the adapter to save.
        /// </summary>
        private FillAdapter adapter;
        public AdapterDataMapper(FillAdapter fa)
		{
			this.adapter = fa;
		}
        public abstract System.Data.DataTable SelectAdapter<T>(string tablename, BaseModelTypes type, TargetDbType targetType, IParameterList parameters);
        public abstract void AdapterAction<T>(T entity, string tablename, Func<T, DataSet, DataTable> adapterFunc) where T : BaseTR;
        public abstract object Clone();
        public abstract void Dispose();
        public abstract object GetLatestId();
        public abstract void AssignAConnection(IConnection connection);
        public IConnection GetConnection()
        {
            return Connection;
        }
        /// <summary>
        /// Fixed at true for every adapter mapper.
        /// </summary>
        public bool AutoDisconnect
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Add, both Updates and Delete differ only in the callback. AdapterAdd appends a new row,
        /// AdapterUpdate rewrites the found row and AdapterDelete marks it deleted. The database
        /// changes only when AdapterAction calls Update on the returned table.
        /// </summary>
        public void Add<T>(T entity) where T : BaseTR
        {
            this.AdapterAction<T>(entity, entity.TableName, new Func<T, DataSet, DataTable>(adapter.AdapterAdd<T>));
        }

		public void Update<T>(T entity) where T : BaseTR
		{
			this.AdapterAction<T>(entity, entity.TableName, new Func<T, DataSet, DataTable>(adapter.AdapterUpdate<T>));
        }

        public void Update<T>(T entity, String columns) where T : BaseTR
        {
            // The lambda captures the comma-separated column list so the callback still fits the
            // two-argument Func. Only the listed columns are written, ignoring case and spaces,
            // and the identity column is skipped even when listed.
            this.AdapterAction<T>(entity, entity.TableName, (T e, DataSet ds) => adapter.AdapterUpdate<T>(e, ds, columns));
        }

        public void Delete<T>(T entity) where T : BaseTR
		{
			this.AdapterAction<T>(entity, entity.TableName, new Func<T, DataSet, DataTable>(adapter.AdapterDelete<T>));
        }

        /// <summary>
        /// Returns the first row of the select mapped onto a new entity. If no row comes back, the
        /// default instance made by Activator is returned instead, still marked ReaderFromSource,
        /// so the result is never null.
        /// </summary>
        public T GetObject<T>(IParameterList parameters) where T : BaseTR
        {
            // T needs a public parameterless constructor; otherwise Activator throws
            // MissingMethodException.
            T entity = (T)Activator.CreateInstance(typeof(T));
            IList<BaseColumns> source = entity.GetColumns();
            using (DataTable table = this.SelectAdapter<T>(entity.TableName, entity.TypeOfEntity, entity.TargetDbType, parameters))
            {
                if (table.Rows.Count > 0)
                    entity = this.Map<T>(table, 0);
                entity.ObjectState = TRStateEnumeration.ReaderFromSource;
                return entity;
            }
        }

        /// <summary>
        /// Maps every returned row in table order. An empty result gives an empty list, not null.
        /// </summary>
        public IList<T> GetObjects<T>(IParameterList parameters) where T : BaseTR
        {
            List<T> result = new List<T>();
            T template = (T)Activator.CreateInstance(typeof(T));
            IList<BaseColumns> source = template.GetColumns();
            using (DataTable table = this.SelectAdapter<T>(template.TableName, template.TypeOfEntity, template.TargetDbType, parameters))
            {
                for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                {
                    T entity = this.Map<T>(table, rowIndex);
                    entity.ObjectState = TRStateEnumeration.ReaderFromSource;
                    result.Add(entity);
                }
                return result;
            }
        }

        /// <summary>
        /// Walks the columns of row j by position and finds the entity property whose column name
        /// matches, ignoring case, then sets it. Columns with no matching or writable property are
        /// ignored. A value the property cannot take, such as DBNull, is swallowed, and that
        /// property keeps its default.
        /// </summary>
        private T Map<T>(DataTable dt, int j) where T : BaseTR
        {
            T entity = Activator.CreateInstance<T>();
            IList<BaseColumns> source = entity.GetColumns();
            object[] itemArray = dt.Rows[j].ItemArray;
            for (int i = 0; i < itemArray.Count<object>(); ++i)
            {
                string currentColName = dt.Columns[i].ColumnName.ToUpper(CultureInfo.InvariantCulture);
                object val = new object();
                try
                {
                    val = itemArray[i];
                }
                catch
                {
                    return entity;
                }
                if (val.ToString() == "True") val = true;
                if (val.ToString() == "False") val = false;
                PropertyInfo propInfo = source.Where<BaseColumns>((d => d.ColumnName.Equals(currentColName, StringComparison.InvariantCultureIgnoreCase))).Select(q => q.Property).FirstOrDefault();
                if (propInfo != null && propInfo.CanWrite)
                {
                    try
                    {
                        propInfo.SetValue(entity, val, null);
                    }
                    catch (Exception) { }
                }
            }
            return entity;
        }
    }
    public class SqlAdapterDataMapper : AdapterDataMapper
    {
        public string ConnectionString { set; get; }
        public SqlAdapterDataMapper() : base(new FillAdapter()) { }

        public SqlAdapterDataMapper(string connString) : base(new FillAdapter())
        {
            ConnectionString = connString;
            Connection = new SqlDbConnection(connString);
        }
        /// <summary>
        /// Runs one write for one entity: select the entity's current row by key, let adapterFunc
        /// change the filled table, then push the change back. The SqlCommandBuilder derives
        /// INSERT, UPDATE and DELETE commands from this SELECT, so the SELECT must read a single
        /// table and return its key columns.
        /// </summary>
        public override void AdapterAction<T>(T entity, string tablename, Func<T, DataSet, DataTable> adapterFunc)
        {
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter())
            {
                SqlCommand selectCommand = sqlDataAdapter.SelectCommand = (SqlCommand)this.Connection.CreateCommand();
                try
                {
                    IList<BaseColumns> columns = entity.GetKeys();
                    // Reads only the rows whose key columns equal the entity's key values; with no
                    // keys it reads the whole table. The database name is fixed here, not taken
                    // from any parameters.
                    sqlDataAdapter.SelectCommand.CommandText = SelectRowQuery("NORRAZO", tablename, columns);
                    // When the connection has an open local transaction, SqlClient refuses to run
                    // a command that does not carry it. A null Transaction runs the command
                    // outside any transaction.
                    sqlDataAdapter.SelectCommand.Transaction = (SqlTransaction)this.Connection.Transaction;
                    for (int index = 0; index < columns.Count; index++)
                    {
                        object val = columns[index].Property.GetValue(entity);
                        // The names come from KeyParameterName, so they line up with
                        // SelectRowQuery's placeholders. A null key is sent as DBNull.Value
                        // because a parameter holding plain null is not sent at all.
                        sqlDataAdapter.SelectCommand.Parameters.AddWithValue(KeyParameterName(index), val != null ? val : DBNull.Value);
                    }
                    using (SqlCommandBuilder commandBuilder = new SqlCommandBuilder(sqlDataAdapter))
                    {
                        DataSet dataSet = new DataSet();
                        // Fill names the DataTable after tablename, which is the name the
                        // FillAdapter methods look up in ds.Tables.
                        sqlDataAdapter.Fill(dataSet, tablename);
                        sqlDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataTable dataTable = adapterFunc(entity, dataSet);
                        // Update sends only rows whose RowState changed, so the single added,
                        // modified or deleted row becomes a single generated statement.
                        sqlDataAdapter.Update(dataTable);
                    }
                }
                finally
                {
                    if (selectCommand != null)
                        ((IDisposable)selectCommand).Dispose();
                }
            }
        }

        public static string SelectRowQuery(string dbname, string tablename, IList<BaseColumns> keys)
        {
            string str = string.Format("SELECT * FROM [{0}].[dbo].[{1}]", (object)dbname, (object)tablename);
            if (keys == null || keys.Count == 0) return str;
            string[] terms = new string[keys.Count];
            for (int i = 0; i < keys.Count; i++)
                terms[i] = $"[{keys[i].ColumnName}] = {KeyParameterName(i)}";
            return $"{str} WHERE {string.Join(" AND ", terms)}";
        }

        public static string KeyParameterName(int index)
        {
            return "@key" + index.ToString(CultureInfo.InvariantCulture);
        }

        public override DataTable SelectAdapter<T>(string tablename, BaseModelTypes type, TargetDbType targetType, IParameterList iparameters)
        {
            tablename = (targetType == TargetDbType.SQL ? tablename : string.Format(@"@{0}", tablename));
            // The cast throws InvalidCastException if the caller passes any other IParameterList
            // type.
            DbParameters parameters = (DbParameters)iparameters;
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter())
            {
                SqlCommand selectCommand = sqlDataAdapter.SelectCommand = (SqlCommand)this.Connection.CreateCommand();
                try
                {
                    // Entity models read a table, filtered when parameters exist. Any other model
                    // type is read as a table-valued function call whose values are written
                    // inline.
                    if (type == BaseModelTypes.DataEntity)
                    {
                        if (parameters.arethereanyparameters)
                        {
                            sqlDataAdapter.SelectCommand.CommandText = this.FilteredSelect(tablename, "dbo", parameters);
                            // Only parameters with a name are bound. FilteredSelect writes the
                            // matching @Name placeholders into the text.
                            foreach (BaseParameters parameter in parameters.AllParameters().Where(k => !string.IsNullOrEmpty(k.Name)))
                            {
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue(parameter.Name, parameter.Value);
                            }
                        }
                        else
                        {
                            sqlDataAdapter.SelectCommand.CommandText = this.SelectEverything(parameters.RecordCount, parameters.DatabaseName, tablename, "dbo");
                        }
                    }
                    else
                    {
                        sqlDataAdapter.SelectCommand.CommandText = this.ProcedureSelect(parameters.DatabaseName, tablename, "dbo", parameters.BaseParameters);
                    }
                    sqlDataAdapter.SelectCommand.Transaction = (SqlTransaction)this.Connection.Transaction;
                    using (SqlCommandBuilder commandBuilder = new SqlCommandBuilder(sqlDataAdapter))
                    {
                        DataTable filledTable = new DataTable();
                        // Fill opens the connection itself if it is closed and closes it again
                        // afterwards; an already open connection is left open.
                        sqlDataAdapter.Fill(filledTable);
                        DataTable resultTable = filledTable;
                        return resultTable;
                    }
                }
                finally
                {
                    if (selectCommand != null)
                        ((IDisposable)selectCommand).Dispose();
                }
            }
        }
        private DataTable ExecuteProcedure<T>(string tablename, DbParameters iparameters)
        {
            return new DataTable();
        }

        private string SelectEverything(string dbname, string tablename, string schema)
        {
            return string.Format("SELECT * FROM [{0}].[{1}].[{2}]", (object)dbname, (object)schema, (object)tablename);
        }
        private string SelectEverything(int records, string dbname, string tablename, string schema)
        {
            if (records <= 0)
                return SelectEverything(dbname, tablename, schema);
            else
                return string.Format("SELECT TOP {0} * FROM [{1}].[{2}].[{3}]", records, dbname, schema, tablename);
        }
        private string FilteredSelect(string dbname, string tablename, string schema, IList<BaseParameters> parameters)
        {
            string str = string.Format("SELECT * FROM {0}.{1}.{2} WHERE ", (object)dbname, (object)schema, (object)tablename);
            foreach (BaseParameters parameter in (IEnumerable<BaseParameters>)parameters)
                str += $"{parameter.Name} = {("@" + parameter.Name)} AND ";
            string q = str.Remove(str.Length - 4, 3);
            return q;
        }
        private string FilteredSelect(string tablename, string schema, DbParameters parameters)
        {
            string whereClause = string.Empty;
            string stringQuery = string.Empty;
            if (parameters.RecordCount > 0)
                stringQuery = string.Format(@"SELECT TOP {0} * FROM [{1}].[{2}].[{3}] ", parameters.RecordCount, parameters.DatabaseName, schema, tablename);
            else
                stringQuery = string.Format(@"SELECT * FROM [{0}].[{1}].[{2}] ", parameters.DatabaseName, schema, tablename);
            foreach (BaseParameters parameter in parameters.BaseParameters.Where(k => !string.IsNullOrEmpty(k.Name)))
                whereClause += $"{parameter.Name} = {("@" + parameter.Name)} AND ";
            foreach (InParameters inParameter in parameters.InParameters)
            {
                whereClause += $"{inParameter.Name} in ({("@" + inParameter.JoinedString())}) AND ";
            }
            foreach (BetweenParameters betweenParameter in parameters.BetweenParameters)
            {
                // DateTime ranges are written as ISO-style literals with milliseconds in the
                // invariant culture, so the server reads them the same whatever the local date
                // format. Other types compare against bound parameters named after the two bounds,
                // inclusive at both ends.
                if (betweenParameter.ParameterType.Name == nameof(DateTime))
                    whereClause += string.Format(CultureInfo.InvariantCulture, "({0} BETWEEN '{1:yyyy-MM-ddTHH:mm:ss.fff}' AND '{2:yyyy-MM-ddTHH:mm:ss.fff}') AND ", betweenParameter.Name, betweenParameter.GetFirst().Value, betweenParameter.GetSecond().Value);
                else
                    whereClause += $"({betweenParameter.Name} >= {("@" + betweenParameter.GetFirst().Name)} AND {betweenParameter.Name} <= {("@" + betweenParameter.GetSecond().Name)}) AND ";
            }
            // Drops the final AND. Removing 3 characters starting 4 from the end keeps the
            // surrounding spaces, so "a = @a AND " becomes "a = @a  ".
            if (!string.IsNullOrEmpty(whereClause))
                whereClause = whereClause.Remove(whereClause.Length - 4, 3);
            // An explicit OrderBy wins. Otherwise a TOP query is ordered by its first column
            // descending, so TOP n returns the rows with the n highest values in that column.
            if (parameters.OrderBy.Count > 0)
            {
                whereClause += string.Format(string.Format(" ORDER BY {0}", (object)string.Join(",", (IEnumerable<string>)parameters.OrderBy)));
            }
            else if (parameters.RecordCount > 0) whereClause += string.Format(" ORDER BY 1 DESC");
                string q = stringQuery + (!string.IsNullOrEmpty(whereClause) ? " WHERE " + whereClause : string.Empty);
            return q;
        }
        private string ProcedureSelect(string dbname, string tablename, string schema, IList<BaseParameters> parameters)
        {
            string str1 = string.Empty;
            // String values are quoted and escaped by QuoteProcedureValue, and every other value
            // is written by its ToString. Example: values 7 and O'Neil give ...(7,'O''Neil').
            string str2 = string.Join<object>(",", parameters.Select<BaseParameters, object>((c => c.ParameterType == typeof(string) ? Raw.RawSqlDataMapper.QuoteProcedureValue(c.Value) : c.Value)));
            return string.Format("SELECT * FROM [{0}].[{1}].[{2}]({3})", (object)dbname, (object)schema, (object)tablename, (object)str2);
        }
        /// <summary>
        /// The clone builds its own connection from the same connection string, so it shares
        /// neither the open connection nor its transaction.
        /// </summary>
        public override object Clone()
        {
            return (object)new SqlAdapterDataMapper(this.ConnectionString);
        }

        public override void Dispose()
        {
            this.Connection.Dispose();
        }

        public override object GetLatestId()
        {
            using (SqlCommand sqlCommand = (SqlCommand)this.Connection.CreateCommand())
            {
                sqlCommand.CommandText = "SELECT * FROM NORRAZO.dbo.CT_LP_REQUESTS WHERE \"RequestId\" = @@Identity;";
                sqlCommand.Transaction = (SqlTransaction)this.Connection.Transaction;
                return sqlCommand.ExecuteScalar();
            }
        }

        public override void AssignAConnection(IConnection connection)
        {
            // The cast throws InvalidCastException for any connection that is not a
            // SqlDbConnection.
            this.Connection = (SqlDbConnection)connection;
        }
    }
}
