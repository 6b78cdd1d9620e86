/*
 * Describes which event bus messages a job class handles. Six filters default to the wildcard "*"
 * and the queue name defaults to "default". Every getter falls back to its default when the field
 * is null, empty or whitespace. Both constructors assign the arguments through the properties, and
 * the only argument they reject is a null queue.
 */
using System;
using System.Data.Common;
using NLog;
using StructureMap;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations
{

    public class EventBusJobAttribute : JobAttribute
    {
        public EventBusJobAttribute()
        {
        }

        /// <summary>
        /// Backing fields may hold null or blank values; the getters apply the defaults, not the
        /// setters.
        /// </summary>
        string _eventType;
        string _contentType;
        string _contentSubtype;
        string _actionType;
        string _publisher;
        string _publisherApp;
        string _queue;


        /// <summary>
        /// Obsolete overload: enabledByDefault goes to the base constructor, which does not store
        /// it.
        /// </summary>
        [Obsolete]
        public EventBusJobAttribute(
            string jobId,
            string description,
            bool enabledByDefault,
            string eventType = "*",
            string contentType = "*",
            string contentSubtype = "*",
            string actionType = "*",
            string publisher = "*",
            string publisherApp = "*",
            string queue = "default"
        )
        : base(jobId, description, enabledByDefault)
        {
            EventType = eventType;
            ContentType = contentType;
            ContentSubtype = contentSubtype;
            ActionType = actionType;
            Publisher = publisher;
            PublisherApp = publisherApp;
            // Only a null queue throws here. An empty or blank queue is accepted and later reads
            // back as "default". Setting Queue to null through the property does not throw, and it
            // also reads back as "default".
            Queue = queue ?? throw new ArgumentNullException(nameof(queue));
        }

        public EventBusJobAttribute(
            string jobId,
            string description,
            string eventType = "*",
            string contentType = "*",
            string contentSubtype = "*",
            string actionType = "*",
            string publisher = "*",
            string publisherApp = "*",
            string queue = "default"
        )
        : base(jobId, description)
        {
            // Same as the obsolete overload apart from enabledByDefault; filter arguments left out
            // arrive as "*".
            EventType = eventType;
            ContentType = contentType;
            ContentSubtype = contentSubtype;
            ActionType = actionType;
            Publisher = publisher;
            PublisherApp = publisherApp;
            Queue = queue ?? throw new ArgumentNullException(nameof(queue));
        }

        public string EventType
        {
            get
            {
                // Example: a stored value of null or " " reads as "*", while "Order*" is returned
                // unchanged; the other filter getters follow the same rule.
                if (!string.IsNullOrWhiteSpace(_eventType))
                    return _eventType;
                return "*";
            }
            set
            {
                _eventType = value;
            }
        }

        public string ContentType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_contentType))
                    return _contentType;
                return "*";
            }
            set
            {
                _contentType = value;
            }
        }

        public string ContentSubtype
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_contentSubtype))
                    return _contentSubtype;
                return "*";
            }
            set
            {
                _contentSubtype = value;
            }
        }

        public string ActionType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_actionType))
                    return _actionType;
                return "*";
            }
            set
            {
                _actionType = value;
            }
        }

        public string Publisher
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_publisher))
                    return _publisher;
                return "*";
            }
            set
            {
                _publisher = value;
            }
        }

        public string PublisherApp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_publisherApp))
                    return _publisherApp;
                return "*";
            }
            set
            {
                _publisherApp = value;
            }
        }


        public string Queue
        {
            get
            {
                // Unlike the filters, Queue falls back to "default", not "*".
                if (!string.IsNullOrWhiteSpace(_queue))
                    return _queue;
                return "default";
            }
            set
            {
                _queue = value;
            }
        }

        /// <summary>
        /// Null means unset (an event attribute then takes its parent's value); unset counts as the
        /// plain "*" matching.
        /// </summary>
        protected bool? _useRegEx;

        /// <summary>
        /// The filters are regular expressions instead of texts with "*" wildcards.
        /// </summary>
        public bool UseRegEx
        {
            // Reads false until a value is assigned; subclasses can still see the unset state
            // through the nullable field.
            get => _useRegEx ?? false;
            set => _useRegEx = value;
        }

    }

}
