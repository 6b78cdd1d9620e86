using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SignalRHubServer;
using Xunit;

namespace CylaLia.AppEngine.EventBus.Tests
{
    public class EventBusClientTests
    {
        /// <summary>The event-bus hub stand-in (stubs/SignalRHubServer) on a free port of 127.0.0.1.</summary>
        private static HubServer StartHub()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The port is probed and then released, and the hub is mapped under the name EventBus
            // at that address.
            var hub = new HubServer("http://127.0.0.1:" + port + "/").MapHub("EventBus", new EventBusHub());
            hub.Start();
            return hub;
        }

        [Fact]
        public void PublishedMessageReachesASubscriberThroughTheEventBusHub()
        {
            using (var hub = StartHub())
            {
                var received = new BlockingCollection<Message>();
                var subscriber = new EventBusClient(hub.Url);
                // Subscribing before InitConnection only stores the filter; it is registered with
                // the hub on connect.
                subscriber.Subscribe(m => received.Add(m), contentType: "CT_PF_AdditonalBatch");
                Assert.True(subscriber.InitConnection().Wait(10000));
                var publisher = new EventBusClient(hub.Url);
                Assert.True(publisher.InitConnection().Wait(10000));
                // A publish sent before the hub has given the subscription its id could miss the
                // subscriber, so the test waits for the id.
                Assert.True(SpinWait.SpinUntil(() => subscriber.Subscriptions[0].SubscriptionId != null, 10000));

                publisher.Publish("{\"Code\":\"B1\"}", companySchema: "SBODEMO", eventType: "Update", contentType: "CT_PF_AdditonalBatch", actionType: "U");

                Assert.True(received.TryTake(out var message, 10000));
                Assert.Equal("{\"Code\":\"B1\"}", message.Body);
                Assert.Equal("SBODEMO", message.CompanySchema);
                Assert.Equal("CT_PF_AdditonalBatch", message.ContentType);
            }
        }

        [Fact]
        public void MessagePublishedWhileTheFirstConnectionStartsIsSentOnceConnected()
        {
            using (var hub = StartHub())
            {
                var received = new BlockingCollection<Message>();
                var subscriber = new EventBusClient(hub.Url);
                subscriber.Subscribe(m => received.Add(m));
                Assert.True(subscriber.InitConnection().Wait(10000));
                Assert.True(SpinWait.SpinUntil(() => subscriber.Subscriptions[0].SubscriptionId != null, 10000));

                var publisher = new EventBusClient(hub.Url);
                // Publish is called without waiting for InitConnection. The message must be held
                // and sent once the connection is up.
                var start = publisher.InitConnection();
                publisher.Publish("early");
                Assert.True(start.Wait(10000));

                Assert.True(received.TryTake(out var message, 10000));
                Assert.Equal("early", message.Body);
            }
        }

        [Fact]
        public void EventReachesOnlySubscriptionsWhoseFiltersMatchUntilUnsubscribed()
        {
            using (var hub = StartHub())
            {
                var batches = new BlockingCollection<Message>();
                var others = new BlockingCollection<Message>();
                var client = new EventBusClient(hub.Url);
                client.Subscribe(m => batches.Add(m), contentType: "CT_PF_AdditonalBatch", actionType: "A");
                client.Subscribe(m => others.Add(m), contentType: "CT_PF_ManufacOrd");
                Assert.True(client.InitConnection().Wait(10000));
                // Stored subscriptions are registered on connect; the hub's ids let the client unsubscribe.
                Assert.True(SpinWait.SpinUntil(() => client.Subscriptions.All(s => s.SubscriptionId != null), 10000));

                client.Publish("42", contentType: "CT_PF_AdditonalBatch", actionType: "A");
                Assert.True(batches.TryTake(out var received, 10000));
                Assert.Equal("42", received.Body);
                // The CT_PF_ManufacOrd subscription must not get the batch event; a wrong delivery
                // has 500 ms to show up.
                Assert.False(others.TryTake(out _, 500));

                client.Unsubscribe(client.Subscriptions[0].SubscriptionId);
                // Unsubscribe drops the local entry at once. The pause gives the hub time to
                // remove it before the next publish.
                Assert.Single(client.Subscriptions);
                Thread.Sleep(500);
                client.Publish("43", contentType: "CT_PF_AdditonalBatch", actionType: "A");
                Assert.False(batches.TryTake(out _, 1000));
            }
        }

        [Fact]
        public void OfflineBufferKeepsOnlyTheNewestMessages()
        {
            // With capacity 2, the third Enqueue drops the oldest entry.
            var queue = new LimitedQueue<string>(2);
            queue.Enqueue("a");
            queue.Enqueue("b");
            queue.Enqueue("c");

            Assert.Equal(new[] { "b", "c" }, queue.ToArray());
        }
    }
}
