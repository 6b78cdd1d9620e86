/*
 * Routes menu clicks to form setup. Each handler asks FormDispatcher for an IFormInitializer
 * matching the menu UID and does nothing when none matches. Before the click it loads the form;
 * after the click it initializes whichever form is active.
 */
using CylaLia.Core.UI.Forms;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Events
{
    public class ProcessForceMenuEventHandler : ApplicationContextMenuEvent
    {
        public ProcessForceMenuEventHandler() : base() { }

        [Log]
        public override void OnMenuClickAfter(ref PMenuEvent menuEvent, bool BubbleEvent)
        {
                IFormInitializer formInitializer = FormDispatcher.Dispatch(menuEvent.MenuUID);
                if (formInitializer != null)
                {
                    formInitializer.InitializeForm(GetApplication().Forms.ActiveForm);
                }
        }

        [Log]
        public override void OnMenuClickBefore(ref PMenuEvent menuEvent, bool BubbleEvent)
        {
                IFormInitializer formInitializer = FormDispatcher.Dispatch(menuEvent.MenuUID);
                if (formInitializer != null)
                {
                    // No form object is supplied here.
                    formInitializer.LoadForm(null);
                }
        }

    }
}
