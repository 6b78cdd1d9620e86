/*
 * Sends each SAP Business One UI application event to its own abstract handler, so a subclass only
 * supplies the reactions to font, company, language, server-termination and shutdown events. The
 * constructor keeps the Application instance for subclasses, and EventHandler picks the handler by
 * event type.
 */
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;


namespace CylaLia.Core.UI.Events
{
    [Log]
    public abstract class ApplicationGlobalEvent :  IApplicationGlobalEvent
    {
        /// <summary>
        /// Set only by the constructor and protected, so derived handlers can act on the running
        /// client.
        /// </summary>
        protected SAPbouiCOM.Application application;

       public abstract void OnFontChange(BoAppEventTypes EventType);

        public abstract void OnCompanyChange(BoAppEventTypes EventType);
        public abstract void OnLanguageChange(BoAppEventTypes EventType);
        public abstract void OnServerTerminition(BoAppEventTypes EventType);
        public abstract void OnShutDown(BoAppEventTypes EventType);

        public ApplicationGlobalEvent(SAPbouiCOM.Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Event types not matched by the switch call no handler and are silently ignored.
        /// </summary>
        public void EventHandler(BoAppEventTypes EventType)
        {
            switch (EventType)
            {
                case BoAppEventTypes.aet_FontChanged:
                    OnFontChange(EventType);
                    break;
                case BoAppEventTypes.aet_CompanyChanged:
                    OnCompanyChange(EventType);
                    break;
                case BoAppEventTypes.aet_LanguageChanged:
                    OnLanguageChange(EventType);
                    break;
                case BoAppEventTypes.aet_ServerTerminition:
                    OnServerTerminition(EventType);
                    break;
                case BoAppEventTypes.aet_ShutDown:
                    OnShutDown(EventType);
                    break;
            }


        }

    }
}
