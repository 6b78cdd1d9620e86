/*
 * Lets the cleanup tool find, export and delete print requests over one connection opened with the
 * entered credentials. Preview turns a RequestCleanupFilter into a WHERE clause with bound
 * parameters and collects every matching ID. ExportToCsv and Delete then take such an ID list and
 * process it in chunks written as IN lists. Table and Col produce the quoting for each database,
 * so every SQL string is built through them. The instance must be disposed to close the
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Tools;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    /// <summary>
    /// Low-level access to the print-request tables, used by the Request Cleanup tool.
    ///
    /// It reads and writes the database entry by entry instead of loading whole tables,
    /// so that cleaning up large numbers of requests does not exhaust the process memory.
    /// SQL Server is used on a SQL connection, HANA on an ODBC connection.
    /// </summary>
    public class RequestCleanupService : IDisposable
    {
        /// <summary>
        /// Caps only the rows Preview keeps for display; matching IDs beyond this count are still
        /// collected.
        /// </summary>
        public const int PreviewRowLimit = 2000;

        /// <summary>
        /// Number of IDs per IN list. For example, 1234 IDs become three statements with 500, 500
        /// and 234 IDs.
        /// </summary>
        private const int ChunkSize = 500;

        /// <summary>
        /// For each chunk, these tables are deleted from in this order, and only then
        /// CT_LP_REQUESTS.
        /// </summary>
        private static readonly string[] ChildTables =
        {
            "CT_LP_ERRORLOGS",
            "CT_LP_RUNPARAMETERS",
            "CT_LP_REQUESTDETAILS",
        };

        /// <summary>
        /// Serves both as the CSV header and as the SELECT list, so reader column i is always
        /// CsvColumns[i].
        /// </summary>
        private static readonly string[] CsvColumns =
        {
            "RequestId", "CompanyDatabase", "Printer", "Status", "TransactionType", "Requester",
            "EmpID", "UserSign", "DocumentType", "DocumentKey", "DocumentSubKey", "ItemCode",
            "Weight", "DistNumber", "CardCode", "Header", "Quantity", "UoM", "Remarks", "DateTime",
            "WhsCode", "Branch", "ReportStatus",
        };

        /// <summary>
        /// Chooses the identifier quoting in Table and Col and the parameter placeholder style in
        /// AddCondition.
        /// </summary>
        private readonly bool isHana;
        /// <summary>
        /// Opened in the constructor and shared by every query and by the delete transaction until
        /// Dispose.
        /// </summary>
        private readonly IDbConnection connection;

        /// <summary>
        /// Opens a connection to the local label printing database, re-using the
        /// application profile and swapping in the user and password that were entered.
        /// </summary>
        public RequestCleanupService(string user, string password)
        {
            // Only the exact value "HANA" selects ODBC; any other DbType takes the SQL Server
            // path.
            isHana = CurrentProfile.Instance.DbType == "HANA";
            connection = CreateConnection(CurrentProfile.Instance.DA.DBConnectionString, user, password, isHana);
            // Opening here means a wrong user or password surfaces as an exception from the
            // constructor itself.
            connection.Open();
        }

        public List<string> GetCompanyDatabases()
        {
            return GetDistinctValues("CompanyDatabase");
        }

        public List<string> GetPrinters()
        {
            return GetDistinctValues("Printer");
        }

        /// <summary>
        /// The value list for one of the filter combo boxes. Blank rows are skipped.
        /// </summary>
        private List<string> GetDistinctValues(string column)
        {
            var result = new List<string>();
            // There is no WHERE clause, so the list covers the whole requests table, sorted by the
            // same column.
            var sql = string.Format("SELECT DISTINCT {0} FROM {1} ORDER BY {0}", Col(column), Table("CT_LP_REQUESTS"));
            using (var command = CreateCommand(sql, null))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Only database nulls are dropped; an empty string value is still added to the
                    // list.
                    if (!reader.IsDBNull(0))
                        result.Add(reader.GetValue(0).ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the number of requests matching the filter and a bounded list of
        /// their field values. Only the first <see cref="PreviewRowLimit"/> rows are
        /// kept, the total count and every matching ID are still counted/collected.
        /// </summary>
        public RequestCleanupPreview Preview(RequestCleanupFilter filter)
        {
            var preview = new RequestCleanupPreview();
            var parameters = new List<KeyValuePair<string, object>>();
            // BuildWhere appends parameters in the same order as their placeholders, which the
            // positional "?" markers used on HANA depend on.
            var where = BuildWhere(filter, parameters);

            var sql = string.Format(
                "SELECT {0}, {1}, {2}, {3}, {4}, {5}, {6} FROM {7}{8} ORDER BY {0}",
                Col("RequestId"), Col("DateTime"), Col("CompanyDatabase"), Col("Requester"), Col("Status"), Col("ReportStatus"), Col("Printer"),
                Table("CT_LP_REQUESTS"), where);

            using (var command = CreateCommand(sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Convert.ToInt64 accepts whatever numeric type the provider returns for the
                    // ID column.
                    var requestId = Convert.ToInt64(reader.GetValue(0));
                    preview.RequestIds.Add(requestId);

                    // Reading continues past the limit, so RequestIds still receives every match.
                    if (preview.Rows.Count < PreviewRowLimit)
                    {
                        preview.Rows.Add(new RequestPreviewRow
                        {
                            RequestId = requestId,
                            DateTime = reader.IsDBNull(1) ? (DateTime?)null : Convert.ToDateTime(reader.GetValue(1)),
                            CompanyDatabase = reader.IsDBNull(2) ? null : reader.GetValue(2).ToString(),
                            Requester = reader.IsDBNull(3) ? null : reader.GetValue(3).ToString(),
                            Status = reader.IsDBNull(4) ? null : reader.GetValue(4).ToString(),
                            ReportStatus = reader.IsDBNull(5) ? null : reader.GetValue(5).ToString(),
                            Printer = reader.IsDBNull(6) ? null : reader.GetValue(6).ToString(),
                        });
                    }
                }
            }

            // The total comes from the full ID list, not from Rows. For example, 3500 matches give
            // 2000 rows and a TotalCount of 3500.
            preview.TotalCount = preview.RequestIds.Count;
            return preview;
        }

        /// <summary>
        /// Writes every table column of the matching requests to a CSV file and
        /// returns its path.
        /// </summary>
        public string ExportToCsv(List<long> requestIds)
        {
            // Uses the same folder as RequestStepsRawLog.LogsDirectory. CreateDirectory does
            // nothing if the folder already exists.
            var logsDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CylaLia", "CT Label Printing", "Logs");
            Directory.CreateDirectory(logsDirectory);

            // The name is precise to the second; a second export in the same second overwrites the
            // first, because the writer does not append.
            var fileName = Path.Combine(logsDirectory, string.Format("RequestCleanup_{0}.csv", DateTime.Now.ToString("yyyyMMdd_HHmmss")));
            // Each column name goes through Col, so the list is quoted for the current database.
            var selectList = string.Join(", ", CsvColumns.Select(Col).ToArray());

            using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                writer.WriteLine(string.Join(",", CsvColumns));

                // Each chunk is sorted by ID only within itself, so the file follows the order of
                // requestIds chunk by chunk.
                foreach (var chunk in Chunk(requestIds))
                {
                    // IDs are written into the SQL as invariant numbers by InList rather than
                    // passed as parameters.
                    var sql = string.Format(
                        "SELECT {0} FROM {1} WHERE {2} IN ({3}) ORDER BY {2}",
                        selectList, Table("CT_LP_REQUESTS"), Col("RequestId"), InList(chunk));

                    using (var command = CreateCommand(sql, null))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Index i matches both the header and the select list, because both
                            // come from CsvColumns.
                            var cells = new string[CsvColumns.Length];
                            for (var i = 0; i < CsvColumns.Length; i++)
                                cells[i] = CsvCell(reader.IsDBNull(i) ? null : reader.GetValue(i));
                            writer.WriteLine(string.Join(",", cells));
                        }
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// Deletes the requests in one transaction, child rows first, then the parent
        /// rows, in chunks. Returns the number of deleted parent rows.
        /// </summary>
        public int Delete(List<long> requestIds)
        {
            var deletedCount = 0;
            // One transaction spans all chunks, so a failure in any chunk also undoes the chunks
            // that already succeeded.
            using (var transaction = connection.BeginTransaction())
            {
                try
                {
                    foreach (var chunk in Chunk(requestIds))
                    {
                        var inList = InList(chunk);
                        // Child rows for a chunk are removed before the parent rows with the same
                        // IDs, so no child rows are left pointing at deleted requests.
                        foreach (var table in ChildTables)
                            ExecuteDelete(transaction, table, inList);
                        // Only parent rows are counted; the rows removed from the child tables are
                        // not included in the result.
                        deletedCount += ExecuteDelete(transaction, "CT_LP_REQUESTS", inList);
                    }
                    transaction.Commit();
                }
                catch
                {
                    // Rolls back, then rethrows with "throw;" so the caller sees the original
                    // exception and stack trace.
                    transaction.Rollback();
                    throw;
                }
            }
            // An empty list yields no chunks, commits an empty transaction and returns 0.
            return deletedCount;
        }

        public void Dispose()
        {
            if (connection != null)
                connection.Dispose();
        }

        /// <summary>
        /// Builds the provider connection from the profile's connection string, with the entered
        /// credentials taking the place of the stored ones.
        /// </summary>
        private static IDbConnection CreateConnection(string baseConnectionString, string user, string password, bool hana)
        {
            if (!hana)
            {
                // Turning IntegratedSecurity off makes SQL Server log in with this user and
                // password instead of the Windows account.
                var builder = new SqlConnectionStringBuilder(baseConnectionString)
                {
                    UserID = user,
                    Password = password,
                    IntegratedSecurity = false,
                };
                return new SqlConnection(builder.ConnectionString);
            }

            // The profile's USER and PASSWORD entries are removed, then UID and PWD are set to the
            // entered values, so exactly one credential pair remains.
            var connectionString = OdbcConnectionStrings.Remove(baseConnectionString, "USER");
            connectionString = OdbcConnectionStrings.Remove(connectionString, "PASSWORD");
            connectionString = OdbcConnectionStrings.Set(connectionString, "UID", user);
            connectionString = OdbcConnectionStrings.Set(connectionString, "PWD", password);
            return new OdbcConnection(connectionString);
        }

        /// <summary>
        /// Qualified, quoted table name in the label printing database.
        /// </summary>
        private string Table(string name)
        {
            // HANA upper-cases the table name and double-quotes schema and table, while SQL Server
            // brackets them with the dbo schema. For example, CT_LP_REQUESTS becomes
            // "NORRAZO"."CT_LP_REQUESTS" on HANA.
            return isHana
                ? string.Format("\"{0}\".\"{1}\"", "NORRAZO", name.ToUpperInvariant())
                : string.Format("[{0}].[dbo].[{1}]", "NORRAZO", name);
        }

        private string Col(string name)
        {
            // Quoted HANA identifiers match case exactly, hence the upper-casing. For example,
            // RequestId becomes "REQUESTID" on HANA and [RequestId] on SQL Server.
            return isHana ? "\"" + name.ToUpperInvariant() + "\"" : "[" + name + "]";
        }

        private IDbCommand CreateCommand(string sql, List<KeyValuePair<string, object>> parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            // Ten minutes, the same timeout ExecuteDelete uses, for scans and exports over large
            // tables.
            command.CommandTimeout = 600;

            if (parameters != null)
            {
                foreach (var pair in parameters)
                {
                    var parameter = command.CreateParameter();
                    // With the "?" markers used on HANA, parameters bind by position and this name
                    // plays no part; with SQL Server it must match the @name in the SQL.
                    parameter.ParameterName = pair.Key;
                    // Null is sent as DBNull.Value, which ADO.NET providers need in order to pass
                    // SQL NULL.
                    parameter.Value = pair.Value ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        private void AddCondition(List<string> conditions, List<KeyValuePair<string, object>> parameters, string column, string op, string paramName, object value)
        {
            // For example, the Printer filter becomes "[Printer] = @printer" on SQL Server and
            // "\"PRINTER\" = ?" on HANA.
            conditions.Add(string.Format("{0} {1} {2}", Col(column), op, isHana ? "?" : "@" + paramName));
            parameters.Add(new KeyValuePair<string, object>(paramName, value));
        }

        private string BuildWhere(RequestCleanupFilter f, List<KeyValuePair<string, object>> parameters)
        {
            var conditions = new List<string>();

            // Dates are inlined as yyyyMMdd literals, and the CAST drops the time of day, so both
            // bounds include every time on their day.
            if (f.DateFrom.HasValue)
                conditions.Add(string.Format("CAST({0} AS DATE) >= '{1}'", Col("DateTime"), f.DateFrom.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture)));
            if (f.DateTo.HasValue)
                conditions.Add(string.Format("CAST({0} AS DATE) <= '{1}'", Col("DateTime"), f.DateTo.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture)));
            if (f.RequestIdFrom.HasValue)
                AddCondition(conditions, parameters, "RequestId", ">=", "idFrom", f.RequestIdFrom.Value);
            if (f.RequestIdTo.HasValue)
                AddCondition(conditions, parameters, "RequestId", "<=", "idTo", f.RequestIdTo.Value);

            if (!string.IsNullOrEmpty(f.CompanyDatabase))
                AddCondition(conditions, parameters, "CompanyDatabase", "=", "companyDb", f.CompanyDatabase);
            if (!string.IsNullOrEmpty(f.Printer))
                AddCondition(conditions, parameters, "Printer", "=", "printer", f.Printer);
            if (!string.IsNullOrEmpty(f.Requester))
                AddCondition(conditions, parameters, "Requester", "=", "requester", f.Requester);
            if (!string.IsNullOrEmpty(f.Status))
                AddCondition(conditions, parameters, "Status", "=", "status", f.Status);
            if (!string.IsNullOrEmpty(f.ReportStatus))
                AddCondition(conditions, parameters, "ReportStatus", "=", "reportStatus", f.ReportStatus);

            // With no conditions this returns an empty string and Preview matches every request;
            // otherwise all conditions must hold together.
            return conditions.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", conditions.ToArray());
        }

        private int ExecuteDelete(IDbTransaction transaction, string table, string inList)
        {
            using (var command = connection.CreateCommand())
            {
                // The command must be attached to the open transaction; SqlClient refuses to run a
                // command on a connection with a pending local transaction otherwise.
                command.Transaction = transaction;
                command.CommandTimeout = 600;
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1} IN ({2})", Table(table), Col("RequestId"), inList);
                // Returns the provider's count of affected rows; Delete adds it up only for the
                // parent table.
                return command.ExecuteNonQuery();
            }
        }

        private static string InList(List<long> ids)
        {
            // Invariant formatting keeps culture-specific characters out of the numbers, so IDs 7,
            // 12 and 30 become "7,12,30". Chunk never passes an empty list.
            return string.Join(",", ids.Select(i => i.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        private static IEnumerable<List<long>> Chunk(List<long> ids)
        {
            // For 1234 IDs this yields GetRange(0, 500), GetRange(500, 500) and GetRange(1000,
            // 234).
            for (var i = 0; i < ids.Count; i += ChunkSize)
                yield return ids.GetRange(i, Math.Min(ChunkSize, ids.Count - i));
        }

        private static string CsvCell(object value)
        {
            if (value == null)
                return string.Empty;

            string text;
            // Dates get one fixed pattern, and other formattable values use invariant culture, so
            // a decimal comma from the user's culture cannot split a cell.
            if (value is DateTime)
                text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            else if (value is IFormattable)
                text = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            else
                text = value.ToString();

            // A cell containing a comma, quote or line break is wrapped in quotes with inner
            // quotes doubled. For example, a"b,c becomes "a""b,c".
            if (text.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) >= 0)
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }
    }
}
