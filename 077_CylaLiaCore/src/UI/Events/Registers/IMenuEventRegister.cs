/*
 * Menu handler shape; since BubbleEvent is out, every return path must assign it.
 */
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events.Registers
{
    public interface IMenuEventRegister
    {
        void application_MenuEvent(ref MenuEvent pVal, out bool BubbleEvent);
    }
}
