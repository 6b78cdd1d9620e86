/*
 * Connects to a SignalR hub named "EventBus", sends published messages to it, and passes incoming
 * "handleEvent" messages to the local handlers whose filters match. Subscriptions are kept in a
 * local list so they can be sent to the hub again on every transition to Connected. The ids the
 * hub returns are written back onto the subscriptions when each call completes. Messages published
 * while not connected wait in a bounded LimitedQueue and are sent on the next connect.
 * InitConnection must run before Publish or Unsubscribe, because both use the connection or proxy
 * it creates; before that, Subscribe only records the filter.
 */
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.EventBus
{
    public class EventBusClient
    {
        public Action<StateChange> OnConnected;
        private string _url;
        private HubConnection _hubConnection;
        private IHubProxy _hubProxy;
        /// <summary>
        /// Holds messages published while not Connected. Its capacity comes from the constructor or
        /// from InitConnection(url, bufferSize), and the oldest entries are dropped once it is
        /// full.
        /// </summary>
        private LimitedQueue<Message> _publishedMessages;
        
        /// <summary>
        /// Every entry here is matched against incoming messages and is sent to the hub again after
        /// each connect.
        /// </summary>
        private readonly List<Subscriptions> _subscriptions=new List<Subscriptions>();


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
        /// The parameterless form leaves the URL null, so InitConnection(url, bufferSize) must
        /// supply it before connecting.
        /// </summary>
        public EventBusClient() : this(null, 100)
        {
            
        }

        public HttpClient AppClient => _serviceClient;

        /// <summary>
        /// Reports Disconnected until InitConnection has created the hub connection.
        /// </summary>
        public ConnectionState State => _hubConnection?.State ?? ConnectionState.Disconnected;

        public string ConnectionId => _hubConnection?.ConnectionId;

        /// <summary>
        /// Returns a new list, so callers can't add or remove entries, but they share the same
        /// Subscriptions objects.
        /// </summary>
        public List<Subscriptions> Subscriptions => _subscriptions.Select(s => s).ToList();

        /// <summary>
        /// Every filter defaults to "*", which SubscriptionComparer treats as matching any value.
        /// </summary>
        public void Subscribe(Handler evt, string sldServer = "*",
            string serverInstance = "*",
            string companySchema = "*",
            string eventType = "*",
            string contentType = "*",
            string contentSubtype = "*", string actionType = "*",
            string publisherApp = "*",
            string publisher = "*")
        {
            var subscription = new Subscriptions
            {
                Handler = evt,
                SLDServer = sldServer,
                ServerInstance = serverInstance,
                CompanySchema = companySchema,
                ActionType = actionType,
                ContentType = contentType,
                PublisherApp = publisherApp,
              
                Publisher = publisher,
                EventType = eventType,
                ContentSubtype = contentSubtype
            };
            _subscriptions.Add(subscription);

            // When not connected, the filter is only stored, and HubConnectionOnStateChanged sends
            // it later. When connected, it is sent now, and SubscriptionId stays null until the
            // hub call completes.
            if (_hubConnection != null && _hubConnection.State==ConnectionState.Connected)
            {
                _hubProxy.Invoke<string>("Subscribe", new object[]
                {
                    sldServer, serverInstance, companySchema, eventType, contentType, contentSubtype, actionType, publisherApp, publisher
                }).ContinueWith(subscribe => subscription.SubscriptionId = subscribe.Result);
            }
           
        }

        public void Unsubscribe(string subscriptionId)
        {
            // Only entries whose SubscriptionId the hub has already filled in can match here. A
            // subscription whose Subscribe call is still pending keeps a null id and stays in the
            // list.
            _subscriptions.RemoveAll(subscription => subscription.SubscriptionId != null && subscription.SubscriptionId.Equals(subscriptionId));
            _hubProxy.Invoke("Unsubscribe", subscriptionId);
        }

        public Task InitConnection()
        {
            _hubConnection = new HubConnection(_url);
            _hubProxy = _hubConnection.CreateHubProxy("EventBus");
            // Each incoming message is tested against every stored subscription. ToList snapshots
            // the matching handlers before any of them runs, and a handler registered under two
            // matching subscriptions is called twice.
            _hubProxy.On<Message>("handleEvent", message =>
            {
                var comparer = new SubscriptionComparer();

                _subscriptions
                    .Where(subscription => comparer.Equals(subscription,message))
                    .Select(subscription => subscription.Handler)
                    .ToList()
                    .ForEach(evt =>
                    {
                        evt?.Invoke(message);
                    });
            });


            // Registered before Start, so the first transition to Connected also triggers the
            // flush and the resubscribe.
            _hubConnection.StateChanged += HubConnectionOnStateChanged;

            // Each InitConnection call creates a new HttpClient with the hub URL as its base
            // address and exposes it through AppClient.
            _serviceClient = new HttpClient();
            _serviceClient.BaseAddress=new Uri(_url);

            return _hubConnection.Start();
        }
        /// <summary>
        /// Replaces both the URL and the buffer, so any messages still queued in the old buffer are
        /// dropped.
        /// </summary>
        public Task InitConnection(string url,int bufferSize)
        {
            _url = url;
            _publishedMessages = new LimitedQueue<Message>(bufferSize);

            return InitConnection();
        }

        private void HubConnectionOnStateChanged(StateChange obj)
        {
            // Buffered messages are flushed on every transition to Connected, including the first connect.
            // Publish sends immediately while Connected, so the loop drains the queue.
            if (obj.NewState == ConnectionState.Connected)
            {
                while (_publishedMessages.Any())
                {
                    var messege = _publishedMessages.Dequeue();
                    Publish(messege);
                }
            }

            if (obj.NewState == ConnectionState.Connected)
            {
                // Resends every stored filter, including those already sent by Subscribe while
                // connected. Each returned id overwrites the subscription's previous
                // SubscriptionId.
                _subscriptions.ForEach(subscription =>
                {
                    // The try only sees exceptions that Invoke throws synchronously. A failed hub
                    // call surfaces later, when ContinueWith reads subscribe.Result.
                    try
                    {
                        _hubProxy.Invoke<string>("Subscribe", new object[]
                        {
                            subscription.SLDServer, subscription.ServerInstance, subscription.CompanySchema,
                            subscription.EventType, subscription.ContentType, subscription.ContentSubtype,
                            subscription.ActionType, subscription.PublisherApp, subscription.Publisher
                        }).ContinueWith(subscribe => subscription.SubscriptionId = subscribe.Result);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        throw;
                    }
                    
                });
            }
        }

        public void Publish(Message message)
        {
            // In any state other than Connected, including Connecting and Reconnecting, the
            // message is buffered instead. _hubConnection must already exist here.
            if (_hubConnection.State == ConnectionState.Connected)
            {
                _hubProxy.Invoke("publish", message);
                return;
            }

            _publishedMessages.Enqueue(message);
        }

        /// <summary>
        /// Fields not set here, such as SLDServer, ID and PostDate, keep their default values.
        /// </summary>
        public void Publish(string body,
            string serverInstance = "*", string companySchema = "*", string eventType = "*", string contentType = "*",
            string contentSubtype = "*", string actionType = "*", string publisherApp = "*",string publisher="*", List<string> subscribers = null)
        {
            var message=new Message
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
                Body=body
            };

            Publish(message);
        }
    }


    /// <summary>
    /// The first argument is the subscription's filter, since Subscriptions derives from Message,
    /// and the second is the incoming message.
    /// </summary>
    internal class SubscriptionComparer : IEqualityComparer<Message>
    {

        public bool Equals(Message subscription, Message message)
        {
            // In each check, "*" in the subscription matches any value; otherwise string.Equals
            // compares ordinally and case-sensitively. For example, a subscription ActionType of
            // "Insert" against a message with "insert" returns false. A null subscription field
            // throws.
            if (!subscription.ActionType.Equals("*") && !subscription.ActionType.Equals(message.ActionType))
            {
                return false;
            }
            if (!subscription.CompanySchema.Equals("*") && !subscription.CompanySchema.Equals(message.CompanySchema))
            {
                return false;
            }
            if (!subscription.ServerInstance.Equals("*") && !subscription.ServerInstance.Equals(message.ServerInstance))
            {
                return false;
            }
            if (!subscription.ContentSubtype.Equals("*") && !subscription.ContentSubtype.Equals(message.ContentSubtype))
            {
                return false;
            }
            if (!subscription.EventType.Equals("*") && !subscription.EventType.Equals(message.EventType))
            {
                return false;
            }
          
            if (!subscription.Publisher.Equals("*") && !subscription.Publisher.Equals(message.Publisher))
            {
                return false;
            }
            if (!subscription.PublisherApp.Equals("*") && !subscription.PublisherApp.Equals(message.PublisherApp))
            {
                return false;
            }
            if (!subscription.ContentType.Equals("*") && !subscription.ContentType.Equals(message.ContentType))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes the indented JSON from Message.ToString, so messages with identical property
        /// values hash alike.
        /// </summary>
        public int GetHashCode(Message message)
        {
            return message.ToString().GetHashCode();
        }
    }
}
