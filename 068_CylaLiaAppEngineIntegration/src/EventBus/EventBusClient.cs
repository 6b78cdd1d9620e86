/*
 * Connects to a SignalR hub named EventBus and provides publish/subscribe over it, filtering
 * incoming events locally. Subscriptions are kept in a local list. They are sent to the hub at
 * once when the client is connected, and again on every later change to Connected. The id the hub
 * returns is written back onto each entry when its reply arrives. Messages published while
 * disconnected go into a bounded queue that drops its oldest entries, and that queue is flushed on
 * connect. InitConnection must run before Publish, Unsubscribe, State or ConnectionId, because
 * they read the hub connection or proxy it creates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;

namespace CylaLia.AppEngine.Integration.EventBus
{
    /// <summary>
    /// Tests whether a message satisfies a subscription filter, not whether two messages are equal:
    /// the first argument is the filter and the second is the message, so swapping them changes the
    /// result.
    /// </summary>
    internal class SubscriptionComparer : IEqualityComparer<Message>
    {
        public bool Equals(Message subscription, Message message)
        {
            // Each of the eight fields either holds "*" or must equal the message's value exactly,
            // using ordinal, case-sensitive string Equals. For example, a filter with EventType
            // "Order" and every other field "*" accepts a message with EventType "Order" and
            // rejects one with "Invoice". ID, Body, Subscribers and PostDate are never compared.
            if (!subscription.ActionType.Equals("*") &&
                !subscription.ActionType.Equals(message.ActionType)) return false;
            if (!subscription.CompanySchema.Equals("*") &&
                !subscription.CompanySchema.Equals(message.CompanySchema)) return false;
            if (!subscription.ServerInstance.Equals("*") &&
                !subscription.ServerInstance.Equals(message.ServerInstance)) return false;
            if (!subscription.ContentSubtype.Equals("*") &&
                !subscription.ContentSubtype.Equals(message.ContentSubtype)) return false;
            if (!subscription.EventType.Equals("*") &&
                !subscription.EventType.Equals(message.EventType)) return false;
            if (!subscription.Publisher.Equals("*") &&
                !subscription.Publisher.Equals(message.Publisher)) return false;
            if (!subscription.PublisherApp.Equals("*") &&
                !subscription.PublisherApp.Equals(message.PublisherApp)) return false;
            if (!subscription.ContentType.Equals("*") &&
                !subscription.ContentType.Equals(message.ContentType)) return false;

            return true;
        }

        public int GetHashCode(Message message)
        {
            // Hashes the JSON text from Message.ToString, which covers every serialized property.
            return message.ToString().GetHashCode();
        }
    }

    /// <summary>
    /// A Message used as a filter by SubscriptionComparer, plus the id the hub assigns and the
    /// callback run for matching events.
    /// </summary>
    public class Subscriptions : Message
    {
        /// <summary>
        /// Null until the hub's reply to Subscribe arrives, and overwritten after each reconnect.
        /// </summary>
        public string SubscriptionId { get; set; }

        public Handler Handler { get; set; }
    }


    /// <summary>
    /// A ConcurrentQueue that trims itself from the head after each Enqueue so that at most maxSize
    /// items remain, removing the oldest first. Enqueue hides the base method with new, so calls
    /// made through a ConcurrentQueue&lt;T&gt; reference skip the trim.
    /// </summary>
    internal class LimitedQueue<T> : ConcurrentQueue<T>
    {
        private readonly int _maxSize;
        private readonly object _lock = new object();

        internal LimitedQueue(int maxSize, IEnumerable<T> items = null)
        {
            _maxSize = maxSize;
        }

        internal new void Enqueue(T obj)
        {
            base.Enqueue(obj);
            EnsureLimitConstraint();
        }

        /// <summary>
        /// Throws when the queue is empty, so callers check Any first, as the flush loop does.
        /// </summary>
        internal T Dequeue()
        {
            T item;
            if (TryDequeue(out item))
            { 
                return item;
            }
            throw new NullReferenceException();
        }

        private void EnsureLimitConstraint()
        {
            // A cheap check is made outside the lock, and the loop re-checks Count inside it. For
            // example, with maxSize 3, enqueuing a fourth item removes the first one.
            if (Count <= _maxSize) return;
            lock (_lock)
            {
                while (Count > _maxSize)
                {
                    T t;
                    TryDequeue(out t);
                }
            }
        }
    }

    public class Message
    {
        public string ID { get; set; }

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
        /// Produces indented JSON of all public properties, or an empty string if serialization
        /// throws.
        /// </summary>
        public override string ToString()
        {
            try
            {
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
                return json;
            }
            catch (Exception)
            {
                return "";
            }            
        }
    }

    public delegate void Handler(Message message);
    public class EventBusClient
    {
        public Action<StateChange> OnConnected;

        private string _url;

        private HubConnection _hubConnection;

        private IHubProxy _hubProxy;

        /// <summary>
        /// Holds outgoing messages while the client is disconnected; InitConnection(url,
        /// bufferSize) replaces it together with its contents.
        /// </summary>
        private LimitedQueue<Message> _publishedMessages;

        /// <summary>
        /// Every entry is re-sent to the hub on each connect, and incoming events are matched
        /// against all entries.
        /// </summary>
        private readonly List<Subscriptions> _subscriptions = new List<Subscriptions>();

        private HttpClient _serviceClient;


        public EventBusClient(string url, int bufferSize)
        {
            _url = url;
            _publishedMessages = new LimitedQueue<Message>(bufferSize);
        }

        public EventBusClient(string url) : this(url, 100)
        {
        }

        /// <summary>
        /// The URL is left null, so it must be supplied through InitConnection(url, bufferSize).
        /// </summary>
        public EventBusClient() : this(null, 100)
        {
        }

        public HttpClient AppClient => _serviceClient;

        public ConnectionState State => _hubConnection.State;

        public string ConnectionId => _hubConnection.ConnectionId;

        /// <summary>
        /// Returns a new list on each call, so adding to or removing from it does not affect the
        /// client, but the Subscriptions objects themselves are shared.
        /// </summary>
        public List<Subscriptions> Subscriptions => _subscriptions.Select(s => s).ToList();


        public void Subscribe(Handler evt, string serverInstance = "*", string companySchema = "*",
            string eventType = "*", string contentType = "*", string contentSubtype = "*", string actionType = "*",
            string publisherApp = "*", string publisher = "*")
        {
            var subscription = new Subscriptions
            {
                Handler = evt,
                ServerInstance = serverInstance,
                CompanySchema = companySchema,
                ActionType = actionType,
                ContentType = contentType,
                PublisherApp = publisherApp,
                Publisher = publisher,
                EventType = eventType,
                ContentSubtype = contentSubtype
            };
            // The entry is stored locally first so it is sent on the next connect even when the
            // client is offline now.
            _subscriptions.Add(subscription);
            if (_hubConnection != null && _hubConnection.State == ConnectionState.Connected)
            {
                // The argument order matches the resubscribe call in HubConnectionOnStateChanged.
                // The id is written only when the task completes, so it can still be null after
                // this method returns.
                _hubProxy.Invoke<string>("Subscribe", serverInstance, companySchema, eventType, contentType,
                    contentSubtype, actionType, publisherApp, publisher).ContinueWith(subscribe =>
                {
                    subscription.SubscriptionId = subscribe.Result;
                });
            }
        }

        public void Unsubscribe(string subscriptionId)
        {
            // Entries whose SubscriptionId is still null (server reply not yet received) are
            // skipped.
            _subscriptions.RemoveAll(subscription => subscription.SubscriptionId != null && subscription.SubscriptionId.Equals(subscriptionId));
            // Runs whether or not a local entry matched, and needs the _hubProxy created by
            // InitConnection.
            _hubProxy.Invoke("Unsubscribe", subscriptionId);
        }


        public Task InitConnection()
        {
            _hubConnection = new HubConnection(_url);
            _hubProxy = _hubConnection.CreateHubProxy("EventBus");


            // Registered before Start. The handlers of all matching subscriptions run
            // synchronously in list order, after ToList has taken a snapshot of the matches. A
            // handler shared by two matching subscriptions runs twice for one message.
            _hubProxy.On<Message>("handleEvent", message =>
            {
                var comparer = new SubscriptionComparer();
                _subscriptions.Where(subscription => comparer.Equals(subscription, message))
                    .Select(subscription => subscription.Handler).ToList().ForEach(evt =>
                    {
                        if (evt != null)
                        {
                            evt(message);
                        }
                    });
            });

            _hubConnection.StateChanged += HubConnectionOnStateChanged;
            _serviceClient = new HttpClient {BaseAddress = new Uri(_url)};


            // The StateChanged handler does the flushing and resubscribing once the connection
            // reaches Connected.
            return _hubConnection.Start();
        }

        public Task InitConnection(string url, int bufferSize)
        {
            _url = url;
            // Replacing the buffer drops any messages queued before this call.
            _publishedMessages = new LimitedQueue<Message>(bufferSize);

            return InitConnection();
        }

        /// <summary>
        /// Queued messages are flushed, and subscriptions re-sent, on every connect, the first
        /// one included.
        /// </summary>
        private void HubConnectionOnStateChanged(StateChange obj)
        {
            if (obj.NewState == ConnectionState.Connected)
            {
                // Each buffered message goes back through Publish, which invokes the hub directly
                // when the state reads Connected.
                while (_publishedMessages.Any())
                {
                    var msg = _publishedMessages.Dequeue();
                    Publish(msg);
                }
            }

            if (obj.NewState == ConnectionState.Connected)
            {
                _subscriptions.ForEach(subscription =>
                {
                    try
                    {
                        // Resubscribing gives each entry a new server id, which overwrites the old
                        // one when the reply arrives, so ids that callers saved from an earlier
                        // connection no longer match any local entry.
                        _hubProxy.Invoke<string>("Subscribe", subscription.ServerInstance,
                            subscription.CompanySchema, subscription.EventType,
                            subscription.ContentType, subscription.ContentSubtype, subscription.ActionType,
                            subscription.PublisherApp, subscription.Publisher).ContinueWith(subscribe =>
                        {
                            subscription.SubscriptionId = subscribe.Result;
                        });
                    }
                    catch (Exception e)
                    {
                        // A synchronous failure from Invoke is written to the console and rethrown
                        // out of ForEach, so the remaining subscriptions are not sent.
                        Console.WriteLine(e);
                        throw;
                    }
                });
            }
        }

        public void Publish(Message message)
        {
            // When the state is not Connected the message is buffered instead; with bufferSize
            // 100, the 101st buffered message evicts the oldest one.
            if (_hubConnection.State == ConnectionState.Connected)
            {
                _hubProxy.Invoke("publish", message);
            }
            else
            {
                _publishedMessages.Enqueue(message);
            }
        }

        public void Publish(string body, string serverInstance = "*", string companySchema = "*",
            string eventType = "*", string contentType = "*", string contentSubtype = "*", string actionType = "*",
            string publisherApp = "*", string publisher = "*", List<string> subscribers = null)
        {
            // ID and PostDate are not set here, so they keep null and DateTime.MinValue.
            var message = new Message
            {
                ServerInstance = serverInstance,
                CompanySchema = companySchema,
                EventType = eventType,
                ActionType = actionType,
                ContentType = contentType,
                ContentSubtype = contentSubtype,
                Publisher = publisher,
                PublisherApp = publisherApp,
                Subscribers = subscribers,
                Body = body
             };
            Publish(message);
        }
    }
}
