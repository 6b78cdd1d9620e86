using NLog;
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// The per-request processing log: one CSV row per outcome, one file per day,
    /// written through ProcessLogFileWriter. Sessions are request-scoped and kept in
    /// memory; idle sessions are pruned. A failure to write never fails a print.
    /// </summary>
    public sealed class RequestProcessLog
    {
        private static RequestProcessLog instance;
        private static readonly object InstanceGate = new object();

        /// <summary>How long the incident logger stays silent after one notice.</summary>
        private static readonly TimeSpan FailureReportInterval = TimeSpan.FromMinutes(1);

        private readonly ProcessLogSettings settings;
        private readonly Func<DateTime> clock;
        private readonly ProcessLogFileWriter writer;
        private readonly ConcurrentDictionary<long, RequestProcessSession> sessions = new ConcurrentDictionary<long, RequestProcessSession>();
        private readonly object failureGate = new object();
        private DateTime lastFailureReported = DateTime.MinValue;

        public RequestProcessLog(ProcessLogSettings settings, Func<DateTime> clock)
            : this(settings, clock, null)
        {
        }

        public RequestProcessLog(ProcessLogSettings settings, Func<DateTime> clock, ProcessLogFileWriter writer)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            this.settings = settings;
            // The writer is given this same clock, so file days and session expiry follow the same
            // time.
            this.clock = clock ?? (() => DateTime.Now);
            this.writer = writer ?? new ProcessLogFileWriter(settings, this.clock);
        }

        /// <summary>
        /// The shared process-wide log, lazily created from the app settings.
        /// </summary>
        public static RequestProcessLog Instance
        {
            get
            {
                // The unlocked read covers the common case. The lock makes sure concurrent first
                // callers build only one instance from app settings.
                if (instance != null) return instance;
                lock (InstanceGate)
                {
                    if (instance == null) instance = new RequestProcessLog(ProcessLogSettings.FromAppSettings(), null);
                }

                return instance;
            }
        }

        /// <summary>
        /// Replaces the shared log with one using the given settings.
        /// </summary>
        public static void Configure(ProcessLogSettings settings)
        {
            lock (InstanceGate)
            {
                // The new instance starts with no sessions. For then finds nothing for requests
                // opened earlier, while sessions already handed out keep using the old instance.
                instance = new RequestProcessLog(settings, null);
            }
        }

        /// <summary>
        /// The session of a request in the shared log.
        /// </summary>
        public static IRequestProcessSession For(long requestId)
        {
            return Instance.Find(requestId);
        }

        /// <summary>
        /// The workflow bound to the current asynchronous flow by WithWorkflow.
        /// </summary>
        public static ProcessWorkflow CurrentWorkflow
        {
            // Outside WithWorkflow this is the enum's zero value.
            get { return ambientWorkflow.Value.GetValueOrDefault(); }
        }

        public static void WithWorkflow(ProcessWorkflow workflow, Action body)
        {
            if (body == null) throw new ArgumentNullException("body");
            // The previous value is restored in finally, so nested calls give the outer workflow
            // back even when body throws. The value flows into async work started by body.
            ProcessWorkflow? previous = ambientWorkflow.Value;
            ambientWorkflow.Value = workflow;
            try
            {
                body();
            }
            finally
            {
                ambientWorkflow.Value = previous;
            }
        }

        private static readonly AsyncLocal<ProcessWorkflow?> ambientWorkflow = new AsyncLocal<ProcessWorkflow?>();

        public bool Enabled
        {
            get { return settings.Enabled; }
        }

        /// <summary>
        /// Opens the session of a request and writes its first step. Later opens reuse
        /// the request's session. A failure when writing is swallowed here: a print must
        /// not fail over its own log.
        /// </summary>
        /// <param name="workflow">Which service runs the request.</param>
        /// <param name="phase">The first step's phase.</param>
        /// <param name="step">The step name as printed.</param>
        /// <param name="status">The step's outcome.</param>
        /// <param name="detail">Why the step ended that way, when known.</param>
        public IRequestProcessSession Open(long requestId, ProcessWorkflow workflow, ProcessPhase phase, string step, StepStatus status, string detail = null)
        {
            // A disabled log neither keeps sessions nor prunes.
            if (!settings.Enabled) return NullRequestProcessSession.Instance;

            try
            {
                // Idle sessions are dropped only here and by direct Prune calls.
                Prune(clock());
                // This keeps an existing session as it is. Under contention the factory may run
                // more than once, but only one session is stored.
                RequestProcessSession session = sessions.AddOrUpdate(requestId,
                    id => new RequestProcessSession(id, this),
                    (id, existing) => existing);
                session.Join();
                WorkflowSession view = new WorkflowSession(session, workflow);
                // The first step uses the workflow passed in, while Find binds to CurrentWorkflow.
                view.Step(phase, step, status, detail, null);
                return view;
            }
            catch (Exception ex)
            {
                // Any exception, including one from Prune, ends in the null session, not a failed
                // print.
                ReportFailure(ex);
                return NullRequestProcessSession.Instance;
            }
        }

        /// <summary>
        /// A request's session bound to the current workflow, for logging further steps.
        /// The null session when the request has none.
        /// </summary>
        public IRequestProcessSession Find(long requestId)
        {
            if (!settings.Enabled) return NullRequestProcessSession.Instance;

            RequestProcessSession session;
            // Find neither prunes nor creates a session.
            return sessions.TryGetValue(requestId, out session) ? (IRequestProcessSession)new WorkflowSession(session, CurrentWorkflow) : NullRequestProcessSession.Instance;
        }

        /// <summary>
        /// Drops sessions idle for longer than the retention window.
        /// </summary>
        public void Prune(DateTime now)
        {
            if (sessions.IsEmpty) return;

            System.Collections.Generic.List<long> expired = null;
            // Expired keys are collected first and removed after the loop, which enumeration of a
            // ConcurrentDictionary allows under concurrent change.
            foreach (System.Collections.Generic.KeyValuePair<long, RequestProcessSession> entry in sessions)
            {
                if (entry.Value.HasExpired(now, settings.SessionRetention))
                {
                    if (expired == null) expired = new System.Collections.Generic.List<long>();
                    expired.Add(entry.Key);
                }
            }

            if (expired == null) return;
            foreach (long key in expired)
            {
                RequestProcessSession dropped;
                sessions.TryRemove(key, out dropped);
            }
        }

        /// <summary>Sessions currently in flight - for diagnostics and tests.</summary>
        public int Count
        {
            // Includes idle sessions not yet pruned.
            get { return sessions.Count; }
        }

        internal DateTime Now()
        {
            return clock();
        }

        internal ProcessLogFileWriter Writer
        {
            get { return writer; }
        }

        internal void ReportFailure(Exception ex)
        {
            try
            {
                // Real UTC time is used, not the injected clock, so throttling ignores a test
                // clock. The MinValue start lets the first failure through.
                DateTime now = DateTime.UtcNow;
                lock (failureGate)
                {
                    // Check and update share the lock, so concurrent failures give one warning per
                    // minute. Failures at 0 s and 30 s log once, and one at 61 s logs again.
                    if (now - lastFailureReported < FailureReportInterval) return;
                    lastFailureReported = now;
                }

                PrintingServiceLog.Instance.Logger.Warn(PrintingServiceLog.Instance.PrepareStatement(ex, "The request processing file could not be written; printing is unaffected"));
            }
            catch
            {
                // The incident logger itself failed - still no reason to fail a print.
            }
        }
    }
}
