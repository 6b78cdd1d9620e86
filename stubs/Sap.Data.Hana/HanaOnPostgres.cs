// Stand-in for SAP HANA as the company database server: the HANA SQL dialect on a local PostgreSQL.
// Shared by the Sap.Data.Hana and SAPbobsCOM stand-ins (compiled into both): it opens the company
// database, gives it what HANA has and PostgreSQL lacks (a schema named after the company, the DUMMY
// table, SYS.TABLES, HANA's scalar functions; the HANA ODBC stand-in's sessions find them there too) and
// rewrites the few statement forms that differ.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace Sap.Data.Hana
{
    internal static class HanaOnPostgres
    {
        /// <summary>PostgreSQL's port, used when the server names none.</summary>
        internal const int DefaultPort = 5432;

        /// <summary>
        /// Splits a HANA server string ("host", "host:port", "TENANT@host:port") into host and port.
        /// </summary>
        internal static void ParseServer(string server, out string host, out int port)
        {
            host = "127.0.0.1";
            port = DefaultPort;
            if (string.IsNullOrWhiteSpace(server)) return;
            var s = server.Trim();
            var at = s.IndexOf('@');
            if (at >= 0) s = s.Substring(at + 1);
            var colon = s.LastIndexOf(':');
            if (colon > 0 && int.TryParse(s.Substring(colon + 1), out var p))
            {
                port = p;
                s = s.Substring(0, colon);
            }
            if (s.Length > 0) host = s;
        }

        /// <summary>
        /// Connection string for the company database: the database and the schema both carry the
        /// company's name, so "SCHEMA"."TABLE" and plain "TABLE" reach the same table.
        /// </summary>
        internal static string ConnectionString(string host, int port, string database, string user, string password,
                                                bool pooling = true, int timeout = 15)
        {
            var b = new NpgsqlConnectionStringBuilder
            {
                Host = host,
                Port = port,
                Database = database,
                Username = user,
                Password = password,
                Pooling = pooling,
                Timeout = timeout,
                SearchPath = QuoteIdentifier(database) + ",public",
                Enlist = false
            };
            return b.ToString();
        }

        /// <summary>
        /// Opens a connection and, once per process and database, prepares the HANA surface there.
        /// </summary>
        internal static NpgsqlConnection Open(string connectionString, string schema)
        {
            var connection = new NpgsqlConnection(connectionString);
            connection.Open();
            try
            {
                Prepare(connection, schema);
                ReachServiceSchema(connection, connectionString);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        /// <summary>Gives the company schema what HANA has, unless an earlier connection already did.</summary>
        private static void Prepare(NpgsqlConnection connection, string schema)
        {
            var s = QuoteIdentifier(schema);
            using (var check = new NpgsqlCommand(
                "SELECT to_regclass(@t) IS NOT NULL AND to_regprocedure(@f) IS NOT NULL", connection))
            {
                check.Parameters.AddWithValue("t", s + ".\"DUMMY\"");
                check.Parameters.AddWithValue("f", s + ".to_integer(numeric)");
                if ((bool)check.ExecuteScalar()) return;
            }
            var sql = new StringBuilder();
            sql.Append("SELECT pg_advisory_xact_lock(7306081);");
            sql.Append($"CREATE SCHEMA IF NOT EXISTS {s};");
            // HANA's one-row table
            sql.Append($"CREATE TABLE IF NOT EXISTS {s}.\"DUMMY\" (\"DUMMY\" varchar(1));");
            sql.Append($"INSERT INTO {s}.\"DUMMY\" SELECT 'X' WHERE NOT EXISTS (SELECT 1 FROM {s}.\"DUMMY\");");
            // HANA's catalogue of tables, as the code reads it (SCHEMA_NAME, TABLE_NAME), one for the database
            sql.Append("CREATE SCHEMA IF NOT EXISTS \"SYS\";");
            sql.Append("CREATE OR REPLACE VIEW \"SYS\".\"TABLES\" AS SELECT table_schema::varchar AS \"SCHEMA_NAME\", table_name::varchar AS \"TABLE_NAME\" FROM information_schema.tables;");
            // HANA scalar functions PostgreSQL does not have under these names (the check above looks for the last one)
            foreach (var f in Functions) sql.Append(f.Replace("{s}", s));
            using (var tx = connection.BeginTransaction())
            using (var cmd = new NpgsqlCommand(sql.ToString(), connection, tx))
            {
                cmd.ExecuteNonQuery();
                tx.Commit();
            }
        }

        /// <summary>The label print service's database, a schema beside the companies' on HANA.</summary>
        internal const string ServiceSchema = "NORRAZO";

        /// <summary>
        /// On HANA the label print service's tables (schema NORRAZO) and the companies are schemas of one database, and
        /// a company's session names "NORRAZO"."CT_LP_…" outright. Here each is a database of its own: a company's
        /// database gets a schema NORRAZO of foreign tables (postgres_fdw, where the database has it) on the NORRAZO
        /// database's tables, with the same login, once, when NORRAZO exists. A foreign table's insert hands every
        /// column on, NULL for one it does not name: NORRAZO's identity columns take their next value for a NULL, as for
        /// an insert that leaves them out.
        /// </summary>
        private static void ReachServiceSchema(NpgsqlConnection connection, string connectionString)
        {
            using (var check = new NpgsqlCommand(
                "SELECT current_database() <> @n AND to_regnamespace(@q) IS NULL AND EXISTS (SELECT 1 FROM pg_database WHERE datname = @n) " +
                "AND EXISTS (SELECT 1 FROM pg_extension WHERE extname = 'postgres_fdw')", connection))
            {
                check.Parameters.AddWithValue("n", ServiceSchema);
                check.Parameters.AddWithValue("q", QuoteIdentifier(ServiceSchema));
                if (!(bool)check.ExecuteScalar()) return;
            }
            var b = new NpgsqlConnectionStringBuilder(connectionString);
            string s = QuoteIdentifier(ServiceSchema);
            var sql = new StringBuilder();
            sql.Append($"CREATE SERVER IF NOT EXISTS {s} FOREIGN DATA WRAPPER postgres_fdw OPTIONS (host {Literal(b.Host)}, port {Literal(b.Port.ToString())}, dbname {Literal(ServiceSchema)});");
            sql.Append($"CREATE USER MAPPING IF NOT EXISTS FOR CURRENT_USER SERVER {s} OPTIONS (user {Literal(b.Username)}, password {Literal(b.Password)});");
            sql.Append($"CREATE SCHEMA IF NOT EXISTS {s};");
            sql.Append($"IMPORT FOREIGN SCHEMA {s} FROM SERVER {s} INTO {s};");
            using (var tx = connection.BeginTransaction())
            {
                // one session makes it; another that checked meanwhile finds it made once it has the lock
                new NpgsqlCommand("SELECT pg_advisory_xact_lock(7306081)", connection, tx).ExecuteNonQuery();
                var made = new NpgsqlCommand("SELECT to_regnamespace(@q) IS NOT NULL", connection, tx);
                made.Parameters.AddWithValue("q", s);
                if ((bool)made.ExecuteScalar()) return;
                new NpgsqlCommand(sql.ToString(), connection, tx).ExecuteNonQuery();
                tx.Commit();
            }
            b.Database = ServiceSchema;
            b.SearchPath = s;
            b.Pooling = false;
            using (var service = new NpgsqlConnection(b.ToString()))
            using (var cmd = new NpgsqlCommand(IdentityOnNull, service))
            {
                service.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private const string IdentityOnNull =
            "SELECT pg_advisory_xact_lock(7306081);" +
            "CREATE OR REPLACE FUNCTION \"NORRAZO\".identity_on_null() RETURNS trigger LANGUAGE plpgsql AS $$ BEGIN " +
            "IF to_jsonb(NEW) ->> TG_ARGV[0] IS NULL THEN NEW := jsonb_populate_record(NEW, jsonb_build_object(TG_ARGV[0], nextval(TG_ARGV[1]))); END IF; " +
            "RETURN NEW; END $$;" +
            "DO $$ DECLARE c record; BEGIN FOR c IN SELECT table_name, column_name FROM information_schema.columns " +
            "WHERE table_schema = 'NORRAZO' AND is_identity = 'YES' LOOP " +
            "EXECUTE format('CREATE OR REPLACE TRIGGER identity_on_null BEFORE INSERT ON \"NORRAZO\".%I FOR EACH ROW EXECUTE FUNCTION \"NORRAZO\".identity_on_null(%L, %L)', " +
            "c.table_name, c.column_name, pg_get_serial_sequence(format('\"NORRAZO\".%I', c.table_name), c.column_name)); END LOOP; END $$;";

        private static string Literal(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        private static readonly string[] Functions =
        {
            "CREATE OR REPLACE FUNCTION {s}.ifnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';",
            "CREATE OR REPLACE FUNCTION {s}.to_varchar(anyelement) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT $1::varchar';",
            "CREATE OR REPLACE FUNCTION {s}.to_varchar(timestamp, text) RETURNS varchar LANGUAGE sql IMMUTABLE AS 'SELECT to_char($1, $2)';",
            "CREATE OR REPLACE FUNCTION {s}.to_date(text) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT $1::date';",
            "CREATE OR REPLACE FUNCTION {s}.to_date(timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT $1::date';",
            "CREATE OR REPLACE FUNCTION {s}.add_seconds(timestamp, double precision) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 + make_interval(secs => $2)';",
            "CREATE OR REPLACE FUNCTION {s}.add_seconds(timestamptz, double precision) RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT $1::timestamp + make_interval(secs => $2)';",
            "CREATE OR REPLACE FUNCTION {s}.current_identity_value() RETURNS bigint LANGUAGE sql AS 'SELECT lastval()';",
            "CREATE OR REPLACE FUNCTION {s}.locate(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos($1, $2)';",
            "CREATE OR REPLACE FUNCTION {s}.ucase(text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT upper($1)';",
            "CREATE OR REPLACE FUNCTION {s}.seconds_between(timestamptz, timestamptz) RETURNS bigint LANGUAGE sql IMMUTABLE AS 'SELECT floor(extract(epoch from ($2 - $1)))::bigint';",
            // HANA's UCASE of a number (label printing compares its ids as text) takes the number's text
            "CREATE OR REPLACE FUNCTION {s}.ucase(bigint) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1::text';",
            // HANA's TO_INTEGER
            "CREATE OR REPLACE FUNCTION {s}.to_integer(numeric) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT trunc($1)::integer';",
            // HANA's TO_DATS of a 'YYYYMMDD' text, which HANA compares with a date column as that date
            "CREATE OR REPLACE FUNCTION {s}.to_dats(text) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT $1::date';",
        };

        internal static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? "").Trim('"').Replace("\"", "\"\"") + "\"";
        }

        // -------- statement rewriting --------

        private static readonly Regex TopN = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);

        /// <summary>Words that are SQL, not names: they keep their spelling.</summary>
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "AT", "BETWEEN", "BOTH", "BY", "CALL", "CASCADE", "CASE", "CHECK",
            "COLLATE", "COLUMN", "CONSTRAINT", "CREATE", "CROSS", "CURRENT_DATE", "CURRENT_SCHEMA", "CURRENT_TIME",
            "CURRENT_TIMESTAMP", "CURRENT_UTCTIMESTAMP", "CURRENT_USER", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP",
            "ELSE", "END", "ESCAPE", "EXCEPT", "EXISTS", "FALSE", "FETCH", "FIRST", "FOR", "FOREIGN", "FROM", "FULL",
            "GROUP", "HAVING", "IF", "ILIKE", "IN", "INDEX", "INNER", "INSERT", "INTERSECT", "INTERVAL", "INTO", "IS",
            "JOIN", "KEY", "LAST", "LATERAL", "LEADING", "LEFT", "LIKE", "LIMIT", "LOCALTIMESTAMP", "MINUS", "NATURAL",
            "NEXT", "NOT", "NULL", "NULLS", "OF", "OFFSET", "ON", "ONLY", "OR", "ORDER", "OUTER", "OVER", "PARTITION",
            "PRIMARY", "RECURSIVE", "REFERENCES", "REPLACE", "RESTRICT", "RETURNING", "RIGHT", "ROW", "ROWS", "SELECT",
            "SESSION_USER", "SET", "SIMILAR", "SOME", "TABLE", "TEMP", "TEMPORARY", "THEN", "TIES", "TO", "TOP",
            "TRAILING", "TRUE", "TRUNCATE", "UNION", "UNIQUE", "UNKNOWN", "UPDATE", "USING", "VALUES", "VIEW", "WHEN",
            "WHERE", "WINDOW", "WITH", "WITHOUT", "ZONE", "YEAR", "MONTH", "DAY", "HOUR", "MINUTE", "SECOND", "EPOCH",
            "DOW", "DOY", "WEEK", "QUARTER", "SEQUENCE", "START", "INCREMENT", "BEGIN", "COMMIT", "ROLLBACK",
            "TRANSACTION", "SCHEMA", "GRANT", "ON", "FUNCTION", "RETURNS", "LANGUAGE", "ELSEIF", "DO", "UPSERT",
            // type names
            "BIGINT", "BINARY", "BLOB", "BOOLEAN", "BYTEA", "CHAR", "CHARACTER", "CLOB", "DATE", "DATETIME", "DEC",
            "DECIMAL", "DOUBLE", "FLOAT", "INT", "INTEGER", "NCHAR", "NCLOB", "NUMERIC", "NVARCHAR", "PRECISION",
            "REAL", "SECONDDATE", "SMALLDECIMAL", "SMALLINT", "TEXT", "TIME", "TIMESTAMP", "TINYINT", "VARBINARY",
            "VARCHAR", "VARYING", "ALPHANUM", "SERIAL",
        };

        private static readonly HashSet<string> TableWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "TABLE", "INTO", "UPDATE", "REFERENCES", "EXISTS", "VIEW"
        };

        private static readonly KeyValuePair<Regex, string>[] TypeNames =
        {
            Pair(@"^NVARCHAR$", "VARCHAR"),
            Pair(@"^NCHAR$", "CHAR"),
            Pair(@"^NCLOB$", "TEXT"),
            Pair(@"^CLOB$", "TEXT"),
            Pair(@"^BLOB$", "BYTEA"),
            Pair(@"^TINYINT$", "SMALLINT"),
            Pair(@"^SECONDDATE$", "TIMESTAMP"),
            Pair(@"^ALPHANUM$", "VARCHAR"),
            Pair(@"^SMALLDECIMAL$", "DECIMAL"),
            Pair(@"^CURRENT_UTCTIMESTAMP$", "(now() AT TIME ZONE 'UTC')"),
        };

        private static KeyValuePair<Regex, string> Pair(string pattern, string value)
        {
            return new KeyValuePair<Regex, string>(new Regex(pattern, RegexOptions.IgnoreCase), value);
        }

        private static readonly Regex Token = new Regex(
            @"(?<q>""(?:[^""]|"""")*""?)|(?<s>'(?:[^']|'')*'?)|(?<c>--[^\n]*)|(?<w>[A-Za-z_][A-Za-z0-9_#$]*)|(?<n>\d+(?:\.\d+)?)|(?<sp>\s+)|(?<o>::|.)",
            RegexOptions.Singleline);

        /// <summary>
        /// Turns a HANA statement into its PostgreSQL form: SELECT TOP n becomes LIMIT n; an unquoted
        /// name (table, alias, column) is folded to upper case and quoted, as HANA folds it
        /// (PostgreSQL would fold it to lower case); HANA-only type names become PostgreSQL's; CALL p without an
        /// argument list becomes CALL p(); a sequence's NEXTVAL/CURRVAL becomes nextval('…')/currval('…'); UPDATE alias
        /// … FROM table alias JOIN … becomes UPDATE table AS alias … (UpdateFrom).
        /// Quoted names, string literals, SQL words and function names stay as they are.
        /// </summary>
        internal static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            var tokens = new List<KeyValuePair<string, string>>();
            foreach (Match m in Token.Matches(sql))
            {
                string kind = m.Groups["q"].Success ? "q" : m.Groups["s"].Success ? "s" : m.Groups["c"].Success ? "c"
                            : m.Groups["w"].Success ? "w" : m.Groups["n"].Success ? "n" : m.Groups["sp"].Success ? "sp" : "o";
                tokens.Add(new KeyValuePair<string, string>(kind, m.Value));
            }
            SequenceValues(tokens);
            var sb = new StringBuilder();
            var statement = new StringBuilder();
            // SELECT TOP n at paren depth d: LIMIT n goes before the ")" that closes depth d, or at the statement's end
            var limits = new Stack<KeyValuePair<int, string>>();
            int depth = 0;
            int select = -1;
            for (int i = 0; i < tokens.Count; i++)
            {
                var kind = tokens[i].Key;
                var text = tokens[i].Value;
                if (kind == "o" && text == ";")
                {
                    Flush(sb, statement, limits);
                    sb.Append(';');
                    depth = 0;
                    select = -1;
                    continue;
                }
                if (kind == "o" && text == "(") depth++;
                if (kind == "o" && text == ")")
                {
                    if (limits.Count > 0 && limits.Peek().Key == depth)
                        statement.Append(" LIMIT ").Append(limits.Pop().Value);
                    depth--;
                }
                if (kind == "w")
                {
                    int next = NextSignificant(tokens, i + 1);
                    int prev = PrevSignificant(tokens, i - 1);
                    // a name before "(" is a function, unless it names the table of INSERT INTO t (…), CREATE TABLE t (…) …
                    bool call = next >= 0 && tokens[next].Value == "("
                                && !(prev >= 0 && TableWords.Contains(tokens[prev].Value));
                    bool afterCast = prev >= 0 && tokens[prev].Value == "::";
                    bool parameter = i > 0 && (tokens[i - 1].Value == ":" || tokens[i - 1].Value == "@");
                    // N'…' (and E'…') prefix a string literal
                    bool prefix = i + 1 < tokens.Count && tokens[i + 1].Key == "s" && text.Length == 1 && "NnEe".IndexOf(text[0]) >= 0;
                    if (text.Equals("SELECT", StringComparison.OrdinalIgnoreCase)) select = i;
                    else if (select >= 0 && prev == select && text.Equals("DISTINCT", StringComparison.OrdinalIgnoreCase)) select = i;
                    else if (select >= 0 && prev == select && text.Equals("TOP", StringComparison.OrdinalIgnoreCase)
                             && next >= 0 && tokens[next].Key == "n")
                    {
                        limits.Push(new KeyValuePair<int, string>(depth, tokens[next].Value));
                        i = next;
                        select = -1;
                        continue;
                    }
                    else select = -1;
                    // CREATE COLUMN TABLE / CREATE ROW TABLE: PostgreSQL has one kind of table
                    if ((text.Equals("COLUMN", StringComparison.OrdinalIgnoreCase) || text.Equals("ROW", StringComparison.OrdinalIgnoreCase))
                        && prev >= 0 && tokens[prev].Value.Equals("CREATE", StringComparison.OrdinalIgnoreCase)
                        && next >= 0 && tokens[next].Value.Equals("TABLE", StringComparison.OrdinalIgnoreCase))
                    {
                        i = next - 1;
                        continue;
                    }
                    if (Keywords.Contains(text))
                    {
                        foreach (var t in TypeNames) if (t.Key.IsMatch(text)) { text = t.Value; break; }
                        // HANA's DOUBLE is PostgreSQL's DOUBLE PRECISION
                        if (text.Equals("DOUBLE", StringComparison.OrdinalIgnoreCase)
                            && !(next >= 0 && tokens[next].Value.Equals("PRECISION", StringComparison.OrdinalIgnoreCase)))
                            text += " PRECISION";
                        statement.Append(text);
                        continue;
                    }
                    // N'…' is HANA's NVARCHAR literal, which HANA also compares with a number column by converting it;
                    // PostgreSQL's N'…' is typed character and is not, its plain '…' takes the column's type
                    if (prefix && (text == "N" || text == "n")) continue;
                    if (call || afterCast || parameter || prefix)
                    {
                        statement.Append(text);
                        continue;
                    }
                    statement.Append('"').Append(text.ToUpperInvariant()).Append('"');
                    continue;
                }
                // CALL p(…, ?): HANA's "?" takes the procedure's output (a table) back as a result; PostgreSQL's INOUT takes NULL
                if (kind == "o" && text == "?" && statement.ToString().TrimStart().StartsWith("CALL ", StringComparison.OrdinalIgnoreCase))
                    text = "NULL";
                statement.Append(text);
            }
            Flush(sb, statement, limits);
            return sb.ToString();
        }

        /// <summary>
        /// HANA's sequence.NEXTVAL / sequence.CURRVAL (the sequence named, quoted or not, with or without its schema)
        /// becomes PostgreSQL's nextval('sequence') / currval('sequence'); an unquoted name folded to upper case, as HANA folds it.
        /// </summary>
        private static void SequenceValues(List<KeyValuePair<string, string>> tokens)
        {
            for (int i = 2; i < tokens.Count; i++)
            {
                var word = tokens[i].Value;
                if (tokens[i].Key != "w" || tokens[i - 1].Value != "."
                    || !(word.Equals("NEXTVAL", StringComparison.OrdinalIgnoreCase) || word.Equals("CURRVAL", StringComparison.OrdinalIgnoreCase)))
                    continue;
                int first = i - 2;
                if (!IsName(tokens[first])) continue;
                if (first >= 2 && tokens[first - 1].Value == "." && IsName(tokens[first - 2])) first -= 2;
                var name = new StringBuilder();
                for (int j = first; j < i - 1; j++)
                    name.Append(tokens[j].Key == "w" ? QuoteIdentifier(tokens[j].Value.ToUpperInvariant()) : tokens[j].Value);
                tokens.RemoveRange(first, i - first + 1);
                tokens.InsertRange(first, new[]
                {
                    new KeyValuePair<string, string>("w", word.ToLowerInvariant()),
                    new KeyValuePair<string, string>("o", "("),
                    new KeyValuePair<string, string>("s", Literal(name.ToString())),
                    new KeyValuePair<string, string>("o", ")"),
                });
                i = first + 3;
            }
        }

        private static bool IsName(KeyValuePair<string, string> token)
        {
            return token.Key == "q" || (token.Key == "w" && !Keywords.Contains(token.Value));
        }

        private static readonly Regex CallWithoutArguments = new Regex(
            @"^\s*CALL\s+(?:(?:""(?:[^""]|"""")*""|[A-Za-z_][\w$#]*)\s*\.\s*)?(?:""(?:[^""]|"""")*""|[A-Za-z_][\w$#]*)\s*$",
            RegexOptions.IgnoreCase);

        private static void Flush(StringBuilder sb, StringBuilder statement, Stack<KeyValuePair<int, string>> limits)
        {
            var s = statement.ToString();
            // a top-level TOP: LIMIT at the end
            while (limits.Count > 0) s = s.TrimEnd() + " LIMIT " + limits.Pop().Value;
            // HANA's CALL p without an argument list: PostgreSQL takes it only as CALL p()
            if (CallWithoutArguments.IsMatch(s)) s = s.TrimEnd() + "()";
            sb.Append(UpdateFrom(s));
            statement.Clear();
        }

        private static readonly HashSet<string> JoinWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "JOIN"
        };

        /// <summary>
        /// HANA's UPDATE alias SET … FROM "T" alias [INNER] JOIN "U" u ON c … [WHERE w] updates T's rows that the joins
        /// keep. PostgreSQL names the updated table after UPDATE and cannot join it in FROM:
        /// UPDATE "T" AS alias SET … [FROM "U" u, …] WHERE (c) AND … [AND (w)]. An inner join's table goes into FROM and
        /// its condition into WHERE; a later outer join stays as it is. Any other statement is left as it is.
        /// </summary>
        private static string UpdateFrom(string statement)
        {
            if (!statement.TrimStart().StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase)) return statement;
            // the significant tokens (a quoted name counts as a word) and where each stands in the statement
            var tokens = new List<KeyValuePair<string, string>>();
            var spans = new List<Match>();
            foreach (Match m in Token.Matches(statement))
                if (!m.Groups["sp"].Success && !m.Groups["c"].Success)
                {
                    tokens.Add(new KeyValuePair<string, string>(m.Groups["q"].Success || m.Groups["w"].Success ? "w" : "o", m.Value));
                    spans.Add(m);
                }
            Func<int, int, string> Text = (first, next) =>
                first >= next ? "" : statement.Substring(spans[first].Index, spans[next - 1].Index + spans[next - 1].Length - spans[first].Index);
            if (tokens.Count < 6 || !Is(tokens[0], "UPDATE") || !IsName(tokens[1]) || !Is(tokens[2], "SET")) return statement;
            string alias = tokens[1].Value;

            // the clauses at depth 0: SET … FROM … [WHERE …]
            int from = -1, where = -1, depth = 0;
            for (int i = 3; i < tokens.Count; i++)
            {
                if (tokens[i].Value == "(") depth++;
                else if (tokens[i].Value == ")") depth--;
                else if (depth == 0 && from < 0 && Is(tokens[i], "FROM")) from = i;
                else if (depth == 0 && from >= 0 && Is(tokens[i], "WHERE")) { where = i; break; }
            }
            if (from < 0) return statement;
            int end = where < 0 ? tokens.Count : where;

            // FROM table [AS] alias: the table may carry its schema
            int t = from + 1;
            while (t + 2 < end && tokens[t + 1].Value == ".") t += 2;
            int a = t + 1 < end && Is(tokens[t + 1], "AS") ? t + 2 : t + 1;
            if (a >= end || tokens[a].Value != alias) return statement;
            string table = Text(from + 1, t + 1);

            // the joins: kind words, JOIN, the joined table, ON, its condition up to the next join at depth 0
            var fromList = new StringBuilder();
            var conditions = new List<string>();
            int j = a + 1;
            while (j < end)
            {
                int kind = j;
                while (j < end && !Is(tokens[j], "JOIN")) j++;
                bool inner = j == kind || (j == kind + 1 && Is(tokens[kind], "INNER"));
                int on = j + 1;
                depth = 0;
                while (on < end && !(depth == 0 && Is(tokens[on], "ON")))
                {
                    if (tokens[on].Value == "(") depth++; else if (tokens[on].Value == ")") depth--;
                    on++;
                }
                int next = on + 1;
                depth = 0;
                while (next < end && !(depth == 0 && tokens[next].Key == "w" && JoinWords.Contains(tokens[next].Value)))
                {
                    if (tokens[next].Value == "(") depth++; else if (tokens[next].Value == ")") depth--;
                    next++;
                }
                if (j >= end || on >= end) return statement;
                if (inner)
                {
                    fromList.Append(fromList.Length == 0 ? "" : ", ").Append(Text(j + 1, on));
                    conditions.Add("(" + Text(on + 1, next) + ")");
                }
                else if (fromList.Length == 0) return statement; // an outer join of the updated table itself
                else fromList.Append(' ').Append(Text(kind, next));
                j = next;
            }
            if (where >= 0) conditions.Add("(" + Text(where + 1, tokens.Count) + ")");

            var sql = new StringBuilder("UPDATE ").Append(table).Append(" AS ").Append(alias).Append(' ').Append(Text(2, from));
            if (fromList.Length > 0) sql.Append(" FROM ").Append(fromList);
            if (conditions.Count > 0) sql.Append(" WHERE ").Append(string.Join(" AND ", conditions));
            return sql.ToString();
        }

        private static bool Is(KeyValuePair<string, string> token, string word)
        {
            return token.Key == "w" && token.Value.Equals(word, StringComparison.OrdinalIgnoreCase);
        }

        private static int NextSignificant(List<KeyValuePair<string, string>> tokens, int i)
        {
            for (; i < tokens.Count; i++) if (tokens[i].Key != "sp" && tokens[i].Key != "c") return i;
            return -1;
        }

        private static int PrevSignificant(List<KeyValuePair<string, string>> tokens, int i)
        {
            for (; i >= 0; i--) if (tokens[i].Key != "sp" && tokens[i].Key != "c") return i;
            return -1;
        }
    }
}
