/*
 * Class attribute that adds recurring-job schedule data to JobAttribute: a cron expression, a time
 * zone and a queue name. The getters substitute fallbacks for unset values: a cron that never
 * fires on its own, the machine's local time zone and the "default" queue.
 */
using JetBrains.Annotations;
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RecurringJobAttribute : JobAttribute
    {
        private string _cronExpression;
        private TimeZoneInfo _timeZone;
        private string _queue;

        /// <summary>
        /// Allows configuring the job only through the settable properties as named attribute
        /// arguments.
        /// </summary>
        public RecurringJobAttribute()
        {
        }

        /// <summary>
        /// The only constructor that passes enabledByDefault on to JobAttribute.
        /// </summary>
        [Obsolete]
        public RecurringJobAttribute(
      string jobId,
      string description,
      bool enabledByDefault,
      [NotNull] string cronExpression,
      TimeZoneInfo timeZone = null,
    string queue = "default")
      : base(jobId, description, enabledByDefault)
        {
            _cronExpression = cronExpression;
            _timeZone = timeZone;
            _queue = queue;
        }

        /// <summary>
        /// [NotNull] is a static-analysis hint only; a null cronExpression is accepted and then
        /// falls back in the getter.
        /// </summary>
        public RecurringJobAttribute(
         string jobId,
         string description,
         [NotNull] string cronExpression,
         TimeZoneInfo timeZone = null,
        string queue = "default")
       : base(jobId, description)
        {
            _cronExpression = cronExpression;
            _timeZone = timeZone;
            _queue = queue;
        }

        public string CronExpression
        {
            // A null or blank expression falls back to 31 February (Hangfire's Cron.Never()), so the
            // job is registered but never fires on its own.
            get => !string.IsNullOrWhiteSpace(_cronExpression) ? _cronExpression : "0 0 31 2 *";
            set => _cronExpression = value;
        }

        public TimeZoneInfo Zone
        {
            // A null zone resolves to the local time zone each time the property is read.
            get => _timeZone ?? TimeZoneInfo.Local;
            set => _timeZone = value;
        }

        public string Queue
        {
            // A null or blank queue reads back as "default".
            get => !string.IsNullOrWhiteSpace(_queue) ? _queue : "default";
            set => _queue = value;
        }
    }
}
