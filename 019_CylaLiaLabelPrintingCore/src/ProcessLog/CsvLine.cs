using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// Formatter/quoter for the fixed-layout CSV line format of the process log
    /// (one line per step):
    /// <c>Timestamp;RequestID;Seq;Workflow;Phase;Step;Status;Detail;Duration</c>
    /// with <c>;</c> as the delimiter. No file I/O.
    ///
    /// The timestamp is rendered invariantly (<c>yyyy-MM-dd HH:mm:ss.fff</c>)
    /// and the optional duration with 3 decimals; empty when absent.
    /// </summary>
    public static class CsvLine
    {
        public const char Delimiter = ';';

        /// <summary>
        /// Excel's separator declaration line, naming the delimiter so the file opens
        /// correctly regardless of the regional list separator.
        /// </summary>
        public const string SeparatorDeclaration = "sep=;";

        public const string Header =
            "Timestamp;RequestID;Seq;Workflow;Phase;Step;Status;Detail;Duration";

        public const string TimestampFormat = "yyyy-MM-dd HH:mm:ss.fff";

        private const string DurationFormat = "0.000";

        /// <summary>Fixed field count of a line.</summary>
        public const int ColumnCount = 9;

        /// <summary>
        /// Formats a step as one data line (no line ending). An absent Duration is
        /// rendered as the empty string.
        /// </summary>
        public static string Format(ProcessStep step)
        {
            if (step == null)
            {
                throw new ArgumentNullException(nameof(step));
            }

            var builder = new StringBuilder(160);
            builder.Append(step.Timestamp.ToString(TimestampFormat, CultureInfo.InvariantCulture)).Append(Delimiter);
            builder.Append(step.RequestId.ToString(CultureInfo.InvariantCulture)).Append(Delimiter);
            builder.Append(step.Seq.ToString(CultureInfo.InvariantCulture)).Append(Delimiter);
            builder.Append(step.Workflow).Append(Delimiter);
            builder.Append(step.Phase).Append(Delimiter);
            // Step and Detail are free text and may contain the delimiter or line breaks, so they
            // are quoted; the other fields are written as they are.
            builder.Append(Quote(ProcessLogText.Step(step.Step))).Append(Delimiter);
            builder.Append(step.Status).Append(Delimiter);
            builder.Append(Quote(ProcessLogText.Detail(step.Detail))).Append(Delimiter);
            // A missing duration leaves the ninth field empty, so the line keeps exactly nine
            // fields, ending in a trailing delimiter.
            builder.Append(step.Duration.HasValue
                ? step.Duration.Value.ToString(DurationFormat, CultureInfo.InvariantCulture)
                : string.Empty);
            return builder.ToString();
        }

        /// <summary>
        /// Quotes a field per RFC4180 if it contains a delimiter, a double-quote,
        /// CR or LF: wrapped in quotes with inner quotes doubled. Identity otherwise;
        /// null or empty yields the empty string.
        /// </summary>
        public static string Quote(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                return string.Empty;
            }
            // Only a delimiter, a double quote, CR or LF forces quoting; any other text passes
            // through unchanged.
            if (field.IndexOf(Delimiter) < 0
                && field.IndexOf('"') < 0
                && field.IndexOf('\r') < 0
                && field.IndexOf('\n') < 0)
            {
                return field;
            }
            // For example, a"b;c becomes "a""b;c" with the inner quote doubled and the whole field
            // wrapped.
            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Parses one line into its fields, honouring RFC4180 double-quote quoting:
        /// a quote opening at field start begins a quoted field, doubled quotes inside
        /// it are unescaped, otherwise a quote is literal. The empty line parses to
        /// zero fields.
        /// </summary>
        public static string[] Parse(string line)
        {
            // An empty line yields zero fields, while a single delimiter yields two empty ones.
            if (string.IsNullOrEmpty(line))
            {
                return new string[0];
            }

            var result = new List<string>(ColumnCount);
            var field = new StringBuilder(80);
            var inQuotes = false;
            var index = 0;
            while (index < line.Length)
            {
                var c = line[index];
                if (inQuotes)
                {
                    if (c != '"')
                    {
                        field.Append(c);
                    }
                    else if (index + 1 < line.Length && line[index + 1] == '"')
                    {
                        field.Append('"');
                        index++;
                    }
                    else
                    {
                        // A single closing quote ends quoting; any characters after it are
                        // appended to the same field.
                        inQuotes = false;
                    }
                }
                else if (c == '"' && field.Length == 0)
                {
                    inQuotes = true;
                }
                else if (c == Delimiter)
                {
                    result.Add(field.ToString());
                    field.Length = 0;
                }
                else
                {
                    field.Append(c);
                }
                index++;
            }

            // The last field has no trailing delimiter, so it is added after the loop; a line
            // ending in a delimiter therefore yields an empty final field.
            result.Add(field.ToString());
            return result.ToArray();
        }
    }
}
