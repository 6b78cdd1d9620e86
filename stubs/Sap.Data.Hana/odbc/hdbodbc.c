/*
 * Stand-in for SAP HANA's ODBC driver (HDBODBC, HDBODBC32): an ODBC driver for unixODBC that loads Debian's
 * PostgreSQL ODBC driver (psqlodbcw.so) and hands every entry point on to it. It does only what psqlODBC cannot:
 *  - SQLDriverConnect(W): HANA's SERVERNODE=host:port becomes Server/Port, DATABASENAME becomes Database (absent:
 *    the login's database, as psqlODBC opens it, where SBOCOMMON is).
 *  - SQLExecDirect(W)/SQLPrepare(W): HANA's `SET SCHEMA "X"` and `USE"X"` become search_path "X",public; where
 *    a database X exists (the stand-in keeps each company in a database and a schema of its name, see
 *    HanaOnPostgres.cs), the connection is first moved there with the same login. `SELECT TOP n` becomes LIMIT n,
 *    NVARCHAR becomes VARCHAR, and an unquoted name (table, column) is folded to upper case and quoted, as HANA
 *    folds it (PostgreSQL folds it to lower case).
 * What HANA has and PostgreSQL lacks on the database side (DUMMY, SYS.TABLES, IFNULL, ADD_SECONDS,
 * CURRENT_IDENTITY_VALUE …) is made in the company schema by HanaOnPostgres.cs.
 * Built and registered by .ci/run (gcc -shared -fPIC -DPSQLODBC='"…/psqlodbcw.so"' hdbodbc.c -ldl).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <sql.h>
#include <sqlext.h>
#include <sqlucode.h>

#ifndef PSQLODBC
#define PSQLODBC "psqlodbcw.so"
#endif

#define ENTRY_POINTS \
    X(SQLAllocHandle) \
    X(SQLBindCol) \
    X(SQLBindParam) \
    X(SQLBindParameter) \
    X(SQLBrowseConnect) \
    X(SQLBrowseConnectW) \
    X(SQLBulkOperations) \
    X(SQLCancel) \
    X(SQLCloseCursor) \
    X(SQLColAttribute) \
    X(SQLColAttributeW) \
    X(SQLColumnPrivileges) \
    X(SQLColumnPrivilegesW) \
    X(SQLColumns) \
    X(SQLColumnsW) \
    X(SQLConnect) \
    X(SQLConnectW) \
    X(SQLCopyDesc) \
    X(SQLDataSources) \
    X(SQLDataSourcesW) \
    X(SQLDescribeCol) \
    X(SQLDescribeColW) \
    X(SQLDescribeParam) \
    X(SQLDisconnect) \
    X(SQLDriverConnect) \
    X(SQLDriverConnectW) \
    X(SQLEndTran) \
    X(SQLExecDirect) \
    X(SQLExecDirectW) \
    X(SQLExecute) \
    X(SQLExtendedFetch) \
    X(SQLFetch) \
    X(SQLFetchScroll) \
    X(SQLForeignKeys) \
    X(SQLForeignKeysW) \
    X(SQLFreeHandle) \
    X(SQLFreeStmt) \
    X(SQLGetConnectAttr) \
    X(SQLGetConnectAttrW) \
    X(SQLGetCursorName) \
    X(SQLGetCursorNameW) \
    X(SQLGetData) \
    X(SQLGetDescField) \
    X(SQLGetDescFieldW) \
    X(SQLGetDescRec) \
    X(SQLGetDescRecW) \
    X(SQLGetDiagField) \
    X(SQLGetDiagFieldW) \
    X(SQLGetDiagRec) \
    X(SQLGetDiagRecW) \
    X(SQLGetEnvAttr) \
    X(SQLGetFunctions) \
    X(SQLGetInfo) \
    X(SQLGetInfoW) \
    X(SQLGetStmtAttr) \
    X(SQLGetStmtAttrW) \
    X(SQLGetTypeInfo) \
    X(SQLGetTypeInfoW) \
    X(SQLMoreResults) \
    X(SQLNativeSql) \
    X(SQLNativeSqlW) \
    X(SQLNumParams) \
    X(SQLNumResultCols) \
    X(SQLParamData) \
    X(SQLPrepare) \
    X(SQLPrepareW) \
    X(SQLPrimaryKeys) \
    X(SQLPrimaryKeysW) \
    X(SQLProcedureColumns) \
    X(SQLProcedureColumnsW) \
    X(SQLProcedures) \
    X(SQLProceduresW) \
    X(SQLPutData) \
    X(SQLRowCount) \
    X(SQLSetConnectAttr) \
    X(SQLSetConnectAttrW) \
    X(SQLSetCursorName) \
    X(SQLSetCursorNameW) \
    X(SQLSetDescField) \
    X(SQLSetDescFieldW) \
    X(SQLSetDescRec) \
    X(SQLSetEnvAttr) \
    X(SQLSetParam) \
    X(SQLSetPos) \
    X(SQLSetStmtAttr) \
    X(SQLSetStmtAttrW) \
    X(SQLSpecialColumns) \
    X(SQLSpecialColumnsW) \
    X(SQLStatistics) \
    X(SQLStatisticsW) \
    X(SQLTablePrivileges) \
    X(SQLTablePrivilegesW) \
    X(SQLTables) \
    X(SQLTablesW)

#define X(name) static __typeof__(name) *p_##name;
ENTRY_POINTS
#undef X

static void *lib;

__attribute__((constructor)) static void load(void)
{
    lib = dlopen(PSQLODBC, RTLD_NOW | RTLD_LOCAL | RTLD_DEEPBIND);
    if (!lib) { fprintf(stderr, "HDBODBC: %s\n", dlerror()); return; }
#define X(name) p_##name = (__typeof__(name) *)dlsym(lib, #name);
    ENTRY_POINTS
#undef X
}

/* ---- connections: a wrapper around psqlODBC's connection, which a schema switch may replace ---- */

typedef struct conn {
    SQLHENV env;            /* psqlODBC's environment */
    SQLHDBC real;           /* psqlODBC's connection now in use */
    SQLHDBC old[8];         /* connections left by a switch, still holding statements; closed on disconnect */
    int nold;
    char *connstr;          /* the connection string given to psqlODBC, without Database */
    char db[256];           /* the database connected to */
    int autocommit_set, txn_set;
    SQLULEN autocommit, txn;
} conn;

#define REAL(h) (((conn *)(h))->real)

/* statement -> connection, for the schema switch */
typedef struct stmt { SQLHSTMT h; conn *c; struct stmt *next; } stmt;
static stmt *stmts;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static conn *conn_of(SQLHSTMT h)
{
    conn *c = NULL;
    pthread_mutex_lock(&lock);
    for (stmt *s = stmts; s; s = s->next) if (s->h == h) { c = s->c; break; }
    pthread_mutex_unlock(&lock);
    return c;
}

static void forget_stmt(SQLHSTMT h)
{
    pthread_mutex_lock(&lock);
    for (stmt **p = &stmts; *p; p = &(*p)->next)
        if ((*p)->h == h) { stmt *s = *p; *p = s->next; free(s); break; }
    pthread_mutex_unlock(&lock);
}

/* ---- text: UTF-16 (SQLWCHAR) <-> UTF-8 ---- */

static SQLINTEGER wlen(const SQLWCHAR *w, SQLINTEGER n)
{
    if (n >= 0) return n;
    SQLINTEGER i = 0;
    while (w[i]) i++;
    return i;
}

static char *to_utf8(const SQLWCHAR *w, SQLINTEGER n)
{
    n = wlen(w, n);
    char *s = malloc(4 * (size_t)n + 1), *o = s;
    for (SQLINTEGER i = 0; i < n; i++) {
        unsigned long u = w[i];
        if (u >= 0xD800 && u < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            u = 0x10000 + ((u - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (u < 0x80) *o++ = (char)u;
        else if (u < 0x800) { *o++ = (char)(0xC0 | u >> 6); *o++ = (char)(0x80 | (u & 0x3F)); }
        else if (u < 0x10000) { *o++ = (char)(0xE0 | u >> 12); *o++ = (char)(0x80 | (u >> 6 & 0x3F)); *o++ = (char)(0x80 | (u & 0x3F)); }
        else { *o++ = (char)(0xF0 | u >> 18); *o++ = (char)(0x80 | (u >> 12 & 0x3F)); *o++ = (char)(0x80 | (u >> 6 & 0x3F)); *o++ = (char)(0x80 | (u & 0x3F)); }
    }
    *o = 0;
    return s;
}

static SQLWCHAR *to_utf16(const char *s)
{
    size_t n = strlen(s);
    SQLWCHAR *w = malloc(2 * (n + 1) * sizeof(SQLWCHAR)), *o = w;
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        unsigned long u = *p++;
        int more = u >= 0xF0 ? 3 : u >= 0xE0 ? 2 : u >= 0xC0 ? 1 : 0;
        if (more) u &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80) u = u << 6 | (*p++ & 0x3F);
        if (u >= 0x10000) { u -= 0x10000; *o++ = (SQLWCHAR)(0xD800 + (u >> 10)); *o++ = (SQLWCHAR)(0xDC00 + (u & 0x3FF)); }
        else *o++ = (SQLWCHAR)u;
    }
    *o = 0;
    return w;
}

/* ---- the connection string ---- */

static void append(char **out, size_t *len, const char *s, size_t n)
{
    *out = realloc(*out, *len + n + 1);
    memcpy(*out + *len, s, n);
    *len += n;
    (*out)[*len] = 0;
}

/* HANA's keywords to psqlODBC's; *database gets DATABASENAME (or NULL), *user UID. The result names no Database. */
static char *map_connstr(const char *in, char **database, char **user)
{
    char *out = NULL;
    size_t len = 0;
    *database = *user = NULL;
    append(&out, &len, "", 0);
    const char *p = in;
    while (*p) {
        const char *k = p;
        while (*p && *p != '=' && *p != ';') p++;
        size_t kn = p - k;
        const char *v = p, *ve = p;
        if (*p == '=') {
            v = ++p;
            if (*p == '{') { while (*p && *p != '}') p++; if (*p) p++; }
            else while (*p && *p != ';') p++;
            ve = p;
        }
        if (*p == ';') p++;
        while (kn && isspace((unsigned char)k[kn - 1])) kn--;
        while (kn && isspace((unsigned char)*k)) { k++; kn--; }
        if (!kn) continue;
        char *value = strndup(v, ve - v);
        if (value[0] == '{' && ve - v >= 2 && value[ve - v - 1] == '}') { memmove(value, value + 1, ve - v - 2); value[ve - v - 2] = 0; }
        if (kn == 10 && !strncasecmp(k, "SERVERNODE", kn)) {
            /* "host:port" (a list of nodes: the first) */
            char *comma = strchr(value, ',');
            if (comma) *comma = 0;
            char *colon = strrchr(value, ':');
            if (colon) *colon = 0;
            append(&out, &len, "Server=", 7); append(&out, &len, value, strlen(value));
            if (colon) { append(&out, &len, ";Port=", 6); append(&out, &len, colon + 1, strlen(colon + 1)); }
            append(&out, &len, ";", 1);
            free(value);
        } else if ((kn == 12 && !strncasecmp(k, "DATABASENAME", kn)) || (kn == 8 && !strncasecmp(k, "Database", kn))) {
            free(*database);
            *database = value;
        } else {
            if ((kn == 3 && !strncasecmp(k, "UID", kn)) || (kn == 8 && !strncasecmp(k, "UserName", kn))) { free(*user); *user = strdup(value); }
            append(&out, &len, k, ve - k);
            append(&out, &len, ";", 1);
            free(value);
        }
    }
    return out;
}

static char *with_database(const char *connstr, const char *database)
{
    char *out = NULL;
    size_t len = 0;
    append(&out, &len, connstr, strlen(connstr));
    if (database && *database) {
        /* psqlODBC takes the value as it stands (braces included) */
        append(&out, &len, "Database=", 9);
        append(&out, &len, database, strlen(database));
        append(&out, &len, ";", 1);
    }
    /* HANA hands a BOOLEAN column over as a boolean (SQL_BIT), psqlODBC by default as text */
    append(&out, &len, "BoolsAsChar=0;", 14);
    return out;
}

static SQLRETURN connect_real(conn *c, SQLHDBC real, const char *database, SQLWCHAR *out, SQLSMALLINT outmax,
                              SQLSMALLINT *outlen, SQLUSMALLINT completion, SQLHWND hwnd)
{
    char *s = with_database(c->connstr, database);
    SQLWCHAR *w = to_utf16(s);
    SQLRETURN rc = p_SQLDriverConnectW(real, hwnd, w, SQL_NTS, out, outmax, outlen, completion);
    free(w);
    free(s);
    return rc;
}

static SQLRETURN driver_connect(conn *c, SQLHWND hwnd, const char *in, SQLWCHAR *out, SQLSMALLINT outmax,
                                SQLSMALLINT *outlen, SQLUSMALLINT completion)
{
    char *database, *user;
    free(c->connstr);
    c->connstr = map_connstr(in, &database, &user);
    /* no database named: the login's, which psqlODBC (libpq) opens */
    snprintf(c->db, sizeof c->db, "%s", database ? database : user ? user : "");
    SQLRETURN rc = connect_real(c, c->real, database, out, outmax, outlen, completion, hwnd);
    free(database);
    free(user);
    return rc;
}

/* ---- statements ---- */

static SQLRETURN exec_private(SQLHDBC real, const char *sql, const char *param, int *rows)
{
    SQLHSTMT h;
    SQLRETURN rc = p_SQLAllocHandle(SQL_HANDLE_STMT, real, &h);
    if (!SQL_SUCCEEDED(rc)) return rc;
    SQLWCHAR *w = to_utf16(sql), *pw = param ? to_utf16(param) : NULL;
    SQLLEN ind = SQL_NTS;
    if (pw) p_SQLBindParameter(h, 1, SQL_PARAM_INPUT, SQL_C_WCHAR, SQL_WVARCHAR, 256, 0, pw, 0, &ind);
    rc = p_SQLExecDirectW(h, w, SQL_NTS);
    if (rows) *rows = SQL_SUCCEEDED(rc) && SQL_SUCCEEDED(p_SQLFetch(h));
    p_SQLFreeHandle(SQL_HANDLE_STMT, h);
    free(w);
    free(pw);
    return rc;
}

/* SET SCHEMA "X" / USE"X": the schema's name, else NULL */
static char *schema_statement(const char *s)
{
    while (isspace((unsigned char)*s)) s++;
    if (!strncasecmp(s, "USE", 3) && (s[3] == '"' || isspace((unsigned char)s[3]))) s += 3;
    else if (!strncasecmp(s, "SET", 3) && isspace((unsigned char)s[3])) {
        s += 3;
        while (isspace((unsigned char)*s)) s++;
        if (strncasecmp(s, "SCHEMA", 6) || !(s[6] == '"' || isspace((unsigned char)s[6]))) return NULL;
        s += 6;
    } else return NULL;
    while (isspace((unsigned char)*s)) s++;
    if (*s++ != '"') return NULL;
    char *name = malloc(strlen(s) + 1), *o = name;
    for (;; s++) {
        if (!*s) { free(name); return NULL; }
        if (*s == '"') { if (s[1] == '"') *o++ = *s++; else break; }
        else *o++ = *s;
    }
    *o = 0;
    for (s++; isspace((unsigned char)*s) || *s == ';'; s++) ;
    if (*s) { free(name); return NULL; }
    return name;
}

static char *quote_ident(const char *name)
{
    char *q = malloc(2 * strlen(name) + 3), *o = q;
    *o++ = '"';
    for (; *name; name++) { if (*name == '"') *o++ = '"'; *o++ = *name; }
    *o++ = '"';
    *o = 0;
    return q;
}

/* Moves the connection to database `name` (same login) when it exists and is not the one connected to. */
static void switch_database(conn *c, const char *name)
{
    int exists = 0;
    if (!strcmp(c->db, name) || c->nold == (int)(sizeof c->old / sizeof c->old[0])) return;
    if (!SQL_SUCCEEDED(exec_private(c->real, "SELECT 1 FROM pg_database WHERE datname = ?", name, &exists)) || !exists) return;
    SQLHDBC real;
    if (!SQL_SUCCEEDED(p_SQLAllocHandle(SQL_HANDLE_DBC, c->env, &real))) return;
    if (!SQL_SUCCEEDED(connect_real(c, real, name, NULL, 0, NULL, SQL_DRIVER_NOPROMPT, NULL))) {
        p_SQLFreeHandle(SQL_HANDLE_DBC, real);
        return;
    }
    if (c->autocommit_set) p_SQLSetConnectAttrW(real, SQL_ATTR_AUTOCOMMIT, (SQLPOINTER)c->autocommit, SQL_IS_UINTEGER);
    if (c->txn_set) p_SQLSetConnectAttrW(real, SQL_ATTR_TXN_ISOLATION, (SQLPOINTER)c->txn, SQL_IS_UINTEGER);
    /* the old connection stays open for the statements made on it, the one running this among them */
    c->old[c->nold++] = c->real;
    c->real = real;
    snprintf(c->db, sizeof c->db, "%s", name);
}

static int word_is(const char *w, size_t n, const char *kw)
{
    return strlen(kw) == n && !strncasecmp(w, kw, n);
}

static const char *skip_space(const char *p)
{
    while (isspace((unsigned char)*p)) p++;
    return p;
}

/* Words that are SQL, not names: they keep their spelling (the list of HanaOnPostgres.cs, with CALL; without
   DATETIME, which HANA does not reserve and 019 names a column). */
static const char *const keywords[] = {
    "ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "AT", "BETWEEN", "BOTH", "BY", "CALL", "CASCADE", "CASE", "CHECK",
    "COLLATE", "COLUMN", "CONSTRAINT", "CREATE", "CROSS", "CURRENT_DATE", "CURRENT_SCHEMA", "CURRENT_TIME",
    "CURRENT_TIMESTAMP", "CURRENT_USER", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP",
    "ELSE", "END", "ESCAPE", "EXCEPT", "EXISTS", "FALSE", "FETCH", "FIRST", "FOR", "FOREIGN", "FROM", "FULL",
    "GROUP", "HAVING", "IF", "ILIKE", "IN", "INDEX", "INNER", "INSERT", "INTERSECT", "INTERVAL", "INTO", "IS",
    "JOIN", "KEY", "LAST", "LATERAL", "LEADING", "LEFT", "LIKE", "LIMIT", "LOCALTIMESTAMP", "MINUS", "NATURAL",
    "NEXT", "NOT", "NULL", "NULLS", "OF", "OFFSET", "ON", "ONLY", "OR", "ORDER", "OUTER", "OVER", "PARTITION",
    "PRIMARY", "RECURSIVE", "REFERENCES", "REPLACE", "RESTRICT", "RETURNING", "RIGHT", "ROW", "ROWS", "SELECT",
    "SESSION_USER", "SET", "SIMILAR", "SOME", "TABLE", "TEMP", "TEMPORARY", "THEN", "TIES", "TO", "TOP",
    "TRAILING", "TRUE", "TRUNCATE", "UNION", "UNIQUE", "UNKNOWN", "UPDATE", "USING", "VALUES", "VIEW", "WHEN",
    "WHERE", "WINDOW", "WITH", "WITHOUT", "ZONE", "YEAR", "MONTH", "DAY", "HOUR", "MINUTE", "SECOND", "EPOCH",
    "DOW", "DOY", "WEEK", "QUARTER", "SEQUENCE", "START", "INCREMENT", "BEGIN", "COMMIT", "ROLLBACK",
    "TRANSACTION", "SCHEMA", "GRANT", "FUNCTION", "RETURNS", "LANGUAGE", "ELSEIF", "DO", "UPSERT",
    "BIGINT", "BINARY", "BLOB", "BOOLEAN", "BYTEA", "CHAR", "CHARACTER", "CLOB", "DATE", "DEC",
    "DECIMAL", "DOUBLE", "FLOAT", "INT", "INTEGER", "NCHAR", "NCLOB", "NUMERIC", "NVARCHAR", "PRECISION",
    "REAL", "SECONDDATE", "SMALLDECIMAL", "SMALLINT", "TEXT", "TIME", "TIMESTAMP", "TINYINT", "VARBINARY",
    "VARCHAR", "VARYING", "ALPHANUM", "SERIAL",
};

static int keyword(const char *w, size_t n)
{
    for (size_t i = 0; i < sizeof keywords / sizeof keywords[0]; i++) if (word_is(w, n, keywords[i])) return 1;
    return 0;
}

/*
 * A HANA statement in PostgreSQL's form; NULL when it stays as it is. SELECT TOP n becomes LIMIT n, NVARCHAR
 * VARCHAR, and an unquoted name (table, column, alias) is folded to upper case and quoted, as HANA folds it
 * (PostgreSQL would fold it to lower case). SQL words, function names (a name before "(", unless it follows
 * TABLE, INTO, UPDATE or REFERENCES), parameters and N'…' prefixes stay as they are.
 */
static char *rewrite(const char *sql)
{
    char *out = NULL, limit[32] = "";
    size_t len = 0;
    int changed = 0, first = 1, after_select = 0, after_table_word = 0;
    append(&out, &len, "", 0);
    const char *p = sql;
    while (*p) {
        const char *t = p;
        if (isspace((unsigned char)*p)) { while (isspace((unsigned char)*p)) p++; append(&out, &len, t, p - t); continue; }
        if (p[0] == '-' && p[1] == '-') { while (*p && *p != '\n') p++; append(&out, &len, t, p - t); continue; }
        if (*p == '\'' || *p == '"') {
            char q = *p++;
            for (; *p; p++) if (*p == q) { if (p[1] == q) p++; else { p++; break; } }
            append(&out, &len, t, p - t);
            first = after_select = after_table_word = 0;
            continue;
        }
        if (isdigit((unsigned char)*p)) {
            while (isalnum((unsigned char)*p) || *p == '.') p++;
            append(&out, &len, t, p - t);
            first = after_select = after_table_word = 0;
            continue;
        }
        if (isalpha((unsigned char)*p) || *p == '_') {
            while (isalnum((unsigned char)*p) || *p == '_' || *p == '#' || *p == '$') p++;
            size_t n = p - t;
            int table_word = after_table_word;
            after_table_word = word_is(t, n, "TABLE") || word_is(t, n, "INTO") || word_is(t, n, "UPDATE") || word_is(t, n, "REFERENCES");
            if (first && word_is(t, n, "SELECT")) { first = 0; after_select = 1; append(&out, &len, t, n); continue; }
            first = 0;
            if (after_select && word_is(t, n, "TOP")) {
                const char *d = skip_space(p), *e = d;
                while (isdigit((unsigned char)*e)) e++;
                if (e > d && e - d < (long)sizeof limit) {
                    memcpy(limit, d, e - d);
                    limit[e - d] = 0;
                    p = skip_space(e);
                    after_select = 0;
                    changed = 1;
                    continue;
                }
            }
            after_select = 0;
            if (word_is(t, n, "NVARCHAR")) { append(&out, &len, "VARCHAR", 7); changed = 1; continue; }
            int call = *skip_space(p) == '(' && !table_word;
            int parameter = t > sql && (t[-1] == ':' || t[-1] == '@');
            int prefix = n == 1 && *p == '\'' && strchr("NnEe", *t);
            if (keyword(t, n) || call || parameter || prefix) { append(&out, &len, t, n); continue; }
            append(&out, &len, "\"", 1);
            for (size_t i = 0; i < n; i++) { char u = (char)toupper((unsigned char)t[i]); append(&out, &len, &u, 1); }
            append(&out, &len, "\"", 1);
            changed = 1;
            continue;
        }
        p++;
        append(&out, &len, t, 1);
        first = after_select = 0;
        if (*t != '.') after_table_word = 0;
    }
    if (*limit) {
        /* LIMIT goes before the statement's closing ";" and blanks */
        size_t end = len;
        while (end && (isspace((unsigned char)out[end - 1]) || out[end - 1] == ';')) end--;
        char *tail = strdup(out + end);
        len = end;
        append(&out, &len, " LIMIT ", 7);
        append(&out, &len, limit, strlen(limit));
        append(&out, &len, tail, strlen(tail));
        free(tail);
    }
    if (!changed) { free(out); return NULL; }
    return out;
}

/* The statement PostgreSQL is given for `sql` on statement h (a schema statement moves the connection first). */
static char *translate(SQLHSTMT h, const char *sql)
{
    char *schema = schema_statement(sql);
    if (!schema) return rewrite(sql);
    conn *c = conn_of(h);
    char *q = quote_ident(schema);
    size_t n = strlen(q) + 64;
    char *set = malloc(n);
    snprintf(set, n, "SET search_path TO %s, public", q);
    if (c) {
        SQLHDBC before = c->real;
        switch_database(c, schema);
        /* h belongs to the connection it was made on; the connection now in use takes the schema too */
        if (c->real != before) exec_private(c->real, set, NULL, NULL);
    }
    free(q);
    free(schema);
    return set;
}

typedef SQLRETURN (SQL_API *text_call_w)(SQLHSTMT, SQLWCHAR *, SQLINTEGER);
typedef SQLRETURN (SQL_API *text_call)(SQLHSTMT, SQLCHAR *, SQLINTEGER);

static SQLRETURN call_w(text_call_w f, SQLHSTMT h, SQLWCHAR *text, SQLINTEGER n)
{
    if (!text) return f(h, text, n);
    char *sql = to_utf8(text, n), *pg = translate(h, sql);
    free(sql);
    if (!pg) return f(h, text, n);
    SQLWCHAR *w = to_utf16(pg);
    SQLRETURN rc = f(h, w, SQL_NTS);
    free(w);
    free(pg);
    return rc;
}

static SQLRETURN call_a(text_call f, SQLHSTMT h, SQLCHAR *text, SQLINTEGER n)
{
    if (!text) return f(h, text, n);
    char *sql = n == SQL_NTS ? strdup((char *)text) : strndup((char *)text, n), *pg = translate(h, sql);
    free(sql);
    if (!pg) return f(h, text, n);
    SQLRETURN rc = f(h, (SQLCHAR *)pg, SQL_NTS);
    free(pg);
    return rc;
}

SQLRETURN SQL_API SQLExecDirectW(SQLHSTMT h, SQLWCHAR *text, SQLINTEGER n) { return call_w(p_SQLExecDirectW, h, text, n); }
SQLRETURN SQL_API SQLPrepareW(SQLHSTMT h, SQLWCHAR *text, SQLINTEGER n) { return call_w(p_SQLPrepareW, h, text, n); }
SQLRETURN SQL_API SQLExecDirect(SQLHSTMT h, SQLCHAR *text, SQLINTEGER n) { return call_a(p_SQLExecDirect, h, text, n); }
SQLRETURN SQL_API SQLPrepare(SQLHSTMT h, SQLCHAR *text, SQLINTEGER n) { return call_a(p_SQLPrepare, h, text, n); }

/* ---- handles ---- */

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE input, SQLHANDLE *output)
{
    if (!lib) return SQL_ERROR;
    if (type == SQL_HANDLE_DBC) {
        conn *c = calloc(1, sizeof *c);
        SQLRETURN rc = p_SQLAllocHandle(type, input, &c->real);
        if (!SQL_SUCCEEDED(rc)) { free(c); return rc; }
        c->env = input;
        *output = c;
        return rc;
    }
    if (type == SQL_HANDLE_STMT || type == SQL_HANDLE_DESC) {
        SQLRETURN rc = p_SQLAllocHandle(type, REAL(input), output);
        if (type == SQL_HANDLE_STMT && SQL_SUCCEEDED(rc)) {
            stmt *s = malloc(sizeof *s);
            s->h = *output;
            s->c = input;
            pthread_mutex_lock(&lock);
            s->next = stmts;
            stmts = s;
            pthread_mutex_unlock(&lock);
        }
        return rc;
    }
    return p_SQLAllocHandle(type, input, output);
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE h)
{
    if (type == SQL_HANDLE_DBC) {
        conn *c = h;
        SQLRETURN rc = p_SQLFreeHandle(type, c->real);
        if (SQL_SUCCEEDED(rc)) { free(c->connstr); free(c); }
        return rc;
    }
    if (type == SQL_HANDLE_STMT) forget_stmt(h);
    return p_SQLFreeHandle(type, h);
}

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT h, SQLUSMALLINT option)
{
    if (option == SQL_DROP) forget_stmt(h);
    return p_SQLFreeStmt(h, option);
}

SQLRETURN SQL_API SQLDisconnect(SQLHDBC h)
{
    conn *c = h;
    for (int i = 0; i < c->nold; i++) { p_SQLDisconnect(c->old[i]); p_SQLFreeHandle(SQL_HANDLE_DBC, c->old[i]); }
    c->nold = 0;
    pthread_mutex_lock(&lock);
    for (stmt **p = &stmts; *p;)
        if ((*p)->c == c) { stmt *s = *p; *p = s->next; free(s); } else p = &(*p)->next;
    pthread_mutex_unlock(&lock);
    return p_SQLDisconnect(c->real);
}

SQLRETURN SQL_API SQLDriverConnectW(SQLHDBC h, SQLHWND hwnd, SQLWCHAR *in, SQLSMALLINT inlen, SQLWCHAR *out,
                                    SQLSMALLINT outmax, SQLSMALLINT *outlen, SQLUSMALLINT completion)
{
    char *s = to_utf8(in, inlen == SQL_NTS ? -1 : inlen);
    SQLRETURN rc = driver_connect(h, hwnd, s, out, outmax, outlen, completion);
    free(s);
    return rc;
}

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC h, SQLHWND hwnd, SQLCHAR *in, SQLSMALLINT inlen, SQLCHAR *out,
                                   SQLSMALLINT outmax, SQLSMALLINT *outlen, SQLUSMALLINT completion)
{
    char *s = inlen == SQL_NTS ? strdup((char *)in) : strndup((char *)in, inlen);
    SQLRETURN rc = driver_connect(h, hwnd, s, NULL, 0, NULL, completion);
    free(s);
    if (out && outmax > 0) out[0] = 0;
    if (outlen) *outlen = 0;
    return rc;
}

static void remember_attr(SQLHDBC h, SQLINTEGER attr, SQLPOINTER value)
{
    conn *c = h;
    if (attr == SQL_ATTR_AUTOCOMMIT) { c->autocommit_set = 1; c->autocommit = (SQLULEN)value; }
    if (attr == SQL_ATTR_TXN_ISOLATION) { c->txn_set = 1; c->txn = (SQLULEN)value; }
}

SQLRETURN SQL_API SQLSetConnectAttrW(SQLHDBC h, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER n)
{
    SQLRETURN rc = p_SQLSetConnectAttrW(REAL(h), attr, value, n);
    if (SQL_SUCCEEDED(rc)) remember_attr(h, attr, value);
    return rc;
}

SQLRETURN SQL_API SQLSetConnectAttr(SQLHDBC h, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER n)
{
    SQLRETURN rc = p_SQLSetConnectAttr(REAL(h), attr, value, n);
    if (SQL_SUCCEEDED(rc)) remember_attr(h, attr, value);
    return rc;
}

SQLRETURN SQL_API SQLEndTran(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT completion)
{
    return p_SQLEndTran(type, type == SQL_HANDLE_DBC ? REAL(h) : h, completion);
}

SQLRETURN SQL_API SQLGetDiagRecW(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLWCHAR *state, SQLINTEGER *native,
                                 SQLWCHAR *msg, SQLSMALLINT max, SQLSMALLINT *len)
{
    return p_SQLGetDiagRecW(type, type == SQL_HANDLE_DBC ? REAL(h) : h, rec, state, native, msg, max, len);
}

SQLRETURN SQL_API SQLGetDiagRec(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLCHAR *state, SQLINTEGER *native,
                                SQLCHAR *msg, SQLSMALLINT max, SQLSMALLINT *len)
{
    return p_SQLGetDiagRec(type, type == SQL_HANDLE_DBC ? REAL(h) : h, rec, state, native, msg, max, len);
}

SQLRETURN SQL_API SQLGetDiagFieldW(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLSMALLINT field, SQLPOINTER info,
                                   SQLSMALLINT max, SQLSMALLINT *len)
{
    return p_SQLGetDiagFieldW(type, type == SQL_HANDLE_DBC ? REAL(h) : h, rec, field, info, max, len);
}

SQLRETURN SQL_API SQLGetDiagField(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLSMALLINT field, SQLPOINTER info,
                                  SQLSMALLINT max, SQLSMALLINT *len)
{
    return p_SQLGetDiagField(type, type == SQL_HANDLE_DBC ? REAL(h) : h, rec, field, info, max, len);
}

/* ---- the rest of the connection's entry points, on psqlODBC's connection ---- */

#define FWD_DBC(name, params, args) \
    SQLRETURN SQL_API name params { return p_##name args; }

FWD_DBC(SQLBrowseConnect, (SQLHDBC h, SQLCHAR *a, SQLSMALLINT b, SQLCHAR *c, SQLSMALLINT d, SQLSMALLINT *e), (REAL(h), a, b, c, d, e))
FWD_DBC(SQLBrowseConnectW, (SQLHDBC h, SQLWCHAR *a, SQLSMALLINT b, SQLWCHAR *c, SQLSMALLINT d, SQLSMALLINT *e), (REAL(h), a, b, c, d, e))
FWD_DBC(SQLConnect, (SQLHDBC h, SQLCHAR *a, SQLSMALLINT b, SQLCHAR *c, SQLSMALLINT d, SQLCHAR *e, SQLSMALLINT f), (REAL(h), a, b, c, d, e, f))
FWD_DBC(SQLConnectW, (SQLHDBC h, SQLWCHAR *a, SQLSMALLINT b, SQLWCHAR *c, SQLSMALLINT d, SQLWCHAR *e, SQLSMALLINT f), (REAL(h), a, b, c, d, e, f))
FWD_DBC(SQLGetConnectAttr, (SQLHDBC h, SQLINTEGER a, SQLPOINTER b, SQLINTEGER c, SQLINTEGER *d), (REAL(h), a, b, c, d))
FWD_DBC(SQLGetConnectAttrW, (SQLHDBC h, SQLINTEGER a, SQLPOINTER b, SQLINTEGER c, SQLINTEGER *d), (REAL(h), a, b, c, d))
FWD_DBC(SQLGetFunctions, (SQLHDBC h, SQLUSMALLINT a, SQLUSMALLINT *b), (REAL(h), a, b))
FWD_DBC(SQLGetInfo, (SQLHDBC h, SQLUSMALLINT a, SQLPOINTER b, SQLSMALLINT c, SQLSMALLINT *d), (REAL(h), a, b, c, d))
FWD_DBC(SQLGetInfoW, (SQLHDBC h, SQLUSMALLINT a, SQLPOINTER b, SQLSMALLINT c, SQLSMALLINT *d), (REAL(h), a, b, c, d))
FWD_DBC(SQLNativeSql, (SQLHDBC h, SQLCHAR *a, SQLINTEGER b, SQLCHAR *c, SQLINTEGER d, SQLINTEGER *e), (REAL(h), a, b, c, d, e))
FWD_DBC(SQLNativeSqlW, (SQLHDBC h, SQLWCHAR *a, SQLINTEGER b, SQLWCHAR *c, SQLINTEGER d, SQLINTEGER *e), (REAL(h), a, b, c, d, e))

/* ---- statement, descriptor and environment entry points: handed on as they are ---- */

#define FWD(name, params, args) \
    SQLRETURN SQL_API name params { return p_##name args; }

FWD(SQLGetDescField, (SQLHDESC DescriptorHandle, SQLSMALLINT RecNumber, SQLSMALLINT FieldIdentifier, SQLPOINTER Value, SQLINTEGER BufferLength, SQLINTEGER *StringLength),
    (DescriptorHandle, RecNumber, FieldIdentifier, Value, BufferLength, StringLength))
FWD(SQLBindCol, (SQLHSTMT StatementHandle, SQLUSMALLINT ColumnNumber, SQLSMALLINT TargetType, SQLPOINTER TargetValue, SQLLEN BufferLength, SQLLEN *StrLen_or_Ind),
    (StatementHandle,ColumnNumber,TargetType,TargetValue,BufferLength,StrLen_or_Ind))
FWD(SQLBindParam, (SQLHSTMT StatementHandle, SQLUSMALLINT ParameterNumber, SQLSMALLINT ValueType, SQLSMALLINT ParameterType, SQLULEN LengthPrecision, SQLSMALLINT ParameterScale, SQLPOINTER ParameterValue, SQLLEN *StrLen_or_Ind),
    (StatementHandle,ParameterNumber,ValueType,ParameterType,LengthPrecision,ParameterScale,ParameterValue,StrLen_or_Ind))
FWD(SQLBindParameter, (SQLHSTMT hstmt, SQLUSMALLINT ipar, SQLSMALLINT fParamType, SQLSMALLINT fCType, SQLSMALLINT fSqlType, SQLULEN cbColDef, SQLSMALLINT ibScale, SQLPOINTER rgbValue, SQLLEN cbValueMax, SQLLEN *pcbValue),
    (hstmt,ipar,fParamType,fCType,fSqlType,cbColDef,ibScale,rgbValue,cbValueMax,pcbValue))
FWD(SQLBulkOperations, (SQLHSTMT StatementHandle, SQLSMALLINT Operation),
    (StatementHandle,Operation))
FWD(SQLCancel, (SQLHSTMT StatementHandle),
    (StatementHandle))
FWD(SQLCloseCursor, (SQLHSTMT StatementHandle),
    (StatementHandle))
FWD(SQLColAttribute, (SQLHSTMT StatementHandle, SQLUSMALLINT ColumnNumber, SQLUSMALLINT FieldIdentifier, SQLPOINTER CharacterAttribute, SQLSMALLINT BufferLength, SQLSMALLINT *StringLength, SQLLEN *NumericAttribute),
    (StatementHandle,ColumnNumber,FieldIdentifier,CharacterAttribute,BufferLength,StringLength,NumericAttribute))
FWD(SQLColAttributeW, (SQLHSTMT hstmt, SQLUSMALLINT iCol, SQLUSMALLINT iField, SQLPOINTER pCharAttr, SQLSMALLINT cbCharAttrMax, SQLSMALLINT *pcbCharAttr, SQLLEN *pNumAttr),
    (hstmt,iCol,iField,pCharAttr,cbCharAttrMax,pcbCharAttr,pNumAttr))
FWD(SQLColumnPrivileges, (SQLHSTMT hstmt, SQLCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLCHAR *szTableName, SQLSMALLINT cbTableName, SQLCHAR *szColumnName, SQLSMALLINT cbColumnName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName,szColumnName,cbColumnName))
FWD(SQLColumnPrivilegesW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szTableName, SQLSMALLINT cbTableName, SQLWCHAR *szColumnName, SQLSMALLINT cbColumnName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName,szColumnName,cbColumnName))
FWD(SQLColumns, (SQLHSTMT StatementHandle, SQLCHAR *CatalogName, SQLSMALLINT NameLength1, SQLCHAR *SchemaName, SQLSMALLINT NameLength2, SQLCHAR *TableName, SQLSMALLINT NameLength3, SQLCHAR *ColumnName, SQLSMALLINT NameLength4),
    (StatementHandle,CatalogName,NameLength1,SchemaName,NameLength2,TableName,NameLength3,ColumnName,NameLength4))
FWD(SQLColumnsW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szTableName, SQLSMALLINT cbTableName, SQLWCHAR *szColumnName, SQLSMALLINT cbColumnName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName,szColumnName,cbColumnName))
FWD(SQLCopyDesc, (SQLHDESC SourceDescHandle, SQLHDESC TargetDescHandle),
    (SourceDescHandle,TargetDescHandle))
FWD(SQLDataSources, (SQLHENV EnvironmentHandle, SQLUSMALLINT Direction, SQLCHAR *ServerName, SQLSMALLINT BufferLength1, SQLSMALLINT *NameLength1, SQLCHAR *Description, SQLSMALLINT BufferLength2, SQLSMALLINT *NameLength2),
    (EnvironmentHandle,Direction,ServerName,BufferLength1,NameLength1,Description,BufferLength2,NameLength2))
FWD(SQLDataSourcesW, (SQLHENV henv, SQLUSMALLINT fDirection, SQLWCHAR *szDSN, SQLSMALLINT cbDSNMax, SQLSMALLINT *pcbDSN, SQLWCHAR *szDescription, SQLSMALLINT cbDescriptionMax, SQLSMALLINT *pcbDescription),
    (henv,fDirection,szDSN,cbDSNMax,pcbDSN,szDescription,cbDescriptionMax,pcbDescription))
FWD(SQLDescribeCol, (SQLHSTMT StatementHandle, SQLUSMALLINT ColumnNumber, SQLCHAR *ColumnName, SQLSMALLINT BufferLength, SQLSMALLINT *NameLength, SQLSMALLINT *DataType, SQLULEN *ColumnSize, SQLSMALLINT *DecimalDigits, SQLSMALLINT *Nullable),
    (StatementHandle,ColumnNumber,ColumnName,BufferLength,NameLength,DataType,ColumnSize,DecimalDigits,Nullable))
FWD(SQLDescribeColW, (SQLHSTMT hstmt, SQLUSMALLINT icol, SQLWCHAR *szColName, SQLSMALLINT cbColNameMax, SQLSMALLINT *pcbColName, SQLSMALLINT *pfSqlType, SQLULEN *pcbColDef, SQLSMALLINT *pibScale, SQLSMALLINT *pfNullable),
    (hstmt,icol,szColName,cbColNameMax,pcbColName,pfSqlType,pcbColDef,pibScale,pfNullable))
FWD(SQLDescribeParam, (SQLHSTMT hstmt, SQLUSMALLINT ipar, SQLSMALLINT *pfSqlType, SQLULEN *pcbParamDef, SQLSMALLINT *pibScale, SQLSMALLINT *pfNullable),
    (hstmt,ipar,pfSqlType,pcbParamDef,pibScale,pfNullable))
FWD(SQLExecute, (SQLHSTMT StatementHandle),
    (StatementHandle))
FWD(SQLExtendedFetch, (SQLHSTMT hstmt, SQLUSMALLINT fFetchType, SQLLEN irow, SQLULEN *pcrow, SQLUSMALLINT *rgfRowStatus),
    (hstmt,fFetchType,irow,pcrow,rgfRowStatus))
FWD(SQLFetch, (SQLHSTMT StatementHandle),
    (StatementHandle))
FWD(SQLFetchScroll, (SQLHSTMT StatementHandle, SQLSMALLINT FetchOrientation, SQLLEN FetchOffset),
    (StatementHandle,FetchOrientation,FetchOffset))
FWD(SQLForeignKeys, (SQLHSTMT hstmt, SQLCHAR *szPkCatalogName, SQLSMALLINT cbPkCatalogName, SQLCHAR *szPkSchemaName, SQLSMALLINT cbPkSchemaName, SQLCHAR *szPkTableName, SQLSMALLINT cbPkTableName, SQLCHAR *szFkCatalogName, SQLSMALLINT cbFkCatalogName, SQLCHAR *szFkSchemaName, SQLSMALLINT cbFkSchemaName, SQLCHAR *szFkTableName, SQLSMALLINT cbFkTableName),
    (hstmt,szPkCatalogName,cbPkCatalogName,szPkSchemaName,cbPkSchemaName,szPkTableName,cbPkTableName,szFkCatalogName,cbFkCatalogName,szFkSchemaName,cbFkSchemaName,szFkTableName,cbFkTableName))
FWD(SQLForeignKeysW, (SQLHSTMT hstmt, SQLWCHAR *szPkCatalogName, SQLSMALLINT cbPkCatalogName, SQLWCHAR *szPkSchemaName, SQLSMALLINT cbPkSchemaName, SQLWCHAR *szPkTableName, SQLSMALLINT cbPkTableName, SQLWCHAR *szFkCatalogName, SQLSMALLINT cbFkCatalogName, SQLWCHAR *szFkSchemaName, SQLSMALLINT cbFkSchemaName, SQLWCHAR *szFkTableName, SQLSMALLINT cbFkTableName),
    (hstmt,szPkCatalogName,cbPkCatalogName,szPkSchemaName,cbPkSchemaName,szPkTableName,cbPkTableName,szFkCatalogName,cbFkCatalogName,szFkSchemaName,cbFkSchemaName,szFkTableName,cbFkTableName))
FWD(SQLGetCursorName, (SQLHSTMT StatementHandle, SQLCHAR *CursorName, SQLSMALLINT BufferLength, SQLSMALLINT *NameLength),
    (StatementHandle,CursorName,BufferLength,NameLength))
FWD(SQLGetCursorNameW, (SQLHSTMT hstmt, SQLWCHAR *szCursor, SQLSMALLINT cbCursorMax, SQLSMALLINT *pcbCursor),
    (hstmt,szCursor,cbCursorMax,pcbCursor))
FWD(SQLGetData, (SQLHSTMT StatementHandle, SQLUSMALLINT ColumnNumber, SQLSMALLINT TargetType, SQLPOINTER TargetValue, SQLLEN BufferLength, SQLLEN *StrLen_or_Ind),
    (StatementHandle,ColumnNumber,TargetType,TargetValue,BufferLength,StrLen_or_Ind))
FWD(SQLGetDescFieldW, (SQLHDESC hdesc, SQLSMALLINT iRecord, SQLSMALLINT iField, SQLPOINTER rgbValue, SQLINTEGER cbValueMax, SQLINTEGER *pcbValue),
    (hdesc,iRecord,iField,rgbValue,cbValueMax,pcbValue))
FWD(SQLGetDescRec, (SQLHDESC DescriptorHandle, SQLSMALLINT RecNumber, SQLCHAR *Name, SQLSMALLINT BufferLength, SQLSMALLINT *StringLength, SQLSMALLINT *Type, SQLSMALLINT *SubType, SQLLEN *Length, SQLSMALLINT *Precision, SQLSMALLINT *Scale, SQLSMALLINT *Nullable),
    (DescriptorHandle,RecNumber,Name,BufferLength,StringLength,Type,SubType,Length,Precision,Scale,Nullable))
FWD(SQLGetDescRecW, (SQLHDESC hdesc, SQLSMALLINT iRecord, SQLWCHAR *szName, SQLSMALLINT cbNameMax, SQLSMALLINT *pcbName, SQLSMALLINT *pfType, SQLSMALLINT *pfSubType, SQLLEN *pLength, SQLSMALLINT *pPrecision, SQLSMALLINT *pScale, SQLSMALLINT *pNullable),
    (hdesc,iRecord,szName,cbNameMax,pcbName,pfType,pfSubType,pLength,pPrecision,pScale,pNullable))
FWD(SQLGetEnvAttr, (SQLHENV EnvironmentHandle, SQLINTEGER Attribute, SQLPOINTER Value, SQLINTEGER BufferLength, SQLINTEGER *StringLength),
    (EnvironmentHandle,Attribute,Value,BufferLength,StringLength))
FWD(SQLGetStmtAttr, (SQLHSTMT StatementHandle, SQLINTEGER Attribute, SQLPOINTER Value, SQLINTEGER BufferLength, SQLINTEGER *StringLength),
    (StatementHandle,Attribute,Value,BufferLength,StringLength))
FWD(SQLGetStmtAttrW, (SQLHSTMT hstmt, SQLINTEGER fAttribute, SQLPOINTER rgbValue, SQLINTEGER cbValueMax, SQLINTEGER *pcbValue),
    (hstmt,fAttribute,rgbValue,cbValueMax,pcbValue))
FWD(SQLGetTypeInfo, (SQLHSTMT StatementHandle, SQLSMALLINT DataType),
    (StatementHandle,DataType))
FWD(SQLGetTypeInfoW, (SQLHSTMT StatementHandle, SQLSMALLINT DataType),
    (StatementHandle,DataType))
FWD(SQLMoreResults, (SQLHSTMT hstmt),
    (hstmt))
FWD(SQLNumParams, (SQLHSTMT hstmt, SQLSMALLINT *pcpar),
    (hstmt,pcpar))
FWD(SQLNumResultCols, (SQLHSTMT StatementHandle, SQLSMALLINT *ColumnCount),
    (StatementHandle,ColumnCount))
FWD(SQLParamData, (SQLHSTMT StatementHandle, SQLPOINTER *Value),
    (StatementHandle,Value))
FWD(SQLPrimaryKeys, (SQLHSTMT hstmt, SQLCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLCHAR *szTableName, SQLSMALLINT cbTableName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName))
FWD(SQLPrimaryKeysW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szTableName, SQLSMALLINT cbTableName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName))
FWD(SQLProcedureColumns, (SQLHSTMT hstmt, SQLCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLCHAR *szProcName, SQLSMALLINT cbProcName, SQLCHAR *szColumnName, SQLSMALLINT cbColumnName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szProcName,cbProcName,szColumnName,cbColumnName))
FWD(SQLProcedureColumnsW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szProcName, SQLSMALLINT cbProcName, SQLWCHAR *szColumnName, SQLSMALLINT cbColumnName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szProcName,cbProcName,szColumnName,cbColumnName))
FWD(SQLProcedures, (SQLHSTMT hstmt, SQLCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLCHAR *szProcName, SQLSMALLINT cbProcName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szProcName,cbProcName))
FWD(SQLProceduresW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szProcName, SQLSMALLINT cbProcName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szProcName,cbProcName))
FWD(SQLPutData, (SQLHSTMT StatementHandle, SQLPOINTER Data, SQLLEN StrLen_or_Ind),
    (StatementHandle,Data,StrLen_or_Ind))
FWD(SQLRowCount, (SQLHSTMT StatementHandle, SQLLEN *RowCount),
    (StatementHandle,RowCount))
FWD(SQLSetCursorName, (SQLHSTMT StatementHandle, SQLCHAR *CursorName, SQLSMALLINT NameLength),
    (StatementHandle,CursorName,NameLength))
FWD(SQLSetCursorNameW, (SQLHSTMT hstmt, SQLWCHAR *szCursor, SQLSMALLINT cbCursor),
    (hstmt,szCursor,cbCursor))
FWD(SQLSetDescField, (SQLHDESC DescriptorHandle, SQLSMALLINT RecNumber, SQLSMALLINT FieldIdentifier, SQLPOINTER Value, SQLINTEGER BufferLength),
    (DescriptorHandle,RecNumber,FieldIdentifier,Value,BufferLength))
FWD(SQLSetDescFieldW, (SQLHDESC DescriptorHandle, SQLSMALLINT RecNumber, SQLSMALLINT FieldIdentifier, SQLPOINTER Value, SQLINTEGER BufferLength),
    (DescriptorHandle,RecNumber,FieldIdentifier,Value,BufferLength))
FWD(SQLSetDescRec, (SQLHDESC DescriptorHandle, SQLSMALLINT RecNumber, SQLSMALLINT Type, SQLSMALLINT SubType, SQLLEN Length, SQLSMALLINT Precision, SQLSMALLINT Scale, SQLPOINTER Data, SQLLEN *StringLength, SQLLEN *Indicator),
    (DescriptorHandle,RecNumber,Type,SubType,Length,Precision,Scale,Data,StringLength,Indicator))
FWD(SQLSetEnvAttr, (SQLHENV EnvironmentHandle, SQLINTEGER Attribute, SQLPOINTER Value, SQLINTEGER StringLength),
    (EnvironmentHandle,Attribute,Value,StringLength))
FWD(SQLSetParam, (SQLHSTMT StatementHandle, SQLUSMALLINT ParameterNumber, SQLSMALLINT ValueType, SQLSMALLINT ParameterType, SQLULEN LengthPrecision, SQLSMALLINT ParameterScale, SQLPOINTER ParameterValue, SQLLEN *StrLen_or_Ind),
    (StatementHandle,ParameterNumber,ValueType,ParameterType,LengthPrecision,ParameterScale,ParameterValue,StrLen_or_Ind))
FWD(SQLSetPos, (SQLHSTMT hstmt, SQLSETPOSIROW irow, SQLUSMALLINT fOption, SQLUSMALLINT fLock),
    (hstmt,irow,fOption,fLock))
FWD(SQLSetStmtAttr, (SQLHSTMT StatementHandle, SQLINTEGER Attribute, SQLPOINTER Value, SQLINTEGER StringLength),
    (StatementHandle,Attribute,Value,StringLength))
FWD(SQLSetStmtAttrW, (SQLHSTMT hstmt, SQLINTEGER fAttribute, SQLPOINTER rgbValue, SQLINTEGER cbValueMax),
    (hstmt,fAttribute,rgbValue,cbValueMax))
FWD(SQLSpecialColumns, (SQLHSTMT StatementHandle, SQLUSMALLINT IdentifierType, SQLCHAR *CatalogName, SQLSMALLINT NameLength1, SQLCHAR *SchemaName, SQLSMALLINT NameLength2, SQLCHAR *TableName, SQLSMALLINT NameLength3, SQLUSMALLINT Scope, SQLUSMALLINT Nullable),
    (StatementHandle,IdentifierType,CatalogName,NameLength1,SchemaName,NameLength2,TableName,NameLength3,Scope,Nullable))
FWD(SQLSpecialColumnsW, (SQLHSTMT hstmt, SQLUSMALLINT fColType, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szTableName, SQLSMALLINT cbTableName, SQLUSMALLINT fScope, SQLUSMALLINT fNullable),
    (hstmt,fColType,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName,fScope,fNullable))
FWD(SQLStatistics, (SQLHSTMT StatementHandle, SQLCHAR *CatalogName, SQLSMALLINT NameLength1, SQLCHAR *SchemaName, SQLSMALLINT NameLength2, SQLCHAR *TableName, SQLSMALLINT NameLength3, SQLUSMALLINT Unique, SQLUSMALLINT Reserved),
    (StatementHandle,CatalogName,NameLength1,SchemaName,NameLength2,TableName,NameLength3,Unique,Reserved))
FWD(SQLStatisticsW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szTableName, SQLSMALLINT cbTableName, SQLUSMALLINT fUnique, SQLUSMALLINT fAccuracy),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName,fUnique,fAccuracy))
FWD(SQLTablePrivileges, (SQLHSTMT hstmt, SQLCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLCHAR *szTableName, SQLSMALLINT cbTableName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName))
FWD(SQLTablePrivilegesW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szTableName, SQLSMALLINT cbTableName),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName))
FWD(SQLTables, (SQLHSTMT StatementHandle, SQLCHAR *CatalogName, SQLSMALLINT NameLength1, SQLCHAR *SchemaName, SQLSMALLINT NameLength2, SQLCHAR *TableName, SQLSMALLINT NameLength3, SQLCHAR *TableType, SQLSMALLINT NameLength4),
    (StatementHandle,CatalogName,NameLength1,SchemaName,NameLength2,TableName,NameLength3,TableType,NameLength4))
FWD(SQLTablesW, (SQLHSTMT hstmt, SQLWCHAR *szCatalogName, SQLSMALLINT cbCatalogName, SQLWCHAR *szSchemaName, SQLSMALLINT cbSchemaName, SQLWCHAR *szTableName, SQLSMALLINT cbTableName, SQLWCHAR *szTableType, SQLSMALLINT cbTableType),
    (hstmt,szCatalogName,cbCatalogName,szSchemaName,cbSchemaName,szTableName,cbTableName,szTableType,cbTableType))
