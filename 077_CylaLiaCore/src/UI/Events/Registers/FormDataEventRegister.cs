/*
 * Handler shape with raw BusinessObjectInfo by ref and the bubble flag as an out value.
 */
using System;

namespace CylaLia.Core.UI.Events.Registers
{
    public interface FormDataEventRegister
    {
        void EventHandler(ref SAPbouiCOM.BusinessObjectInfo businessObjectInfo, out bool bubbleEvent);
    }
}
