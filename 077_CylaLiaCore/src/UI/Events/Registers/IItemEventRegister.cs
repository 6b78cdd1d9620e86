/*
 * Item handler shape with form UID, raw ItemEvent by ref and out bubbleEvent.
 */
using System;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events.Registers
{
    public interface IItemEventRegister
    {
        void EventHandler(string FormUID, ref ItemEvent itemEvent, out bool bubbleEvent);
    }
}
