/*
 * Base attribute carrying a job's metadata: id, name, description, an editable flag and queue
 * settings. Fields stay unset until a constructor or setter fills them. Each getter supplies a
 * fallback, so reading never returns null.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using System;
using System.Data.Common;
using NLog;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class JobAttribute : Attribute
    {

        string _jobId;
        string _jobName;
        string _description;
        int _queueSize;
        bool? _queueIfSizeNotExceeded;



        protected JobAttribute() { }

        /// <summary>
        /// enabledByDefault is accepted but not stored.
        /// </summary>
        [Obsolete]
        protected JobAttribute(string jobId, string description, bool enabledByDefault)
        {
            _jobId = jobId;
            _description = description;
        }

        protected JobAttribute(string jobId, string description)
        {
            _jobId = jobId;
            _description = description;
        }

        /// <summary>
        /// The queue arguments are stored as QueueSize and QueueIfSizeNotExceeded.
        /// </summary>
        protected JobAttribute(
            string jobId,
            string description,
            int queueSize = 1,
            bool queueIfSizeNotExceeded = true
        )
        {
            // A call with only jobId and description binds to the two-parameter constructor
            // instead, which leaves the queue fields unset; the getters then still yield 1 and
            // true.
            _jobId = jobId;
            _description = description;
            _queueSize = queueSize;
            _queueIfSizeNotExceeded = queueIfSizeNotExceeded;
        }


        public string JobId
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_jobId))
                    return _jobId;

                // An unset or blank id yields a new GUID on every read, so two reads of the same
                // attribute return different ids. Read it once and keep the value when it must
                // stay stable.
                return Guid.NewGuid().ToString();
            }
            set
            {
                _jobId = value;
            }
        }



        public string JobName
        {
            get
            {
                return _jobName ?? "";
            }
            set
            {
                _jobName = value;
            }
        }

        public string Description
        {
            get
            {
                return _description ?? "";
            }
            set
            {
                _description = value;
            }
        }

        public bool Editable { get; set; }

        public int QueueSize
        {
            get
            {
                // Zero or negative sizes read as 1; for example, after QueueSize = -3 the getter
                // returns 1.
                if (_queueSize > 0)
                    return _queueSize;
                return 1;
            }
            set
            {
                _queueSize = value;
            }
        }

        public bool QueueIfSizeNotExceeded
        {
            get
            {
                // Null, meaning never set, reads as true.
                return _queueIfSizeNotExceeded ?? true;
            }
            set
            {
                _queueIfSizeNotExceeded = value;
            }
        }

    }
}
