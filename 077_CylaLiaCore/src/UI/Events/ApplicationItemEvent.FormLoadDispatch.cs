/*
 * Routes form key down, load, menu highlight, resize, unload and got focus item events to a Before
 * or After handler, chosen by the event's BeforeAction flag. The event is passed by reference, so
 * changes a handler makes to it reach the caller. Resize is the one case with extra work: in the
 * after phase, when the formresizer field is null, it runs a static resize of the form.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        #region Item Event


        [Log("extreeme")]
        public void OnFormKeyDown(string FormUID, ref PItemEvent itemEvent)
        {
            // A true BeforeAction selects the before phase and false selects the After handler, so
            // each call reaches exactly one handler.
            if (itemEvent.BeforeAction)
                this.OnFormKeyDownBefore(FormUID, ref itemEvent);
            else
                this.OnFormKeyDownAfter(FormUID, ref itemEvent);
        }

        [Log("extreeme")]
        public void OnFormLoad(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                this.OnFormLoadBefore(FormUID, ref itemEvent);
            else
                this.OnFormLoadAfter(FormUID, ref itemEvent);
        }

        [Log("extreeme")]
        public void OnFormMenuHighLight(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                this.OnFormMenuHighLightBefore(FormUID, ref itemEvent);
            else
                this.OnFormMenuHighLightAfter(FormUID, ref itemEvent);
        }

        [Log("extreeme")]
        public void OnFormResize(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                this.OnFormResizeBefore(FormUID, ref itemEvent);
            else
            {
                // With no formresizer assigned, the static resizer adjusts the event's current
                // form first, and OnFormResizeAfter runs only after that call returns.
                if (formresizer == null)
                {
                    CylaLia.Core.UI.Resizing.FormResizer.ResizeForm(itemEvent.CurrentForm);
                }
                this.OnFormResizeAfter(FormUID, ref itemEvent);
            }
        }

        [Log("extreeme")]
        public void OnFormUnLoad(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                this.OnFormUnLoadBefore(FormUID, ref itemEvent);
            else
                this.OnFormUnLoadAfter(FormUID, ref itemEvent);
        }

        [Log("extreeme")]
        public void OnGotFocus(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                this.OnGotFocusBefore(FormUID, ref itemEvent);
            else
                this.OnGotFocusAfter(FormUID, ref itemEvent);
        }

        #endregion
    }
}
