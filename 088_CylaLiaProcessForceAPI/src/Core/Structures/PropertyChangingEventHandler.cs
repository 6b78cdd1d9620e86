/*
 * Internal delegate with an out bool canel, which every handler must assign before it returns.
 */
namespace CylaLia.ProcessForce.API.Core.Structures
{
    internal delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs eventArgs, out bool canel); 
}
