/*
 * Writes process-log steps as CSV rows into one file per calendar date under the directory given
 * by the settings, and recognises those file names. BindAndAppend picks the file for the clock's
 * current date and writes a transaction's first row. Later rows go through Append to the returned
 * file even after the date has changed, so all rows of a transaction stay in one file. Every write
 * shares one lock, and the cached current file is replaced only when the date moves on. A file
 * that does not exist yet gets a UTF-8 BOM, the separator declaration and the header before its
 * first row.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    public sealed class ProcessLogFile
    {
        public string Path { get; internal set; }

        public DateTime Date { get; internal set; }
    }

    public class ProcessLogFileWriter
    {
        private const string NamePrefix = "RequestProcessing_";

        private const string NameExtension = ".csv";

        private const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// Matches RequestProcessing_yyyy-MM-dd.csv, ignoring case, with an optional
        /// underscore-and-digits suffix before the extension; only the date group is used further.
        /// </summary>
        private static readonly Regex NamePattern = new Regex(
            @"^RequestProcessing_(?<date>\d{4}-\d{2}-\d{2})(_\d+)?\.csv$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private readonly ProcessLogSettings settings;

        private readonly Func<DateTime> clock;

        private ProcessLogFile current;

        private readonly object gate = new object();

        public ProcessLogFileWriter(ProcessLogSettings settings, Func<DateTime> clock)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            this.settings = settings;
            // A null clock falls back to local time, so file dates follow the machine's local
            // calendar.
            this.clock = clock ?? (() => DateTime.Now);
        }

        public static string FileName(DateTime date)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}{1}{2}",
                NamePrefix,
                date.ToString(DateFormat, CultureInfo.InvariantCulture),
                NameExtension);
        }

        /// <summary>
        /// Returns false for null, empty or non-matching names; a name that fits the pattern still
        /// fails if TryParseExact rejects the digits, such as month 13.
        /// </summary>
        public static bool TryParseFileName(string fileName, out DateTime date)
        {
            date = default(DateTime);
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            var match = NamePattern.Match(fileName);
            return match.Success
                && DateTime.TryParseExact(
                    match.Groups["date"].Value,
                    DateFormat,
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out date);
        }

        /// <summary>
        /// Binds a transaction to the file of the current calendar date, writes the
        /// first row into that file and returns the binding. Binding and first write
        /// happen under one lock so no other write can interleave.
        /// </summary>
        public virtual ProcessLogFile BindAndAppend(ProcessStep firstRow)
        {
            if (firstRow == null)
            {
                throw new ArgumentNullException(nameof(firstRow));
            }

            lock (gate)
            {
                // Taking .Date strips the time of day, so every call on the same day compares
                // equal in CurrentFileFor and reuses the cached file.
                var file = CurrentFileFor(clock().Date);
                Write(file, firstRow);
                return file;
            }
        }

        /// <summary>
        /// Writes a subsequent row of a bound transaction to the file it was bound to.
        /// Serialized with every other write.
        /// </summary>
        public virtual void Append(ProcessLogFile file, ProcessStep row)
        {
            if (file == null)
            {
                throw new ArgumentNullException(nameof(file));
            }
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            // This is the same lock as BindAndAppend, so rows from concurrent transactions never
            // interleave inside the file.
            lock (gate)
            {
                Write(file, row);
            }
        }

        /// <summary>
        /// Must be called under the lock. It returns the same cached instance for every call on one
        /// date and only resolves the directory again when the date changes.
        /// </summary>
        private ProcessLogFile CurrentFileFor(DateTime date)
        {
            if (current == null || current.Date != date)
            {
                current = new ProcessLogFile
                {
                    Path = System.IO.Path.Combine(settings.ResolveDirectory(), FileName(date)),
                    Date = date
                };
            }

            return current;
        }

        private void Write(ProcessLogFile file, ProcessStep row)
        {
            var builder = new StringBuilder(200);
            // Whether the file exists decides if the BOM and header lines are written; this check
            // runs under the caller's lock.
            var creating = !File.Exists(file.Path);
            if (creating)
            {
                builder.Append(CsvLine.SeparatorDeclaration).Append("\r\n");
                builder.Append(CsvLine.Header).Append("\r\n");
            }

            builder.Append(CsvLine.Format(row)).Append("\r\n");
            var bytes = Encoding.UTF8.GetBytes(builder.ToString());

            // Creates the directory first, because opening a FileStream in a missing directory
            // would throw.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file.Path));
            // FileMode.Append creates a missing file and positions at its end; FileShare.ReadWrite
            // lets other readers keep the file open while a row is written.
            using (var stream = new FileStream(
                file.Path,
                FileMode.Append,
                FileAccess.Write,
                FileShare.ReadWrite))
            {
                // The BOM is written first, so it comes before the header bytes of the new file.
                if (creating)
                {
                    // UTF-8 BOM on the freshly created file only.
                    var preamble = Encoding.UTF8.GetPreamble();
                    stream.Write(preamble, 0, preamble.Length);
                }

                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
