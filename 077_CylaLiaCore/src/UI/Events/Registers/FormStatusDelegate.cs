/*
 * Delegate for form status changes that receives the wrapped menu event by ref.
 */
namespace CylaLia.Core.UI.Events.Registers
{
    public delegate void FormStatusChangeDelegate(ref PMenuEvent menuEvent);
}
