/*
 * A Message used as a filter, plus its hub-assigned id and its local handler.
 */
namespace CylaLia.AppEngine.EventBus
{
    public class Subscriptions:Message
    {
        public string SubscriptionId { get; set; }

        public Handler Handler { get; set; }
    }
}
