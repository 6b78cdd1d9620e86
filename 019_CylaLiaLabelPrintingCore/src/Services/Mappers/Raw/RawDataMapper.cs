/*
 * Builds SQL text for insert, update, delete and select statements from an entity's reflected
 * columns and property values, and maps result rows back into new entity instances. Abstract
 * members supply the dialect: query formatting, byte-array literals, which columns get quoted
 * (CheckMoustache), execution and connection handling. Add, Update and Delete turn each column
 * into a literal string and join the pieces. They pass the result to a Format*Query method and
 * then to ExecuteCustom with the entity's DatabaseName. GetObject and GetObjects run
 * SelectCommand, which picks an entity or procedure query by model type. Each row then goes
 * through Map, and the result is marked as read from source.
 */
using CylaLia.LabelPrinting.Core.Services.Connections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using System.Reflection;
using System.Globalization;

namespace CylaLia.LabelPrinting.Core.Services.Mappers.Raw
{
    public abstract class RawDataMapper : IDataMapper
    {
        #region MappingMethods

        public abstract string SelectEntityQuery(string tablename, IList<BaseColumns> columns, TargetDbType targetType, IParameterList parameters);
        public abstract string SelectProcedureQuery(string tablename, IList<BaseColumns> columns, TargetDbType targetType, IParameterList parameters);
        /// <summary>
        /// When this returns true, base Update and Delete wrap a column's value in single quotes in
        /// SET and WHERE clauses; otherwise the value is written bare.
        /// </summary>
        public abstract bool CheckMoustache(BaseColumns bc);
        /// <summary>
        /// Must return a complete SQL literal, quotes included, because Add and Update insert the
        /// result as is.
        /// </summary>
        public abstract string FormatByteArrayQuery(byte[] b);

        public abstract string FormatAddQuery(string dbname, string tablename, string schema, string columnames, string values);
        public abstract string FormatUpdateQuery(string dbname, string tablename, string schema, string columnnames, string values);
        public abstract string FormatDeleteQuery(string dbname, string tablename, string schema, string values);
        public abstract string FormatSelectQuery(int recordcount, string columns, string tablename, string schema, string dbname);
        public abstract IDataReader ExecuteCustomReader(string schema, string query);
        public abstract void ExecuteCustom(string schema, string query);
        public abstract object ExecuteScalar(string schema, string query);
        public abstract object Clone();
        public abstract void Dispose();
        public abstract void AssignAConnection(IConnection connection);

        /// <summary>
        /// Set by subclasses; GetConnection hands out this same instance.
        /// </summary>
        public BaseDbConnection Connection { get; protected set; }
        /// <summary>
        /// DataEntity and Select use SelectEntityQuery, and ProcedureEntity uses
        /// SelectProcedureQuery; any other model type returns null instead of a reader. The query
        /// runs with parameters.DatabaseName as the schema.
        /// </summary>
        public IDataReader SelectCommand(string tablename, IList<BaseColumns> columns, BaseModelTypes type, TargetDbType targetType, IParameterList parameters)
        {
            if (type == BaseModelTypes.DataEntity || type == BaseModelTypes.Select)
            { return ExecuteCustomReader(parameters.DatabaseName, SelectEntityQuery(tablename, columns, targetType, parameters)); }
            else if (type == BaseModelTypes.ProcedureEntity)
            { return ExecuteCustomReader(parameters.DatabaseName, SelectProcedureQuery(tablename, columns, targetType, parameters)); }
            else
                return null;

        }

        /// <summary>
        /// Produces one value literal per column, in the same order as the column list, so the
        /// joined names and values line up by position in the INSERT.
        /// </summary>
        public void Add<T>(T entity) where T : BaseTR
        {

            string columnnames = string.Empty;
            List<string> columnames = new List<string>();
            List<string> values = new List<string>();
            var autoincrement = entity.GetAutoIncrementColumn().ToString();
            // Drops the auto-increment column. This deferred sequence is enumerated again at the
            // insert call for the column names, so names and values come out in the same order.
            var columns = entity.GetColumns().Where(c => c.ColumnName != entity.GetAutoIncrementColumn());
            foreach (BaseColumns col in columns)
            {
                if (col.ColumnName == autoincrement)
                {
                    // The value becomes a subquery on the upper-cased table in the "NORRAZO"
                    // schema. For example, with MAX 41 it inserts 42, and for an empty table
                    // IFNULL gives 0 + 1 = 1.
                    values.Add($"(SELECT IFNULL(MAX({col.ColumnName}), 0) + 1 from \"NORRAZO\".\"{entity.TableName.ToUpperInvariant()}\")");
                    continue;
                }
                else if (col.Property.PropertyType == typeof(byte[]))
                {
                    byte[] val = (byte[])col.Property.GetValue(entity);
                    values.Add(FormatByteArrayQuery(val));
                }
                else if (col.Property.PropertyType == typeof(DateTime))
                {
                    DateTime val = (DateTime)col.Property.GetValue(entity);

                    // Zero-padded year-month-day hour:minute:second built by hand, so the result
                    // does not depend on culture; milliseconds are dropped.
                    string datetimeAsStr = $"{val.Year.ToString("D4")}-{val.Month.ToString("D2")}-{val.Day.ToString("D2")} {val.Hour.ToString("D2")}:{val.Minute.ToString("D2")}:{val.Second.ToString("D2")}";
                    values.Add($"'{datetimeAsStr}'");
                }
                else if (col.Property.PropertyType == typeof(Decimal))
                {
                    Decimal val = (Decimal)col.Property.GetValue(entity);
                    // Invariant culture keeps '.' as the decimal separator, e.g. 12.5m is written
                    // as 12.5 whatever the thread culture is.
                    var valueToSave = (String.IsNullOrEmpty(val.ToString(CultureInfo.InvariantCulture)) == false) ? val.ToString(CultureInfo.InvariantCulture) : "0";
                    values.Add(valueToSave);
                }
                else if (col.Property.PropertyType == typeof(String))
                {
                    var val = ((String)col.Property.GetValue(entity)).FormatApostrophe();
                    // The N prefix makes the literal a Unicode string.
                    values.Add($"N'{val}'");
                }
                else
                {
                    // Any other type falls back to ToString, which uses the current culture,
                    // inside quotes; e.g. a bool becomes 'True'.
                    object val = col.Property.GetValue(entity);
                    values.Add($"'{ val }'");
                }

            }
            // "NORRAZO" goes into the dbname slot that qualifies the table, and "dbo" into schema.
            // The entity's DatabaseName is the schema that ExecuteCustom switches to.
            ExecuteCustom(entity.DatabaseName, FormatAddQuery("NORRAZO", entity.TableName, "dbo", string.Join(",", columns.Select(c => c.ColumnName)), string.Join(",", values)));
        }
        /// <summary>
        /// Builds the WHERE clause from GetKeys, joined with AND. The SET list covers every column
        /// except the auto-increment one, so key columns are also assigned their current values.
        /// </summary>
        public void Update<T>(T entity) where T : BaseTR
        {
            string columnnames = string.Empty;
            string columnames = string.Empty;
            string keysOperations = string.Empty;

            IList<BaseColumns> columns = entity.GetColumns();
            List<string> keys = new List<string>();
            List<string> values = new List<string>();

            foreach (BaseColumns c in entity.GetKeys())
            {
                // A quoted key with a null value becomes '' through the null-conditional. An
                // unquoted key calls ToString directly, so its value must not be null.
                if (CheckMoustache(c))
                    keys.Add($"{c.ColumnName} = '{c.Property.GetValue(entity)?.ToString().FormatApostrophe()}'");
                else
                    keys.Add($"{ c.ColumnName} = {c.Property.GetValue(entity).ToString()}");

            }
            foreach (BaseColumns c in columns)
            {
                if (c.ColumnName == entity.GetAutoIncrementColumn())
                { continue; }
                else if (c.Property.PropertyType == typeof(byte[]))
                {
                    // Byte arrays go through FormatByteArrayQuery, which supplies its own quoting
                    // or NULL.
                    values.Add($"{c.ColumnName} = {FormatByteArrayQuery((byte[])c.Property.GetValue(entity))}");
                }
                else if (CheckMoustache(c))
                {
                    if (c.Property.PropertyType == typeof(DateTime))
                    {
                        DateTime val = (DateTime)c.Property.GetValue(entity);

                        // Same hand-built format as in Add, to the second.
                        string datetimeAsStr = $"{val.Year.ToString("D4")}-{val.Month.ToString("D2")}-{val.Day.ToString("D2")} {val.Hour.ToString("D2")}:{val.Minute.ToString("D2")}:{val.Second.ToString("D2")}";

                        values.Add($"{c.ColumnName} = '{datetimeAsStr}'");
                    }
                    else if (c.Property.PropertyType == typeof(String))
                        values.Add($"{c.ColumnName} = N'{((String)c.Property.GetValue(entity)).FormatApostrophe()}'");
                    else
                        values.Add($"{c.ColumnName} = '{c.Property.GetValue(entity)}'");
                }
                else
                {
                    // Unquoted decimals and other values use invariant culture, e.g. a double 3.5
                    // becomes 3.5 rather than 3,5.
                    if (c.Property.PropertyType == typeof(Decimal))
                    {
                        Decimal val = (Decimal)c.Property.GetValue(entity);
                        var valueToSave = (String.IsNullOrEmpty(val.ToString(CultureInfo.InvariantCulture)) == false) ? val.ToString(CultureInfo.InvariantCulture) : "0";
                        values.Add($"{c.ColumnName} = {valueToSave}");
                    }
                    else
                        values.Add($"{c.ColumnName} = {Convert.ToString(c.Property.GetValue(entity), CultureInfo.InvariantCulture)}");
                }
            }

            // The SET list is passed in the columnnames slot and the key conditions in the values
            // slot; FormatUpdateQuery places them after SET and WHERE.
            ExecuteCustom(entity.DatabaseName, FormatUpdateQuery("NORRAZO", entity.TableName, "dbo", string.Join(",", values), string.Join(" AND ", keys)));
        }
        /// <summary>
        /// Like Update, but only sets the columns named in a comma-separated list.
        /// </summary>
        public void Update<T>(T entity, string columns) where T : BaseTR
        {
            string columnnames = string.Empty;
            string columnames = string.Empty;
            string keysOperations = string.Empty;

            IList<BaseColumns> allcolumns = entity.GetColumns();
            List<string> keys = new List<string>();
            List<string> values = new List<string>();
            List<string> columnlist = new List<string>();
            // The list is upper-cased and split on commas without trimming, so names must be given
            // without spaces, e.g. "NAME,QTY".
            columnlist = columns.ToUpper(CultureInfo.InvariantCulture).Split(',').ToList();
            foreach (BaseColumns c in entity.GetKeys())
            {
                if (CheckMoustache(c))
                    keys.Add($"{ c.ColumnName} = '{c.Property.GetValue(entity)?.ToString().FormatApostrophe()}'");
                else
                    keys.Add($"{ c.ColumnName} = {c.Property.GetValue(entity).ToString()}");

            }
            foreach (BaseColumns c in allcolumns)
            {
                if (c.ColumnName == entity.GetAutoIncrementColumn())
                { continue; }

                // Column names are upper-cased the same way, so the match ignores case.
                if (columnlist.IndexOf(c.ColumnName.ToUpper(CultureInfo.InvariantCulture)) < 0)
                { continue; }

                if (c.Property.PropertyType == typeof(byte[]))
                {
                    values.Add($"{c.ColumnName} = {FormatByteArrayQuery((byte[])c.Property.GetValue(entity))}");
                }
                else if (CheckMoustache(c))
                {
                    if (c.Property.PropertyType == typeof(DateTime))
                    {
                        DateTime val = (DateTime)c.Property.GetValue(entity);

                        // A format string gives the same yyyy-MM-dd HH:mm:ss shape as the
                        // hand-built version in the other Update.
                        values.Add($"{c.ColumnName} = '{val.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'");
                    }
                    else
                        values.Add($"{ c.ColumnName} = '{c.Property.GetValue(entity)?.ToString().FormatApostrophe()}'");
                }
                else
                {
                    if (c.Property.PropertyType == typeof(Decimal))
                    {
                        Decimal val = (Decimal)c.Property.GetValue(entity);
                        var valueToSave = (String.IsNullOrEmpty(val.ToString(CultureInfo.InvariantCulture)) == false) ? val.ToString(CultureInfo.InvariantCulture) : "0";
                        values.Add($"{c.ColumnName} = {valueToSave}");
                    }
                    else
                        values.Add($"{c.ColumnName} = {Convert.ToString(c.Property.GetValue(entity), CultureInfo.InvariantCulture)}");
                }
            }

            ExecuteCustom(entity.DatabaseName, FormatUpdateQuery("NORRAZO", entity.TableName, "dbo", string.Join(",", values), string.Join(" AND ", keys)));

        }
        /// <summary>
        /// The WHERE clause comes from key columns only, joined with AND.
        /// </summary>
        public void Delete<T>(T entity) where T : BaseTR
        {
            string columnnames = string.Empty;
            string columnames = string.Empty;

            List<string> keys = new List<string>();
            foreach (BaseColumns c in entity.GetKeys())
            {
                if (CheckMoustache(c))
                    keys.Add($"{ c.ColumnName} = '{c.Property.GetValue(entity)?.ToString().FormatApostrophe()}'");
                else
                    keys.Add($"{ c.ColumnName} = {c.Property.GetValue(entity).ToString().FormatApostrophe()}");
            }
            ExecuteCustom(entity.DatabaseName, FormatDeleteQuery("NORRAZO", entity.TableName, "dbo", string.Join(" AND ", keys)));
        }

        /// <summary>
        /// Creates T through its parameterless constructor and copies each reader field onto the
        /// property whose column name matches, ignoring case.
        /// </summary>
        public T Map<T>(IDataReader dr) where T : BaseTR
        {
            T ent = Activator.CreateInstance<T>();

            IList<BaseColumns> columns = ent.GetColumns();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                object val = new object();
                // If reading a field throws, the entity is returned as filled so far and the
                // remaining fields are skipped.
                try
                { val = dr.GetValue(i); }
                catch
                { return ent; }
                // The string form turns the texts "True" and "False" into booleans, and it is the
                // source for the conversion in the fallback branch.
                string bar = dr.GetValue(i).ToString();
                if (bar == "True")
                    val = true;
                if (bar == "False")
                    val = false;

                string drColName = dr.GetName(i).ToUpper(CultureInfo.InvariantCulture);
                PropertyInfo prop = columns.Where(d => d.ColumnName.Equals(drColName, StringComparison.InvariantCultureIgnoreCase)).Select(q => q.Property).FirstOrDefault();
                if (prop != null && prop.CanWrite)// There is database and trEntity columns string match 
                {
                    try
                    {
                        // A DBNull leaves the property at its default. A failing SetValue, such as
                        // a type mismatch, is swallowed, so the property also keeps its default.
                        if (!(dr.IsDBNull(i)))
                        {
                            prop.SetValue(ent, val, null);
                        }
                    }
                    catch (Exception)//There is no row in dbase or different type
                    {

                    }
                }
                else // There is no swither between names new_int_8 and newInt8
                {
                    // With no matching column, looks for a public instance property named like the
                    // field, ignoring case. The text value is converted with Convert.ChangeType;
                    // exceptions here are not caught.
                    PropertyInfo propInRow = typeof(T).GetProperty(drColName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                    if (propInRow != null && propInRow.CanWrite && !dr.IsDBNull(i))
                    {
                        object varValueCasted = Convert.ChangeType(bar, propInRow.PropertyType, CultureInfo.InvariantCulture);
                        propInRow.SetValue(ent, varValueCasted, null);
                    }

                }
            }

            return ent;
        }

        public T GetObject<T>(IParameterList parameters) where T : BaseTR
        {
            // This instance only supplies the table name, columns, model type and target type for
            // the query.
            T ent = Activator.CreateInstance<T>();
            using (var dr = SelectCommand(ent.TableName, ent.GetColumns(), ent.TypeOfEntity, ent.TargetDbType, parameters))
            {
                // The result of Read is not checked, so only the first row is mapped, and an empty
                // result still goes to Map.
                dr.Read();
                var temp = Map<T>(dr);

                temp.ObjectState = Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                return temp;
            }
        }

        /// <summary>
        /// Each row becomes a new mapped instance; the reader is disposed once the loop ends.
        /// </summary>
        public IList<T> GetObjects<T>(IParameterList parameters) where T : BaseTR
        {
            T ent = Activator.CreateInstance<T>();
            List<T> tempList = new List<T>();
            using (var dr = SelectCommand(ent.TableName, ent.GetColumns(), ent.TypeOfEntity, ent.TargetDbType, parameters))
            {
                while (dr.Read())
                {
                    var temp = Map<T>(dr);
                    temp.ObjectState = Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                    tempList.Add(temp);
                }
            }
            return tempList;
        }
        /// <summary>
        /// Runs against the "NORRAZO" schema; subclasses may override it with their own identity
        /// query.
        /// </summary>
        public virtual object GetLatestId()
        {
            var selectCommand = "SELECT * FROM \"CT_LP_REQUESTS\" WHERE \"RequestId\" = @@Identity;";

            return ExecuteScalar("NORRAZO", selectCommand);
        }
        #endregion

        public IConnection GetConnection()
        {
            return Connection;
        }
        /// <summary>
        /// Fixed at true for every raw mapper.
        /// </summary>
        public bool AutoDisconnect { get { return true; } }
    }
}
