/*
 * Delegate for handlers called with the sender and property-changed arguments.
 */
namespace CylaLia.Core2.Beans.Structures
{
    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs eventArgs);

    
}
