/*
 * Routes each form-level event to a Before or After hook, chosen by the event's BeforeAction flag.
 * FormUID and the event are passed on by reference, so any change a hook makes to itemEvent is
 * seen by the caller. Closing is the only path with an extra step: in its after phase it removes
 * the form from the resizer before calling the after hook. Exceptions from hooks are rethrown to
 * the caller.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core.UI.Events
    {
        public abstract partial class ApplicationItemEvent : IApplicationItemEvent
        {
            /// <summary>
            /// Runs for both phases of a close; the resizer entry is left in place during the
            /// before phase and is dropped only when the after phase runs.
            /// </summary>
            public void OnFormClose(string FormUID, ref PItemEvent itemEvent)

            {
                try
                {
                    if (itemEvent.BeforeAction) OnFormCloseBefore(FormUID, ref itemEvent); else {
                        // Removal happens before OnFormCloseAfter, so that hook already sees the
                        // form unregistered from resizing.
                        Core.UI.Resizing.FormResizer.RemoveForm(itemEvent.CurrentForm);                    
                        OnFormCloseAfter(FormUID, ref itemEvent); }
                }

                catch (Exception ex) { throw; }

            }
            /// <summary>
            /// Same dispatch as close but with no extra step; a false BeforeAction selects the
            /// after hook.
            /// </summary>
            public void OnFormDataAdd(string FormUID, ref PItemEvent itemEvent)

            {
                try
                {
                    if (itemEvent.BeforeAction) OnFormDataAddBefore(FormUID, ref itemEvent); else OnFormDataAddAfter(FormUID, ref itemEvent);
                }
                catch (Exception ex) { throw; }

            }
            public void OnFormDataDelete(string FormUID, ref PItemEvent itemEvent)

            {
                try
                {
                    if (itemEvent.BeforeAction) OnFormDataDeleteBefore(FormUID, ref itemEvent); else OnFormDataDeleteAfter(FormUID, ref itemEvent);
                }

                catch (Exception ex) { throw; }

            }
            public void OnFormDataLoad(string FormUID, ref PItemEvent itemEvent)
            {
                try
                {
                    if (itemEvent.BeforeAction) OnFormDataLoadBefore(FormUID, ref itemEvent); else OnFormDataLoadAfter(FormUID, ref itemEvent);
                }
                catch (Exception ex) { throw; }

            }
            public void OnFormDataUpdate(string FormUID, ref PItemEvent itemEvent)

            {
                try
                {
                    if (itemEvent.BeforeAction) OnFormDataUpdateBefore(FormUID, ref itemEvent); else OnFormDataUpdateAfter(FormUID, ref itemEvent);
                }
                catch (Exception ex) { throw; }

            }
            public void OnFormDeactivate(string FormUID, ref PItemEvent itemEvent)

            {
                try
                {
                    if (itemEvent.BeforeAction) OnFormDeactivateBefore(FormUID, ref itemEvent); else OnFormDeactivateAfter(FormUID, ref itemEvent);
                }
                catch (Exception ex) { throw; }
            }


            }
        }    
