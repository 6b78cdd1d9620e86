/*
 * A single callback that receives the status bar text and its message type.
 */
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public interface IApplicationStatusBarEvent
    {
        void OnStatusBarEvent(string text, BoStatusBarMessageType messageType);
    }
}
