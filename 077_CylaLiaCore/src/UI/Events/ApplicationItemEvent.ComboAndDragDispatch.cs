/*
 * Routes six kinds of item event, including drag, combo select, data source load, double click,
 * report edit and form activate, to a paired handler pair. Each public method reads the event's
 * BeforeAction flag and calls only its Before handler when true, otherwise only its After handler.
 * The form id and the event pass through by ref, so a handler's changes to the event reach the
 * original caller.
 */
using System;

namespace CylaLia.Core.UI.Events
{
    /// <summary>
    /// Events consumed by the framework
    /// </summary>
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// Called once per drag event; a Before and an After call for one drag come in as two
        /// separate events, each with its own BeforeAction value.
        /// </summary>
        public void OnDrag(string FormUID, ref PItemEvent itemEvent)
        {
            try
            {
                // False sends the event to OnDragAfter, so any event not flagged as before counts
                // as after.
                if (itemEvent.BeforeAction)
                    this.OnDragBefore(FormUID, ref itemEvent);
                else
                    this.OnDragAfter(FormUID, ref itemEvent);
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so handler exceptions reach the caller
                // unchanged.
                throw;
            }
        }
        /// <summary>
        /// Same split as OnDrag, keyed on BeforeAction, for a combo selection.
        /// </summary>
        public void OnComboSelect(string FormUID, ref PItemEvent itemEvent)
        {
            try
            {
                if (itemEvent.BeforeAction)
                {
                    this.OnComboSelectBefore(FormUID, ref itemEvent);
                }
                else
                {
                    this.OnComboSelectAfter(FormUID, ref itemEvent);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same split for a data source load event.
        /// </summary>
        public void OnDataSourceLoad(string FormUID, ref PItemEvent itemEvent)
        {
            try
            {
                if (itemEvent.BeforeAction)
                {
                    this.OnDataSourceLoadBefore(FormUID, ref itemEvent);
                }
                else
                {
                    this.OnDataSourceLoadAfter(FormUID, ref itemEvent);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same split for a double click on an item.
        /// </summary>
        public void OnDoubleClick(string FormUID, ref PItemEvent itemEvent)
        {
            try
            {
                if (itemEvent.BeforeAction)
                {
                    this.OnDoubleClickBefore(FormUID, ref itemEvent);
                }
                else
                {
                    this.OnDoubleClickAfter(FormUID, ref itemEvent);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same split for a report edit event.
        /// </summary>
        public void OnEditReport(string FormUID, ref PItemEvent itemEvent)
        {
            try
            {
                if (itemEvent.BeforeAction)
                {
                    this.OnEditReportBefore(FormUID, ref itemEvent);
                }
                else
                {
                    this.OnEditReportAfter(FormUID, ref itemEvent);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same split for form activation, even though it arrives as an item event.
        /// </summary>
        public void OnFormActivate(string FormUID, ref PItemEvent itemEvent)
        {
            try
            {
                if (itemEvent.BeforeAction)
                {
                    this.OnFormActivateBefore(FormUID, ref itemEvent);
                }
                else
                {
                    this.OnFormActivateAfter(FormUID, ref itemEvent);
                }
            }
            catch (Exception)
            {
                // Exceptions from either activation handler leave this method as they were thrown.
                throw;
            }
        }
    }
}
