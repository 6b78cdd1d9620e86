/*
 * Internal delegate that takes the sender and PropertyChangedEventArgs and returns nothing.
 */
namespace CylaLia.ProcessForce.API.Core.Structures
{
    internal delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs eventArgs); 
}
