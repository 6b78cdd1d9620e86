/*
 * Defines the event record exchanged with the hub and the Handler delegate that receives it.
 * Subscriptions reuses the same record as a filter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.EventBus
{
    public class Message
    {

        public string ID { get; set; }
        public string SLDServer { get; set; }
        public string ServerInstance { get; set; }
        public string CompanySchema { get; set; }
        public string EventType { get; set; }
        public string ContentType { get; set; }
        public string ContentSubtype { get; set; }
        public string ActionType { get; set; }
        public List<string> Subscribers { get; set; }
        public string PublisherApp { get; set; }
        public string Publisher { get; set; }
        public string Body { get; set; }
        public DateTime PostDate { get; set; }


        /// <summary>
        /// Renders the message as indented JSON. Any serialization failure yields an empty string,
        /// which SubscriptionComparer.GetHashCode then hashes like any other text.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return JsonConvert.SerializeObject(this, Formatting.Indented);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }

    public delegate void Handler(Message message);
}
