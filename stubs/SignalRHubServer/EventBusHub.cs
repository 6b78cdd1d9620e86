// Stand-in for the event-bus hub ("EventBus") of the AppEngine's message bus, which 071's EventBusClient talks to:
// Subscribe with its nine filters ("*" matches anything) gives a subscription id, Unsubscribe drops it, and publish
// relays the message as handleEvent to every connection holding a subscription that matches it.
using System;
using System.Collections.Concurrent;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignalRHubServer
{
    public sealed class EventBusHub : Hub
    {
        private static readonly string[] Filters =
            { "SLDServer", "ServerInstance", "CompanySchema", "EventType", "ContentType", "ContentSubtype", "ActionType", "PublisherApp", "Publisher" };

        private readonly ConcurrentDictionary<string, Tuple<string, string[]>> _subscriptions = new ConcurrentDictionary<string, Tuple<string, string[]>>();

        public string Subscribe(string sldServer, string serverInstance, string companySchema, string eventType, string contentType,
            string contentSubtype, string actionType, string publisherApp, string publisher)
        {
            var id = Guid.NewGuid().ToString("N");
            _subscriptions[id] = Tuple.Create(ConnectionId, new[]
                { sldServer, serverInstance, companySchema, eventType, contentType, contentSubtype, actionType, publisherApp, publisher });
            return id;
        }

        public void Unsubscribe(string subscriptionId) => _subscriptions.TryRemove(subscriptionId, out _);

        public void publish(JObject message)
        {
            if (message["PostDate"] == null || message["PostDate"].Type == JTokenType.Null) message["PostDate"] = DateTime.Now;
            foreach (var connection in _subscriptions.Values.Where(s => Matches(s.Item2, message)).Select(s => s.Item1).Distinct())
                InvokeClient(connection, "handleEvent", message);
        }

        private static bool Matches(string[] filters, JObject message) =>
            filters.Select((filter, i) => filter == null || filter == "*" || filter == (string)message[Filters[i]]).All(match => match);

        protected internal override void OnDisconnected(string connectionId)
        {
            foreach (var subscription in _subscriptions.Where(s => s.Value.Item1 == connectionId).ToList())
                _subscriptions.TryRemove(subscription.Key, out _);
        }
    }
}
