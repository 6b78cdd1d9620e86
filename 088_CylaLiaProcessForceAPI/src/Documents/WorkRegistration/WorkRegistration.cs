/*
 * Part of a document class that requires the Main licence. Code and Name are change-notifying
 * properties: a setter stores a new value and fires its matching event only when the value differs
 * and RaiseEvents is true. The remaining members are private integer, double and event-handler
 * fields.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.Main)]
    partial class WorkRegistration : UDOBean, IWorkRegistration
    {
        #region Nonsignificant
        public event EventHandler CodeChanged;
        public string Code
        {
            get { return _code; }
            set
            {
                // String equality compares content, so assigning the same text, or null over null,
                // does nothing, while null to an empty string counts as a change.
                if (_code != value)
                {
                    // The field is updated before CodeChanged fires, so handlers read the new
                    // Code.
                    _code = value;
                    // With RaiseEvents false the value still changes silently; the null check
                    // skips firing when nobody has subscribed.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        int _docEntry;
  
        public event EventHandler NameChanged;
        public string Name
        {
            get { return _name; }
            set
            {
                // Follows the same rule as Code: only a differing value is stored and may raise
                // NameChanged.
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }

        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler objectChangedHandler;

        int _logInst;
        private EventHandler logInstChangedHandler;

        int _userSign;
        private EventHandler startDateChangedHandler;
        private EventHandler endDateChangedHandler;
        private EventHandler createDateChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler quantityChangedHandler;
        private EventHandler remarksChangedHandler;
        private EventHandler statusChangedHandler;
        private EventHandler itemChangedHandler;

        double _u_WorkResult;
        private EventHandler warehouseChangedHandler;
        private EventHandler routingChangedHandler;

        #endregion
    }
}
