/*
 * Turns a RequestStepDto from the web API client into a display row, with the timestamp
 * reformatted for reading and the duration given as fixed three-decimal text. ToTabSeparated
 * writes a header from Columns and then one line per row, with the cells in the same order, for
 * pasting into a spreadsheet.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CylaLia.LabelPrinting.WebApiClient;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    /// <summary>
    /// One captured step-trace row, ready to show and to copy as tab-separated text.
    /// </summary>
    public class RequestStepRow
    {
        /// <summary>
        /// The timestamp must match this pattern exactly, including three fraction digits; a
        /// timestamp that does not match is shown as it arrived.
        /// </summary>
        private const string WireFormat = "yyyy-MM-ddTHH:mm:ss.fff";
        private const string DisplayFormat = "yyyy-MM-dd HH:mm:ss.fff";

        public long RequestId { get; set; }
        public int Seq { get; set; }
        public string TimestampText { get; set; }
        public string Workflow { get; set; }
        public string Phase { get; set; }
        public string Step { get; set; }
        public string Status { get; set; }
        public string Detail { get; set; }
        public double? Duration { get; set; }

        /// <summary>
        /// Rounds to three decimals with a point, so 1.23456 shows as "1.235"; a missing duration
        /// gives an empty cell.
        /// </summary>
        public string DurationText
        {
            get { return Duration.HasValue ? Duration.Value.ToString("0.000", CultureInfo.InvariantCulture) : string.Empty; }
        }

        /// <summary>
        /// Copy column order, also used as the header row by ToTabSeparated.
        /// </summary>
        public static readonly string[] Columns =
            { "Timestamp", "RequestID", "Seq", "Workflow", "Phase", "Step", "Status", "Detail", "Duration" };

        /// <summary>
        /// Copies the DTO field by field; only the timestamp is reformatted on the way.
        /// </summary>
        public static RequestStepRow From(RequestStepDto step)
        {
            return new RequestStepRow
            {
                RequestId = step.RequestId,
                Seq = step.Seq,
                TimestampText = FormatTimestamp(step.Ts),
                Workflow = step.Workflow,
                Phase = step.Phase,
                Step = step.Step,
                Status = step.Status,
                Detail = step.Detail,
                Duration = step.Duration,
            };
        }

        private static string FormatTimestamp(string wire)
        {
            DateTime parsed;
            // The parse fails on a null timestamp, on a missing fraction or on any other layout,
            // and the raw text is returned instead.
            if (!DateTime.TryParseExact(wire, WireFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                return wire;
            return parsed.ToString(DisplayFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tab-separated, Excel-ready copy of the given rows, header included.
        /// Tabs and line breaks inside cells are flattened to spaces first so
        /// the clipboard text always has the same number of fields per line.
        /// </summary>
        public static string ToTabSeparated(IEnumerable<RequestStepRow> rows)
        {
            var sb = new StringBuilder(2048);
            sb.AppendLine(string.Join("\t", Columns));
            // A null row sequence still produces the header line on its own.
            foreach (var row in rows ?? Enumerable.Empty<RequestStepRow>())
            {
                // The cell order here must match Columns, or the header and the data no longer
                // line up.
                sb.AppendLine(string.Join("\t", new[]
                {
                    Cell(row.TimestampText),
                    Cell(row.RequestId.ToString(CultureInfo.InvariantCulture)),
                    Cell(row.Seq.ToString(CultureInfo.InvariantCulture)),
                    Cell(row.Workflow),
                    Cell(row.Phase),
                    Cell(row.Step),
                    Cell(row.Status),
                    Cell(row.Detail),
                    Cell(row.DurationText),
                }));
            }
            return sb.ToString();
        }

        private static string Cell(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            // Each tab, carriage return and line feed becomes one space, so a cell's length is
            // unchanged.
            return value.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
