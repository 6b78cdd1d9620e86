/*
 * Delegate for handlers called with property-changing arguments that return a bool through the out
 * parameter canel.
 */
namespace CylaLia.Core2.Beans.Structures
{
    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs eventArgs, out bool canel);
}
