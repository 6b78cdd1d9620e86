using System;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
    partial class HelpConfig
    {
        /// <summary>
        /// Each delegate field is null until a handler is added. Invoking a null delegate throws
        /// NullReferenceException, so a raise must test for null first.
        /// </summary>
        private EventHandler canceledChangedHandler;
        private EventHandler createDateHandlers;
        private EventHandler createTimeHandlers;
        private EventHandler dataSourceChangedHandler;
        private EventHandler docEntryChangedHandler;
        private EventHandler formTypeChangedHandlers;
        private EventHandler handlerSlot13;
        private EventHandler handlerSlot14;
        private EventHandler handlerSlot16;
        private EventHandler handlerSlot17;
        private EventHandler logInstChangedHandler;
        private EventHandler nameChangedHandler;
        private EventHandler objectChangedHandler;
        private EventHandler transferedHandlers;
        private EventHandler updateDateChangedHandler;
        private EventHandler updateTimeChangedHandler;
        private EventHandler userSignChangedHandler;
    }
}
