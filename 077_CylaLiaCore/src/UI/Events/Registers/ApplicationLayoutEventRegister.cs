/*
 * Passes layout key events to the first registered handler that accepts them. It calls that
 * handler's before or after method according to BeforeAction and returns the handler's bubble
 * flag.
 */
using System.Collections.Generic;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events.Registers
{
    public class ApplicationLayoutEventRegister
    {
        private List<IApplicationLayoutEvent> layoutEventHandlers = new List<IApplicationLayoutEvent>();

        public ApplicationLayoutEventRegister(List<IApplicationLayoutEvent> list)
        {
            layoutEventHandlers = list;
        }

        /// <summary>
        /// BubbleEvent stays true when no handler accepts the event, and handlers after the
        /// accepting one never see it.
        /// </summary>
        private void Application_LayoutKeyEvent(ref LayoutKeyInfo eventInfo, out bool BubbleEvent)
        {
            BubbleEvent = true;
            
            foreach (var item in layoutEventHandlers)
            {
               
                    if (item.HandleEvent(ref eventInfo))
                    {
                        if (eventInfo.BeforeAction)
                            item.OnBeforeLayoutKeyPressed(ref eventInfo);
                        else
                            item.OnAfterLayoutKeyPressed(ref eventInfo);

                        BubbleEvent = item.BubbleEvent;
                        break;
                    }
                
            }
        }
    }
}
