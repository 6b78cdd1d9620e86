using System.Collections.Concurrent;
using System.Linq;
using Xunit;

namespace CylaLia.AppEngine.EventBus.Tests
{
    public class EventBusClientTests
    {
        [Fact]
        public void PublishSendsTheMessageToTheEventBusHubAtTheGivenAddress()
        {
            using (var hub = new HubEndpoint())
            {
                var client = new EventBusClient(hub.Url);
                Assert.True(client.InitConnection().Wait(10000));

                client.Publish("{\"Code\":\"B1\"}", companySchema: "SBODEMO", eventType: "Update", contentType: "CT_PF_AdditonalBatch", actionType: "U");

                var call = hub.NextCall("publish");
                Assert.Equal("eventbus", ((string)call["H"]).ToLowerInvariant());
                var message = call["A"][0];
                Assert.Equal("{\"Code\":\"B1\"}", (string)message["Body"]);
                Assert.Equal("SBODEMO", (string)message["CompanySchema"]);
                Assert.Equal("CT_PF_AdditonalBatch", (string)message["ContentType"]);
            }
        }

        [Fact]
        public void EventReachesOnlySubscriptionsWhoseFiltersMatch()
        {
            using (var hub = new HubEndpoint())
            {
                var batches = new BlockingCollection<Message>();
                var others = new BlockingCollection<Message>();
                var client = new EventBusClient(hub.Url);
                client.Subscribe(m => batches.Add(m), contentType: "CT_PF_AdditonalBatch", actionType: "A");
                client.Subscribe(m => others.Add(m), contentType: "CT_PF_ManufacOrd");
                Assert.True(client.InitConnection().Wait(10000));

                // Stored subscriptions are registered on connect with all nine filters, SLD server first.
                var registered = new[] { hub.NextCall("Subscribe"), hub.NextCall("Subscribe") };
                Assert.Contains(registered, call => call["A"].Select(a => (string)a)
                    .SequenceEqual(new[] { "*", "*", "*", "*", "CT_PF_AdditonalBatch", "*", "A", "*", "*" }));

                hub.Push("handleEvent", new Message { ContentType = "CT_PF_AdditonalBatch", ActionType = "A", Body = "42" });
                Assert.True(batches.TryTake(out var received, 10000));
                Assert.Equal("42", received.Body);
                Assert.False(others.TryTake(out _, 500));

                // The hub's id lets the client unsubscribe.
                var id = client.Subscriptions[0].SubscriptionId;
                Assert.StartsWith("sub-", id);
                client.Unsubscribe(id);
                Assert.Equal(id, (string)hub.NextCall("Unsubscribe")["A"][0]);
                Assert.Single(client.Subscriptions);
            }
        }

        [Fact]
        public void OfflineBufferKeepsOnlyTheNewestMessages()
        {
            var queue = new LimitedQueue<string>(2);
            queue.Enqueue("a");
            queue.Enqueue("b");
            queue.Enqueue("c");

            Assert.Equal(new[] { "b", "c" }, queue.ToArray());
        }
    }
}
