/*
 * Delegates for pipe messages; the response variant returns a Response through out.
 */
namespace CylaLia.Core.UI.PipeEvents
{
    public delegate void PipeEventHandler(object obj, Message e);   
    public delegate void PipeEventResponseHandler(object obj, Message e,out Response response);
}
