using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using Cronos;
using NLog;

namespace CylaLia.AppEngine.Host
{
    /// <summary>
    /// The plug-ins' jobs: [RecurringJob]s on their cron (5 fields, or 6 with seconds), [BackgroundJob]s when
    /// triggered, [EventBusJob]s on the event-bus messages their filters match. A run is for one company: a nested
    /// container holds the company's service Session (and the Message), and the job is built from it. A job runs
    /// for a company unless the company's switch in appengine.json (Jobs:company:plug-in:job) is false.
    /// </summary>
    internal sealed class JobScheduler : IDisposable
    {
        private static readonly Logger Log = LogManager.GetLogger("AppEngine.Jobs");

        internal class JobInfo
        {
            public LoadedPlugin Plugin;
            public Type Type;
            public string Id;
            public JobAttribute Attribute;
        }

        private readonly AppEngineHost _host;
        private readonly string _eventBusAddress;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private EventBusClient _eventBus;

        public JobScheduler(AppEngineHost host, string eventBusAddress)
        {
            _host = host;
            _eventBusAddress = eventBusAddress;
            // Jobs are collected once, from the loaded plug-ins, with one JobInfo per job
            // attribute on a class. EventBusJobEvent attributes are not jobs of their own; they
            // add filters in Start.
            JobsList = host.Plugins.SelectMany(plugin => plugin.Types
                    .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(Job)))
                    .SelectMany(t => t.GetCustomAttributes(typeof(JobAttribute), false).Cast<JobAttribute>()
                        .Where(a => !(a is EventBusJobEventAttribute))
                        .Select(a => new JobInfo { Plugin = plugin, Type = t, Attribute = a, Id = JobId(a, t) })))
                .ToList();
        }

        public List<JobInfo> JobsList { get; }

        /// <summary>The job's id; JobId hands out a new Guid each time when none was given, then the class name stands.</summary>
        private static string JobId(JobAttribute attribute, Type type) => attribute.JobId == attribute.JobId ? attribute.JobId : type.Name;

        public bool IsActive(string companyId, string pluginId, string jobId)
        {
            // For company C, plug-in P and job J the key is Jobs:C:P:J.
            var key = $"Jobs:{companyId}:{pluginId}:{jobId}";
            var configuration = _host.Configuration;
            // A missing key counts as active; only an explicit false turns the job off.
            return !configuration.Contains(key) || configuration.Get<bool>(key);
        }

        public void Start()
        {
            foreach (var job in JobsList.Where(j => j.Attribute is RecurringJobAttribute))
                Task.Run(() => Recur(job, (RecurringJobAttribute)job.Attribute));

            // With no address, event-bus jobs never subscribe, while recurring and background jobs
            // still run.
            if (string.IsNullOrEmpty(_eventBusAddress)) return;
            _eventBus = new EventBusClient(_eventBusAddress);
            foreach (var job in JobsList.Where(j => j.Attribute is EventBusJobAttribute))
            {
                var filters = new List<EventBusJobAttribute> { (EventBusJobAttribute)job.Attribute };
                foreach (var eventAttribute in job.Type.GetCustomAttributes(typeof(EventBusJobEventAttribute), false).Cast<EventBusJobEventAttribute>())
                {
                    // Each event attribute gets the main attribute as its parent before it is
                    // added as one more filter.
                    eventAttribute.SetParentValue(filters[0]);
                    filters.Add(eventAttribute);
                }
                foreach (var f in filters)
                    _eventBus.Subscribe(message => OnMessage(job, message), eventType: f.EventType, contentType: f.ContentType,
                        contentSubtype: f.ContentSubtype, actionType: f.ActionType, publisherApp: f.PublisherApp, publisher: f.Publisher);
            }
            // The connection is not awaited, and a failure is only logged.
            _eventBus.InitConnection().ContinueWith(t => Log.Error(t.Exception, "Event bus at " + _eventBusAddress), TaskContinuationOptions.OnlyOnFaulted);
        }

        private async Task Recur(JobInfo job, RecurringJobAttribute attribute)
        {
            CronExpression cron;
            try
            {
                var fields = attribute.CronExpression.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
                cron = CronExpression.Parse(attribute.CronExpression, fields == 6 ? CronFormat.IncludeSeconds : CronFormat.Standard);
            }
            catch (Exception e)
            {
                Log.Error(e, $"Job {job.Plugin.Id}/{job.Id}: cron {attribute.CronExpression}");
                // A cron that does not parse is logged once, and that job never recurs.
                return;
            }
            while (!_stop.IsCancellationRequested)
            {
                // The next time is taken from now after each round, so occurrences missed during a
                // long round are skipped, not caught up.
                var next = cron.GetNextOccurrence(DateTimeOffset.Now, attribute.Zone);
                // Null means the expression has no later occurrence, and the loop ends.
                if (next == null) return;
                var wait = next.Value - DateTimeOffset.Now;
                // A negative wait becomes zero. Cancellation by Dispose ends the loop.
                try { await Task.Delay(wait > TimeSpan.Zero ? wait : TimeSpan.Zero, _stop.Token); } catch (TaskCanceledException) { return; }
                // The companies run one after another on this task. ToList takes a copy of the ids
                // before the runs.
                foreach (var companyId in _host.Companies.Ids.ToList())
                    Run(job, companyId, null);
            }
        }

        private void OnMessage(JobInfo job, Message message)
        {
            // Each company of the message runs on its own task, so the callback returns at once.
            foreach (var companyId in _host.Companies.Of(message).ToList())
                Task.Run(() => Run(job, companyId, message));
        }

        /// <summary>Runs a [BackgroundJob] of a plug-in for the company now (in the background).</summary>
        public bool Trigger(string pluginId, string jobId, string companyId)
        {
            // Only [BackgroundJob]s can be triggered; the result is false when none matches both
            // ids.
            var job = JobsList.FirstOrDefault(j => j.Attribute is BackgroundJobAttribute && j.Plugin.Id == pluginId && j.Id == jobId);
            if (job == null) return false;
            Task.Run(() => Run(job, companyId, null));
            return true;
        }

        internal void Run(JobInfo job, string companyId, Message message)
        {
            // The switches are checked on every run, so turning a job off takes effect without a
            // restart.
            if (!job.Plugin.Plugin.IsCompanyActivated(companyId) || !IsActive(companyId, job.Plugin.Id, job.Id)) return;
            try
            {
                var session = _host.Companies.ServiceSession(companyId);
                // The nested container limits the injected Session and Message to this run.
                using (var container = _host.Container.GetNestedContainer())
                {
                    container.Inject(typeof(Session), session);
                    if (message != null) container.Inject(typeof(Message), message);
                    // The configuration registered under the plug-in's id is injected, so the job
                    // gets its own plug-in's settings.
                    container.Inject(container.GetInstance<IPluginConfiguration>(job.Plugin.Id));
                    ((Job)container.GetInstance(job.Type)).Call();
                }
                Log.Info($"Job {job.Plugin.Id}/{job.Id} ran for company {companyId}");
            }
            catch (Exception e)
            {
                Log.Error(e, $"Job {job.Plugin.Id}/{job.Id} failed for company {companyId}");
            }
        }

        /// <summary>
        /// This stops only the recurring loops; runs already started finish.
        /// </summary>
        public void Dispose() => _stop.Cancel();
    }
}
