/*
 * Turns status bar messages into a subclass hook. EventHandler passes the text and message type to
 * OnStatusBarEvent, which forwards them unchanged to the abstract OnStatusBarDisplayed.
 */
using SAPbouiCOM;
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core.UI.Events
{
    public abstract class ApplicationStatusBarEvent : IApplicationStatusBarEvent
    {
        /// <summary>
        /// Set from the constructor argument and kept for subclasses to use.
        /// </summary>
        protected Application application;
        public abstract void OnStatusBarDisplayed(string text, BoStatusBarMessageType messageType);

        public ApplicationStatusBarEvent(Application application)
        {
            this.application = application;
        }

        [Log]
        public void EventHandler(string text, SAPbouiCOM.BoStatusBarMessageType messageType)
        {
                OnStatusBarEvent(text, messageType);
        }

        [Log]
        public void OnStatusBarEvent(string text, BoStatusBarMessageType messageType)
        {
                OnStatusBarDisplayed(text, messageType);
        }
    }
}
