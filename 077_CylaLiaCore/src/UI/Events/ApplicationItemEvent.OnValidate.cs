/*
 * Routes a validate item event to its before or after hook, chosen by BeforeAction, passing the
 * event on by reference.
 */
using CylaLia.Core.UI.Events;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        public void OnValidate(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnValidateBefore(FormUID, ref itemEvent);
            else
                OnValidateAfter(FormUID, ref itemEvent);
        }
    }
}
