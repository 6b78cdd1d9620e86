using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// The steps of one request gathered from the files of one day, in file order.
    /// </summary>
    public sealed class ProcessLogLookup
    {
        public ProcessLogLookup() { Steps = new List<ProcessStep>(); }

        /// <summary>At least one matching step was found.</summary>
        public bool Available { get; set; }

        /// <summary>The last file of the day that holds steps of the request.</summary>
        public string File { get; set; }

        /// <summary>Every matching step, in file order.</summary>
        public List<ProcessStep> Steps { get; set; }
    }

    /// <summary>
    /// The steps found by a date and request id range search.
    /// </summary>
    public sealed class ProcessLogSearch
    {
        public ProcessLogSearch() { Steps = new List<ProcessStep>(); }

        /// <summary>The range matched more steps than the cap; only the most recent ones are returned.</summary>
        public bool Truncated { get; set; }

        /// <summary>The matching steps, ordered by time, then request id, then sequence.</summary>
        public List<ProcessStep> Steps { get; set; }
    }

    /// <summary>
    /// Reads back the per-request progress log files written by ProcessLogFileWriter.
    /// </summary>
    public sealed class ProcessLogReader
    {
        private readonly string directory;

        /// <summary>
        /// FilesFor and Days tolerate only a missing directory; any other error from
        /// Directory.GetFiles reaches the caller.
        /// </summary>
        public ProcessLogReader(string directory) { this.directory = directory; }

        /// <summary>Every file that may hold steps for the day: the day's one file and its suffixed continuations.</summary>
        public IList<string> FilesFor(DateTime date)
        {
            List<string> paths = new List<string>();
            try
            {
                foreach (string path in Directory.GetFiles(directory, "RequestProcessing_*.csv"))
                {
                    DateTime fileDate;
                    // Only names that TryParseFileName accepts are kept, and date.Date is
                    // compared, so any time of day on the argument is ignored.
                    if (ProcessLogFileWriter.TryParseFileName(Path.GetFileName(path), out fileDate) && fileDate == date.Date)
                        paths.Add(path);
                }
            }
            catch (DirectoryNotFoundException)
            {
                // No file has been written yet - treated as "Not found", never as an error.
            }
            // Name order fixes the file order, so Find's File ends as the last file in this order
            // that has matching steps.
            return paths.OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>The steps of the request in every file of <paramref name="date"/>.</summary>
        public ProcessLogLookup Find(DateTime date, long requestId)
        {
            ProcessLogLookup found = new ProcessLogLookup();
            foreach (string day in FilesFor(date))
            {
                List<ProcessStep> dayFound = Read(day, requestId);
                if (dayFound.Count == 0) continue;
                found.Available = true;
                // File is overwritten for each file with matches, so it ends as the last one in
                // FilesFor order.
                found.File = day;
                found.Steps.AddRange(dayFound);
            }
            return found;
        }

        /// <summary>Every day with a progress file, newest first.</summary>
        public IList<DateTime> Days()
        {
            List<DateTime> days = new List<DateTime>();
            try
            {
                foreach (string path in Directory.GetFiles(directory, "RequestProcessing_*.csv"))
                {
                    DateTime fileDate;
                    // A day can have several files, so each date is added once.
                    if (ProcessLogFileWriter.TryParseFileName(Path.GetFileName(path), out fileDate) && !days.Contains(fileDate))
                        days.Add(fileDate);
                }
            }
            catch (DirectoryNotFoundException)
            {
                // Nothing written yet is "there is nothing to read", not an error.
            }
            return days.OrderByDescending(d => d).ToList();
        }

        /// <summary>Steps inside an inclusive date range and an inclusive request id range.</summary>
        public ProcessLogSearch Search(DateTime? fromDay, DateTime? toDay, long? fromId, long? toId, int maxRows)
        {
            ProcessLogSearch result = new ProcessLogSearch();
            // Days come newest first, so the cap is filled from the newest day backwards. The
            // bounds compare by .Date, so their times are ignored, and a from after to matches
            // nothing.
            foreach (DateTime day in Days().Where(d => (!fromDay.HasValue || d >= fromDay.Value.Date) && (!toDay.HasValue || d <= toDay.Value.Date)).ToList())
            {
                List<ProcessStep> dayRows = new List<ProcessStep>();
                foreach (string path in FilesFor(day))
                    dayRows.AddRange(ReadRange(path, fromId, toId));
                if (dayRows.Count == 0) continue;

                int room = maxRows - result.Steps.Count;
                // Zero room means earlier days filled the cap. Truncated is only set once a
                // further day actually has rows. With maxRows 0 the first day with rows sets it
                // and nothing is returned.
                if (room == 0)
                {
                    result.Truncated = true;
                    break;
                }

                // Only the most recent rows of the day are kept when the cap is reached.
                if (dayRows.Count > room)
                {
                    result.Truncated = true;
                    // Rows are in file order, so the day's earliest rows go. With room 3 and 5
                    // rows, the first 2 are removed.
                    dayRows.RemoveRange(0, dayRows.Count - room);
                }

                result.Steps.AddRange(dayRows);
            }

            // Days were added newest first and files need not be in time order, so one final sort
            // is needed. Equal times fall back to request id, then Seq.
            result.Steps.Sort((left, right) => ByTimeAndSequence(left, right));
            return result;
        }

        private static int ByTimeAndSequence(ProcessStep left, ProcessStep right)
        {
            int byTime = left.Timestamp.CompareTo(right.Timestamp);
            if (byTime != 0) return byTime;
            int byRequest = left.RequestId.CompareTo(right.RequestId);
            return byRequest != 0 ? byRequest : left.Seq.CompareTo(right.Seq);
        }

        private IEnumerable<ProcessStep> ReadRange(string path, long? fromId, long? toId)
        {
            IEnumerator<string[]> rows;
            try
            {
                rows = ReadRows(path).GetEnumerator();
            }
            catch (IOException)
            {
                yield break;
            }

            // C# forbids yield return inside a try with a catch, so each MoveNext is guarded on
            // its own. The file opens on the first MoveNext, and an IOException there or mid-file
            // ends this file, keeping rows already yielded.
            using (rows)
            for (;;)
            {
                string[] fields;
                try { if (!rows.MoveNext()) break; fields = rows.Current; }
                catch (IOException) { break; }

                // ToStep reads fields up to index 8, so shorter rows are skipped.
                if (fields.Length < 9) continue;
                long id;
                if (!long.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out id)) continue;
                // Both bounds are inclusive; a null bound leaves that side open.
                if ((fromId.HasValue && id < fromId.Value) || (toId.HasValue && id > toId.Value)) continue;
                ProcessStep step = ToStep(fields);
                if (step != null) yield return step;
            }
        }

        /// <summary>
        /// The steps of one request in one file, in the order they were written.
        /// </summary>
        public List<ProcessStep> Read(string path, long requestId)
        {
            List<ProcessStep> steps = new List<ProcessStep>();
            try
            {
                string key = requestId.ToString(CultureInfo.InvariantCulture);
                foreach (string[] fields in ReadRows(path))
                {
                    // The id is matched as text, so only rows holding it in plain invariant form
                    // are found (42, not 042 or +42).
                    if (fields.Length < 9 || fields[1] != key) continue;
                    ProcessStep step = ToStep(fields);
                    if (step != null) steps.Add(step);
                }
            }
            catch (IOException)
            {
                // A file that cannot be read returns what was read so far.
            }

            return steps;
        }

        /// <summary>
        /// The data rows of a CSV file, fields unquoted. Opened with shared read/write
        /// access so a file that is being appended to can still be read.
        /// </summary>
        private static IEnumerable<string[]> ReadRows(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                // The counter runs before the blank-line check, so a blank line among the first
                // two still counts as header.
                int number = 0; // the first two lines are the header
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    if (++number <= 2 || line.Length == 0) continue;
                    yield return CsvLine.Parse(line);
                }
            }
        }

        /// <summary>
        /// Returns null when the timestamp, id, Seq, workflow, phase or status cannot be read. An
        /// empty or unreadable duration only leaves Duration null.
        /// </summary>
        private static ProcessStep ToStep(string[] fields)
        {
            DateTime timestamp;
            long requestId;
            int seq;
            ProcessWorkflow workflow;
            ProcessPhase phase;
            StepStatus status;
            // An unrecognised value drops the row instead of guessing.
            if (!DateTime.TryParseExact(fields[0], "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.None, out timestamp) ||
                !long.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out requestId) ||
                !int.TryParse(fields[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out seq) ||
                !Enum.TryParse(fields[3], true, out workflow) ||
                !Enum.TryParse(fields[4], true, out phase) ||
                !Enum.TryParse(fields[6], true, out status))
                return null;

            double duration;
            return new ProcessStep
            {
                Timestamp = timestamp,
                RequestId = requestId,
                Seq = seq,
                Workflow = workflow,
                Phase = phase,
                Step = fields[5],
                Status = status,
                Detail = fields[7],
                Duration = double.TryParse(fields[8], NumberStyles.Float, CultureInfo.InvariantCulture, out duration) ? duration : (double?)null
            };
        }
    }
}
