using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Threading
{
    /// <summary>
    /// The terminal status of each request this service finished, kept for a while after it left the
    /// queue, so a row still reading 'C' or 'R' is not printed a second time.
    /// </summary>
    public class CompletedRequestsTracker
    {
        private readonly ConcurrentDictionary<long, KeyValuePair<string, DateTime>> completed = new ConcurrentDictionary<long, KeyValuePair<string, DateTime>>();
        public TimeSpan Retention { get; set; } = TimeSpan.FromHours(1);

        public void MarkCompleted(long requestId, string terminalStatus, DateTime utcNow)
        {
            completed[requestId] = new KeyValuePair<string, DateTime>(terminalStatus, utcNow);
        }

        public bool TryGetTerminalStatus(long requestId, DateTime utcNow, out string terminalStatus)
        {
            foreach (var old in completed.Where(c => utcNow - c.Value.Value > Retention).Select(c => c.Key).ToList())
                completed.TryRemove(old, out _);
            terminalStatus = null;
            if (!completed.TryGetValue(requestId, out var entry)) return false;
            terminalStatus = entry.Key;
            return true;
        }
    }
}
