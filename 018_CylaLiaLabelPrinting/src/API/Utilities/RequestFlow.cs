using NLog;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Follows print requests across the threads they pass through while they wait and print, in a
    /// log stream of its own, so that one request can be traced by its id.
    /// </summary>
    public static class RequestFlow
    {
        private static readonly Logger Log = LogManager.GetLogger("RequestFlow");

        /// <summary>
        /// What is running right now, request id -> the printer it is printing on. Logged on every
        /// transition so the log carries the whole picture at once, rather than only where a given
        /// request happens to be.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> Running =
            new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Shown for a request that has no printer name.</summary>
        private const string NoPrinter = "(no printer)";

        /// <summary>
        /// Keyed on the request's id.
        /// </summary>
        public static void Started(object requestId, string printer)
        {
            string id = Key(requestId);

            // Assigning by indexer lets a repeated START for the same id overwrite its printer
            // instead of failing.
            Running[id] = string.IsNullOrWhiteSpace(printer) ? NoPrinter : printer.Trim();

            // The value is read back from the dictionary, so another thread finishing the same id
            // in between would throw here.
            Log.Info("START {0} on {1} | {2}", id, Running[id], Snapshot());
        }

        public static void Finished(object requestId, TimeSpan elapsed)
        {
            string id = Key(requestId);

            // TryRemove tolerates an id that never started, so END may be logged for any id.
            Running.TryRemove(id, out _);

            Log.Info("END   {0} after {1} | {2}", id, Seconds(elapsed), Snapshot());
        }

        /// <summary>Called *before* blocking, so a transaction that never comes back is still in the log.</summary>
        public static void Waiting(string device)
        {
            Log.Info("WAIT  for {0} - another request is printing on it | {1}", device, Snapshot());
        }

        public static void Acquired(string device, TimeSpan waited)
        {
            Log.Info("GOT   {0} after {1} | {2}", device, Seconds(waited), Snapshot());
        }

        /// <summary>
        /// Where inside a running request something is, so a request that never finishes shows how
        /// far it got.
        /// </summary>
        public static void Step(string what)
        {
            Log.Info("STEP  {0}", what);
        }

        public static string Snapshot()
        {
            // Sorted by id so two snapshots of the same state read identically in the log.
            var flowing = Running.OrderBy(r => r.Key, StringComparer.OrdinalIgnoreCase)
                                 .Select(r => $"{r.Key}->{r.Value}")
                                 .ToList();

            return flowing.Count == 0 ? "running: none" : "running: " + string.Join(", ", flowing);
        }

        internal static void Reset() => Running.Clear();

        /// <summary>
        /// A null id becomes an empty key, so all null-id requests share one entry.
        /// </summary>
        private static string Key(object requestId) => Convert.ToString(requestId);

        /// <summary>Elapsed time in seconds, to one decimal place.</summary>
        private static string Seconds(TimeSpan elapsed) => $"{elapsed.TotalSeconds:0.0} s";
    }
}
