/*
 * Declares one event filter for a job class, and a class may carry several of them. Every filter
 * field defaults to "*", which SetParentValue treats as unset. That method copies the job identity
 * from a parent job attribute, then fills each field still holding "*", and a null regex flag,
 * from that parent.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EventBusJobEventAttribute : EventBusJobAttribute
    {
        public EventBusJobEventAttribute() : base()
        {
        }

        public EventBusJobEventAttribute(
            string eventType = "*",
            string contentType = "*",
            string contentSubtype = "*",
            string actionType = "*",
            string publisher = "*",
            string publisherApp = "*",
            bool? useRegEx = null
        )
        {
            EventType = eventType;
            ContentType = contentType;
            ContentSubtype = contentSubtype;
            ActionType = actionType;
            Publisher = publisher;
            PublisherApp = publisherApp;
            _useRegEx = useRegEx;
        }

        public void SetParentValue(EventBusJobAttribute parent)
        {
            // Identity fields are always overwritten, whatever this attribute held.
            this.JobId = parent.JobId;
            this.JobName = parent.JobName;
            this.Editable = parent.Editable;

            // An explicit "*" argument can't be told apart from the default, so it is replaced by
            // the parent's value too.
            if (this.EventType == "*")
            {
                this.EventType = parent.EventType;
            }
            if (this.ContentType == "*")
            {
                this.ContentType = parent.ContentType;
            }
            if (this.ContentSubtype == "*")
            {
                this.ContentSubtype = parent.ContentSubtype;
            }
            if (this.ActionType == "*")
            {
                this.ActionType = parent.ActionType;
            }
            if (this.Publisher == "*")
            {
                this.Publisher = parent.Publisher;
            }
            if (this.PublisherApp == "*")
            {
                this.PublisherApp = parent.PublisherApp;
            }
            if (this._useRegEx == null)
            {
                this._useRegEx = parent.UseRegEx;
            }
        }
    }
}
