/*
 * Re-lays out SQL text as indented lines. A regex first splits the input into typed tokens, with
 * every whitespace stretch reduced to one space, and CollapsePhrases then merges multi-word
 * keywords into single tokens. One pass over those tokens then writes output, deciding line breaks
 * from keyword sets and commas and spacing from the last character written. Known keywords are
 * upper-cased, while other words, strings and comments keep their text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Sql
{
    public static class SqlFormatter
    {
        /// <summary>
        /// One level of indentation; NewLine writes it once per level.
        /// </summary>
        private const string IndentUnit = "    ";

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT","FROM","WHERE","INSERT","INTO","VALUES","UPDATE","SET","DELETE",
            "INNER","LEFT","RIGHT","FULL","OUTER","CROSS","JOIN","ON","USING",
            "GROUP","BY","ORDER","HAVING","LIMIT","TOP","OFFSET","FETCH","FIRST","NEXT","ROWS","ONLY",
            "UNION","INTERSECT","EXCEPT","ALL","DISTINCT","AS",
            "AND","OR","NOT","IN","EXISTS","BETWEEN","LIKE","IS","NULL",
            "CASE","WHEN","THEN","ELSE","END","IF","WHILE","BEGIN","DECLARE","RETURN","RETURNS",
            "CREATE","ALTER","DROP","TABLE","VIEW","INDEX","PROCEDURE","FUNCTION","TRIGGER","SCHEMA","DATABASE",
            "PRIMARY","FOREIGN","KEY","REFERENCES","CONSTRAINT","UNIQUE","CHECK","DEFAULT",
            "IDENTITY","WITH","RECURSIVE","OVER","PARTITION","ASC","DESC",
            "CAST","CONVERT","TRY_CAST","TRY_CONVERT","TRUE","FALSE",
            "EXEC","EXECUTE","CALL","GRANT","REVOKE","COMMIT","ROLLBACK","TRANSACTION","SAVEPOINT",
            "OUTPUT","MERGE","MATCHED",
            "VARCHAR","NVARCHAR","CHAR","NCHAR","INT","INTEGER","BIGINT","SMALLINT","TINYINT",
            "DECIMAL","NUMERIC","FLOAT","REAL","DATE","TIME","DATETIME","TIMESTAMP",
            "BIT","BOOLEAN","TEXT","NTEXT","CLOB","BLOB","BINARY","VARBINARY","UNIQUEIDENTIFIER",
            "PRINT","RAISERROR"
        };

        /// <summary>
        /// Clause words that go on their own line, with the clause body starting on the next line
        /// one level deeper. For a phrase such as "GROUP BY", its first word is the one looked up.
        /// </summary>
        private static readonly HashSet<string> MajorBreaks = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT","FROM","WHERE","GROUP","ORDER","HAVING","LIMIT",
            "UNION","INTERSECT","EXCEPT",
            "INSERT","UPDATE","DELETE","SET","VALUES","INTO","RETURNING","OUTPUT"
        };

        /// <summary>
        /// Only OR starts a new line; AND stays inline.
        /// </summary>
        private static readonly HashSet<string> LogicalBreaks = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "OR"
        };

        private static readonly HashSet<string> JoinStartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "INNER","LEFT","RIGHT","FULL","CROSS","OUTER"
        };

        private static readonly HashSet<string> SetOpWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "UNION","INTERSECT","EXCEPT"
        };

        /// <summary>
        /// Words that CollapsePhrases joins with a following BY into one token.
        /// </summary>
        private static readonly HashSet<string> ByPrefixWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "GROUP","ORDER","PARTITION","CLUSTER","DISTRIBUTE","SORT"
        };

        private enum TokKind { Word, String, Comment, Number, Punct, Op, Ws, Other }

        private struct Tok
        {
            public TokKind Kind;
            public string Value;
        }

        /// <summary>
        /// The alternatives are tried in order at each position, so comments win over operators for
        /// "--" and strings win over words for N'...'. A string may contain doubled quotes. Words
        /// include bracketed names with "]]" escapes and names starting with @ or #. The final
        /// catch-all makes every character land in some token.
        /// </summary>
        private static readonly Regex Pattern = new Regex(
            @"(?<comment>--[^\r\n]*|/\*[\s\S]*?\*/)"
            + @"|(?<string>N?'(?:[^']|'')*'|""(?:[^""]|"""")*"")"
            + @"|(?<number>\b(?:0[xX][0-9A-Fa-f]*|\d+(?:\.\d+)?(?:[eE][+\-]?\d+)?)\b)"
            + @"|(?<word>\[(?:[^\]]|\]\])*\]|[A-Za-z_@#][A-Za-z0-9_$@#]*)"
            + @"|(?<punct>[,;()\[\]\.])"
            + @"|(?<op>[<>=!+\-*/%|&^~]+|::)"
            + @"|(?<ws>\s+)"
            + @"|(?<other>.)",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Null gives an empty string, and whitespace-only input is returned as it was. Otherwise
        /// the input is tokenized, phrases are collapsed, and the layout pass runs.
        /// </summary>
        public static string Format(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input ?? string.Empty;

            var tokens = new List<Tok>();
            // Whitespace tokens are stored as a single space, so original line breaks and
            // indentation never reach the output.
            foreach (Match m in Pattern.Matches(input))
            {
                if (m.Groups["comment"].Success) tokens.Add(new Tok { Kind = TokKind.Comment, Value = m.Value });
                else if (m.Groups["string"].Success) tokens.Add(new Tok { Kind = TokKind.String, Value = m.Value });
                else if (m.Groups["number"].Success) tokens.Add(new Tok { Kind = TokKind.Number, Value = m.Value });
                else if (m.Groups["word"].Success) tokens.Add(new Tok { Kind = TokKind.Word, Value = m.Value });
                else if (m.Groups["punct"].Success) tokens.Add(new Tok { Kind = TokKind.Punct, Value = m.Value });
                else if (m.Groups["op"].Success) tokens.Add(new Tok { Kind = TokKind.Op, Value = m.Value });
                else if (m.Groups["ws"].Success) tokens.Add(new Tok { Kind = TokKind.Ws, Value = " " });
                else tokens.Add(new Tok { Kind = TokKind.Other, Value = m.Value });
            }

            // Merged phrases hold upper-case words joined by single spaces, e.g. "left  outer
            // join" becomes "LEFT OUTER JOIN".
            var collapsed = CollapsePhrases(tokens);

            var sb = new StringBuilder();
            // parens counts open brackets so commas inside calls stay on one line. indentStack
            // keeps the indent in force at each "(" so the matching ")" restores it. atLineStart
            // is true right after a newline and suppresses the separating space.
            int parens = 0;
            var indentStack = new Stack<int>();
            int indent = 0;
            bool atLineStart = true;
            int i = 0;
            while (i < collapsed.Count)
            {
                var t = collapsed[i];
                if (t.Kind == TokKind.Ws) { i++; continue; }
                string tokVal = t.Value;
                bool isWord = t.Kind == TokKind.Word;
                // For a phrase, first and last are its outer words: "UNION ALL" is tested as UNION
                // for a major break, and "LEFT JOIN" as JOIN.
                bool isPhrase = isWord && tokVal.IndexOf(' ') >= 0;
                string upper = isWord ? tokVal.ToUpperInvariant() : null;
                string first = isPhrase ? tokVal.Substring(0, tokVal.IndexOf(' ')).ToUpperInvariant() : upper;
                string last = isPhrase ? tokVal.Substring(tokVal.LastIndexOf(' ') + 1).ToUpperInvariant() : upper;
                // Phrases are already upper case; single words are upper-cased only when found in
                // Keywords.
                string display = isPhrase ? tokVal : (isWord && Keywords.Contains(tokVal) ? upper : tokVal);

                // A "--" comment runs to the end of its line, so a newline must follow it or the
                // next token would become part of the comment. A block comment can stay inline.
                if (t.Kind == TokKind.Comment)
                {
                    if (!atLineStart) sb.Append(' ');
                    sb.Append(tokVal);
                    if (tokVal.StartsWith("--"))
                    {
                        NewLine(sb, indent);
                        atLineStart = true;
                    }
                    else
                    {
                        atLineStart = false;
                    }
                }
                else if (isWord && first != null && MajorBreaks.Contains(first))
                {
                    // For "select a, b from t", this branch and the comma branch give SELECT, an
                    // indented a, and an indented b on separate lines, then FROM with an indented
                    // t on the lines below. The sb.Length check avoids a leading blank line.
                    if (sb.Length > 0)
                    {
                        NewLine(sb, indent);
                    }
                    sb.Append(display);
                    atLineStart = false;
                    NewLine(sb, indent + 1);
                    atLineStart = true;
                }
                else if (isWord && string.Equals(last, "JOIN", StringComparison.OrdinalIgnoreCase))
                {
                    // Any join starts a new line at the current indent, and the table name follows
                    // on the same line.
                    if (sb.Length > 0)
                    {
                        NewLine(sb, indent);
                    }
                    sb.Append(display);
                    atLineStart = false;
                }
                else if (isWord && LogicalBreaks.Contains(tokVal))
                {
                    // OR begins a new line one level deeper than the clause keyword.
                    if (sb.Length > 0)
                    {
                        NewLine(sb, indent + 1);
                    }
                    sb.Append(display);
                    atLineStart = false;
                }
                else if (isWord && string.Equals(upper, "ON", StringComparison.OrdinalIgnoreCase))
                {
                    // ON stays on the join's line, separated by one space.
                    if (!atLineStart) sb.Append(' ');
                    sb.Append(display);
                    atLineStart = false;
                }
                else if (t.Kind == TokKind.Punct && tokVal == ",")
                {
                    // A top-level comma ends the line, so each select or value item gets its own
                    // line. Inside brackets the comma is followed by a space instead.
                    sb.Append(',');
                    if (parens == 0)
                    {
                        NewLine(sb, indent + 1);
                        atLineStart = true;
                    }
                    else
                    {
                        sb.Append(' ');
                        atLineStart = false;
                    }
                }
                else if (t.Kind == TokKind.Punct && tokVal == "(")
                {
                    // No space is added before "(", so a call such as COUNT(x) stays joined.
                    sb.Append('(');
                    indentStack.Push(indent);
                    parens++;
                    atLineStart = false;
                }
                else if (t.Kind == TokKind.Punct && tokVal == ")")
                {
                    // An unmatched ")" leaves the counter at zero instead of taking it negative.
                    if (parens > 0)
                    {
                        parens--;
                        if (indentStack.Count > 0) indent = indentStack.Pop();
                    }
                    sb.Append(')');
                    atLineStart = false;
                }
                else if (t.Kind == TokKind.Punct && tokVal == ";")
                {
                    // A semicolon ends the line. If a clause keyword follows, its own NewLine adds
                    // a second break, leaving a blank line between statements.
                    sb.Append(';');
                    NewLine(sb, indent);
                    atLineStart = true;
                }
                else if (t.Kind == TokKind.Punct && (tokVal == "." || tokVal == "[" || tokVal == "]"))
                {
                    sb.Append(tokVal);
                    atLineStart = false;
                }
                else
                {
                    // Words, numbers, strings and operators get one separating space unless the
                    // output already ends in a space, a newline, "(", "." or "[". For example,
                    // "a=1" becomes "a = 1".
                    if (atLineStart)
                    {
                        sb.Append(display);
                    }
                    else
                    {
                        if (NeedsSpaceBefore(sb) && NeedsSpaceBeforeToken(t))
                            sb.Append(' ');
                        sb.Append(display);
                    }
                    atLineStart = false;
                }
                i++;
            }

            // Removes the newline and indent left after a trailing clause keyword or semicolon.
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Looks ahead past whitespace only, so a comment between the words blocks a merge. The
        /// index then jumps past the last word used, dropping the whitespace between the words.
        /// When no pattern matches, the token is kept unchanged, e.g. LEFT followed by "(".
        /// </summary>
        private static List<Tok> CollapsePhrases(List<Tok> input)
        {
            var result = new List<Tok>(input.Count);
            int i = 0;
            while (i < input.Count)
            {
                var t = input[i];
                if (t.Kind == TokKind.Word)
                {
                    var upper = t.Value.ToUpperInvariant();
                    if (JoinStartWords.Contains(upper))
                    {
                        int j = NextNonWs(input, i + 1);
                        var next = WordAt(input, j);
                        // For "LEFT OUTER" not followed by JOIN, the later JOIN check fails too,
                        // because the next word is OUTER, and LEFT is kept alone.
                        if ((upper == "LEFT" || upper == "RIGHT" || upper == "FULL") && next == "OUTER")
                        {
                            int k = NextNonWs(input, j + 1);
                            if (WordAt(input, k) == "JOIN")
                            {
                                result.Add(new Tok { Kind = TokKind.Word, Value = upper + " OUTER JOIN" });
                                i = k + 1; continue;
                            }
                        }
                        if (next == "JOIN")
                        {
                            result.Add(new Tok { Kind = TokKind.Word, Value = upper + " JOIN" });
                            i = j + 1; continue;
                        }
                    }
                    if (SetOpWords.Contains(upper))
                    {
                        int j = NextNonWs(input, i + 1);
                        var next = WordAt(input, j);
                        if (next == "ALL" || next == "DISTINCT")
                        {
                            result.Add(new Tok { Kind = TokKind.Word, Value = upper + " " + next });
                            i = j + 1; continue;
                        }
                    }
                    if (ByPrefixWords.Contains(upper))
                    {
                        int j = NextNonWs(input, i + 1);
                        if (WordAt(input, j) == "BY")
                        {
                            result.Add(new Tok { Kind = TokKind.Word, Value = upper + " BY" });
                            i = j + 1; continue;
                        }
                    }
                    if (upper == "INSERT")
                    {
                        int j = NextNonWs(input, i + 1);
                        if (WordAt(input, j) == "INTO")
                        {
                            result.Add(new Tok { Kind = TokKind.Word, Value = "INSERT INTO" });
                            i = j + 1; continue;
                        }
                    }
                    if (upper == "DELETE")
                    {
                        int j = NextNonWs(input, i + 1);
                        if (WordAt(input, j) == "FROM")
                        {
                            result.Add(new Tok { Kind = TokKind.Word, Value = "DELETE FROM" });
                            i = j + 1; continue;
                        }
                    }
                }
                result.Add(t);
                i++;
            }
            return result;
        }

        /// <summary>
        /// Returns tokens.Count when only whitespace remains; WordAt treats that index as no word.
        /// </summary>
        private static int NextNonWs(List<Tok> tokens, int i)
        {
            while (i < tokens.Count && tokens[i].Kind == TokKind.Ws) i++;
            return i;
        }

        /// <summary>
        /// Returns the upper-cased word, or null when the index is out of range or the token is not
        /// a word, so callers can compare with == directly.
        /// </summary>
        private static string WordAt(List<Tok> tokens, int i)
        {
            if (i < 0 || i >= tokens.Count) return null;
            if (tokens[i].Kind != TokKind.Word) return null;
            return tokens[i].Value.ToUpperInvariant();
        }

        /// <summary>
        /// Looks only at the last character already written, which tells whether a separator is
        /// already present.
        /// </summary>
        private static bool NeedsSpaceBefore(StringBuilder sb)
        {
            if (sb.Length == 0) return false;
            char last = sb[sb.Length - 1];
            return last != ' ' && last != '\n' && last != '\t' && last != '(' && last != '.' && last != '[';
        }

        /// <summary>
        /// Tokens that attach to whatever comes before them.
        /// </summary>
        private static bool NeedsSpaceBeforeToken(Tok t)
        {
            if (t.Kind == TokKind.Punct && (t.Value == "." || t.Value == "[" || t.Value == "]" || t.Value == "," || t.Value == ")" || t.Value == ";"))
                return false;
            return true;
        }

        /// <summary>
        /// Trailing spaces are removed first so a line never ends in a space, then CRLF and indent
        /// copies of IndentUnit are written.
        /// </summary>
        private static void NewLine(StringBuilder sb, int indent)
        {
            while (sb.Length > 0 && sb[sb.Length - 1] == ' ')
                sb.Length -= 1; // remove trailing spaces
            sb.Append("\r\n");
            for (int k = 0; k < indent; k++) sb.Append(IndentUnit);
        }
    }
}
