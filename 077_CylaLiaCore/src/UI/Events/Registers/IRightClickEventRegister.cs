/*
 * Right-click handler shape with raw ContextMenuInfo by ref and BubbleEvent as out.
 */
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events.Registers
{
    public interface IRightClickEventRegister
    {
        void application_RightClickEvent(ref ContextMenuInfo eventInfo, out bool BubbleEvent);
    }
}
