/*
 * Splits SQL text into coloured pieces for the editor. Concatenating the pieces in order gives
 * back the input exactly, because unmatched gaps and any trailing text are emitted too. One regex
 * pass classifies comments, strings, numbers, words and operators, and word tokens are then looked
 * up in the keyword and function sets. String literals are split again so that @name references
 * inside them appear as variables.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Media;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Sql
{
    internal static class SqlTokenizer
    {
        /// <summary>
        /// Number and operator pieces share the stock black brush, while KeywordBrush and
        /// FunctionBrush use the same colour values.
        /// </summary>
        private static readonly Brush DefaultBrush = Brushes.Black;
        private static readonly Brush KeywordBrush = new SolidColorBrush(Color.FromRgb(0x7F, 0x00, 0x55));
        private static readonly Brush FunctionBrush = new SolidColorBrush(Color.FromRgb(0x7F, 0x00, 0x55));
        private static readonly Brush StringBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x00, 0xFF));
        private static readonly Brush CommentBrush = new SolidColorBrush(Color.FromRgb(0x3F, 0x5F, 0xBF));
        private static readonly Brush NumberBrush = DefaultBrush;
        private static readonly Brush OperatorBrush = DefaultBrush;
        private static readonly Brush VariableBrush = new SolidColorBrush(Color.FromRgb(0x20, 0x33, 0x54));

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE",
            "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS", "JOIN", "ON", "USING",
            "GROUP", "BY", "ORDER", "HAVING", "LIMIT", "TOP", "OFFSET", "FETCH", "FIRST", "NEXT", "ROWS", "ONLY",
            "UNION", "INTERSECT", "EXCEPT", "ALL", "DISTINCT", "AS",
            "AND", "OR", "NOT", "IN", "EXISTS", "BETWEEN", "LIKE", "IS", "NULL",
            "CASE", "WHEN", "THEN", "ELSE", "END", "IF", "WHILE", "BEGIN", "DECLARE", "RETURN", "RETURNS",
            "CREATE", "ALTER", "DROP", "TABLE", "VIEW", "INDEX",
            "PROCEDURE", "FUNCTION", "TRIGGER", "SCHEMA", "DATABASE",
            "PRIMARY", "FOREIGN", "KEY", "REFERENCES", "CONSTRAINT", "UNIQUE", "CHECK", "DEFAULT",
            "IDENTITY", "WITH", "RECURSIVE", "CTE", "OVER", "PARTITION",
            "ROW_NUMBER", "RANK", "DENSE_RANK", "ASC", "DESC",
            "CAST", "CONVERT", "TRY_CAST", "TRY_CONVERT", "TRUE", "FALSE",
            "EXEC", "EXECUTE", "CALL", "GRANT", "REVOKE",
            "COMMIT", "ROLLBACK", "TRANSACTION", "SAVEPOINT", "INTO", "OUTPUT", "MERGE", "MATCHED",
            "SOURCE", "TARGET",
            "VARCHAR", "NVARCHAR", "CHAR", "NCHAR", "INT", "INTEGER", "BIGINT", "SMALLINT", "TINYINT",
            "DECIMAL", "NUMERIC", "FLOAT", "REAL", "DATE", "TIME", "DATETIME", "TIMESTAMP",
            "BIT", "BOOLEAN", "TEXT", "NTEXT", "CLOB", "BLOB", "BINARY", "VARBINARY", "UNIQUEIDENTIFIER",
            "CURRENT_DATE", "CURRENT_TIME", "CURRENT_TIMESTAMP", "CURRENT_USER", "SESSION_USER", "SYSTEM_USER",
            "PRINT", "RAISE", "RAISERROR"
        };

        /// <summary>
        /// Checked after Keywords, so names in both sets, such as LEFT or RANK, take the keyword
        /// brush.
        /// </summary>
        private static readonly HashSet<string> Functions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "COUNT","SUM","AVG","MIN","MAX","ABS","ROUND","CEIL","CEILING","FLOOR","POWER","SQRT","EXP","LOG","MOD",
            "COALESCE","ISNULL","NULLIF","IFNULL","NVL","UPPER","LOWER","TRIM","LTRIM","RTRIM",
            "SUBSTRING","SUBSTR","REPLACE","LEN","LENGTH","CHAR_LENGTH","CONCAT","LEFT","RIGHT",
            "REVERSE","CHARINDEX","INSTR","STUFF","FORMAT","STRING_AGG","LISTAGG",
            "GETDATE","NOW","SYSDATE","DATEADD","DATEDIFF","DATEPART","YEAR","MONTH","DAY","HOUR","MINUTE","SECOND",
            "TO_DATE","TO_CHAR","TO_NUMBER","TO_TIMESTAMP","ADD_MONTHS","DAYS_BETWEEN","SECONDS_BETWEEN",
            "ROW_NUMBER","RANK","DENSE_RANK","NTILE","LAG","LEAD","FIRST_VALUE","LAST_VALUE",
            "MAP","ARRAY","JSON_VALUE","JSON_QUERY","JSON_TABLE",
            "CURRVAL","NEXTVAL"
        };

        private static readonly Regex Pattern = new Regex(
            @"(?<comment>--[^\r\n]*|/\*[\s\S]*?\*/)"
            + @"|(?<string>N?'(?:[^']|'')*'|""(?:[^""]|"""")*"")"
            + @"|(?<number>\b\d+(?:\.\d+)?\b)"
            + @"|(?<word>[A-Za-z_@#][A-Za-z0-9_$]*)"
            + @"|(?<op>[<>=!+\-*/%|&^~]+|::|,|;|\(|\)|\[|\]|\.)"
            + @"|(?<ws>\s+)"
            + @"|(?<other>.)",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Freezing makes the shared brushes read-only, so they can be reused by every run and from
        /// any thread. The Brushes.Black aliases are not frozen here.
        /// </summary>
        static SqlTokenizer()
        {
            KeywordBrush.Freeze();
            FunctionBrush.Freeze();
            StringBrush.Freeze();
            CommentBrush.Freeze();
            VariableBrush.Freeze();
        }

        private static readonly Regex VarInside = new Regex(
            @"(?<!@)@(?!(?i:CT_))[A-Za-z_][A-Za-z0-9_]*",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        private static IEnumerable<SqlToken> SplitVars(string text, Brush baseBrush)
        {
            int last = 0;
            foreach (Match m in VarInside.Matches(text))
            {
                if (m.Index > last) yield return new SqlToken { Value = text.Substring(last, m.Index - last), Foreground = baseBrush };
                yield return new SqlToken { Value = m.Value, Foreground = VariableBrush, Italic = true };
                last = m.Index + m.Length;
            }
            if (last < text.Length) yield return new SqlToken { Value = text.Substring(last), Foreground = baseBrush };
        }

        /// <summary>
        /// Lazily yields pieces; empty or null text yields nothing.
        /// </summary>
        public static IEnumerable<SqlToken> Tokenize(string text)
        {
            if (string.IsNullOrEmpty(text)) yield break;

            int last = 0;
            foreach (Match m in Pattern.Matches(text))
            {
                // Emits any text no alternative matched, so no characters are lost.
                if (m.Index > last)
                {
                    yield return new SqlToken { Value = text.Substring(last, m.Index - last), Foreground = DefaultBrush };
                }
                last = m.Index + m.Length;

                if (m.Groups["comment"].Success)
                    yield return new SqlToken { Value = m.Value, Foreground = CommentBrush };
                else if (m.Groups["string"].Success)
                {
                    foreach (var st in SplitVars(m.Value, StringBrush)) yield return st;
                }
                else if (m.Groups["number"].Success)
                    yield return new SqlToken { Value = m.Value, Foreground = NumberBrush };
                else if (m.Groups["word"].Success)
                {
                    string w = m.Value;
                    // A word is italic when it starts with @, has more than one character and does
                    // not begin with @CT_ in any case. Otherwise the word is looked up
                    // case-insensitively as a keyword, then as a function.
                    if (w.Length > 1 && w[0] == '@' && w[1] != '@' && !w.StartsWith("@CT_", StringComparison.OrdinalIgnoreCase))
                        yield return new SqlToken { Value = w, Foreground = VariableBrush, Italic = true };
                    else if (Keywords.Contains(w))
                        yield return new SqlToken { Value = w, Foreground = KeywordBrush };
                    else if (Functions.Contains(w))
                        yield return new SqlToken { Value = w, Foreground = FunctionBrush };
                    else
                        yield return new SqlToken { Value = w, Foreground = DefaultBrush };
                }
                else if (m.Groups["op"].Success)
                    yield return new SqlToken { Value = m.Value, Foreground = OperatorBrush };
                else
                    yield return new SqlToken { Value = m.Value, Foreground = DefaultBrush };
            }

            // Emits whatever follows the last match, keeping the output complete.
            if (last < text.Length)
                yield return new SqlToken { Value = text.Substring(last), Foreground = DefaultBrush };
        }
    }
}
