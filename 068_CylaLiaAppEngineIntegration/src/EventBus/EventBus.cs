/*
 * Declares a callback type that accepts one Message and returns nothing.
 */
namespace CylaLia.AppEngine.Integration.EventBus
{
    public delegate void Subscribe(Message message);
}
